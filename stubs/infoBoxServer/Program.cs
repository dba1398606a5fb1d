// Stand-in für den infoBox-Webservice des Labors, nicht der echte Server: ein kleines
// Konsolenprogramm für Mono, das den SOAP-Aufruf IService2.DoFunctionString des Programms
// beantwortet. Die Arbeit macht InfoBoxDienst mit den Container- und Verschlüsselungsklassen
// des Programms.
//
// Aufruf: mono infoBoxServer.exe [Präfix] [Datenordner] [/COMPRESS]
//   Präfix       Adresse, auf die HttpListener hört (Vorgabe http://localhost:8733/)
//   Datenordner  Benutzer, Dateien, Labor-Info und Update (Vorgabe: Ordner Daten neben dem Programm)
//   /COMPRESS    der Server verlangt beim Schlüsselaustausch Komprimierung
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;

namespace infoBoxServer
{
    class Program
    {
        private const string ArrayNs = "http://schemas.microsoft.com/2003/10/Serialization/Arrays";
        private const string InstanceNs = "http://www.w3.org/2001/XMLSchema-instance";

        static void Main(string[] args)
        {
            bool compress = args.Any(a => a.ToUpper() == "/COMPRESS");
            string[] werte = args.Where(a => a.ToUpper() != "/COMPRESS").ToArray();
            string praefix = werte.Length > 0 ? werte[0] : "http://localhost:8733/";
            string daten = werte.Length > 1 ? werte[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Daten");
            InfoBoxDienst dienst = new InfoBoxDienst(daten, compress);

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(praefix);
            listener.Start();
            Console.WriteLine("infoBoxServer bereit: " + praefix);
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                try
                {
                    // jeder Pfad: die Adresse des Programms enthält einen doppelten Schrägstrich
                    string[] antwort = dienst.DoFunctionString(AnfrageLesen(ctx.Request.InputStream));
                    byte[] body = Encoding.UTF8.GetBytes(AntwortSchreiben(antwort));
                    // Verbindung nach jeder Antwort schließen: Monos WCF-Client wartet auf einer offen
                    // gehaltenen Verbindung nach einer Null-Antwort manchmal auf eine schon geschriebene Antwort
                    ctx.Response.KeepAlive = false;
                    ctx.Response.ContentType = "text/xml; charset=utf-8";
                    ctx.Response.ContentLength64 = body.Length;
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                    ctx.Response.StatusCode = 500;
                }
                ctx.Response.Close();
            }
        }

        /// <summary>
        /// Liest das string[] aus dem SOAP-Umschlag. XmlTextReader prüft keine Zeichen und lässt
        /// Zeilenenden stehen, so kommen die Bytes der RSA-Blöcke unverändert an.
        /// </summary>
        private static string[] AnfrageLesen(Stream body)
        {
            XmlTextReader reader = new XmlTextReader(body);
            reader.DtdProcessing = DtdProcessing.Prohibit;
            XmlDocument doc = new XmlDocument();
            doc.Load(reader);
            List<string> funktion = new List<string>();
            foreach (XmlElement element in doc.GetElementsByTagName("string", ArrayNs))
                funktion.Add(element.GetAttribute("nil", InstanceNs) == "true" ? null : element.InnerText);
            return funktion.ToArray();
        }

        private static string AntwortSchreiben(string[] antwort)
        {
            StringBuilder sb = new StringBuilder("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>");
            sb.Append("<DoFunctionStringResponse xmlns=\"http://tempuri.org/\">");
            if (antwort == null)
                sb.Append("<DoFunctionStringResult i:nil=\"true\" xmlns:i=\"" + InstanceNs + "\"/>");
            else
            {
                sb.Append("<DoFunctionStringResult xmlns:a=\"" + ArrayNs + "\" xmlns:i=\"" + InstanceNs + "\">");
                foreach (string zeile in antwort)
                {
                    if (zeile == null)
                        sb.Append("<a:string i:nil=\"true\"/>");
                    else
                        sb.Append("<a:string>").Append(Maskieren(zeile)).Append("</a:string>");
                }
                sb.Append("</DoFunctionStringResult>");
            }
            return sb.Append("</DoFunctionStringResponse></s:Body></s:Envelope>").ToString();
        }

        /// <summary>
        /// CR und alle anderen Zeichen unter 0x20 gehen als Zeichenreferenz hinaus; so liest der
        /// WCF-Client sie unverändert zurück.
        /// </summary>
        private static string Maskieren(string text)
        {
            StringBuilder sb = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                if (c < 0x20)
                    sb.Append("&#x").Append(((int)c).ToString("X")).Append(';');
                else if (c == '&')
                    sb.Append("&amp;");
                else if (c == '<')
                    sb.Append("&lt;");
                else if (c == '>')
                    sb.Append("&gt;");
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
