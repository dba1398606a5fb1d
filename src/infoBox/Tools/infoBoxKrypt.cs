using System;
using System.IO;
using System.Security.Cryptography;
using BRANELOR.infoBox.Tools;
using System.Windows.Forms;

namespace BRANELOR.infoBox.Tools {

    /// <summary>
    /// Die Klasse dient dem verschlüsseln/entschlüsseln von Strom/Byte mit einer angegebenen Schlüssellänge
    /// </summary>
    internal class infoBoxKrypt {

        private int KeySize;

        public delegate void Ereignis( string Meldung, bool Zeit, bool Display );

        public event Ereignis Status;

        private System.Security.Cryptography.RSACryptoServiceProvider mRSA;
        private BRANELORConvert mConvert = new BRANELORConvert();

        public infoBoxKrypt() {
            // Vorgabe für den Schlüssel (1024 Bit)
            KeySize = 1024;
            mRSA = new RSACryptoServiceProvider( KeySize );
        }
        
        public infoBoxKrypt( int iKeySize ) {
            KeySize = iKeySize;
            mRSA = new RSACryptoServiceProvider( KeySize );
        }

        /// <summary>
        /// Allgemeine Funktion zum erstellen des aktuellen Schlüssels.
        /// Wird bei ex/import von Schlüsseln aufgerufen.
        /// </summary>
        public void GenerateNewKeys() {
            // This replaces the provider with a fresh random key pair of KeySize, so the previous
            // keys are lost unless they were exported first.
            mRSA = new RSACryptoServiceProvider( KeySize );
        }

        /// <summary>
        /// Byteweises Verschlüsseln mit dem aktuellen öffentlichen Schlüssel. Je nach länge von Wert erfolgt eine Aufsplittung auf mehrere Streams
        /// </summary>
        /// <param name="Wert">Zu verschlüsselnde Bytes</param>
        /// <returns>Stream[]</returns>
        public Stream[] Encrypt( byte[] Wert ) {
            try {
                if( 0 == Wert.Length ) return null;
                Stream temp = new MemoryStream();
                temp.Write( Wert, 0, Wert.Length );
                temp.Flush();
                temp.Position = 0;
                return Encrypt( temp );
            } catch( Exception e ) {
                throw new InvalidOperationException( "Fehler bei Encrypt()!", e );
            }
        }
        /// <summary>
        /// Streamweises Verschlüsseln mit dem aktuellen öffentlichen Schlüssel. Je nach länge von Wert erfolgt eine Aufsplittung auf mehrere Streams
        /// </summary>
        /// <param name="Wert">Zu verschlüsselnder Stream</param>
        /// <returns>Stream[]</returns>
        public Stream[] Encrypt( Stream Wert ) {
            try {
                // An empty stream comes back unchanged and unencrypted as the only element, unlike
                // the byte overload, which returns null.
                if( Wert.Length <= 0 ) return new Stream[1] { Wert };
                // PKCS#1-Auffüllung: ein Block fasst die Schlüssellänge in Bytes weniger 11
                int Puffer = KeySize / 8 - 11;
                long Length = Wert.Length;
                long AnzahlBlöcke;
                if( Length == 0 ) { AnzahlBlöcke = 0; } else {
                    AnzahlBlöcke = Length / Puffer;
                    if( Length % Puffer > 0 ) AnzahlBlöcke += 1;
                }
                // The array is sized with the block count, then the post-decrement turns the
                // variable into the last index, which is why both loops run with <=. Example: 300
                // bytes make 3 blocks of 117, 117 and 66 bytes, indices 0 to 2.
                Stream[] EncryptStream = new Stream[AnzahlBlöcke--];
                int currentStreamPosition = 0;
                byte[] BytePuffer = new byte[Puffer];
                for( int i = 0; i <= AnzahlBlöcke; i++ ) {
                    currentStreamPosition = i * Puffer;
                    // Each block is read from its own offset; the last read returns fewer bytes,
                    // and only that many are written.
                    Wert.Position = currentStreamPosition;
                    EncryptStream[i] = new MemoryStream();
                    EncryptStream[i].Write( BytePuffer, 0, Wert.Read( BytePuffer, 0, BytePuffer.Length ) );
                }
                for( int i = 0; i <= AnzahlBlöcke; i++ ) {
                    BytePuffer = new byte[EncryptStream[i].Length];
                    EncryptStream[i].Position = 0;
                    EncryptStream[i].Read( BytePuffer, 0, BytePuffer.Length );
                    // Only the public half of the key is needed here. With padding off, each block
                    // encrypts to the key size in bytes (128 for 1024 bits), whatever the
                    // plaintext length.
                    byte[] EncryptData = RSAEncrypt( BytePuffer, mRSA.ExportParameters( false ), false );
                    // The block stream is truncated and overwritten with ciphertext, so it is left
                    // positioned at its end.
                    EncryptStream[i].SetLength( 0 );
                    EncryptStream[i].Write( EncryptData, 0, EncryptData.Length );
                }
                return EncryptStream;
            } catch( Exception e ) {
                throw new InvalidOperationException( "Fehler bei Encrypt()!", e );
            }
        }

        /// <summary>
        /// Stringweises Verschlüsseln mit dem aktuellen öffentlichen Schlüssel. Je nach länge von Wert erfolgt eine Aufsplittung auf mehrere Strings
        /// </summary>
        /// <param name="Wert">Zu verschlüsselnder String</param>
        /// <returns>Verschlüsselte Teilstrings</returns>
        public string[] Encrypt( string Wert ) {
            try {
                string[] EncryptStr;
                if( Wert.Length <= 0 ) return new string[1] { Wert };
                // The character chunk size is derived separately from the byte block size: 1024
                // bits gives 64 - 6 = 58 characters per block.
                int Puffer = KeySize / 16 - 6;
                int Length = Wert.Length;
                int AnzahlBlöcke;
                if( Length == 0 ) { AnzahlBlöcke = 0; } else {
                    AnzahlBlöcke = Length / Puffer;
                    if( Length % Puffer > 0 ) AnzahlBlöcke += 1;
                }
                // Same post-decrement pattern as the stream overload; the last chunk takes
                // whatever remains of the string.
                EncryptStr = new String[AnzahlBlöcke--];
                for( int i = 0; i <= AnzahlBlöcke; i++ ) {
                    if( AnzahlBlöcke == i ) EncryptStr[i] = Wert.Substring( Puffer * i ); else EncryptStr[i] = Wert.Substring( Puffer * i, Puffer );
                }
                for( int i = 0; i <= AnzahlBlöcke; i++ ) {
                    byte[] PlainData = mConvert.TextString2ByteArray(ref EncryptStr[i]);
                    byte[] EncryptData = RSAEncrypt(PlainData, mRSA.ExportParameters(false), false);
                    EncryptStr[i] = mConvert.ByteArray2TextString(ref EncryptData);
                }
                return EncryptStr;
            } catch( Exception e ) {
                throw new InvalidOperationException( "Fehler bei Encrypt()!", e );
            }
        }

        /// <summary>
        /// Im Betreib wird System.Security.Cryptography.RSACryptoServiceProvider als Schlüssel genutzt, hier wird eine string-darstellung zurückgegeben, setzung "encoded"
        /// </summary>
        public string PublicKey {
            // This holds only the public parameters; PrivateKey also includes the private ones.
            get { return mRSA.ToXmlString( false ); }
            set {
                try {
                    // An empty string is ignored and the current key kept, whereas the private key
                    // setter passes every value on.
                    if( 0 != value.Length ) mRSA.FromXmlString( value );
                } catch( Exception e ) {
                    throw new InvalidOperationException( "Fehler bei PublicKey()!", e );
                }
            }
        }

        /// <summary>
        /// Im Betreib wird System.Security.Cryptography.RSACryptoServiceProvider als Schlüssel genutzt, hier wird eine string-darstellung zurückgegeben, setzung "encoded"
        /// </summary>
        public string PrivateKey {
            get { return mRSA.ToXmlString( true ); }
            set {
                try {
                    mRSA.FromXmlString( value );
                } catch( Exception e ) {
                    throw new InvalidOperationException( "Fehler bei PrivateKey()!", e );
                }
            }
        }

        #region entcrypt

        /// <summary>
        /// Entschlüsselt ein Streamarray mittels aktuellem privaten schlüssel. Die Ausgabe einer Stromdatei liegt einem Stream vor.
        /// </summary>
        /// <param name="Wert"></param>
        /// <returns>DecryptedStream</returns>
        public Stream DeEncrypt( Stream[] Wert ) {
            try {
                Stream DecryptedStream = new MemoryStream();
                for( int i = 0; Wert.Length > i; i++ ) {
                    // Each array element is replaced with its decrypted stream, so the caller's
                    // array no longer holds ciphertext afterwards.
                    Wert[i] = DeEncrypt( ref Wert[i] );
                    byte[] BytePuffer = new byte[Wert[i].Length];
                    // This reads from the start, because the single-stream overload returns its
                    // result rewound to position 0.
                    Wert[i].Read( BytePuffer, 0, BytePuffer.Length );
                    DecryptedStream.Write( BytePuffer, 0, BytePuffer.Length );
                    DecryptedStream.Flush();
                }
                DecryptedStream.Position = 0;
                return DecryptedStream;
            } catch( Exception e ) {
                throw new InvalidOperationException( "Fehler bei DeEncryptStream()!", e );
            }
        }
        /// <summary>
        /// Entschlüsselt einen Stream mittels aktuellem privaten schlüssel. Die Ausgabe einer Stromdatei liegt einem Stream vor.
        /// </summary>
        /// <param name="encryptedDataStream"></param>
        /// <returns>DecryptedStream</returns>
        public Stream DeEncrypt( ref Stream encryptedDataStream ) {
            try {
                // An empty stream, or a non-positive KeySize, is returned as it is, without
                // decryption.
                if( 0 < KeySize && 0 < encryptedDataStream.Length ) {
                    Byte[] encryptedData = new Byte[encryptedDataStream.Length];
                    encryptedDataStream.Position = 0;
                    encryptedDataStream.Read( encryptedData, 0, encryptedData.Length );
                    encryptedDataStream.Flush();
                    Byte[] decryptedData = DeEncrypt( encryptedData );
                    Stream DecryptedStream = new MemoryStream();
                    DecryptedStream.Write( decryptedData, 0, decryptedData.Length );
                    DecryptedStream.Flush();
                    DecryptedStream.Position = 0;
                    return DecryptedStream;
                }
                return encryptedDataStream;
            } catch( Exception f ) {
                throw new InvalidOperationException( "Fehler bei DeEncryptStream()!", f );
            }
        }

        /// <summary>
        /// Entschlüsselt ein byte-array mittels aktuellem privaten schlüssel.
        /// </summary>
        /// <param name="encryptedData">zu entschlüsselndes byte-array</param>
        /// <returns>entschlüsseltes byte array</returns>
        public byte[] DeEncrypt( byte[] encryptedData ) {
            try {
                if( 0 < KeySize && 0 < encryptedData.Length ) {
                    // Exporting private parameters throws when only a public key is loaded, so
                    // decryption requires a private key.
                    byte[] decryptedData = RSADecrypt( encryptedData, mRSA.ExportParameters( true ), false );
                    return decryptedData;
                }
                return encryptedData;
            } catch( Exception g ) {
                throw new InvalidOperationException( "Fehler bei DeEncrypt()!", g );
            }
        }

        /// <summary>
        /// Entschlüsselt ein string-array mittels aktuellem privaten schlüssel.
        /// </summary>
        /// <param name="Wert">string-array</param>
        /// <param name="Base64">wird an die Entschlüsselung der einzelnen Strings weitergegeben</param>
        /// <returns>Nutzdaten als "string"</returns>
        public string DeEncrypt( string[] Wert, bool Base64 ) {
            try {
                int i = Wert.Length;
                // Status has to have a subscriber, because invoking an event with none throws, and
                // this surfaces as InvalidOperationException.
                Status( "PROGRESS:Max=" + i.ToString(), false, false );
                for( int ctr = 0; i > ctr; ctr++ ) {
                    // Each element is decrypted in place, and the pieces are then joined without a
                    // separator, in array order.
                    DeEncrypt( ref Wert[ctr], Base64 );
                    // Progress is reported at 10, 20, 30 and so on, never at 0.
                    if( ctr > 9 && ctr % 10 == 0 ) Status( "PROGRESS:Count=" + ctr.ToString(), false, false );
                }
                return string.Join( "", Wert );
            } catch( Exception g ) {
                throw new InvalidOperationException( "Fehler bei DeEncryptStringArr()" , g);
            }
        }

        /// <summary>
        /// Entschlüsselt ein String mittels aktuellem privaten schlüssel.
        /// </summary>
        /// <param name="Wert">Zu entschlüsselnder String</param>
        /// <param name="Base64">wird derzeit nicht ausgewertet</param>
        /// <returns>void, Referenz auf String ist übergeben</returns>
        public void DeEncrypt( ref string Wert, bool Base64 ) {
            try {
                if( 0 < KeySize && 0 < Wert.Length ) {
                    byte[] encryptedData = mConvert.TextString2ByteArray(ref Wert);
                    byte[] decryptedData = RSADecrypt(encryptedData, mRSA.ExportParameters(true), false);
                    Wert = mConvert.ByteArray2TextString(ref decryptedData);
                }
            } catch( Exception e ) {
                throw new InvalidOperationException( "Fehler bei DeEncryptVoid(Wert) <" + Wert +">", e );
            }
        }
        #endregion

        #region RSA

        private byte[] RSAEncrypt(byte[] DataToEncrypt, RSAParameters RSAKeyInfo, bool DoOAEPPadding) {
            try {
                //Create a new instance of RSACryptoServiceProvider.
                using (RSACryptoServiceProvider RSA = new RSACryptoServiceProvider(KeySize)) {

                    //Import the RSA Key information. This only needs
                    //toinclude the public key information.
                    RSA.ImportParameters(RSAKeyInfo);

                    //Encrypt the passed byte array and specify OAEPpadding.
                    //OAEP padding is only available on Microsoft Windows XP or
                    //later.
                    return RSA.Encrypt(DataToEncrypt, DoOAEPPadding);
                }
            } catch( Exception e ) {
                throw new InvalidOperationException( "Fehler bei RSAEncrypt()!", e );
            }
        }

        /// <summary>
        /// A fresh provider is created and disposed on every call, and the key parameters are
        /// exported again for each block.
        /// </summary>
        private byte[] RSADecrypt(byte[] DataToDecrypt, RSAParameters RSAKeyInfo, bool DoOAEPPadding) {
            try {
                //Create a new instance of RSACryptoServiceProvider.
                using (RSACryptoServiceProvider RSA = new RSACryptoServiceProvider(KeySize)) {

                    //Import the RSA Key information. This needs
                    //to include the private key information.
                    RSA.ImportParameters(RSAKeyInfo);

                    //Decrypt the passed byte array and specify OAEPpadding.
                    //OAEP padding is only available on Microsoft Windows XP or
                    //later.
                    return RSA.Decrypt(DataToDecrypt, DoOAEPPadding);
                }
            } catch( Exception e ) {
                throw new InvalidOperationException( "Fehler bei RSADecrypt()!", e );
            }
        }

        #endregion

        #region Signature

        private byte[] HashAndSignBytes( byte[] DataToSign, RSAParameters Key ) {
            try {
                // Create a new instance of RSACryptoServiceProvider using the  
                // key from RSAParameters.  
                RSACryptoServiceProvider RSAalg = new RSACryptoServiceProvider();
                // Key size comes from the imported parameters. The signature uses a SHA-1 hash
                // with PKCS#1 padding.
                RSAalg.ImportParameters( Key );

                //Hash and sign the data. Pass a new instance of SHA1CryptoServiceProvider
                // to specify the use of SHA1 for hashing.
                return RSAalg.SignData( DataToSign, new SHA1CryptoServiceProvider() );
            } catch( CryptographicException e ) {
                throw new InvalidOperationException( "Fehler bei HashAndSignBytes()!", e );
            }
        }

        private bool VerifySignedHash( byte[] DataToVerify, byte[] SignedData, RSAParameters Key ) {
            try {
                // Create a new instance of RSACryptoServiceProvider using the  
                // key from RSAParameters.  
                RSACryptoServiceProvider RSAalg = new RSACryptoServiceProvider();

                RSAalg.ImportParameters( Key );

                // Verify the data using the signature.  Pass a new instance of SHA1CryptoServiceProvider
                //  to specify the use of SHA1 for hashing.  
                return RSAalg.VerifyData( DataToVerify, new SHA1CryptoServiceProvider(), SignedData );
            } catch( CryptographicException e ) {
                throw new InvalidOperationException( "Fehler bei VerifySignedHash()!", e );
            }
        }

        /// <summary>
        /// Vergeleicht OriginalDaten mit dem angegebenen Hashwert Signatur
        /// </summary>
        /// <param name="OriginalDaten"></param>
        /// <param name="Signatur"></param>
        /// <returns>Stimmt Signatur mit dem Hashwert überein 
        /// </returns>
        public bool VerifiziereDaten( string OriginalDaten, string Signatur ) {
            try {
                byte[] lDaten = mConvert.TextString2ByteArray(ref OriginalDaten);
                byte[] lSignature = mConvert.TextString2ByteArray(ref Signatur);
                // Verification needs only the public key, so a holder of the public key alone can
                // check signatures.
                return VerifySignedHash(lDaten, lSignature, mRSA.ExportParameters(false));
            } catch(CryptographicException e) {
                throw new InvalidOperationException("Fehler bei VerifiziereDaten()!", e);
            }
        }

        /// <summary>
        /// Erstellt einen Hashwert der aus den OriginalDaten besteht und liefert diesen zurück
        /// </summary>
        /// <param name="OriginalDaten"></param>
        /// <returns></returns>
        public string Signatur( string OriginalDaten ) {
            try
            {
                byte[] lDaten = mConvert.TextString2ByteArray(ref OriginalDaten);
                byte[] lSignature = Signatur(lDaten);
                return mConvert.ByteArray2TextString(ref lSignature);
            }catch(CryptographicException e) {
                throw new InvalidOperationException("Fehler bei Signatur()!",e);
            }
        }

        /// <summary>
        /// Vergeleicht OriginalDaten mit dem angegebenen Hashwert Signatur
        /// </summary>
        /// <param name="OriginalDaten">Original Daten als Byte Array</param>
        /// <param name="Signatur">Hashwert als Byte Array</param>
        /// <returns>true wenn die Signatur zu den OriginalDaten passt, sonst false</returns>
        public bool VerifiziereDaten( byte[] OriginalDaten, byte[] Signatur ) {
            try {
                return VerifySignedHash( OriginalDaten, Signatur, mRSA.ExportParameters( false ) );
            } catch( CryptographicException e ) {
                throw new InvalidOperationException( "Fehler bei HashAndSignBytes()!", e );
            }
        }

        /// <summary>
        /// Erstellt einen Hashwert der aus den OriginalDaten besteht und liefert diesen zurück
        /// </summary>
        /// <param name="OriginalDaten">Original Daten als Byte Array</param>
        /// <returns>Berechneter Hashwert der OriginalDaten</returns>
        public byte[] Signatur( byte[] OriginalDaten ) {
            try {
                // Signing exports the private parameters and therefore fails when only a public
                // key is loaded.
                return HashAndSignBytes( OriginalDaten, mRSA.ExportParameters( true ) );
            } catch( CryptographicException e ) {
                throw new InvalidOperationException( "Fehler bei HashAndSignBytes()!", e );
            }
        }

        #endregion

    }
}
