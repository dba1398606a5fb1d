/*
 * Loads the client's settings from a user.config in the program folder, checks them against a
 * signature, and saves them back. On the first run, KonfigLoad creates user.config by copying the
 * exe configuration. It reads every value through ConfigFileEditor and runs the text through
 * property setters that turn unknown text into defaults. KonfigLoad returns false if the public
 * key is empty or the signature over customer number and RTF does not verify; in that case it does
 * not read the remaining settings. KonfigSave writes the same properties back to user.config. It
 * also copies the service address and proxy settings into infoBoxWebClient.exe.config. All values
 * live in the single mKonfItems struct, so K_Nummer, RTF and Signatur hold values only after
 * KonfigLoad has run.
 */
using System;
using System.IO;
using System.Configuration;
using System.Xml;
using System.Windows.Forms;
using System.Collections.Generic;
using BRANELOR.infoBox.Tools;

namespace BRANELOR.infoBox.Klassen
{
    /// <summary>
    /// Each text property and its typed twin share one field of mKonfItems, so setting BoldText to
    /// "True" makes Bold return true, and Bold = false makes BoldText return "False".
    /// </summary>
    internal class infoBoxClientKonf
    {
        /// <summary>
        /// This log is passed to every ConfigFileEditor that KonfigLoad and KonfigSave create.
        /// </summary>
        private BRANELOR.Log.LogTextFile mLogFile;

        /// <summary>
        /// Key in RSA XML form, set as PrivateKey on the 512-bit infoBoxKrypt in both KonfigLoad
        /// and KonfigSave. Save encrypts PSW with it and load decrypts PSW with it, so both sides
        /// must use this same value.
        /// </summary>
        private const string mKey = "<RSAKeyValue><Modulus>jFbDFD9Zq/WvrqsmHmkx6reP+ml2M6UJcShNWVhv94TGZFJeo/QEI3EMFeaU/0MW4VE1KTBBRJu2iCONr2TIkQ==</Modulus><Exponent>AQAB</Exponent><P>1l7jGauo53YxfG9QfoaMLTpLPUk2x0PMD3fWC4nxHEk=</P><Q>p5d/vA4waAkooUAVQ2KyY4Hhnn78iN1TmjtEhxrwegk=</Q><DP>Arzhf6Func4noaQ2Tfdf8O/uqBC4T2ExSP1J0Ynod2k=</DP><DQ>HMLMIgrRVdlUhq/HtmPGt3r/rEKgtiA9i7dmIEWIRXk=</DQ><InverseQ>JgZ34tDDzqsYASwuN0y2guYnpQdKNZ9NmSAM3RbmiiU=</InverseQ><D>MoNEIjSPLTL4cjFOPiH1ApvhqettzTb5CA7OkHshigBqAI/4QvMr0+ghFSoHUGR+eD32Ic/JZ9FNuRxLZ8RDQQ==</D></RSAKeyValue>";

        /// <summary>
        /// Backing store for every property below. The setters normalise values read as text, and
        /// the getters give them back as text for saving.
        /// </summary>
        private struct KonfigItems
        {
            public bool mShowSatzlaenge;
            public bool mShowCode;
            public int mFontSize;
            public int mFormatNr;
            public bool mBold;
            public bool mPfadViewer;
            public string mIpLabor;
            public string mIpLaborShort; 
            public string mPfadLog;
            /// <summary>
            /// Filled from CFE_user.ldtDicGet during load and never written by KonfigSave.
            /// </summary>
            public Dictionary<string, string> mldtDictionary;
            public string mProxyAdress;
            public string mTransportMode;
            public string mProxyCredentialType;
            public bool mUseDefaultProxy;
            public string mUser;
            public string mPsw;
            public string mPfadSave;
            /// <summary>
            /// The BitRateText setter only produces 0, 512, 1024, 2048 or 4096, while the BitRate
            /// setter accepts any int.
            /// </summary>
            public int mBitRate;
            /// <summary>
            /// Read from the LaborInfo/KundenRTF entry and included in the signed text that
            /// KonfigLoad verifies.
            /// </summary>
            public string mRTF;
            /// <summary>
            /// Read from the LaborInfo/KundenNr entry and included in the signed text next to mRTF.
            /// </summary>
            public string mKNR;
            public string mSignatur;
            public string mPfadArchiv;
            public int mArchivDauer;
            public string mDateiName;
            public bool mCompress;
        }

        /// <summary>
        /// Used only by the IpLaborShort getter.
        /// </summary>
        private BRANELOR.LDTViewer.Klassen.FileNameConverter fnc = new LDTViewer.Klassen.FileNameConverter();

        private const string strConfPfad = "configuration/BRANELORKonfiguration/BRANELORParameterListe/add";

        /// <summary>
        /// The entries are the names of the WCF security modes. They are passed to
        /// ProxyKonfigValueOptionsGet when the mode attribute is read under /security.
        /// </summary>
        public List<string> mModeList = new List<string> {"None", "Transport", "Message", "TransportWithMessageCredential", "TransportCredentialOnly"};
        /// <summary>
        /// The entries are the names of the WCF HTTP proxy credential types, used when reading
        /// proxyCredentialType under /security/transport.
        /// </summary>
        public List<string> mTypeList = new List<string> { "None", "Basic", "Digest", "Ntlm", "Windows"};

        /// <summary>
        /// mKonfItems is a field, not a property, so writes such as mKonfItems.mBold = value change
        /// the stored struct itself rather than a copy.
        /// </summary>
        private KonfigItems mKonfItems = new KonfigItems();

        /// <summary>
        /// Only stores the log; no file is touched until KonfigLoad or KonfigSave is called.
        /// </summary>
        public infoBoxClientKonf(BRANELOR.Log.LogTextFile LogFile)
        {
            mLogFile = LogFile;
        }

        /// <summary>
        /// Steps run in a fixed order: ensure user.config exists, verify the signature, load the
        /// settings, decrypt the password, then mirror the address into the exe config. Returns
        /// false only for an empty P_K or a failed verification, and every exception is rethrown as
        /// InvalidOperationException.
        /// </summary>
        public bool KonfigLoad()
        {
            try
            {
                // Only Konfiguration.FilePath is used. It becomes the second argument of both
                // editors and the source of the first-run copy.
                System.Configuration.Configuration Konfiguration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                // On the first run, user.config is created as a copy of the exe configuration.
                // Later runs reuse it, so later changes to the exe configuration do not reach an
                // existing user.config.
                if (!File.Exists(Application.StartupPath + "\\user.config"))
                {
                    //-- die Konfigurationsdatei als user.config in das Programmverzeichnis kopieren
                    File.Copy(Konfiguration.FilePath, Application.StartupPath + "\\user.config");
                    //-- datenbeschreibung in der user.config löschen
                    XmlDataDocument BlaXML = new XmlDataDocument();
                    // With no resolver, loading the document does not fetch external DTDs or
                    // entities.
                    BlaXML.XmlResolver = null;
                    BlaXML.Load(Application.StartupPath + "\\user.config");
                    // The copied file must contain this node. If SelectSingleNode returns null,
                    // the next line throws, and the catch rethrows it as a load error.
                    XmlNode DatenBeschreibung = BlaXML.SelectSingleNode(@"configuration/BRANELORKonfiguration/KBVDatensatzbeschreibungen");
                    DatenBeschreibung.ParentNode.RemoveChild(DatenBeschreibung);
                    BlaXML.Save(Application.StartupPath + "\\user.config");
                    //-- datenbeschreibung in der user.config löschen ENDE
                }

                // This editor reads every setting and is the main store written by KonfigSave.
                ConfigFileEditor CFE_user = new ConfigFileEditor(mLogFile, Application.StartupPath + "\\user.config", Konfiguration.FilePath);
                
                // This editor is only written to, so the exe config carries the service address
                // used by the client binding.
                ConfigFileEditor CFE_exe = new ConfigFileEditor(mLogFile, Application.StartupPath + "\\infoBoxWebClient.exe.config", Konfiguration.FilePath);
                
                Konfiguration = null;

                
                // A 2048-bit instance is used only to verify the signature; it is replaced by a
                // 512-bit one once verification has passed.
                infoBoxKrypt ikSignatur = new infoBoxKrypt(2048);
                
                string Signatur = CFE_user.KonfigValueGet("LaborInfoSecure", "Signatur");
                BRANELORConvert mConvert = new BRANELORConvert();

                // The conversion runs only on non-empty text, so an empty Signatur reaches
                // verification unchanged.
                if (Signatur.Length != 0)
                {
                    Signatur = mConvert.UTF8_UTF16(Signatur);
                }

                mKonfItems.mSignatur = Signatur;

                // RTF and customer number are read before the empty-key check because K_Nummer and
                // RTF, used when building Secure, return exactly these fields.
                string Public_Key = CFE_user.KonfigValueGet("LaborInfoSecure", "P_K");
                mKonfItems.mRTF = CFE_user.KonfigValueGet("LaborInfo", "KundenRTF");
                mKonfItems.mKNR = CFE_user.KonfigValueGet("LaborInfo", "KundenNr");
                
               // Without a public key nothing further is loaded, so the remaining properties keep
               // their earlier values and the exe config is not updated.
               if (Public_Key.Length == 0)
                {
                    return false;
                }
                else
                {
                    ikSignatur.PublicKey = Public_Key;
                    // Builds the signed text by cutting pieces from the key itself. For a key
                    // starting "ABCDEFGHIJKLMN", Substring(8,3) gives "IJK" and Substring(5,6)
                    // gives "FGHIJK". The result is "IJK" + customer number + chars 35–37 + RTF +
                    // "FGHIJK". A key shorter than 38 characters makes Substring throw, which ends
                    // up as the wrapped load error.
                    string Secure = Public_Key.Substring(8, 3) + this.K_Nummer + Public_Key.Substring(35, 3) + this.RTF + Public_Key.Substring(5, 6);
                  
                    // A mismatch stops the load before any other setting or the password is read.
                    if (ikSignatur.VerifiziereDaten(Secure, mKonfItems.mSignatur) == false) return false;
                }
                // From here on, the instance works with the fixed key in mKey to decrypt PSW.
                ikSignatur = new infoBoxKrypt(512);
                
                ikSignatur.PrivateKey = mKey;
                
                // Each value goes through its property setter. Here any text other than "0",
                // "512", "2048" or "4096" becomes 1024, so "3000" also gives 1024.
                BitRateText = CFE_user.KonfigValueGet("BITRATE", "Wert", "1024");
                User = CFE_user.KonfigValueGet("USER", "Wert", "99999");
                // The PfadSave setter appends a backslash if needed, so "C:\Daten\Ziel" is stored
                // as "C:\Daten\Ziel\". The fallback folder depends on the current directory at the
                // time of loading.
                PfadSave = CFE_user.KonfigValueGet("SavePfad", "Wert", System.IO.Directory.GetCurrentDirectory() + "\\Ziel");
                PfadArchiv = CFE_user.KonfigValueGet("ArchivPfad", "Wert", System.IO.Directory.GetCurrentDirectory() + "\\Archiv");
                // The ArchivDauer setter parses the text: "45" gives 45, "-5" gives -5, and "abc"
                // or an empty string gives 30.
                ArchivDauer = CFE_user.KonfigValueGet("ArchivDauer", "Wert", "30");
                DateiName = CFE_user.KonfigValueGet("DateiName", "Wert", "");
                CompressText = CFE_user.KonfigValueGet("COMPRESS", "Wert", "false");

                PfadLog = CFE_user.KonfigValueGet("LogPfad", "Wert", System.IO.Directory.GetCurrentDirectory() + "\\Log");

                // The fallback "True" passes the PfadViewerText setter, so the viewer flag is true
                // unless the file says otherwise.
                PfadViewerText = CFE_user.KonfigValueGet("ViewerPfad", "Wert", "True");
                ShowSatzlaengeText = CFE_user.KonfigValueGet("ShowSatzlaenge", "Wert", "False");
                ShowCodeText = CFE_user.KonfigValueGet("ShowCode", "Wert", "False");
                FormatNrText = CFE_user.KonfigValueGet("FormatNr", "Wert", "0");
                // The fallback "0" is not one of the accepted sizes 7–11, so the FontSizeText
                // setter turns it into 8.
                FontSizeText = CFE_user.KonfigValueGet("FontSize", "Wert", "0");
                BoldText = CFE_user.KonfigValueGet("Bold", "Wert", "false");
                
                // The full service address is stored unchanged in IpLabor and written back to the
                // exe config at the end of the load.
                IpLabor = CFE_user.IpKonfigValueGet("ServiceHTTP", "address");

                // The dictionary object returned by ldtDicGet is stored as is.
                ldtDictionary = CFE_user.ldtDicGet();
                ProxyAdress = CFE_user.ProxyKonfigValueGet("ServiceHTTP", "proxyAddress", "");
                // The allowed names in mModeList are handed to the editor together with the XPath
                // part under which the mode attribute is read.
                ProxyTransModus = CFE_user.ProxyKonfigValueOptionsGet("mode", "/security", mModeList);
                // Same as the mode above, but for the proxy credential type under
                // /security/transport, using mTypeList.
                ProxyCredType = CFE_user.ProxyKonfigValueOptionsGet("proxyCredentialType", "/security/transport", mTypeList);
                //-- fertig.

                UseDefaultProxyText = CFE_user.ProxyKonfigValueGet("ServiceHTTP", "useDefaultWebProxy", "");

                // PSW is decrypted only when something is stored; an empty entry leaves PSW as an
                // empty string.
                string Temp = CFE_user.KonfigValueGet("PSW", "Wert");
                if (Temp.Length != 0)
                {
                    // The text is converted with UTF8_UTF16 before decryption, mirroring the
                    // UTF16_UTF8 step that KonfigSave applies after encryption.
                    Temp = mConvert.UTF8_UTF16(Temp);
                    // DeEncrypt changes Temp through the ref parameter, so the decrypted value
                    // replaces the encrypted one.
                    ikSignatur.DeEncrypt(ref Temp, true);
                }

                // Before returning true, the load still writes IpLabor into the exe config, so a
                // successful load always updates the exe config.
                PSW = Temp;

                //-- immer die IP in das client exe-config schreiben
                CFE_exe.IpKonfigValueSet("ServiceHTTP", "address", IpLabor);

                // Reached only after the signature has verified and all settings have been read.
                return true;
            }
            catch (Exception Fehler)
            {
                // Callers see every failure as this exception with the original as InnerException,
                // never as a false return value.
                throw new InvalidOperationException("Fehler bei KonfigLoad()!", Fehler);
            }
        }

        /// <summary>
        /// Writes all editable properties to user.config. The address, proxy address, default proxy
        /// flag, mode and credential type go to both files. Signatur, RTF and K_Nummer are not
        /// written. Exceptions inside the try block are rethrown as InvalidOperationException.
        /// </summary>
        public bool KonfigSave()
        {
            // OpenExeConfiguration is called before the try block, so a failure here reaches the
            // caller unwrapped.
            var konfiguration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            try
            {
                ConfigFileEditor CFE_exe = new ConfigFileEditor(mLogFile, Application.StartupPath + "\\infoBoxWebClient.exe.config", konfiguration.FilePath);
                ConfigFileEditor CFE_user = new ConfigFileEditor(mLogFile, Application.StartupPath + "\\user.config", konfiguration.FilePath);
                
                konfiguration = null;

                // Uses the same 512-bit key as KonfigLoad so the saved PSW can be decrypted on the
                // next load.
                infoBoxKrypt ik = new infoBoxKrypt(512);
                ik.PrivateKey = mKey;
                string Temp = PSW;
                // Encrypt returns an array, and only its first element is stored.
                Temp = ik.Encrypt(Temp)[0];
                
                ik = null;

                BRANELORConvert mConvert = new BRANELORConvert();
              
                // The UTF16_UTF8 conversion is skipped for empty output, matching the empty check
                // in KonfigLoad.
                if (Temp.Length != 0)
                {
                    Temp = mConvert.UTF16_UTF8(Temp);
                }

                // Values are written back through their getters, so normalised values are saved; a
                // bit rate read as "3000" is saved as "1024".
                CFE_user.KonfigValueSet("BITRATE", "Wert", BitRateText);
                CFE_user.KonfigValueSet("USER", "Wert", User);
                CFE_user.KonfigValueSet("SavePfad", "Wert", PfadSave);
                CFE_user.KonfigValueSet("PSW", "Wert", Temp);
                CFE_user.KonfigValueSet("ArchivPfad", "Wert", PfadArchiv);
                // ArchivDauer is already a string; its getter gives the parsed number, or 30 after
                // invalid text.
                CFE_user.KonfigValueSet("ArchivDauer", "Wert", ArchivDauer.ToString());
                CFE_user.KonfigValueSet("DateiName", "Wert", DateiName);
                CFE_user.KonfigValueSet("COMPRESS", "Wert", CompressText);
                CFE_user.KonfigValueSet("ShowSatzlaenge", "Wert", ShowSatzlaengeText);
                CFE_user.KonfigValueSet("ShowCode", "Wert", ShowCodeText);

                CFE_user.KonfigValueSet("LogPfad", "Wert", PfadLog);

                CFE_user.KonfigValueSet("ViewerPfad", "Wert", PfadViewerText);
                CFE_user.KonfigValueSet("FormatNr", "Wert", FormatNrText);
                CFE_user.KonfigValueSet("FontSize", "Wert", FontSizeText);
                CFE_user.KonfigValueSet("Bold", "Wert", BoldText);
                
                // The address is written to both files so that user.config, which the next load
                // reads, and the exe config agree.
                CFE_user.IpKonfigValueSet("ServiceHTTP", "address", IpLabor);
                CFE_exe.IpKonfigValueSet("ServiceHTTP", "address", IpLabor);

                //-- darf nicht leer sein
                if (!string.IsNullOrEmpty(ProxyAdress))
                {
                    // A proxy address is written only when one is set; otherwise the attribute is
                    // deleted from both files below.
                    CFE_exe.ProxyKonfigValueSet("ServiceHTTP", "proxyAddress", ProxyAdress);
                    CFE_user.ProxyKonfigValueSet("ServiceHTTP", "proxyAddress", ProxyAdress);
                }
                else
                {
                    //-- ProxyAdresse muss gelöscht werden
                    CFE_exe.DeleteProxyAdressAttribute();
                    // Removing the attribute rather than writing an empty value keeps an empty
                    // proxyAddress out of both files.
                    CFE_user.DeleteProxyAdressAttribute();
                }

                // The text is "True" or "False" from bool.ToString; any unrecognised text read at
                // load time has already become "False".
                CFE_exe.ProxyKonfigValueSet("ServiceHTTP", "useDefaultWebProxy", UseDefaultProxyText);
                CFE_user.ProxyKonfigValueSet("ServiceHTTP", "useDefaultWebProxy", UseDefaultProxyText);

                // The mode is written under /security in both files, mirroring how KonfigLoad
                // reads it.
                CFE_exe.ProxyModeKonfigValueSet("mode", ProxyTransModus, "/security");
                CFE_user.ProxyModeKonfigValueSet("mode", ProxyTransModus, "/security");

                // The proxy credential type is written under /security/transport in both files.
                CFE_exe.ProxyModeKonfigValueSet("proxyCredentialType", ProxyCredType, "/security/transport");
                CFE_user.ProxyModeKonfigValueSet("proxyCredentialType", ProxyCredType, "/security/transport");

                // The method either returns true or throws; it never returns false.
                return true;
            }
            catch (Exception Fehler)
            {
                // Wraps every failure from the editors, the encryption or the conversion.
                throw new InvalidOperationException("Fehler bei KonfigSave()!", Fehler);
            }
        }

        //--Properties--
        public Dictionary<string, string> ldtDictionary
        {
            // Returns the same dictionary instance that was stored, not a copy.
            get { return mKonfItems.mldtDictionary; }
            set { mKonfItems.mldtDictionary = value; }
        }
        public string ProxyCredType
        {
            get { return mKonfItems.mProxyCredentialType; }
            set { mKonfItems.mProxyCredentialType = value; }
        }

        public string ProxyTransModus
        {
            get { return mKonfItems.mTransportMode; }
            set { mKonfItems.mTransportMode = value; }
        }

        public string ProxyAdress
        {
            get { return mKonfItems.mProxyAdress; }
            set { mKonfItems.mProxyAdress = value; }
        }

        public bool UseDefaultProxy
        {
            get { return mKonfItems.mUseDefaultProxy; }
            set { mKonfItems.mUseDefaultProxy = value; }
        }

        /// <summary>
        /// Only the exact texts "true", "True", "false" and "False" are recognised; any other text,
        /// such as "TRUE" or an empty string, sets false. The getter always returns "True" or
        /// "False".
        /// </summary>
        public string UseDefaultProxyText
        {
            get { return mKonfItems.mUseDefaultProxy.ToString(); }
            set
            {
                switch (value)
                {
                    case "true":
                        mKonfItems.mUseDefaultProxy = true;
                        break;
                    case "false":
                        mKonfItems.mUseDefaultProxy = false;
                        break;
                    case "True":
                        mKonfItems.mUseDefaultProxy = true;
                        break;
                    case "False":
                        mKonfItems.mUseDefaultProxy = false;
                        break;

                    default:
                        mKonfItems.mUseDefaultProxy = false;
                        break;
                }
            }
        }


        
        public bool Compress
        {
            get { return mKonfItems.mCompress; }
            set { mKonfItems.mCompress = value; }
        }
        /// <summary>
        /// Accepts the same four spellings as UseDefaultProxyText, and anything else turns
        /// compression off.
        /// </summary>
        public string CompressText
        {
            get { return mKonfItems.mCompress.ToString(); }
            set
            {
                switch (value)
                {

                    case "true":
                    case "True":
                        mKonfItems.mCompress = true;
                        break;
                    case "false":
                    case "False":
                        mKonfItems.mCompress = false;
                        break;
                    default:
                        mKonfItems.mCompress = false;
                        break;
                }
            }
        }
        public string User
        {
            get { return mKonfItems.mUser; }
            set { mKonfItems.mUser = value; }
        }

        public string IpLabor
        {
            get { return mKonfItems.mIpLabor; }
            set { mKonfItems.mIpLabor = value; }
        }

        /// <summary>
        /// The getter passes the stored address, an empty start marker and the fixed service path
        /// to fnc.getStringInBetween. The setter appends that path, so the value "X" is stored as
        /// "X//infoBoxWebService/MCSinfoBoxService.svc".
        /// </summary>
        public string IpLaborShort
        {
            get
            {
                return fnc.getStringInBetween("", "//infoBoxWebService/MCSinfoBoxService.svc", mKonfItems.mIpLabor);
            }
            set
            {
                mKonfItems.mIpLabor = value + "//infoBoxWebService/MCSinfoBoxService.svc";
            }
        }

        /// <summary>
        /// Holds the plain password; only KonfigLoad and KonfigSave encrypt or decrypt it.
        /// </summary>
        public string PSW
        {
            get { return mKonfItems.mPsw; }
            set { mKonfItems.mPsw = value; }
        }

        /// <summary>
        /// Read-only; set only by KonfigLoad and part of the signed text.
        /// </summary>
        public string RTF
        {
            get { return mKonfItems.mRTF; }
        }

        /// <summary>
        /// The signature after the UTF8_UTF16 conversion, as passed to VerifiziereDaten.
        /// </summary>
        public string Signatur
        {
            get { return mKonfItems.mSignatur; }
        }

        /// <summary>
        /// Read-only customer number, placed right after the first key excerpt in the signed text.
        /// </summary>
        public string K_Nummer
        {
            get { return mKonfItems.mKNR; }
        }

        /// <summary>
        /// The setter appends a trailing backslash if one is missing, so callers can join a file
        /// name directly. Assigning null makes EndsWith throw.
        /// </summary>
        public string PfadSave
        {
            get { return mKonfItems.mPfadSave; }
            set
            {
                mKonfItems.mPfadSave = value;
                if (!mKonfItems.mPfadSave.EndsWith("\\")) mKonfItems.mPfadSave = mKonfItems.mPfadSave + "\\";
            }
        }

        /// <summary>
        /// The text is parsed with int.TryParse, and unparsable input becomes 30. Negative numbers
        /// are kept because TryParse accepts them.
        /// </summary>
        public string ArchivDauer
        {
            get { return mKonfItems.mArchivDauer.ToString(); }
            set
            {
                int n;
                if (int.TryParse(value, out n))
                    mKonfItems.mArchivDauer = n;
                else
                    mKonfItems.mArchivDauer = 30;
            }
        }

        /// <summary>
        /// Same trailing-backslash rule as PfadSave.
        /// </summary>
        public string PfadLog
        {
            get { return mKonfItems.mPfadLog; }
            set
            {
                mKonfItems.mPfadLog = value;
                if (!mKonfItems.mPfadLog.EndsWith("\\")) mKonfItems.mPfadLog = mKonfItems.mPfadLog + "\\";
            }
        }

        /// <summary>
        /// Same trailing-backslash rule as PfadSave.
        /// </summary>
        public string PfadArchiv
        {
            get { return mKonfItems.mPfadArchiv; }
            set
            {
                mKonfItems.mPfadArchiv = value;
                if (!mKonfItems.mPfadArchiv.EndsWith("\\")) mKonfItems.mPfadArchiv = mKonfItems.mPfadArchiv + "\\";
            }
        }

        public bool PfadViewer
        {
            get { return mKonfItems.mPfadViewer; }
            set { mKonfItems.mPfadViewer = value; }
        }
        /// <summary>
        /// Only the four exact spellings are recognised; any other text sets false.
        /// </summary>
        public string PfadViewerText
        {
            get { return mKonfItems.mPfadViewer.ToString(); }
            set
            {
                switch (value)
                {

                    case "true":
                        mKonfItems.mPfadViewer = true;
                        break;
                    case "false":
                        mKonfItems.mPfadViewer = false;
                        break;
                    case "True":
                        mKonfItems.mPfadViewer = true;
                        break;
                    case "False":
                        mKonfItems.mPfadViewer = false;
                        break;

                    default:
                        mKonfItems.mPfadViewer = false;
                        break;
                }
            }
        }

        public string DateiName
        {
            get { return mKonfItems.mDateiName; }
            set { mKonfItems.mDateiName = value; }
        }

        public int BitRate
        {
            get { return mKonfItems.mBitRate; }
            set { mKonfItems.mBitRate = value; }
        }

        public int FontSize
        {
            get { return mKonfItems.mFontSize; }
            set { mKonfItems.mFontSize = value; }
        }
        /// <summary>
        /// Only "7" to "11" are accepted. Any other text, including "12" or the load fallback "0",
        /// gives 8, which means the getter never returns "0".
        /// </summary>
        public string FontSizeText
        {
            get {return mKonfItems.mFontSize.ToString();}
            set
            {
                switch (value)
                {

                    case "7":
                        mKonfItems.mFontSize = 7;
                        break;
                    case "8":
                        mKonfItems.mFontSize = 8;
                        break;
                    case "9":
                        mKonfItems.mFontSize = 9;
                        break;
                    case "10":
                        mKonfItems.mFontSize = 10;
                        break;
                    case "11":
                        mKonfItems.mFontSize = 11;
                        break;
                    default:
                        mKonfItems.mFontSize = 8;
                        break;
                }
            }
        }

        public int FormatNr
        {
            get { return mKonfItems.mFormatNr; }
            set { mKonfItems.mFormatNr = value; }
        }
        /// <summary>
        /// Only "0" to "3" are accepted, and anything else, such as "4", becomes 0.
        /// </summary>
        public string FormatNrText
        {
            get { return mKonfItems.mFormatNr.ToString(); }
            set
            {
                switch (value)
                {

                    case "0":
                        mKonfItems.mFormatNr = 0;
                        break;
                    case "1":
                        mKonfItems.mFormatNr = 1;
                        break;
                    case "2":
                        mKonfItems.mFormatNr = 2;
                        break;
                    case "3":
                        mKonfItems.mFormatNr = 3;
                        break;
                    default:
                        mKonfItems.mFormatNr = 0;
                        break;
                }
            }
        }

        public bool Bold
        {
            get { return mKonfItems.mBold; }
            set { mKonfItems.mBold = value; }
        }
        /// <summary>
        /// Same four-spelling rule as the other boolean text properties; unknown text gives false.
        /// </summary>
        public string BoldText
        {
            get { return mKonfItems.mBold.ToString(); }
            set
            {
                switch (value)
                {

                    case "true":
                        mKonfItems.mBold = true;
                        break;
                    case "false":
                        mKonfItems.mBold = false;
                        break;
                    case "True":
                        mKonfItems.mBold = true;
                        break;
                    case "False":
                        mKonfItems.mBold = false;
                        break;
                    default:
                        mKonfItems.mBold = false;
                        break;
                }
            }
        }

        public bool ShowSatzlaenge
        {
            get { return mKonfItems.mShowSatzlaenge; }
            set { mKonfItems.mShowSatzlaenge = value; }
        }
        /// <summary>
        /// Unknown text, as well as the load fallback "False", gives false.
        /// </summary>
        public string ShowSatzlaengeText
        {
            get { return mKonfItems.mShowSatzlaenge.ToString(); }
            set
            {
                switch (value)
                {

                    case "true":
                        mKonfItems.mShowSatzlaenge = true;
                        break;
                    case "false":
                        mKonfItems.mShowSatzlaenge = false;
                        break;
                    case "True":
                        mKonfItems.mShowSatzlaenge = true;
                        break;
                    case "False":
                        mKonfItems.mShowSatzlaenge = false;
                        break;
                    default:
                        mKonfItems.mShowSatzlaenge = false;
                        break;
                }
            }
        }

        public bool ShowCode
        {
            get { return mKonfItems.mShowCode; }
            set { mKonfItems.mShowCode = value; }
        }
        /// <summary>
        /// Same rule as ShowSatzlaengeText.
        /// </summary>
        public string ShowCodeText
        {
            get { return mKonfItems.mShowCode.ToString(); }
            set
            {
                switch (value)
                {

                    case "true":
                        mKonfItems.mShowCode = true;
                        break;
                    case "false":
                        mKonfItems.mShowCode = false;
                        break;
                    case "True":
                        mKonfItems.mShowCode = true;
                        break;
                    case "False":
                        mKonfItems.mShowCode = false;
                        break;
                    default:
                        mKonfItems.mShowCode = false;
                        break;
                }
            }
        }


        /// <summary>
        /// "1024" has no case of its own and reaches 1024 through the default branch, as does every
        /// unrecognised value.
        /// </summary>
        public string BitRateText
        {
            get { return mKonfItems.mBitRate.ToString(); }
            set
            {
                switch (value)
                {
                    case "512":
                        mKonfItems.mBitRate = 512;
                        break;
                    case "2048":
                        mKonfItems.mBitRate = 2048;
                        break;
                    case "4096":
                        mKonfItems.mBitRate = 4096;
                        break;
                    case "0":
                        mKonfItems.mBitRate = 0;
                        break;
                    default:
                        mKonfItems.mBitRate = 1024;
                        break;

                }
            }
        }
    }
}
