/*
 * Acts both as the configuration launcher and as the handler for melody URLs. With no arguments it
 * opens the fmrMain form. With an argument it URL-decodes it and repairs its encoding with
 * GetASCII. It then splits it into a command name and a file path, looks up the matching template
 * under HKEY_CLASSES_ROOT\melody\shell\open\command and starts the configured program on that
 * file. Parsing steps fall back to an empty string, so a bad URL ends in a logged error instead of
 * an exception.
 */
namespace MelodyProtocolConfig
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Security.Principal;
    using System.Diagnostics;
    using Microsoft.Win32;
    using System.IO;
    using System.Windows.Forms;

    using NLog;
    using System.Web;

    internal static class Program
    {
        private static Logger _log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                if (args.Length == 0)
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    Application.Run(new fmrMain());
                }
                else
                {
                    // The registered default value quotes "%1", so the whole URL arrives as
                    // args[0]. Percent escapes are decoded before GetASCII looks at the text.
                    ExecuteCommand(GetASCII(HttpUtility.UrlDecode(args[0])));
                }
            }
            catch (Exception ex)
            {
                _log.FatalException("Unexpected error: ", ex);
            }
        }

        private static void ExecuteCommand(string commandLine)
        {
            _log.Info("Execute command: {0}", commandLine);
            // For "melody:document//C:/docs/a.pdf" this passes command "document" and file
            // "C:\docs\a.pdf".
            ExecuteCommand(GetCommand(commandLine), GetFileName(commandLine));
        }

        private static void ExecuteCommand(string commandName, string fileName)
        {
            string fullCommand = string.Empty;

            // HKEY_CLASSES_ROOT is the merged view, so a registration the form wrote under the
            // current user's Software\Classes is found here too.
            RegistryKey k = Registry.ClassesRoot.OpenSubKey(@"melody\shell\open\command");
            if (k != null)
            {
                fullCommand = k.GetValue(commandName, string.Empty).ToString();

                fullCommand = fullCommand.Replace("%1", fileName);
                k.Close();
            }
            else
            {
                _log.Error(@"Registry key 'HKEY_CLASSES_ROOT\melody\shell\open\command' not found.");
            }

            if (!string.IsNullOrWhiteSpace(fullCommand))
            {
                ProcessStartInfo startInfo = new ProcessStartInfo();

                try
                {
                    // The template must begin with a quote. For "C:\v.exe" "x" the second quote is
                    // at 9, so nextSep is 8, FileName is the 8 characters after the opening quote,
                    // and Arguments is the rest, quotes kept. With no second quote Substring
                    // throws, FileName stays empty and the check below stops.
                    int nextSep = fullCommand.IndexOf('"', 1) - 1;

                    startInfo.FileName = fullCommand.Substring(1, nextSep).Trim();
                    startInfo.Arguments = fullCommand.Substring(nextSep + 2).Trim();
                }
                catch (Exception ex)
                {
                    _log.ErrorException("Unexpected error while formatting command: ", ex);
                }
                
                try
                {
                    if (string.IsNullOrWhiteSpace(startInfo.FileName))
                    {
                        _log.Error("No executable defined for the current command.");
                        return;
                    }
                    
                    if (string.IsNullOrWhiteSpace(fileName))
                    {
                        _log.Error("No file name defined for the current command.");
                        return;
                    }

                    if (!File.Exists(startInfo.FileName))
                    {
                        _log.Error("File '{0}' not found.", startInfo.FileName);
                        return;
                    }

                    if (!File.Exists(fileName))
                    {
                        _log.Error("File '{0}' not found.", fileName);
                        return;
                    }

                    Process.Start(startInfo);
                }
                catch (Exception ex)
                {
                    _log.ErrorException("Unexpected error while starting process: " + startInfo.FileName + " " + startInfo.Arguments, ex);
                }
            }
            else
            {
                _log.Error("No values defined for the command '{0}'.", commandName);
            }
        }

        /// <summary>
        /// Extrait le nom de la commande passée en paramètre de l'URL.
        /// </summary>
        private static string GetCommand(string commandLine)
        {
            string command;

            try
            {
                // Takes the text before the first "//" and keeps the part after its first colon,
                // lowercased, so "Melody:Photo//x" gives "photo". A missing "//" or colon makes
                // Substring or [1] throw, giving the empty command.
                command = commandLine.Substring(0, commandLine.IndexOf("//"))
                                            .Split(':')[1]
                                            .ToLower();
            }
            catch (Exception ex)
            {
                _log.ErrorException("Unexpected error while extracting command: ", ex);
                command = "";
            }

            return command;
        }

        /// <summary>
        /// Extrait le nom du fichier à afficher passé en paramètre de l'URL.
        /// </summary>
        private static string GetFileName(string commandLine)
        {
            string filename;
            try
            {
                filename = commandLine.Substring(commandLine.IndexOf("//") + 2);

                // A colon in the first segment marks a drive, so "C:/a.jpg" becomes "C:\a.jpg".
                // "server/share/a.jpg" gets its "//" back and becomes "\\server\share\a.jpg".
                if (!filename.Split('/')[0].Contains(':'))
                {
                    //Utile si lecteur non indiqué : on remettra le double slash initial.
                    filename = "//" + filename;
                }

                //On remplace les slashes en antislashes.
                filename = filename.Replace('/', '\\');
            }
            catch (Exception ex)
            {
                _log.ErrorException("Unexpected error while extracting filename: ", ex);
                filename = "";
            }

            return filename;
        }

        // http://stackoverflow.com/questions/3664770/c-sharp-url-encoding-in-utf-8
        private static string GetASCII(string stringToEncode)
        {
            if (IsASCII(stringToEncode))
            {
                return stringToEncode;
            }

            // Re-encodes with the system ANSI code page and decodes the bytes as UTF-8. On a
            // Windows-1252 machine "Ã©" becomes bytes C3 A9 and then "é".
            return Encoding.UTF8.GetString(Encoding.Default.GetBytes(stringToEncode));
        }

        private static string Utf8Encode(string stringToEncode)
        {
            return Encoding.UTF8.GetString(Encoding.Default.GetBytes(stringToEncode));
        }

        private static bool IsASCII(string value)
        {
            // Compares lengths only. ASCII.GetByteCount counts one byte per ordinary character,
            // and the round trip keeps plain ASCII unchanged but shortens "Ã©" to "é". A lone "é"
            // becomes byte E9 under Windows-1252 and decodes to one replacement character, so its
            // length matches and it is returned unchanged.
            return Encoding.ASCII.GetByteCount(value) == Utf8Encode(value).Length;
        }
    }
}
