// Stand-in für den infoBox-Webservice des Labors, nicht der echte Server: beantwortet die
// Container, die infoBoxServiceConvertFunction schickt, mit den Klassen des Programms.
//
// Datenordner:
//   Benutzer.txt            eine Zeile je Benutzer: Benutzer;Passwort
//   Benutzer/<Benutzer>/    die Dateien, die der Benutzer abholt (gesendete wandern nach gesendet/)
//   LaborInfo.txt           der Text der Labor-Info
//   Update/Version.txt      die Version des Updates
//   Update/Dateien/         die Dateien des Updates
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using BRANELOR.infoBox.Klassen;
using BRANELOR.infoBox.Tools;
using Feld = BRANELOR.infoBox.Klassen.infoBoxContainer.mFieldName;

namespace infoBoxServer
{
    class InfoBoxDienst
    {
        private readonly string mDaten;
        private readonly bool mCompress;

        /// <summary>
        /// Die Schlüssel, die der Server ausgegeben hat, mit ihrer Länge in Bit.
        /// </summary>
        private readonly Dictionary<infoBoxKrypt, int> mSchluessel = new Dictionary<infoBoxKrypt, int>();
        private int mLetzteSID = 0;

        public InfoBoxDienst(string daten, bool compress)
        {
            mDaten = daten;
            mCompress = compress;
        }

        /// <summary>
        /// Null heißt für den Client: Schlüssel unbekannt, neuer Schlüsselaustausch.
        /// </summary>
        public string[] DoFunctionString(string[] funktion)
        {
            infoBoxContainer anfrage = Entschluesseln(funktion);
            if (anfrage == null)
                return null;
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + anfrage.Type);
            switch (anfrage.Type)
            {
                case infoBoxContainer.eContainer.KEY_GET:
                    return KeyGet(anfrage);
                case infoBoxContainer.eContainer.CHECK_USER:
                    return new string[] { Anmeldung(anfrage) ? "Benutzer " + anfrage.GetValue(Feld.USER) + " ist gültig." : "Benutzer oder Passwort ungültig." };
                case infoBoxContainer.eContainer.GET_FILES:
                    return GetFiles(anfrage);
                case infoBoxContainer.eContainer.VERSION:
                    infoBoxContainer version = new infoBoxContainer();
                    version.Set2Version(UpdateVersion(), UpdateSign());
                    return new string[] { version.TypeXML_String };
                case infoBoxContainer.eContainer.UPDATE_GET:
                    return UpdateGet(anfrage);
                case infoBoxContainer.eContainer.GET_LABOR_INFO:
                    return new string[] { File.ReadAllText(Path.Combine(mDaten, "LaborInfo.txt"), Encoding.UTF8) };
                default:
                    return null;
            }
        }

        /// <summary>
        /// Ohne erstes Element steht der Container im Klartext im zweiten; sonst ist jedes Element
        /// ein RSA-Block für einen der ausgegebenen Schlüssel.
        /// </summary>
        private infoBoxContainer Entschluesseln(string[] funktion)
        {
            if (funktion == null || funktion.Length == 0)
                return null;
            if (funktion[0] == null)
                return ContainerLesen(funktion.Length > 1 ? funktion[1] : null);
            int letzter = funktion.Length - 1;
            foreach (KeyValuePair<infoBoxKrypt, int> schluessel in mSchluessel.Reverse())
            {
                string[] klar = new string[funktion.Length];
                // so viele Zeichen fasst ein Block bei infoBoxKrypt.Encrypt; nur der letzte ist kürzer
                int zeichen = schluessel.Value / 16 - 6;
                for (int i = 0; i < letzter && (i == 0 || klar[i - 1] != null); i++)
                    klar[i] = Klartexte(schluessel, funktion[i]).FirstOrDefault(k => k.Length == zeichen);
                if (letzter > 0 && klar[letzter - 1] == null)
                    continue;
                // der letzte Block hat keine feste Länge: es zählt der, mit dem sich der Container lesen lässt
                foreach (string k in Klartexte(schluessel, funktion[letzter]))
                {
                    klar[letzter] = k;
                    infoBoxContainer anfrage = ContainerLesen(string.Join("", klar));
                    if (anfrage != null)
                        return anfrage;
                }
            }
            return null;
        }

        /// <summary>
        /// Monos WCF-Client schickt CR und CR LF im Text als LF: jedes LF eines Blocks war LF, CR
        /// oder CR LF, und jedes CR LF fehlt an der Länge (ein Block hat so viele Zeichen wie der
        /// Schlüssel Bytes). Monos RSA prüft die Auffüllung nachsichtig und entschlüsselt auch
        /// falsche Blöcke zu Zufallsbytes: es zählen nur Klartexte ohne Steuerzeichen.
        /// </summary>
        private static IEnumerable<string> Klartexte(KeyValuePair<infoBoxKrypt, int> schluessel, string block)
        {
            int[] lf = Enumerable.Range(0, block.Length).Where(i => block[i] == '\n').ToArray();
            int crlf = schluessel.Value / 8 - block.Length;
            if (lf.Length > 12 || crlf < 0 || crlf > lf.Length)
                yield break;
            // jede Stelle zur Basis 3 wählt für ein LF: 0 LF, 1 CR, 2 CR LF
            for (int wahl = 0; wahl < (int)Math.Pow(3, lf.Length); wahl++)
            {
                StringBuilder sb = new StringBuilder(block);
                int rest = wahl, paare = 0;
                for (int b = 0; b < lf.Length; b++, rest /= 3)
                {
                    if (rest % 3 == 0)
                        continue;
                    sb[lf[b] + paare] = '\r';
                    if (rest % 3 == 2)
                        sb.Insert(lf[b] + paare++ + 1, '\n');
                }
                string klar = paare == crlf ? BlockEntschluesseln(schluessel.Key, sb.ToString()) : null;
                if (klar != null && !klar.Any(c => c < 0x20 && c != '\t' && c != '\r' && c != '\n'))
                    yield return klar;
            }
        }

        private static string BlockEntschluesseln(infoBoxKrypt schluessel, string block)
        {
            try
            {
                schluessel.DeEncrypt(ref block, false);
                return block;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        private static infoBoxContainer ContainerLesen(string text)
        {
            try
            {
                infoBoxContainer container = new infoBoxContainer();
                container.TypeXML_String = text;
                return container.Type == infoBoxContainer.eContainer.NONE ? null : container;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        /// <summary>
        /// Verschlüsselt den Text für den öffentlichen Schlüssel des Clients.
        /// </summary>
        private static string[] FuerClient(string publicKey, string text)
        {
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            rsa.FromXmlString(publicKey);
            infoBoxKrypt krypt = new infoBoxKrypt(rsa.KeySize);
            krypt.PublicKey = publicKey;
            return krypt.Encrypt(text);
        }

        private string[] KeyGet(infoBoxContainer anfrage)
        {
            int bits = anfrage.GetValueNum(Feld.K_BITS);
            infoBoxKrypt schluessel = new infoBoxKrypt(bits);
            int sid = ++mLetzteSID;
            mSchluessel.Add(schluessel, bits);
            infoBoxContainer antwort = new infoBoxContainer();
            antwort.Set2KeyGet(schluessel.PublicKey, bits.ToString(), sid);
            antwort.FieldEditAdd(Feld.COMPRESS, mCompress ? 1 : 0);
            return FuerClient(anfrage.GetValue(Feld.P_KEY), antwort.TypeXML_String);
        }

        private bool Anmeldung(infoBoxContainer anfrage)
        {
            string benutzer = anfrage.GetValue(Feld.USER);
            string passwort = anfrage.GetValue(Feld.PSW);
            return File.ReadAllLines(Path.Combine(mDaten, "Benutzer.txt"), Encoding.UTF8)
                .Select(zeile => zeile.Split(';'))
                .Any(teile => teile.Length == 2 && teile[0].Length > 0 && teile[0] == benutzer && teile[1] == passwort);
        }

        private string[] GetFiles(infoBoxContainer anfrage)
        {
            infoBoxContainer antwort = new infoBoxContainer();
            antwort.Set2SendFiles();
            if (mCompress)
                antwort.pCompressMode = infoBoxContainer.eCompressMode.Comp_All;
            string[] dateien = new string[0];
            string ordner = Path.Combine(mDaten, "Benutzer", anfrage.GetValue(Feld.USER));
            if (Anmeldung(anfrage) && Directory.Exists(ordner))
                dateien = Directory.GetFiles(ordner).OrderBy(d => d, StringComparer.Ordinal).ToArray();
            foreach (string datei in dateien)
                antwort.FileAdd(Path.GetFileName(datei), File.ReadAllBytes(datei));
            string[] verschluesselt = FuerClient(anfrage.GetValue(Feld.P_KEY), antwort.TypeXML_String);

            // gesendete Dateien kommen beim nächsten Abruf nicht noch einmal
            string gesendet = Path.Combine(ordner, "gesendet");
            foreach (string datei in dateien)
            {
                Directory.CreateDirectory(gesendet);
                string ziel = Path.Combine(gesendet, Path.GetFileName(datei));
                File.Delete(ziel);
                File.Move(datei, ziel);
            }
            return verschluesselt;
        }

        private string UpdateVersion()
        {
            return File.ReadAllText(Path.Combine(mDaten, "Update", "Version.txt")).Trim();
        }

        private string[] UpdateDateien()
        {
            return Directory.GetFiles(Path.Combine(mDaten, "Update", "Dateien")).OrderBy(d => d, StringComparer.Ordinal).ToArray();
        }

        /// <summary>
        /// Die Signatur des Updates: eine Prüfsumme über die Bytes seiner Dateien.
        /// </summary>
        private int UpdateSign()
        {
            int sign = 17;
            foreach (string datei in UpdateDateien())
                foreach (byte b in File.ReadAllBytes(datei))
                    sign = unchecked(sign * 31 + b);
            return sign & 0x7fffffff;
        }

        /// <summary>
        /// Die Dateien des Updates, wenn Version und Signatur der Anfrage zu ihm passen, verschlüsselt
        /// für den öffentlichen Schlüssel der Anfrage.
        /// </summary>
        private string[] UpdateGet(infoBoxContainer anfrage)
        {
            infoBoxContainer antwort = new infoBoxContainer();
            antwort.Set2SendUpdates();
            if (mCompress)
                antwort.pCompressMode = infoBoxContainer.eCompressMode.Comp_All;
            if (anfrage.GetValue(Feld.VERS) == UpdateVersion() && anfrage.GetValue(Feld.SIGN) == UpdateSign().ToString())
                foreach (string datei in UpdateDateien())
                    antwort.FileAdd(Path.GetFileName(datei), File.ReadAllBytes(datei));
            return FuerClient(anfrage.GetValue(Feld.P_KEY), antwort.TypeXML_String);
        }
    }
}
