// Stand-in for Windows PuTTY (putty.exe), on Debian's PuTTY: Windows PuTTY reads its saved sessions from
// the registry (HKEY_CURRENT_USER\Software\SimonTatham\PuTTY\Sessions, a key per session), Debian's from
// files in ~/.putty/sessions. The session that -load names is copied from the registry (Mono's here) to
// its file, then this process becomes /usr/bin/putty with the same arguments (execv keeps the process, so
// its windows and its end are this process's, as the caller expects of putty.exe). Started without
// arguments (PuTTY's configuration, where sessions are saved), it runs /usr/bin/putty and waits for it,
// then copies each session file to the registry, so the sessions saved there are in the registry when
// this process ends.
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;

namespace Putty
{
    internal static class Program
    {
        private const string DebianPutty = "/usr/bin/putty";
        private const string SessionsKey = @"Software\SimonTatham\PuTTY\Sessions";

        [DllImport("libc", SetLastError = true)]
        private static extern int execv(string path, string[] argv);

        private static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Process putty = Process.Start(new ProcessStartInfo(DebianPutty) { UseShellExecute = false });
                putty.WaitForExit();
                ReadSessions();
                return putty.ExitCode;
            }

            int load = Array.IndexOf(args, "-load");
            if (load >= 0 && load + 1 < args.Length)
                WriteSession(args[load + 1]);

            // argv: the program, the arguments, a null pointer
            string[] argv = new string[args.Length + 2];
            argv[0] = DebianPutty;
            args.CopyTo(argv, 1);
            execv(DebianPutty, argv);
            Console.Error.WriteLine("putty: " + DebianPutty + " could not be started (error " + Marshal.GetLastWin32Error() + ")");
            return 1;
        }

        /// <summary>Writes the session's registry values as Debian's PuTTY keeps a session: a line "name=value" each.</summary>
        private static void WriteSession(string name)
        {
            using (RegistryKey session = Registry.CurrentUser.OpenSubKey(SessionsKey + @"\" + Escape(name, RegistryEscapes)))
            {
                if (session == null)
                    return;
                StringBuilder lines = new StringBuilder();
                foreach (string value in session.GetValueNames())
                    lines.Append(value).Append('=').Append(session.GetValue(value)).Append('\n');
                string folder = SessionsFolder();
                Directory.CreateDirectory(folder);
                File.WriteAllText(Path.Combine(folder, Escape(name, ch => !(ch >= '0' && ch <= '9' || ch >= 'A' && ch <= 'Z' || ch >= 'a' && ch <= 'z' || "+-.@_".IndexOf((char)ch) >= 0))), lines.ToString());
            }
        }

        /// <summary>
        /// Each session file of Debian's PuTTY, copied to the registry key of its name as Windows PuTTY names
        /// it: a string value each line "name=value".
        /// </summary>
        private static void ReadSessions()
        {
            if (!Directory.Exists(SessionsFolder()))
                return;
            foreach (string file in Directory.GetFiles(SessionsFolder()))
            {
                using (RegistryKey session = Registry.CurrentUser.CreateSubKey(SessionsKey + @"\" + Escape(Uri.UnescapeDataString(Path.GetFileName(file)), RegistryEscapes)))
                {
                    foreach (string line in File.ReadAllLines(file))
                    {
                        int equals = line.IndexOf('=');
                        if (equals > 0)
                            session.SetValue(line.Substring(0, equals), line.Substring(equals + 1));
                    }
                }
            }
        }

        /// <summary>Debian PuTTY's folder of session files.</summary>
        private static string SessionsFolder()
        {
            return Path.Combine(Environment.GetEnvironmentVariable("PUTTYDIR") ?? Path.Combine(Environment.GetEnvironmentVariable("HOME"), ".putty"), "sessions");
        }

        /// <summary>The bytes that Windows PuTTY escapes in a session's registry key.</summary>
        private static bool RegistryEscapes(byte ch)
        {
            return ch == ' ' || ch == '\\' || ch == '*' || ch == '?' || ch == '%' || ch < ' ' || ch > '~';
        }

        /// <summary>The session's name as PuTTY stores it: each byte (UTF-8) that must be escaped as %XX.</summary>
        private static string Escape(string name, Func<byte, bool> mustEscape)
        {
            StringBuilder escaped = new StringBuilder();
            byte[] bytes = Encoding.UTF8.GetBytes(name);
            for (int i = 0; i < bytes.Length; i++)
            {
                if (mustEscape(bytes[i]))
                    escaped.Append('%').Append(bytes[i].ToString("X2"));
                else
                    escaped.Append((char)bytes[i]);
            }
            return escaped.ToString();
        }
    }
}
