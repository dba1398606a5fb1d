using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;

namespace BRANELOR.infoBox.Tools
{
    /// <summary>
    /// Uses raw Deflate data without zip headers and BinaryFormatter for objects, so packed data
    /// can be read only by a raw Deflate reader such as this class.
    /// </summary>
    internal class BRANELORZip
    {
        private BRANELORConvert mConvert = new BRANELORConvert();

        /// <summary>
        ///  Typ serialisieren, komprimieren und als ByteArray zurückgeben
        /// </summary>
        /// <typeparam name="T">Geliefertes Objekt mit Typ constrain</typeparam>
        /// <param name="input">Eingabe Objekt Typ T</param>
        /// <returns>Komprimiertes Bytearray</returns>
        public byte[] CompressTypeToByteArray<T>(T input) where T : class
        {
            // Serializes first, then compresses; DecompressByteArrayToType undoes this in reverse
            // order.
            var ba = SerializeTypeToByteArray<T>(input);
            return CompressByteArray(ba);
        }

        /// <summary>
        ///  Ein geliefertes Bytearray dekomprimieren und zum Typ machen
        /// </summary>
        /// <typeparam name="T">Geliefertes Objekt mit Typ constrain</typeparam>
        /// <param name="buffer">Bytearray komprimiert</param>
        /// <returns>Typ bzw. Objekt</returns>
        public T DecompressByteArrayToType<T>(byte[] buffer) where T : class
        {
            var ba = DecompressByteArray(buffer);
            return DeserializeByteArrayToType<T>(ba);
        }

        /// <summary>
        /// Ein geliefertes Bytearray dekomprimieren (decompress)
        /// </summary>
        /// <param name="compressedByteArray">Bytearray komprimiert</param>
        /// <returns>Bytearray unkomprimiert</returns>
        public byte[] DecompressByteArray(byte[] compressedByteArray)
        {
            // umwandeln in memory stream
            Stream ms = new MemoryStream(compressedByteArray);
            var deflateStream = new DeflateStream(ms, CompressionMode.Decompress, true);
            
            var oms = new MemoryStream();
            byte[] buffer = new byte[1024];

            // daten kopieren von alter stream in aktuellen
            int len;
            // Reads in 1024-byte chunks until Read returns 0 at the end of the data. Corrupt input
            // makes Read throw.
            while ((len = deflateStream.Read(buffer, 0, buffer.Length)) != 0)
            {
                oms.Write(buffer, 0, len);
            }

            deflateStream.Close();
            oms.Position = 0;

            var decompressedByteArray = oms.ToArray();
            oms.Close();
            oms.Dispose();
            
            deflateStream.Close();
            deflateStream.Dispose();

            return decompressedByteArray;
        }

        /// <summary>
        /// Ein geliefertes Bytearray komprimieren (compress)
        /// </summary>
        /// <param name="uncompressedByteArray">Bytearray unkomprimiert</param>
        /// <returns>Bytearray komprimiert</returns>
        public byte[] CompressByteArray(byte[] uncompressedByteArray)
        {
            // umwandeln in memory stream
            MemoryStream ms = new MemoryStream();
            var deflateStream = new DeflateStream(ms, CompressionMode.Compress, true);
            deflateStream.Write(uncompressedByteArray, 0, uncompressedByteArray.Length);
            deflateStream.Flush();
            deflateStream.Close();

            // The Close above writes the final compressed block; reading ms before it would return
            // incomplete data, and Flush alone is not enough.
            var compressedByteArray = ms.ToArray();
            ms.Close();
            ms.Dispose();

            return compressedByteArray;
        }

        /// <summary>
        /// Stream (memory stream) zu typisierten Datentyp deserialisieren
        /// </summary>
        /// <typeparam name="T">Geliefertes Objekt mit Typ constrain</typeparam>
        /// <param name="stream">Eingabe Stream</param>
        /// <returns>Typisierter Datentyp</returns>
        public T DeserializeStreamToType<T>(Stream stream) where T : class
        {
            var binaryFormatter = new BinaryFormatter();
            // Because of "as", a stream holding another type returns null instead of throwing.
            T newObject = binaryFormatter.Deserialize(stream) as T;
            return newObject;
        }

        /// <summary>
        /// Bytearray zu typisierten Datentyp deserialisieren
        /// </summary>
        /// <typeparam name="T">Geliefertes Objekt mit Typ constrain</typeparam>
        /// <param name="stream">Eingabe Bytearray</param>
        /// <returns>Typisierter Datentyp</returns>
        public T DeserializeByteArrayToType<T>(byte[] stream) where T : class
        {
            var binaryFormatter = new BinaryFormatter();
            var ms1 = new MemoryStream(stream);
            T newObject = binaryFormatter.Deserialize(ms1) as T;
            ms1.Close();
            ms1.Dispose();
            return newObject;
        }

        /// <summary>
        /// Typisierten Datentyp zu Bytearray serialisieren
        /// </summary>
        /// <typeparam name="T">Geliefertes Objekt mit Typ constrain</typeparam>
        /// <param name="input">Eingabe typisierter Datentyp</param>
        /// <returns>Das serialisierte Ergebnis als Bytearray</returns>
        public byte[] SerializeTypeToByteArray<T>(T input) where T : class
        {
            var binaryFormatter = new BinaryFormatter();
            var memoryStream = new MemoryStream();
            binaryFormatter.Serialize(memoryStream, input);

            var byteArray = memoryStream.ToArray();
            memoryStream.Close();
            memoryStream.Dispose();

            return byteArray;
        }

        #region Prozesse

        private Stream ZipStreamWrite(byte[] buffer)
        {
            try
            {
                Stream memoryStream = new MemoryStream();

                // leaveOpen is true so that memoryStream stays usable after deflateStream.Close;
                // without it, setting Position would throw ObjectDisposedException. The caller
                // owns the returned stream.
                var deflateStream = new DeflateStream(memoryStream, CompressionMode.Compress, true);
                //Die byte-Daten in den Stream pushen
                deflateStream.Write(buffer, 0, buffer.Length);
                //den gezippten Stream schließen, damit alle komprimierten Daten im memoryStream stehen
                deflateStream.Close();
                //Den Stream an den Anfang setzen
                memoryStream.Position = 0;
                // und ausgeben
                return memoryStream;
            }
            catch (Exception Fehler)
            {
                throw new InvalidOperationException("Fehler bei ZipStreamWrite()!", Fehler);
            }
        }

        public string Packen2String(string Value)
        {
            //einen String bekommen
            try
            {
                var Puffer = mConvert.TextString2ByteArray(ref Value);
                return mConvert.Stream2String(ZipStreamWrite(Puffer));
            }
            catch (Exception Fehler)
            {
                throw new InvalidOperationException("Fehler bei Packen2String()!", Fehler);
            }
        }

        public string Packen2String(Stream Value)
        {
            try
            {
                // The position is reset so that earlier reads do not shorten the packed data;
                // Packen2Stream does not reset it.
                Value.Position = 0;
                return mConvert.Stream2String(ZipStreamWrite(mConvert.Stream2Bytes(Value)));
            }
            catch (Exception Fehler)
            {
                throw new InvalidOperationException("Fehler bei Packen2String()!", Fehler);
            }
        }

        public Stream Packen2Stream(Stream Value)
        {
            try
            {
                return ZipStreamWrite(mConvert.Stream2Bytes(Value));
            }
            catch (Exception Fehler)
            {
                throw new InvalidOperationException("Fehler bei ZPackenip()!", Fehler);
            }
        }


        private byte[] ZipStreamRead(Stream ObjStream)
        {
            try
            {
                // Resets to the start so that the whole stream is decompressed, which means the
                // stream must be seekable.
                ObjStream.Position = 0;
                // dasselbe Format, das ZipStreamWrite schreibt
                var deflateStream = new DeflateStream(ObjStream, CompressionMode.Decompress, true);
                var Result = new MemoryStream();

                deflateStream.CopyTo(Result);

                deflateStream.Close();
                return Result.ToArray();
            }
            catch (Exception Fehler)
            {
                throw new InvalidOperationException("Fehler bei ZipStreamRead()!", Fehler);
            }
        }

        /// <summary>
        /// This is the inverse of Packen2String(string). The string form comes from
        /// BRANELORConvert, so both sides must use its matching conversions.
        /// </summary>
        public string EntPacken2String(string Value)
        {
            try
            {
                var ObjStream = mConvert.String2Stream(Value);
                var Puffer = ZipStreamRead(ObjStream);
                return mConvert.ByteArray2TextString(ref Puffer);
            }
            catch (Exception Fehler)
            {
                throw new InvalidOperationException("Fehler bei EntPacken2String()!", Fehler);
            }
        }

        public string EntPacken2String(Stream Value)
        {
            try
            {
                var Puffer = ZipStreamRead(Value);
                return mConvert.ByteArray2TextString(ref Puffer);
            }
            catch (Exception Fehler)
            {
                throw new InvalidOperationException("Fehler bei EntPacken2String()!", Fehler);
            }
        }

        public Stream EntPacken2Stream(Stream Value)
        {
            try
            {
                return mConvert.Bytes2Stream(ZipStreamRead(Value));
            }
            catch (Exception Fehler)
            {
                throw new InvalidOperationException("Fehler bei EntPacken2Stream()!", Fehler);
            }
        }

        #endregion
    }
}
