using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BRANELOR.infoBox.Tools;

namespace infoBoxWebClient.Tests
{
    /// <summary>
    /// Startet den Stand-in-Server aus stubs/ auf einem freien Port dieses Rechners mit einem eigenen
    /// Datenordner und richtet die Adresse des WCF-Clients auf ihn.
    /// </summary>
    internal sealed class StandIn : IDisposable
    {
        public const string Benutzer = "99999";
        public const string Passwort = "geheim";

        public readonly string Daten = Testumgebung.NeuerOrdner();
        private readonly string mAdresse;
        private readonly bool mCompress;
        private Process mServer;

        public StandIn(bool compress)
        {
            Directory.CreateDirectory(BenutzerOrdner);
            Directory.CreateDirectory(Path.Combine(Daten, "Update", "Dateien"));
            File.WriteAllText(Path.Combine(Daten, "Benutzer.txt"), Benutzer + ";" + Passwort + "\n");
            File.WriteAllText(Path.Combine(Daten, "LaborInfo.txt"), "Labor Test, Teststraße 1");
            File.WriteAllText(Path.Combine(Daten, "Update", "Version.txt"), "9.9.0.0");
            File.WriteAllText(Path.Combine(Daten, "Update", "Dateien", "Liesmich.txt"), "Update 9.9");

            TcpListener frei = new TcpListener(IPAddress.Loopback, 0);
            frei.Start();
            int port = ((IPEndPoint)frei.LocalEndpoint).Port;
            frei.Stop();
            mAdresse = "http://localhost:" + port;
            mCompress = compress;
            Starten();

            // die Adresse in der Form, die infoBoxClientKonf.IpLaborShort schreibt
            string config = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            new ConfigFileEditor(Testumgebung.Log(), config, config).IpKonfigValueSet("ServiceHTTP", "address", mAdresse + "//infoBoxWebService/MCSinfoBoxService.svc");
            ConfigurationManager.RefreshSection("system.serviceModel/client");
            // Mono liest die Konfigurationsdatei nur einmal: die zwischengespeicherte verwerfen
            object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            system.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(system, null);
        }

        private void Starten()
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono", "infoBoxServer.exe " + mAdresse + "/ \"" + Daten + "\"" + (mCompress ? " /COMPRESS" : ""));
            psi.WorkingDirectory = Application.StartupPath;
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            mServer = Process.Start(psi);
            string zeile = mServer.StandardOutput.ReadLine();
            if (zeile == null || !zeile.StartsWith("infoBoxServer bereit"))
                throw new InvalidOperationException("Stand-in startet nicht: " + zeile);
            // das Protokoll des Servers weiterlesen, damit er nie an einer vollen Pipe hängt
            Process server = mServer;
            new Thread(() => { while (server.StandardOutput.ReadLine() != null) { } }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Startet den Server auf derselben Adresse neu; er kennt danach keinen Schlüssel mehr.
        /// </summary>
        public void Neustart()
        {
            Dispose();
            Starten();
        }

        public string BenutzerOrdner
        {
            get { return Path.Combine(Daten, "Benutzer", Benutzer); }
        }

        public void Dispose()
        {
            mServer.Kill();
            mServer.WaitForExit();
        }
    }
}
