using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace infoBoxWebClient.Tests
{
    /// <summary>
    /// Die Aufträge des Hauptfensters gegen den Stand-in-Server; jeder Test beginnt hinter der
    /// Prüfung der Konfiguration, mit den Werten der Kommandozeile.
    /// </summary>
    public class ServerJobTests : IDisposable
    {
        private readonly StandIn mServer = new StandIn(false);
        private readonly string mZiel = Testumgebung.NeuerOrdner();
        private readonly string mArchiv = Testumgebung.NeuerOrdner();

        private frmInfoBoxWebClient Fenster(bool start, bool stop, string passwort, string dateiName)
        {
            // Command-line order is user, password, target, bit rate, archive, archive days and
            // file name. The archive duration is "30", and an empty file name keeps each fetched
            // file under its own name.
            return Testumgebung.HinterDerPruefung(new frmInfoBoxWebClient(true, start, stop, new string[] { StandIn.Benutzer, passwort, mZiel, "1024", mArchiv, "30", dateiName }));
        }

        private void Befund(string name, string inhalt)
        {
            File.WriteAllText(Path.Combine(mServer.BenutzerOrdner, name), inhalt, Encoding.Default);
        }

        public void Dispose()
        {
            mServer.Dispose();
        }

        [Fact]
        public void Abruf_legt_die_Dateien_im_Ziel_und_im_Archiv_ab_unter_DateiName_hintereinander()
        {
            Befund("a.ldt", "01380008220\r\n");
            frmInfoBoxWebClient form = Fenster(false, false, StandIn.Passwort, "");
            // Abrufen returns the number of fetched files. The server does not send a.ldt again,
            // so the second fetch counts only b.ldt and c.ldt.
            Assert.Equal(1, form.Abrufen());
            Assert.Equal("01380008220\r\n", File.ReadAllText(Path.Combine(mZiel, "a.ldt"), Encoding.Default));
            Assert.True(File.Exists(Path.Combine(mArchiv, "a.ldt")));

            Befund("b.ldt", "B\r\n");
            Befund("c.ldt", "C\r\n");
            // With a file name set, the fetched files are appended in fetch order to that one
            // target file instead of being written singly. The archive still keeps each file under
            // its own name.
            form = Fenster(false, false, StandIn.Passwort, "labor.dat");
            Assert.Equal(2, form.Abrufen());
            Assert.Equal("B\r\nC\r\n", File.ReadAllText(Path.Combine(mZiel, "labor.dat"), Encoding.Default));
            Assert.False(File.Exists(Path.Combine(mZiel, "b.ldt")));
            Assert.Equal(new[] { "a.ldt", "b.ldt", "c.ldt" }, Directory.GetFiles(mArchiv).Select(Path.GetFileName).OrderBy(n => n));
        }

        [Fact]
        public void Archivbereinigung_loescht_nur_Dateien_aelter_als_ArchivDauer()
        {
            string alt = Path.Combine(mArchiv, "alt.ldt");
            string neu = Path.Combine(mArchiv, "neu.ldt");
            File.WriteAllText(alt, "alt");
            File.WriteAllText(neu, "neu");
            // Ages of 31 and 29 days fall on either side of the archive duration of 30 days set in
            // Fenster.
            File.SetLastWriteTime(alt, DateTime.Now.AddDays(-31));
            File.SetLastWriteTime(neu, DateTime.Now.AddDays(-29));
            frmInfoBoxWebClient form = Fenster(false, false, StandIn.Passwort, "");
            form.ArchivBereinigen();
            Assert.False(File.Exists(alt));
            Assert.True(File.Exists(neu));
        }

        [Fact]
        public void Start_mit_Stop_ruft_ab_und_schliesst_das_Fenster()
        {
            Befund("auto.ldt", "AUTO\r\n");
            // With start and stop both set, the fetch and the closing already happen during window
            // setup, before any method is called.
            frmInfoBoxWebClient form = Fenster(true, true, StandIn.Passwort, "");
            Assert.True(File.Exists(Path.Combine(mZiel, "auto.ldt")));
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void Benutzerpruefung_meldet_ein_falsches_Passwort()
        {
            frmInfoBoxWebClient form = Fenster(false, false, "falsch", "");
            Assert.Contains("ungültig", form.BenutzerPruefen());
        }

        [Fact]
        public void Labor_Info_und_Update_bringen_was_der_Server_haelt()
        {
            frmInfoBoxWebClient form = Fenster(false, false, StandIn.Passwort, "");
            Assert.Equal("Labor Test, Teststraße 1", form.LaborInfoHolen());

            string update = Path.Combine(Application.StartupPath, "Update");
            // Removing an earlier Update folder ensures the file check below sees a fresh
            // download.
            if (Directory.Exists(update))
                Directory.Delete(update, true);
            Assert.Contains("9.9.0.0", form.UpdateHolen());
            Assert.Equal("Update 9.9", File.ReadAllText(Path.Combine(update, "Liesmich.txt")));
        }
    }
}
