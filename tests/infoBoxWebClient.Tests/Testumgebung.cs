using System.IO;
using System.Windows.Forms;
using BRANELOR.Log;
using BRANELOR.infoBox.Tools;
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

        /// <summary>
        /// Beginnt hinter der Prüfung der Konfiguration: setzt, was KonfigLoad nach der
        /// Signaturprüfung aus der ausgelieferten Konfiguration liest und die Tests nicht selbst
        /// setzen, und ruft KonfigStart auf.
        /// </summary>
        public static frmInfoBoxWebClient HinterDerPruefung(frmInfoBoxWebClient form)
        {
            ConfigFileEditor cfe = new ConfigFileEditor(Log(), ExeConfig, ExeConfig);
            form.mKonf.IpLabor = cfe.IpKonfigValueGet("ServiceHTTP", "address");
            form.mKonf.ldtDictionary = cfe.ldtDicGet();
            form.mKonf.ProxyTransModus = "None";
            form.mKonf.ProxyCredType = "None";
            form.mKonf.FontSizeText = "8";
            form.mKonf.PSW = "";
            form.KonfigStart();
            return form;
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
