/*
 * Drives the main configuration window through its private controls, which it reaches by
 * reflection, and checks what the window writes to the registry and to a .reg file. The
 * constructor gives each test a freshly shown form, and the test fills text boxes, clicks buttons
 * and reads the melody keys back from HKEY_CLASSES_ROOT or HKEY_CURRENT_USER. Dispose removes the
 * melody tree from both hives so that no test sees another test's values.
 */
namespace MelodyProtocolConfig.Tests
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using Xunit;

    /// <summary>
    /// Shares the registry collection with HandlerTests, so xUnit never runs two classes that touch
    /// the melody keys in parallel.
    /// </summary>
    [Collection("registry")]
    public class FormTests : IDisposable
    {
        private const string CommandKey = @"melody\shell\open\command";

        private fmrMain form;

        public FormTests()
        {
            form = Open();
        }

        public void Dispose()
        {
            form.Dispose();
            // The false argument stops the delete from throwing when a test never created the tree
            // in that hive.
            Registry.ClassesRoot.DeleteSubKeyTree("melody", false);
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Classes\melody", false);
        }

        private static fmrMain Open()
        {
            fmrMain f = new fmrMain();
            f.Show();
            return f;
        }

        private T Field<T>(string name)
        {
            // Reads a private instance field of the form; a misspelled name makes GetField return
            // null, and the call then fails.
            return (T)typeof(fmrMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private void Fill(string docPath, string docArgs, string photoPath, string photoArgs)
        {
            Field<TextBox>("txtDocPath").Text = docPath;
            Field<TextBox>("txtDocArgs").Text = docArgs;
            Field<TextBox>("txtPhotoPath").Text = photoPath;
            Field<TextBox>("txtPhotoArgs").Text = photoArgs;
        }

        /// <summary>Clicks a button whose file dialog is answered with fileName.</summary>
        private void ClickAnswering(string button, string fileName)
        {
            // The timer starts before the click because the click does not return until the dialog
            // closes. Tick runs while the modal dialog waits and stops the timer at once, so it
            // answers only one dialog.
            Timer t = new Timer { Interval = 500 };
            t.Tick += (s, e) =>
            {
                t.Stop();
                // Treats the most recently opened form as the dialog and types the name into its
                // focused combo box before accepting.
                Form dialog = Application.OpenForms[Application.OpenForms.Count - 1];
                foreach (Control c in dialog.Controls)
                {
                    if (c is ComboBox && c.Focused)
                    {
                        c.Text = fileName;
                    }
                }
                dialog.AcceptButton.PerformClick();
            };
            t.Start();
            Field<Button>(button).PerformClick();
        }

        [Fact]
        public void Apply_Global_WritesTheProtocolAndANewWindowLoadsIt()
        {
            Fill("/usr/bin/doc", "-r %1", "/usr/bin/photo", "%1");
            Field<Button>("btnApplyDoc").PerformClick();

            RegistryKey melody = Registry.ClassesRoot.OpenSubKey("melody");
            Assert.Equal("URL:Melody protocol", melody.GetValue(""));
            Assert.Equal("", melody.GetValue("URL Protocol"));
            RegistryKey k = Registry.ClassesRoot.OpenSubKey(CommandKey);
            Assert.EndsWith("\" \"%1\"", (string)k.GetValue(""));
            Assert.Equal("\"/usr/bin/doc\" \"-r %1\"", k.GetValue("document"));
            Assert.Equal("\"/usr/bin/photo\" \"%1\"", k.GetValue("photo"));

            // A second window must show the saved values, which proves the form loads them from
            // the registry when it opens.
            form.Dispose();
            form = Open();
            Assert.Equal("/usr/bin/doc", Field<TextBox>("txtDocPath").Text);
            Assert.Equal("-r %1", Field<TextBox>("txtDocArgs").Text);
            Assert.Equal("/usr/bin/photo", Field<TextBox>("txtPhotoPath").Text);
            Assert.Equal("%1", Field<TextBox>("txtPhotoArgs").Text);
        }

        [Fact]
        public void CurrentUser_AppliesToItsOwnHiveAndGlobalReloads()
        {
            // Seeds a global document command so that the later switch back has a known value to
            // restore.
            RegistryKey global = Registry.ClassesRoot.CreateSubKey(CommandKey);
            global.SetValue("document", "\"/usr/bin/global\" \"%1\"");
            global.SetValue("photo", "\"/usr/bin/global\" \"%1\"");
            global.Close();

            Field<RadioButton>("rbCurrentUser").PerformClick();
            Fill("/usr/bin/user", "%1", "/usr/bin/user", "%1");
            Field<Button>("btnApplyDoc").PerformClick();

            Assert.Equal("\"/usr/bin/user\" \"%1\"", Registry.CurrentUser.OpenSubKey(@"Software\Classes\" + CommandKey).GetValue("document"));
            Assert.Equal("\"/usr/bin/global\" \"%1\"", Registry.ClassesRoot.OpenSubKey(CommandKey).GetValue("document"));

            // Switching back to global refills the boxes from HKEY_CLASSES_ROOT rather than from
            // the current user's entries.
            Field<RadioButton>("rbGlobal").PerformClick();
            Assert.Equal("/usr/bin/global", Field<TextBox>("txtDocPath").Text);
        }

        [Fact]
        public void GenerateReg_WritesEscapedKeysToTheChosenFile()
        {
            // The GUID keeps the temporary file name unique, and the finally block deletes the
            // file even when an assertion fails.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".reg");
            Fill(@"C:\Programs\viewer.exe", "-p \"%1\"", "/usr/bin/photo", "%1");
            try
            {
                ClickAnswering("btnGenerateReg", file);

                string reg = File.ReadAllText(file);
                Assert.StartsWith("Windows Registry Editor Version 5.00\r\n\r\n[HKEY_CLASSES_ROOT\\melody]\r\n@=\"URL:Melody protocol\"\r\n", reg);
                Assert.Contains("[HKEY_CLASSES_ROOT\\melody\\shell\\open\\command]\r\n@=\"\\\"", reg);
                // Shows the .reg escaping: in the stored value "C:\Programs\viewer.exe" "-p "%1"",
                // every backslash is doubled and every quote is prefixed by a backslash.
                Assert.Contains("\"document\"=\"\\\"C:\\\\Programs\\\\viewer.exe\\\" \\\"-p \\\"%1\\\"\\\"\"\r\n", reg);
                Assert.EndsWith("\"photo\"=\"\\\"/usr/bin/photo\\\" \\\"%1\\\"\"\r\n", reg);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void SelectDoc_FillsThePathFromTheDialog()
        {
            ClickAnswering("btnSelectDoc", "/usr/bin/touch");

            Assert.Equal("/usr/bin/touch", Field<TextBox>("txtDocPath").Text);
        }

        [Fact]
        public void Quit_ClosesTheWindow()
        {
            Field<Button>("btnQuit").PerformClick();

            Assert.True(form.IsDisposed);
        }
    }
}
