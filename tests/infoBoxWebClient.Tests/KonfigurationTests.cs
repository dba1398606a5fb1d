/*
 * Checks that the configuration load fails when LaborInfoSecure holds no signature, or a signature
 * that does not match its key, and that the window then closes itself.
 */
using System.Security.Cryptography;
using BRANELOR.infoBox.Klassen;
using BRANELOR.infoBox.Tools;
using Xunit;

namespace infoBoxWebClient.Tests
{
    public class KonfigurationTests
    {
        [Fact]
        public void KonfigLoad_ohne_gueltige_Signatur_gibt_false_und_das_Programm_endet()
        {
            Testumgebung.KonfigurationZuruecksetzen();
            var konf = new infoBoxClientKonf(Testumgebung.Log());
            // ausgelieferte Konfiguration: LaborInfoSecure ist leer
            Assert.False(konf.KonfigLoad());

            // ein Schlüssel mit einer Signatur, die nicht zu ihm gehört
            var labor = new RSACryptoServiceProvider(2048);
            var fremd = new infoBoxKrypt(2048);
            string pk = labor.ToXmlString(false);
            // The signed text is assembled from three substrings of the public-key XML. fremd
            // signs it with its own key, so the signature cannot verify against pk.
            string secure = pk.Substring(8, 3) + pk.Substring(35, 3) + pk.Substring(5, 6);
            var cfe = new ConfigFileEditor(Testumgebung.Log(), Testumgebung.UserConfig, Testumgebung.ExeConfig);
            cfe.KonfigValueSet("LaborInfoSecure", "P_K", pk);
            cfe.KonfigValueSet("LaborInfoSecure", "Signatur", new BRANELORConvert().UTF16_UTF8(fremd.Signatur(secure)));
            Assert.False(new infoBoxClientKonf(Testumgebung.Log()).KonfigLoad());

            var form = new frmInfoBoxWebClient(true, false, false);
            // Showing a window whose configuration check has failed leaves it disposed.
            form.Show();
            Assert.True(form.IsDisposed);
        }
    }
}
