/*
 * Tests the helpers under fetch and update on their own: log file header lines, container transfer
 * through its XML string, compression round trips and block-wise encryption. The shared Daten
 * array supplies the input, along with the Tropfen stream, which returns at most ten bytes per
 * Read.
 */
using System;
using System.IO;
using System.Linq;
using BRANELOR.Log;
using BRANELOR.infoBox.Klassen;
using BRANELOR.infoBox.Tools;
using Xunit;

namespace infoBoxWebClient.Tests
{
    /// <summary>
    /// Protokoll, Container, Komprimierung und Verschlüsselung, auf denen Abruf und Update ruhen.
    /// </summary>
    public class WerkzeugTests
    {
        /// <summary>
        /// Ein Stream, der je Aufruf von Read höchstens zehn Bytes liefert.
        /// </summary>
        private class Tropfen : MemoryStream
        {
            public Tropfen(byte[] inhalt) : base(inhalt) { }
            public override int Read(byte[] puffer, int start, int anzahl)
            {
                return base.Read(puffer, start, Math.Min(anzahl, 10));
            }
        }

        /// <summary>
        /// 300 bytes; since 7 and 256 share no factor, the first 256 are all distinct byte values.
        /// </summary>
        private static readonly byte[] Daten = Enumerable.Range(0, 300).Select(i => (byte)(i * 7 % 256)).ToArray();

        [Fact]
        public void Protokoll_schreibt_die_Kopfzeilen_auch_in_die_Datei_im_neuen_Ordner()
        {
            LogTextFile log = new LogTextFile(Testumgebung.NeuerOrdner(), "Kopf", new[] { "Version 1.0" });
            string ordner = Testumgebung.NeuerOrdner();
            // The log folder changes after construction, and the header line given to the
            // constructor must still reach the file created in the new folder.
            log.LogPfad = ordner;
            log.LogFrame("Zeile");
            Assert.Contains("Version 1.0", File.ReadAllText(Directory.GetFiles(ordner).Single()));
        }

        [Fact]
        public void Container_mit_ganzer_Komprimierung_bleibt_es_nach_Set2()
        {
            infoBoxContainer sender = new infoBoxContainer(infoBoxContainer.eCompressMode.Comp_All);
            sender.Set2SendFiles();
            sender.FileAdd("a.ldt", Daten);
            infoBoxContainer empfaenger = new infoBoxContainer(infoBoxContainer.eCompressMode.Comp_All);
            // Only the XML string passes to the receiver, which must restore the file with the
            // same Comp_All mode.
            empfaenger.TypeXML_String = sender.TypeXML_String;
            Assert.Equal(Daten, empfaenger.FileGet(0).ValueBytes);
        }

        [Fact]
        public void Packen_und_Entpacken_geben_den_Text_zurueck_auch_aus_einem_Stream_mit_kurzen_Reads()
        {
            BRANELORConvert convert = new BRANELORConvert();
            // Stream2Bytes has to keep reading until the stream ends, because Tropfen delivers the
            // 300 bytes in 30 reads.
            Assert.Equal(Daten, convert.Stream2Bytes(new Tropfen(Daten)));

            BRANELORZip zip = new BRANELORZip();
            string text = string.Concat(Enumerable.Repeat("0138000Befund Müller\r\n", 200));
            Assert.Equal(text, zip.EntPacken2String(zip.Packen2String(text)));
            Assert.Equal(text, convert.Stream2String(zip.EntPacken2Stream(zip.Packen2Stream(convert.String2Stream(text)))));
        }

        [Fact]
        public void Bytes_werden_blockweise_verschluesselt_und_wieder_lesbar_entschluesselt()
        {
            infoBoxKrypt krypt = new infoBoxKrypt(1024);
            Stream[] bloecke = krypt.Encrypt(Daten);
            // With a 1024-bit key each encrypted block is 128 bytes, and the 300 input bytes
            // produce three blocks.
            Assert.Equal(new long[] { 128, 128, 128 }, bloecke.Select(b => b.Length));

            Stream klar = krypt.DeEncrypt(bloecke);
            // One spare byte in the buffer shows that decryption yields exactly 300 bytes and
            // nothing more.
            byte[] gelesen = new byte[Daten.Length + 1];
            Assert.Equal(Daten.Length, klar.Read(gelesen, 0, gelesen.Length));
            Assert.Equal(Daten, gelesen.Take(Daten.Length));
        }
    }
}
