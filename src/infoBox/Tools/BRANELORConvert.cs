using System;
using System.IO;
using System.Text;

namespace BRANELOR.infoBox.Tools
{
    /// <summary>
    /// Klasse zur Konvertierung der internen Datentypen
    /// </summary>
    internal class BRANELORConvert
    {


        /// <summary>
        /// Konvertiert einen Stream in einen String
        /// </summary>
        public string Stream2String(Stream Wert)
        {
            // Every method wraps its failures in InvalidOperationException and keeps the cause as
            // the inner exception.
            try
            {
                // zur Sicherheit in Bytearray konvertieren
                byte[] strStreamBytes = Stream2Bytes(Wert);
                return ByteArray2TextString(ref strStreamBytes);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei Stream2String()!", ex);
            }
        }

        /// <summary>
        /// Konvertiert einen Stream in ein Bytearray
        /// </summary>
        public Byte[] Stream2Bytes(Stream Wert)
        {
            try
            {
                // Requires a seekable stream, because Length and Position are used. The stream is
                // rewound, so the whole stream is read no matter where it was positioned; Read may
                // return fewer bytes than asked for, so it is called until the array is full.
                Byte[] strBytes = new Byte[Wert.Length];
                Wert.Position = 0;
                int gelesen = 0, anzahl;
                while (gelesen < strBytes.Length && (anzahl = Wert.Read(strBytes, gelesen, strBytes.Length - gelesen)) > 0)
                    gelesen += anzahl;
                return strBytes;
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei Stream2Bytes()!", ex);
            }
        }

        /// <summary>
        /// Konvertiert einen String in einen MemoryStream
        /// </summary>
        public Stream String2Stream(String Wert)
        {
            try
            {
                // The caller owns the returned stream. It is rewound to 0 so reading starts at the
                // first byte.
                MemoryStream strMemStream = new MemoryStream();
                Byte[] strBytes = TextString2ByteArray(ref Wert);
                strMemStream.Write(strBytes, 0, strBytes.Length);
                strMemStream.Position = 0;
                return strMemStream;
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei String2Stream()!", ex);
            }
        }

        /// <summary>
        /// Konvertiert ein ByteArray in einen MemoryStream
        /// </summary>
        public Stream Bytes2Stream(byte[] Wert)
        {
            try
            {
                MemoryStream strMemStream = new MemoryStream();
                strMemStream.Write(Wert, 0, Wert.Length);
                strMemStream.Position = 0;
                return strMemStream;
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei Bytes2Stream()!", ex);
            }
        }

        /// <summary>
        /// Kodiert die UTF-16 Bytes eines Strings als Base64-String
        /// </summary>
        public string UTF16_UTF8(string strUTF16)
        {
            try
            {
                // The Base64 text encodes the UTF-16LE bytes. For example, "A" gives the bytes 41
                // 00, which become "QQA=". UTF8_UTF16 reverses this only if the same encoding is
                // used.
                Encoding enc = Encoding.Unicode;
                byte[] strUTF16_Bytes = enc.GetBytes(strUTF16);
                return Convert.ToBase64String(strUTF16_Bytes);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei UTF16_UTF8()!", ex);
            }
        }

        /// <summary>
        /// Dekodiert einen Base64-String zu einem UTF-16 String
        /// </summary>
        public string UTF8_UTF16(string strUTF8)
        {
            try
            {
                byte[] strUTF8_Base64 = Convert.FromBase64String(strUTF8);
                Encoding enc = Encoding.Unicode;
                return enc.GetString(strUTF8_Base64);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei UTF8_UTF16()!", ex);
            }
        }

        /// <summary>
        /// Konvertiert einen Textstring in ein ByteArray
        /// </summary>
        public byte[] TextString2ByteArray(ref String str)
        {
            try
            {
                // Encoding.Default is the system ANSI code page, so characters it cannot represent
                // do not survive a round trip. Both conversion directions must use the same
                // encoding.
                Encoding enc = Encoding.Default;
                return enc.GetBytes(str);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei TextString2ByteArray()!", ex);
            }
        }

        /// <summary>
        /// Konvertiert ein ByteArray in einen Textstring
        /// </summary>
        public string ByteArray2TextString(ref byte[] Barr)
        {
            try
            {
                Encoding enc = Encoding.Default;
                return enc.GetString(Barr);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei ByteArray2TextString()!", ex);
            }
        }


    }
}
