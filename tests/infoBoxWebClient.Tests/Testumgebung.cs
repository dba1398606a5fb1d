using System.IO;
using System.Windows.Forms;
using BRANELOR.Log;
using Xunit;

// Die Tests teilen sich die Konfigurationsdateien im Programmordner und laufen deshalb nacheinander.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace infoBoxWebClient.Tests
{
    internal static class Testumgebung
    {
        public static string UserConfig
        {
            get { return Path.Combine(Application.StartupPath, "user.config"); }
        }

        public static string ExeConfig
        {
            get { return Path.Combine(Application.StartupPath, "infoBoxWebClient.exe.config"); }
        }

        /// <summary>
        /// Beginnt mit der ausgelieferten Konfiguration: user.config wird beim nächsten KonfigLoad neu angelegt.
        /// </summary>
        public static void KonfigurationZuruecksetzen()
        {
            File.Delete(UserConfig);
            File.Copy(Path.Combine(Application.StartupPath, "infoBoxWebClient.Tests.dll.config"), ExeConfig, true);
        }

        public static LogTextFile Log()
        {
            return new LogTextFile(Path.Combine(Application.StartupPath, "Log"), "Tests");
        }

        public static string NeuerOrdner()
        {
            string pfad = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(pfad);
            return pfad;
        }
    }
}
