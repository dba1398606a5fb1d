using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using BRANELOR.infoBox.WebClient.Interfaces;
using Xunit;

namespace infoBoxWebClient.Tests
{
    public class StandInTests
    {
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void FilesDownload_holt_die_Dateien_des_Benutzers_byteweise(bool compress)
        {
            using (StandIn server = new StandIn(compress))
            {
                // alle 256 Bytewerte, auch CR, LF und NUL
                byte[] inhalt = Enumerable.Range(0, 2048).Select(i => (byte)(i * 7 % 256)).ToArray();
                // 2048 bytes of the pattern i * 7 mod 256 cover every byte value exactly eight
                // times, because 7 and 256 share no factor.
                File.WriteAllBytes(Path.Combine(server.BenutzerOrdner, "befund.ldt"), inhalt);

                infoBoxServiceConvertFunction isc = new infoBoxServiceConvertFunction(1024);
                isc.Status += delegate { };
                var dateien = isc.FilesDownload(StandIn.Benutzer, StandIn.Passwort);

                Assert.Equal(1, dateien.Count);
                Assert.Equal("befund.ldt", dateien[0].Name);
                Assert.Equal(inhalt, dateien[0].ValueBytes);
                // gesendet: der nächste Abruf bringt sie nicht noch einmal
                Assert.Empty(isc.FilesDownload(StandIn.Benutzer, StandIn.Passwort));
            }
        }

        [Fact]
        public void Anfrage_mit_unbekanntem_Schluessel_kommt_nach_neuem_Schluesselaustausch_in_Sekunden_an()
        {
            using (StandIn server = new StandIn(false))
            {
                infoBoxServiceConvertFunction isc = new infoBoxServiceConvertFunction(1024);
                isc.Status += delegate { };
                string gueltig = "Benutzer " + StandIn.Benutzer + " ist gültig.";
                // A first successful check establishes a key with the server before the restart.
                Assert.Equal(gueltig, isc.CheckUser(StandIn.Benutzer, StandIn.Passwort));

                // der neue Server antwortet auf den alten Schlüssel null
                server.Neustart();
                // The second check runs on a separate long-running thread with a Windows Forms
                // synchronization context, like a call from the window thread.
                Task<string> anfrage = Task.Factory.StartNew(() =>
                {
                    // wie auf dem Thread des Fensters
                    SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                    return isc.CheckUser(StandIn.Benutzer, StandIn.Passwort);
                }, TaskCreationOptions.LongRunning);
                // Waiting at most 60 seconds turns a hang during the renewed key exchange into a
                // failure instead of a blocked test run.
                Assert.True(anfrage.Wait(TimeSpan.FromSeconds(60)), "keine Antwort nach dem neuen Schlüsselaustausch");
                Assert.Equal(gueltig, anfrage.Result);
            }
        }
    }
}
