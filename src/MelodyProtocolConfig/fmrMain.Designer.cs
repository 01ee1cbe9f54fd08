namespace MelodyProtocolConfig
{
    partial class fmrMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmrMain));
            this.tabProtocols = new System.Windows.Forms.TabControl();
            this.tabPageDoc = new System.Windows.Forms.TabPage();
            this.lblDocArgs = new System.Windows.Forms.Label();
            this.txtDocArgs = new System.Windows.Forms.TextBox();
            this.lblDocPath = new System.Windows.Forms.Label();
            this.btnSelectDoc = new System.Windows.Forms.Button();
            this.txtDocPath = new System.Windows.Forms.TextBox();
            this.tabPagePhoto = new System.Windows.Forms.TabPage();
            this.lblPhotoArgs = new System.Windows.Forms.Label();
            this.txtPhotoArgs = new System.Windows.Forms.TextBox();
            this.lblPhotoPath = new System.Windows.Forms.Label();
            this.btnSelectPhoto = new System.Windows.Forms.Button();
            this.txtPhotoPath = new System.Windows.Forms.TextBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.btnApplyDoc = new System.Windows.Forms.Button();
            this.btnQuit = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.btnGenerateReg = new System.Windows.Forms.Button();
            this.rbGlobal = new System.Windows.Forms.RadioButton();
            this.rbCurrentUser = new System.Windows.Forms.RadioButton();
            this.tabProtocols.SuspendLayout();
            this.tabPageDoc.SuspendLayout();
            this.tabPagePhoto.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabProtocols
            // 
            this.tabProtocols.Controls.Add(this.tabPageDoc);
            this.tabProtocols.Controls.Add(this.tabPagePhoto);
            this.tabProtocols.Location = new System.Drawing.Point(0, 35);
            this.tabProtocols.Name = "tabProtocols";
            this.tabProtocols.SelectedIndex = 0;
            this.tabProtocols.Size = new System.Drawing.Size(546, 158);
            this.tabProtocols.TabIndex = 0;
            // 
            // tabPageDoc
            // 
            this.tabPageDoc.Controls.Add(this.lblDocArgs);
            this.tabPageDoc.Controls.Add(this.txtDocArgs);
            this.tabPageDoc.Controls.Add(this.lblDocPath);
            this.tabPageDoc.Controls.Add(this.btnSelectDoc);
            this.tabPageDoc.Controls.Add(this.txtDocPath);
            this.tabPageDoc.Location = new System.Drawing.Point(4, 22);
            this.tabPageDoc.Name = "tabPageDoc";
            this.tabPageDoc.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDoc.Size = new System.Drawing.Size(538, 132);
            this.tabPageDoc.TabIndex = 0;
            this.tabPageDoc.Text = "Documents";
            this.tabPageDoc.UseVisualStyleBackColor = true;
            // 
            // lblDocArgs
            // 
            this.lblDocArgs.AutoSize = true;
            this.lblDocArgs.Location = new System.Drawing.Point(15, 70);
            this.lblDocArgs.Name = "lblDocArgs";
            this.lblDocArgs.Size = new System.Drawing.Size(57, 13);
            this.lblDocArgs.TabIndex = 4;
            this.lblDocArgs.Text = "Arguments";
            // 
            // txtDocArgs
            // 
            this.txtDocArgs.Location = new System.Drawing.Point(13, 90);
            this.txtDocArgs.Name = "txtDocArgs";
            this.txtDocArgs.Size = new System.Drawing.Size(469, 20);
            this.txtDocArgs.TabIndex = 3;
            this.txtDocArgs.Text = "%1";
            // 
            // lblDocPath
            // 
            this.lblDocPath.AutoSize = true;
            this.lblDocPath.Location = new System.Drawing.Point(15, 15);
            this.lblDocPath.Name = "lblDocPath";
            this.lblDocPath.Size = new System.Drawing.Size(113, 13);
            this.lblDocPath.TabIndex = 2;
            this.lblDocPath.Text = "Programme à exécuter";
            // 
            // btnSelectDoc
            // 
            this.btnSelectDoc.Location = new System.Drawing.Point(493, 35);
            this.btnSelectDoc.Name = "btnSelectDoc";
            this.btnSelectDoc.Size = new System.Drawing.Size(38, 20);
            this.btnSelectDoc.TabIndex = 1;
            this.btnSelectDoc.Text = "...";
            this.btnSelectDoc.UseVisualStyleBackColor = true;
            this.btnSelectDoc.Click += new System.EventHandler(this.btnSelectDoc_Click);
            // 
            // txtDocPath
            // 
            this.txtDocPath.Location = new System.Drawing.Point(13, 35);
            this.txtDocPath.Name = "txtDocPath";
            this.txtDocPath.Size = new System.Drawing.Size(469, 20);
            this.txtDocPath.TabIndex = 0;
            // 
            // tabPagePhoto
            // 
            this.tabPagePhoto.Controls.Add(this.lblPhotoArgs);
            this.tabPagePhoto.Controls.Add(this.txtPhotoArgs);
            this.tabPagePhoto.Controls.Add(this.lblPhotoPath);
            this.tabPagePhoto.Controls.Add(this.btnSelectPhoto);
            this.tabPagePhoto.Controls.Add(this.txtPhotoPath);
            this.tabPagePhoto.Location = new System.Drawing.Point(4, 22);
            this.tabPagePhoto.Name = "tabPagePhoto";
            this.tabPagePhoto.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePhoto.Size = new System.Drawing.Size(538, 132);
            this.tabPagePhoto.TabIndex = 1;
            this.tabPagePhoto.Text = "Photos";
            this.tabPagePhoto.UseVisualStyleBackColor = true;
            // 
            // lblPhotoArgs
            // 
            this.lblPhotoArgs.AutoSize = true;
            this.lblPhotoArgs.Location = new System.Drawing.Point(15, 70);
            this.lblPhotoArgs.Name = "lblPhotoArgs";
            this.lblPhotoArgs.Size = new System.Drawing.Size(57, 13);
            this.lblPhotoArgs.TabIndex = 9;
            this.lblPhotoArgs.Text = "Arguments";
            // 
            // txtPhotoArgs
            // 
            this.txtPhotoArgs.Location = new System.Drawing.Point(13, 90);
            this.txtPhotoArgs.Name = "txtPhotoArgs";
            this.txtPhotoArgs.Size = new System.Drawing.Size(469, 20);
            this.txtPhotoArgs.TabIndex = 8;
            this.txtPhotoArgs.Text = "%1";
            // 
            // lblPhotoPath
            // 
            this.lblPhotoPath.AutoSize = true;
            this.lblPhotoPath.Location = new System.Drawing.Point(15, 15);
            this.lblPhotoPath.Name = "lblPhotoPath";
            this.lblPhotoPath.Size = new System.Drawing.Size(113, 13);
            this.lblPhotoPath.TabIndex = 7;
            this.lblPhotoPath.Text = "Programme à exécuter";
            // 
            // btnSelectPhoto
            // 
            this.btnSelectPhoto.Location = new System.Drawing.Point(493, 35);
            this.btnSelectPhoto.Name = "btnSelectPhoto";
            this.btnSelectPhoto.Size = new System.Drawing.Size(38, 20);
            this.btnSelectPhoto.TabIndex = 6;
            this.btnSelectPhoto.Text = "...";
            this.btnSelectPhoto.UseVisualStyleBackColor = true;
            this.btnSelectPhoto.Click += new System.EventHandler(this.btnSelectPhoto_Click);
            // 
            // txtPhotoPath
            // 
            this.txtPhotoPath.Location = new System.Drawing.Point(13, 35);
            this.txtPhotoPath.Name = "txtPhotoPath";
            this.txtPhotoPath.Size = new System.Drawing.Size(469, 20);
            this.txtPhotoPath.TabIndex = 5;
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Exécutables|*.exe";
            // 
            // btnApplyDoc
            // 
            this.btnApplyDoc.Location = new System.Drawing.Point(385, 199);
            this.btnApplyDoc.Name = "btnApplyDoc";
            this.btnApplyDoc.Size = new System.Drawing.Size(75, 23);
            this.btnApplyDoc.TabIndex = 7;
            this.btnApplyDoc.Text = "Appliquer";
            this.btnApplyDoc.UseVisualStyleBackColor = true;
            this.btnApplyDoc.Click += new System.EventHandler(this.btnApplyDoc_Click);
            // 
            // btnQuit
            // 
            this.btnQuit.Location = new System.Drawing.Point(466, 199);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(75, 23);
            this.btnQuit.TabIndex = 9;
            this.btnQuit.Text = "Quitter";
            this.btnQuit.UseVisualStyleBackColor = true;
            this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "Fichiers de registre|*.reg";
            // 
            // btnGenerateReg
            // 
            this.btnGenerateReg.Location = new System.Drawing.Point(10, 199);
            this.btnGenerateReg.Name = "btnGenerateReg";
            this.btnGenerateReg.Size = new System.Drawing.Size(75, 23);
            this.btnGenerateReg.TabIndex = 8;
            this.btnGenerateReg.Text = "Générer .reg";
            this.btnGenerateReg.UseVisualStyleBackColor = true;
            this.btnGenerateReg.Click += new System.EventHandler(this.btnGenerateReg_Click);
            // 
            // rbGlobal
            // 
            this.rbGlobal.AutoSize = true;
            this.rbGlobal.Checked = true;
            this.rbGlobal.Location = new System.Drawing.Point(12, 12);
            this.rbGlobal.Name = "rbGlobal";
            this.rbGlobal.Size = new System.Drawing.Size(55, 17);
            this.rbGlobal.TabIndex = 10;
            this.rbGlobal.TabStop = true;
            this.rbGlobal.Text = "Global";
            this.rbGlobal.UseVisualStyleBackColor = true;
            this.rbGlobal.Click += new System.EventHandler(this.rbGlobal_Click);
            // 
            // rbCurrentUser
            // 
            this.rbCurrentUser.AutoSize = true;
            this.rbCurrentUser.Location = new System.Drawing.Point(73, 12);
            this.rbCurrentUser.Name = "rbCurrentUser";
            this.rbCurrentUser.Size = new System.Drawing.Size(110, 17);
            this.rbCurrentUser.TabIndex = 11;
            this.rbCurrentUser.Text = "Utilisateur courant";
            this.rbCurrentUser.UseVisualStyleBackColor = true;
            this.rbCurrentUser.Click += new System.EventHandler(this.rbCurrentUser_Click);
            // 
            // fmrMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(546, 228);
            this.Controls.Add(this.rbCurrentUser);
            this.Controls.Add(this.rbGlobal);
            this.Controls.Add(this.btnQuit);
            this.Controls.Add(this.btnGenerateReg);
            this.Controls.Add(this.btnApplyDoc);
            this.Controls.Add(this.tabProtocols);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "fmrMain";
            this.Text = "Melody protol configurator";
            this.Click += new System.EventHandler(this.rbGlobal_Click);
            this.tabProtocols.ResumeLayout(false);
            this.tabPageDoc.ResumeLayout(false);
            this.tabPageDoc.PerformLayout();
            this.tabPagePhoto.ResumeLayout(false);
            this.tabPagePhoto.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TabControl tabProtocols;
        private System.Windows.Forms.TabPage tabPageDoc;
        private System.Windows.Forms.Button btnSelectDoc;
        private System.Windows.Forms.TextBox txtDocPath;
        private System.Windows.Forms.TabPage tabPagePhoto;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Label lblDocArgs;
        private System.Windows.Forms.TextBox txtDocArgs;
        private System.Windows.Forms.Label lblDocPath;
        private System.Windows.Forms.Button btnApplyDoc;
        private System.Windows.Forms.Button btnQuit;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.Button btnGenerateReg;
        private System.Windows.Forms.Label lblPhotoArgs;
        private System.Windows.Forms.TextBox txtPhotoArgs;
        private System.Windows.Forms.Label lblPhotoPath;
        private System.Windows.Forms.Button btnSelectPhoto;
        private System.Windows.Forms.TextBox txtPhotoPath;
        private System.Windows.Forms.RadioButton rbGlobal;
        private System.Windows.Forms.RadioButton rbCurrentUser;
    }
}
