/*
 * Talks to the infoBox service through a WCF Service2Client using an encrypted request-and-reply
 * scheme. Each public method writes a request into the shared infoBoxContainer minfoCont and
 * passes its XML string to DoFunctionString. DoFunctionString encrypts the string with KryptSend
 * when a server key is known, sends it, and joins replies that arrive in several parts.
 * KeyInitForSent runs the key exchange lazily and stores the server's public key, the session id
 * and the compression flag. The catch block of every request method clears KryptSend and
 * CompressAll, so the next keyed call repeats the exchange. Progress goes out through the Status
 * event, which needs a subscriber before any call.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using BRANELOR.infoBox.WebClient.Service2infoBox;
using System.Net;
using BRANELOR.infoBox.WebClient.Klassen;
using BRANELOR.infoBox.Tools;
using BRANELOR.infoBox.Klassen;
using System.Collections.ObjectModel;

namespace BRANELOR.infoBox.WebClient.Interfaces
{
    class infoBoxServiceConvertFunction
    {
        #region Event

        //Delegate
        public delegate void Ereignis(String Meldung,bool Zeit,bool Display);
        //Event
        public event Ereignis Status;
        #endregion

        #region Private Fields

        //Public Fields
        public bool WebService = true;

        //Private Fields
        private int mintSessionID = 0;
        private bool UseUTF8 = false;

        /// <summary>
        /// Set only by KeyInitForSent from the server's COMPRESS field, and reset to false on
        /// failures. When it is true, the downloads put the container into Comp_All before loading
        /// the reply.
        /// </summary>
        private bool CompressAll = false;   //True wenn alles per compress gesendet werden könnte
        private bool mCompressCheck = true; //Fals compression nicht erwüsncht egal was der Server möchte.

        /// <summary>
        /// A single proxy instance serves every request made by this object.
        /// </summary>
        private WebClient.Service2infoBox.Service2Client infService = new WebClient.Service2infoBox.Service2Client();

        /// <summary>
        /// Every method overwrites this one container, so two calls running at once on one instance
        /// would overwrite each other's request.
        /// </summary>
        private infoBoxContainer minfoCont = new infoBoxContainer(); //Container für übetragung

        /// <summary>
        /// Null means there has been no key exchange yet, or the last call failed. DoFunctionString
        /// then sends plain text.
        /// </summary>
        private infoBoxKrypt KryptSend;

        /// <summary>
        /// Used for every infoBoxKrypt created here, and sent to the server as text in the key
        /// request.
        /// </summary>
        private int mIntKryptKeyLen;
        #endregion

        #region Constructor

        public infoBoxServiceConvertFunction(int KryptKeyLen)
        {
            mIntKryptKeyLen = KryptKeyLen;
        }

        #endregion

        #region Public Methoden

        //Sendet unseren Public-Key an den infoBox-Server und empfängt den Public-Key des Servers und die SessionID.
        //Dabei wird auch die Compression abgefragt.
        //Wenn kein Key vorhanden wird prozess aufgerufen
        private void KeyInitForSent()
        {
            try
            {
                // The exchange runs only while no server key is held, so once a key exists this
                // method does nothing.
                if (KryptSend == null)
                {
                    Logging("Neuen Public-Key generieren und senden...",true,true);
                    infoBoxKrypt infKrypt = new infoBoxKrypt(mIntKryptKeyLen);
                    infKrypt.Status +=new infoBoxKrypt.Ereignis(Logging);
                    minfoCont.Set2KeyGet(infKrypt.PublicKey,mIntKryptKeyLen.ToString(),0);  //Generiert ein ContainerXML
                    // KryptSend is still null at this point, so the key request goes out
                    // unencrypted. Assigning KryptSend before this call would encrypt the key
                    // request itself.
                    String[] strPublicKeySend = DoFunctionString(minfoCont.TypeXML_String);     //dem Server senden
                    KryptSend = new infoBoxKrypt(mIntKryptKeyLen);              //Neuen Key für den Server generieren mit dem senden
                    KryptSend.Status += new infoBoxKrypt.Ereignis(Logging);
                    // The reply is decrypted with the local key pair whose public key was just
                    // sent.
                    minfoCont.TypeXML_String = infKrypt.DeEncrypt(strPublicKeySend,false);
                    // The new KryptSend instance takes the server's public key, so later Encrypt
                    // calls produce lines for the server.
                    KryptSend.PublicKey = minfoCont.GetValue(infoBoxContainer.mFieldName.P_KEY); //Key extrahieren
                    mintSessionID = minfoCont.GetValueNum(infoBoxContainer.mFieldName.SID); //SessionID des Servers für weitere Verbindungen
                    // With CompressCheck off, CompressAll keeps whatever value it already has.
                    if (mCompressCheck)
                        CompressAll = (minfoCont.GetValueNum(infoBoxContainer.mFieldName.COMPRESS) == 1); //Server seitige Compression Flag
                }
            }
            catch (Exception ex)
            {
                KryptSend = null;
                CompressAll = false;
                throw new InvalidOperationException("Fehler bei KeyInitForSent()!",ex);
            }
        }

        private void LogArrFields(String[] Fields)
        {
            try
            {
                if (Fields != null && Fields.Length > 0)
                    foreach (String sTemp in Fields)
                    {
                        if (sTemp == null)
                            Logging("[NULL]");
                        else
                            Logging(sTemp);
                    }
            }
            catch (Exception ex) { throw new InvalidOperationException("Fehler bei LogArrFields()!", ex);}
        }

        private String[] DoFunctionString(String infContainer)
        {
            try
            {
                Logging("Start DoFunctionString",true);
                // Starts empty so that a single reply without a trailing null can be taken over
                // unchanged.
                String[] Received = new String[0];
                String[] Send = null;
                if (KryptSend == null)
                {
                    Send= new String[2];
                    Send[1] = infContainer;
                    Logging("Übermittlung einer unverschlüsselten Zeile.",true);
                }
                else
                {
                    Send = KryptSend.Encrypt(infContainer); //Einen String verschlüsseln
                    Logging("Übermittlung von " + Send.Length + " verschlüsselten Zeilen.",true);
                }
                int chunkLength = 0;
                int receivedLength = 0;

                // A reply whose last element is null means more parts follow. The null is dropped,
                // the rest is appended, and the loop sends again, with Send now holding that
                // previous reply. A reply without a trailing null is the last part. For example,
                // replies [a, b, null], [c, null], [d] give [a, b, c, d], and a single reply [x,
                // y] is returned as it is.
                while (true)
                {
                    #region Schleife Receive
                    Send = infService.DoFunctionString(Send);
                    if (Send == null)       //Ist der Key auf dem Server nicht bekannt kommt null zurück
                    {
                        KryptSend = null;
                        KeyInitForSent();
                        // After the new key exchange, the original container text is encrypted
                        // again with the new server key and sent once more.
                        Send = KryptSend.Encrypt(infContainer); //Einen String verschlüsseln
                        Send = infService.DoFunctionString(Send);
                    }
                    chunkLength = Send.Length;
                    receivedLength = Received.Length;
                    if (Send[chunkLength - 1] == null)
                    {
                        chunkLength--;
                        Array.Resize<string>(ref Received, receivedLength + chunkLength);
                        Array.ConstrainedCopy(Send, 0, Received, receivedLength, chunkLength);
                    }
                    else if (receivedLength == 0)
                    {
                        Received = Send;
                        break;
                    }
                    else
                    {
                        Array.Resize<String>(ref Received, receivedLength + chunkLength);
                        Send.CopyTo(Received, receivedLength);
                        break;                                      //Vollständig bekommen Schleife verlassen
                    }
                    #endregion
                }

                Logging("Ende DoFunctionString",true);
                return Received;
            }
            catch (Exception ex)
            {
                KryptSend = null;
                CompressAll = false;
                throw new InvalidOperationException("Fehler bei DoFunctionString()! Connection zum infoBox-Server nicht möglich!",ex);
            }
        }

        /// <summary>
        /// Version and SignHash go out in the request and are replaced from the reply. For example,
        /// SIGN "12345" with an empty VERSION yields SignHash 12345 and Version "0". An empty SIGN
        /// leaves SignHash unchanged, and a non-numeric SIGN makes Convert.ToInt32 throw. This
        /// method does not call KeyInitForSent, so before any exchange the request travels
        /// unencrypted.
        /// </summary>
        public void VersionCheck(ref String Version, ref int SignHash) 
        {
            try
            {
                minfoCont.Set2Version(Version, SignHash);
                String[] Temp = DoFunctionString(minfoCont.TypeXML_String);
                // Only the first line of the reply is read.
                minfoCont.TypeXML_String = Temp[0];
                Version = minfoCont.GetValue(infoBoxContainer.mFieldName.SIGN);
                if (Version.Length != 0)
                    SignHash = Convert.ToInt32(Version);
                Version = minfoCont.GetValue(infoBoxContainer.mContName.VERSION);
                if (Version == "")
                    Version = "0";
            }
            catch (Exception ex)
            {
                KryptSend = null;
                CompressAll = false;
                throw new InvalidOperationException("Fehler bei VersionCheck()!",ex);
            }
        }

        public String CheckUser(String User,String PWD)
        {
            try
            {
                // Must come first, because the session id it sets is written into the request on
                // the next line.
                KeyInitForSent();   //Key zum senden überprüfen

                minfoCont.Set2CheckUser(User,PWD,mintSessionID);
                String[] Temp = DoFunctionString(minfoCont.TypeXML_String);
                // The server's answer line is returned without being parsed.
                return Temp[0];

            }
            catch (Exception ex)
            {
                KryptSend = null;
                CompressAll = false;
                throw new InvalidOperationException("Fehler bei CheckUser()!",ex);
            }
        }

        public String LaborInfo()
        {
            try
            {
                // Like VersionCheck, this sends in plain text if no key exchange has happened yet.
                minfoCont.Set2GetLabInfo();
                String[] Temp = DoFunctionString(minfoCont.TypeXML_String);
                return Temp[0];
            }
            catch (Exception ex)
            {
                KryptSend = null;
                CompressAll = false;
                throw new InvalidOperationException("Fehler bei LaborInfo()!",ex);
            }
        }

        public System.Collections.ObjectModel.Collection<BRANELOR.infoBox.Klassen.infoBoxContainer.mListItem> 
            UpdatesDownload(String strVersion, String strSignatur, Int32 ExeLen)
        {
            try
            {
                infoBoxKrypt infKrypt = new infoBoxKrypt(mIntKryptKeyLen);
                infKrypt.Status +=new infoBoxKrypt.Ereignis(Logging);

                KeyInitForSent();   //Key zum senden überprüfen

                // A fresh key pair per download. Its public key travels with the request, and the
                // server encrypts its reply with it.
                minfoCont.Set2UpdateGet(infKrypt.PublicKey, strVersion, strSignatur,ExeLen);

                Collection<infoBoxContainer.mListItem> mFileList = new Collection<infoBoxContainer.mListItem>();
                infoBoxContainer.mListItem mFile;
                // The request is encrypted for the server by KryptSend, while the reply is
                // decrypted with the per-call infKrypt, not with KryptSend.
                String[] Received = DoFunctionString(minfoCont.TypeXML_String);
                Logging(Received.Length + " Zeilen in Antwort.",true);
                if (Received != null && Received.Length > 0)
                {
                    Logging("Antwort entschlüsseln.",true,true);
                    String ReceivedText = infKrypt.DeEncrypt(Received,false);
                    // Both branches load the same text. Comp_All is set on the shared container,
                    // and nothing in this class sets it back, so it stays in effect for later use
                    // of minfoCont.
                    if (CompressAll)
                    {
                        minfoCont.pCompressMode = infoBoxContainer.eCompressMode.Comp_All;
                        minfoCont.TypeXML_String = ReceivedText;
                    }
                    else
                        minfoCont.TypeXML_String = ReceivedText;
                    int iCount = 0;
                    // FileGet is called with a growing index until it returns an item with an
                    // empty Name. With three files, items 0 to 2 are added, item 3 is empty, and
                    // the log reads "3Dateien erhalten.".
                    while (true)
                    {
                        mFile = minfoCont.FileGet(iCount); //Dateien erhalten
                        if (mFile.Name.Length == 0)
                        {
                            Logging(iCount++ + "Dateien erhalten.",true);
                            break;
                        }
                        mFileList.Add(mFile);
                        iCount++;
                    }

                }
                else
                    Logging("Keine Daten erhalten.",true,true);
                return mFileList;
            }
            catch (Exception ex)
            {
                KryptSend = null;
                CompressAll = false;
                throw new InvalidOperationException("Fehler bei UpdatesDownload()!",ex);
            }
        }
        #endregion

        #region Logging

        /// <summary>
        /// The overloads default Zeit and Display to false and forward to Status. A failure there,
        /// including a Status event with no subscriber, also resets KryptSend and CompressAll.
        /// </summary>
        private void Logging(String Text)
        {
            try
            {
                Logging(Text, false,false);
            }
            catch (Exception ex)
            {
                KryptSend = null;
                CompressAll = false;
                throw new InvalidOperationException("Fehler bei Logging()!",ex);
            }
        }
        private void Logging(String Text, Boolean Zeit)
        {
            try
            {
                Status(Text, Zeit,false);
            }
            catch (Exception ex)
            {
                KryptSend = null;
                CompressAll = false;
                throw new InvalidOperationException("Fehler bei Logging()!",ex);
            }
        }
        private void Logging(String Text, Boolean Zeit, Boolean Display)
        {
            try
            {
                Status(Text, Zeit, Display);
            }
            catch (Exception ex)
            {
                KryptSend = null;
                CompressAll = false;
                throw new InvalidOperationException("Fehler bei Logging()!",ex);
            }
        }
        #endregion

        public System.Collections.ObjectModel.Collection<BRANELOR.infoBox.Klassen.infoBoxContainer.mListItem>
            FilesDownload(String User, String PWD)
        {
            try
            {
                infoBoxKrypt infKrypt = new infoBoxKrypt(mIntKryptKeyLen);
                infKrypt.Status +=new infoBoxKrypt.Ereignis(Logging);

                // The key exchange has to run before Set2GetFiles, because that call reads
                // mintSessionID. User, password, session id and the fresh public key all go out in
                // one request.
                KeyInitForSent();   //Key zum senden überprüfen

                minfoCont.Set2GetFiles(User,PWD, infKrypt.PublicKey, mintSessionID);

                Collection<infoBoxContainer.mListItem> mFileList = new Collection<infoBoxContainer.mListItem>();
                infoBoxContainer.mListItem mFile;
                Logging("Dateien abrufen...",true,true);
                String[] Received = DoFunctionString(minfoCont.TypeXML_String);
                Logging(Received.Length + " Zeilen in Antwort.",true);
                if (Received != null && Received.Length > 0)
                {
                    Logging("Dateien entschlüsseln...",true,true);
                    String ReceivedText = infKrypt.DeEncrypt(Received,false);
                    if (CompressAll)
                    {
                        minfoCont.pCompressMode = infoBoxContainer.eCompressMode.Comp_All;
                        minfoCont.TypeXML_String = ReceivedText;
                    }
                    else
                        minfoCont.TypeXML_String = ReceivedText;
                    int iCount = 0;
                    while (true)
                    {
                        mFile = minfoCont.FileGet(iCount); //Dateien erhalten
                        if (mFile.Name.Length == 0)
                        {
                            Logging(iCount++  + "Dateien erhalten.",true);
                            break;
                        }
                        mFileList.Add(mFile);
                        iCount++;
                    }
                }
                else
                    Logging("Keine Daten erhalten.",true,true);
                return mFileList;
            }
            catch (Exception ex)
            {
                KryptSend = null;
                CompressAll = false;
                throw new InvalidOperationException("Fehler bei FilesDownload()!",ex);
            }
        }

        #region Properties

        /// <summary>
        /// Switching this off later does not clear a CompressAll that an earlier key exchange
        /// already set. It only affects the next exchange.
        /// </summary>
        public Boolean CompressCheck
        {
            get 
            {   return mCompressCheck;}
            set
            {   mCompressCheck = value;}
        }

        #endregion
    }
}
