/*
 * Runs the protocol handler's entry point and its file name helper by reflection against a seeded
 * registry command. The constructor registers only a document command that runs touch on the
 * target name plus .opened, so a successful launch leaves a marker file beside the target. Dispose
 * removes the tree again. The tests then poll for that marker, or rule it out, and read the day's
 * log.
 */
namespace MelodyProtocolConfig.Tests
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Threading;
    using Microsoft.Win32;
    using Xunit;

    [Collection("registry")]
    public class HandlerTests : IDisposable
    {
        private static readonly Type Program = typeof(fmrMain).Assembly.GetType("MelodyProtocolConfig.Program");

        public HandlerTests()
        {
            RegistryKey k = Registry.ClassesRoot.CreateSubKey(@"melody\shell\open\command");
            k.SetValue("document", "\"/usr/bin/touch\" \"%1.opened\"");
            k.Close();
        }

        public void Dispose()
        {
            Registry.ClassesRoot.DeleteSubKeyTree("melody", false);
        }

        private static void Main(string url)
        {
            // The string array is wrapped in an object array so that Invoke passes it as Main's
            // single args parameter instead of spreading it into separate arguments.
            Program.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { new[] { url } });
        }

        private static bool WaitFor(string path)
        {
            // Polls up to 50 times at 100 ms, about five seconds in all, because the launched
            // program runs on its own.
            for (int i = 0; i < 50 && !File.Exists(path); i++)
            {
                Thread.Sleep(100);
            }
            return File.Exists(path);
        }

        [Fact]
        public void Url_OpensTheDecodedFileInTheRegisteredProgram()
        {
            string file = @"C:\docs\report 2024.pdf";
            File.WriteAllText(file, "");
            try
            {
                // The test expects the handler to drop the scheme and command name, decode %20 to
                // a space and turn the slashes into backslashes before it looks for the file.
                Main("melody:document//C:/docs/report%202024.pdf");

                Assert.True(WaitFor(file + ".opened"));
            }
            finally
            {
                File.Delete(file);
                File.Delete(file + ".opened");
            }
        }

        [Fact]
        public void FileName_WithoutDriveIsAUncPath()
        {
            string fileName = (string)Program.GetMethod("GetFileName", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { "melody:document//server/share/x.pdf" });

            Assert.Equal(@"\\server\share\x.pdf", fileName);
        }

        [Fact]
        public void RefusedUrls_StartNothingAndAreLogged()
        {
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs", DateTime.Now.ToString("yyyy-MM-dd") + ".log");
            // Deletes the log first so that the assertions read only the entries from this run.
            File.Delete(log);
            string file = @"C:\docs\here.pdf";
            File.WriteAllText(file, "");
            try
            {
                Main("melody:document//C:/docs/missing.pdf");
                // The first URL names a missing file; the second asks for photo, which the
                // constructor never registered.
                Main("melody:photo//C:/docs/here.pdf");

                Thread.Sleep(500);
                Assert.False(File.Exists(@"C:\docs\missing.pdf.opened"));
                Assert.False(File.Exists(file + ".opened"));
                string text = File.ReadAllText(log);
                Assert.Contains("Execute command: melody:document//C:/docs/missing.pdf", text);
                Assert.Contains(@"File 'C:\docs\missing.pdf' not found.", text);
                Assert.Contains("No values defined for the command 'photo'.", text);
                Assert.DoesNotContain("FATAL", text);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
