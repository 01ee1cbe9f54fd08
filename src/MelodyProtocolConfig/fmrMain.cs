/*
 * Edits the melody URL-protocol registration in HKEY_CLASSES_ROOT or the current user's
 * Software\Classes, chosen by the radio buttons through GetRegistry. LoadRegistryValues splits the
 * stored "document" and "photo" templates into each tab's program and argument boxes.
 * btnApplyDoc_Click writes them back, creating the keys when absent. btnGenerateReg_Click writes
 * the same keys to a .reg file instead. Templates have the form "program" "args", the layout
 * Program.ExecuteCommand parses.
 */
namespace MelodyProtocolConfig
{
    using System;
    using System.Windows.Forms;
    using System.Security.Principal;
    using Microsoft.Win32;
    using System.Text;
    using System.IO;

    using NLog;

    public partial class fmrMain : Form
    {
        private static Logger _log = LogManager.GetCurrentClassLogger();

        public fmrMain()
        {
            // Must run first: LoadRegistryValues fills the text boxes and GetRegistry reads
            // rbCurrentUser. The designer leaves rbGlobal checked, so the first load reads
            // HKEY_CLASSES_ROOT.
            InitializeComponent();

            LoadRegistryValues();
        }

        private void LoadRegistryValues()
        {
            try
            {
                RegistryKey k = GetRegistry.OpenSubKey(@"melody\shell\open\command");
                if (k != null)
                {
                    // A missing value makes GetValue return null and ToString throw. The catch
                    // logs it, and the remaining boxes keep their earlier contents.
                    string tmp = k.GetValue("document").ToString();
                    int nextSep = tmp.IndexOf('"', 1) - 1;
                    txtDocPath.Text = tmp.Substring(1, nextSep).Trim();
                    // For "C:\v.exe" "%1" (length 15), nextSep is 8. The arguments start at 12,
                    // past the closing quote, space and opening quote, and their length is 15 - 1
                    // - 12 = 2, giving "%1" without the trailing quote.
                    txtDocArgs.Text = tmp.Substring(nextSep + 4, tmp.Length - 1 - nextSep - 4).Trim();

                    tmp = k.GetValue("photo").ToString();
                    nextSep = tmp.IndexOf('"', 1) - 1;
                    txtPhotoPath.Text = tmp.Substring(1, nextSep).Trim();
                    txtPhotoArgs.Text = tmp.Substring(nextSep + 4, tmp.Length - 1 - nextSep - 4).Trim();
                    k.Close();

                    _log.Info("Values restored from registry.");
                }
                else
                {
                    // The boxes are not cleared here, so they still show what was loaded before.
                    _log.Info(@"Registry key '{0}\melody\shell\open\command' not found.", GetRegistry);
                }
            }
            catch (Exception ex)
            {
                _log.ErrorException(string.Format(@"Unexpected error while accessing registry key '{0}\melody\shell\open\command'", GetRegistry), ex);
            }
        }

        private void btnSelectDoc_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtDocPath.Text = openFileDialog.FileName;
            }
        }

        private void btnSelectPhoto_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtPhotoPath.Text = openFileDialog.FileName;
            }
        }

        private void btnQuit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnGenerateReg_Click(object sender, EventArgs e)
        {
            try
            {
                if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    StringBuilder sbReg = new StringBuilder();
                    // The section names come from GetRegistry's name, HKEY_CLASSES_ROOT or
                    // HKEY_CURRENT_USER\Software\Classes. The values match what btnApplyDoc_Click
                    // writes.
                    sbReg.Append("Windows Registry Editor Version 5.00\r\n");
                    sbReg.Append("\r\n");
                    sbReg.Append(string.Format(@"[{0}\melody]" + "\r\n", GetRegistry));
                    sbReg.Append("@=\"URL:Melody protocol\"\r\n");
                    sbReg.Append("\"URL Protocol\"=\"\"\r\n");
                    sbReg.Append("\r\n");
                    sbReg.Append(string.Format(@"[{0}\melody\shell]" + "\r\n", GetRegistry));
                    sbReg.Append("\r\n");
                    sbReg.Append(string.Format(@"[{0}\melody\shell\open]" + "\r\n", GetRegistry));
                    sbReg.Append("\r\n");
                    sbReg.Append(string.Format(@"[{0}\melody\shell\open\command]" + "\r\n", GetRegistry));

                    // command
                    sbReg.Append("@=\"");

                    // The default value starts this executable with the whole URL quoted as "%1",
                    // which is how Program.Main receives it.
                    string value = "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AppDomain.CurrentDomain.FriendlyName) + "\" \"%1\"";
                    // Backslashes and quotes inside a .reg string must be escaped, while the
                    // delimiting quotes around it are appended raw.
                    sbReg.Append(EscapeString(value));

                    sbReg.Append("\"");
                    sbReg.Append("\r\n");

                    // document
                    sbReg.Append("\"document\"=\"");

                    value = @"""" + txtDocPath.Text.Trim() + @""" """ + txtDocArgs.Text.Trim() + @"""";
                    sbReg.Append(EscapeString(value));

                    sbReg.Append("\"");
                    sbReg.Append("\r\n");

                    // photo
                    sbReg.Append("\"photo\"=\"");

                    value = @"""" + txtPhotoPath.Text.Trim() + @""" """ + txtPhotoArgs.Text.Trim() + @"""";
                    sbReg.Append(EscapeString(value));

                    sbReg.Append("\"");
                    sbReg.Append("\r\n");

                    File.WriteAllText(saveFileDialog.FileName, sbReg.ToString());
                }
            }
            catch (Exception ex)
            {
                _log.ErrorException("Unexpected error while exporting registry key to file: " + saveFileDialog.FileName, ex);
            }
        }

        private void btnApplyDoc_Click(object sender, EventArgs e)
        {
            try
            {
                RegistryKey k = GetRegistry.OpenSubKey(@"melody\shell\open\command", true);

                // CreateSubKey builds the intermediate shell and open keys. If creation fails, k
                // stays null, and SetValue below throws into the inner catch, which logs it.
                if (k == null)
                {
                    try
                    {
                        RegistryKey rMelodyProtocol = GetRegistry.CreateSubKey(@"melody");

                        rMelodyProtocol.SetValue("", "URL:Melody protocol");
                        rMelodyProtocol.SetValue("URL Protocol", "");

                        rMelodyProtocol.Close();

                        k = GetRegistry.CreateSubKey(@"melody\shell\open\command");

                        _log.Info(@"Registry key '{0}\melody\shell\open\command' created", GetRegistry);
                    }
                    catch (Exception ex)
                    {
                        _log.ErrorException(string.Format(@"Unexpected error while creating registry key '{0}\melody\shell\open\command'", GetRegistry), ex);
                    }
                }

                try
                {
                    string value = "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AppDomain.CurrentDomain.FriendlyName) + "\" \"%1\"";
                    k.SetValue("", value);

                    // Each part is trimmed and quoted, so "C:\v.exe" and %1 become "C:\v.exe"
                    // "%1".
                    string docValue = @"""" + txtDocPath.Text.Trim() + @""" """ + txtDocArgs.Text.Trim() + @"""";
                    k.SetValue("document", docValue);

                    string photoValue = @"""" + txtPhotoPath.Text.Trim() + @""" """ + txtPhotoArgs.Text.Trim() + @"""";
                    k.SetValue("photo", photoValue);

                    k.Close();

                    _log.Info("Registry '{0}\\melody\\shell\\open\\command' updated with the folowing values : \r\n\t{1}\r\n\t{2}\r\n\t{3}",
                                GetRegistry, value, docValue, photoValue);
                }
                catch (Exception ex)
                {
                    _log.ErrorException(string.Format(@"Unexpected error while updating registry key '{0}\melody\shell\open\command'", GetRegistry), ex);
                }
            }
            catch (Exception ex)
            {
                _log.ErrorException(string.Format(@"Unexpected error while updating registry key '{0}\melody\shell\open\command'", GetRegistry), ex);
            }
        }

        /// <summary>
        /// Doubles each backslash and escapes each double quote: "C:\v.exe" becomes \"C:\\v.exe\".
        /// </summary>
        private string EscapeString(string input)
        {
            StringBuilder result = new StringBuilder();
            foreach (char c in input)
            {
                switch (c)
                {
                    case '\\':
                        result.Append(@"\\");
                        break;

                    case '"':
                        result.Append("\\\"");
                        break;

                    default:
                        result.Append(c);
                        break;
                }
            }
            return result.ToString();
        }

        private void rbGlobal_Click(object sender, EventArgs e)
        {
            // The other button is cleared before reloading because GetRegistry picks the hive from
            // rbCurrentUser.Checked. The designer also attaches this handler to the form's Click
            // event.
            rbCurrentUser.Checked = false;
            LoadRegistryValues();
        }

        private void rbCurrentUser_Click(object sender, EventArgs e)
        {
            rbGlobal.Checked = false;
            LoadRegistryValues();
        }

        private RegistryKey GetRegistry
        {
            get
            {
                if (rbCurrentUser.Checked)
                {
                    // Each read in current-user mode opens a new writable key through
                    // CreateSubKey, creating Software\Classes if missing.
                    return Registry.CurrentUser.CreateSubKey(@"Software\Classes");
                }

                return Registry.ClassesRoot;
            }
        }
    }
}
