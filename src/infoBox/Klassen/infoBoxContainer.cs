using System;
using System.Xml;
using System.Collections;

using BRANELOR.infoBox.Tools;

namespace BRANELOR.infoBox.Klassen
{
    /// <summary>
    /// Container für den Nachrichtenaustausch zwischen client und Server
    /// </summary>
    internal class infoBoxContainer
    {
        /// <summary>
        /// Message kinds; TypeString and GetContainer map them to and from the XML root element
        /// name through enum ToString, so each name must match its mContName constant exactly.
        /// </summary>
        public enum eContainer
        {
            VERSION,
            UPDATE_GET,
            UPDATE_SEND,
            CHECK_USER,
            FILE_LIST,
            GET_FILES,
            SEND_FILES,
            GET_LABOR_INFO,
            KEY_GET,
            NONE
        }

        /// <summary>
        /// Namen für die verschiedenen Container
        /// </summary>
        public struct mContName
        {
            /// <summary>
            /// These strings are matched in the TypeString setter; a name missing there is read
            /// back as NONE.
            /// </summary>
            public const string VERSION = "VERSION";
            public const string UPDATE_GET = "UPDATE_GET";
            public const string UPDATE_SEND = "UPDATE_SEND";
            public const string CHECK_USER = "CHECK_USER";
            public const string FILE_LIST = "FILE_LIST";
            public const string GET_FILES = "GET_FILES";
            public const string SEND_FILES = "SEND_FILES";
            public const string GET_LABOR_INFO = "GET_LABOR_INFO";
            public const string KEY_GET = "KEY_GET";
            public const string NONE = "NONE";
        }
 
        /// <summary>
        /// Namen für die verschiedenen InhaltsNamen
        /// </summary>
        public struct mFieldName
        {
            /// <summary>
            /// Element names for header fields; each becomes an XML element name, so it must be a
            /// valid XML name.
            /// </summary>
            public const string USER = "USER";
            public const string PSW = "PSW";
            public const string P_KEY = "P_KEY";
            public const string SID = "SID";
            public const string K_BITS = "K_BITS";
            public const string SIGN = "SIGN";
            public const string VERS = "VERS";
            public const string EXE_LEN = "EXE_LEN";
            public const string COMPRESS = "COMPRESS";
        }

        /// <summary>
        /// Felder des Containers
        /// </summary>
        private SortedList mList;

        /// <summary>
        /// Dateien des Containers
        /// </summary>
        private ArrayList mFiles;

        /// <summary>
        /// type of container
        /// </summary>
        private eContainer mDataType = eContainer.NONE;

        /// <summary>
        /// erzeugt einen Container, bei dem nur die Dateien komprimiert werden
        /// </summary>
        public infoBoxContainer()
        {
            // The default compresses only file payloads; the header stays readable XML.
            mCompressMode = mCompressModeInit = eCompressMode.Comp_FilesOnly;
        }

        /// <summary>
        /// erzeugt einen Container mit der angegebenen Komprimierungsart
        /// </summary>
        /// <param name="eCompressMode4XML">Komprimierungsart</param>
        public infoBoxContainer(eCompressMode eCompressMode4XML)
        {
            mCompressMode = mCompressModeInit = eCompressMode4XML;
        }

        /// <summary>
        /// Einzeldatei
        /// </summary>
        public struct mListItem
        {
            /// <summary>
            /// Holds either text or bytes: the Value and ValueBytes setters each clear the other.
            /// </summary>
            private string mFileName;
            private string mstrValue;
            private bool mFieldKrypt;
            private byte[] mbytValue;
            /// <summary>
            /// Konstructor für Feld mit Krypt
            /// </summary>
            /// <param name="Name">Name des Feldes</param>
            /// <param name="strValue">Inhalt des Feldes</param>
            /// <param name="Krypt">muss das Feld verschlüsselt werden?</param>
            public mListItem(string Name, string strValue, bool Krypt)
            {
                mFileName = Name;
                mstrValue = strValue;
                mFieldKrypt = Krypt;
                mbytValue = null;
            }
            /// <summary>
            /// Konstructor für Feld ohne Krypt
            /// </summary>
            /// <param name="Name">Name des Feldes</param>
            /// <param name="strValue">Inhalt des Feldes</param>
            public mListItem(string Name, string strValue)
            {
                mFileName = Name;
                mstrValue = strValue;
                mFieldKrypt = false;
                mbytValue = null;
            }
            /// <summary>
            /// Konstructor für ByteArray
            /// </summary>
            /// <param name="Name">Name des Feldes</param>
            /// <param name="Value">Array mit Bytes</param>
            public mListItem(string Name, byte[] Value)
            {
                mFileName = Name;
                mbytValue = Value;
                mFieldKrypt = false;
                mstrValue = null;
            }
 
            /// <summary>
            /// Dateiinhalt als Text
            /// </summary>
            public string Value
            {
                // Setting text drops any byte content, so an item never carries both after a
                // setter call.
                set
                {
                    mstrValue = value;
                    mbytValue = null;
                }
                get
                {
                    // A null text reads as an empty string, so callers never see null from Value.
                    if (mstrValue == null)
                        return "";
                    else
                        return mstrValue;
                }
            }

            /// <summary>
            /// Dateiinhalt als Bytes
            /// </summary>
            public byte[] ValueBytes
            {
                // Setting bytes drops text, even when the new bytes are null.
                set
                {
                    if (value == null)
                        mbytValue = null;
                    else
                    {
                        mbytValue = value;
                    }
                    mstrValue = null;
                }
                get
                {
                    if (mbytValue == null)
                        return null;
                    else
                    {
                        return mbytValue;
                    }
                }
            }

            /// <summary>
            /// Dateiname
            /// </summary>
            public string Name
            {
                set
                {
                    mFileName = value;
                }
                get
                {
                    // A null name reads as empty; a default-constructed item therefore has an
                    // empty name.
                    if (mFileName == null)
                        return "";
                    else
                        return mFileName;
                }
            }
 
            /// <summary>
            /// wurde der Feldinhalt verschlüsselt
            /// </summary>
            public bool Krypt
            {
                set
                {
                    mFieldKrypt = value;
                }
                get
                {
                    return mFieldKrypt;
                }
            }
        }

        /// <summary>
        /// belegt den ContainerInhalt mit Standard-werten
        /// </summary>
        /// <param name="eCon">Art des Containers</param>
        private void SetValues(eContainer eCon)
        {
            try
            {
                InitFields(eCon);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei SetValues()!", ex);
            }
        }

        /// <summary>
        /// belegt den ContainerInhalt mit Standard-werten 
        /// und überträgt die Zugangsdaten
        /// </summary>
        /// <param name="eCon">Art des Containers</param>
        /// <param name="User">Benutzername</param>
        /// <param name="PWD">Passwort</param>
        /// <param name="SID">SessionID</param>
        private void SetValues(eContainer eCon, string User, string PWD, int SID)
        {
            try
            {
                // InitFields clears all fields and files first, so credentials are added to an
                // empty list.
                InitFields(eCon);
                FieldEditAdd(mFieldName.USER, User);
                // The password is the only login field tagged with the Krypt attribute.
                FieldEditAdd(mFieldName.PSW, PWD, true);
                FieldEditAdd(mFieldName.SID, SID.ToString());
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei SetValues()!", ex);
            }
        }

        /// <summary>
        /// belegt den ContainerInhalt mit Standard-werten 
        /// und überträgt die Zugangsdaten
        /// </summary>
        /// <param name="eCon">Art des Containers</param>
        /// <param name="User">Benutzername</param>
        /// <param name="PWD">Passwort</param>
        /// <param name="PublicKey">MyPublicKey</param>
        /// <param name="SID">SessionID</param>
        private void SetValues(eContainer eCon, string User, string PWD,string PublicKey , int SID)
        {
            try
            {
                SetValues(eCon, User, PWD, SID);
                mListItem TempItem = new mListItem(mFieldName.P_KEY, PublicKey, true);
                // Add rather than FieldEditAdd: SortedList.Add throws on a duplicate key, which is
                // wrapped below.
                mList.Add(mFieldName.P_KEY, TempItem);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei SetValues()!", ex);
            }
        }

        /// <summary>
        /// Komprimierungsart für den Typ-String
        /// </summary>
        private eCompressMode mCompressMode;
        /// <summary>
        /// Komprimierungsart aus dem Konstruktor; jeder Wechsel des Typs stellt sie wieder her
        /// </summary>
        private eCompressMode mCompressModeInit;
        public enum eCompressMode
        {
            Comp_None,
            Comp_FilesOnly,
            Comp_All
        }


        /// <summary>
        /// Komprimierungsart für den Typ-String
        /// </summary>
        public eCompressMode pCompressMode
        {
            get { return mCompressMode; }
            set { mCompressMode = value; }
        }
 
        /// <summary>
        /// Container als XML-Klartext-String
        /// </summary>
        public string TypeXML_String
        {
            // Produces the wire form: root element named after the type, one child per field in
            // key order, then an optional DATEI_LISTE. In Comp_All the whole XML is compressed and
            // turned back into text.
            get
            {
                // XML-Document zur Umwandlung bereitstellen
                XmlDataDocument xmlDoc = new XmlDataDocument();

                try
                {
                    // Daten im Container sind noch nicht vorhanden, also gibts auch nix zum Umwandeln
                    if (mDataType == eContainer.NONE) return "";

                    BRANELORConvert branelorConvert = new BRANELORConvert();
                    BRANELORZip branelorZip = new BRANELORZip();

                    // Header-Knoten im XML-Document verankern
                    XmlElement root = xmlDoc.CreateElement(this.TypeString);
                    xmlDoc.AppendChild(root);

                    XmlElement xmlElement;
                    XmlAttribute xmlAttribute;
                    mListItem item;
                    int count;
                    int i;

                    if (mList != null)
                    {
                        // alle Felder des Headers in die Knotenstruktur übertragen
                        count = this.mList.Count;
                        // SortedList iterates in key order, so fields always come out sorted by
                        // name whatever order they were added in.
                        for (i = 0; i < count; i++)
                        {
                            // Container mit Inhalt holen und Name des XML-Elementes vergeben
                            item = (mListItem)this.mList.GetByIndex(i);
                            xmlElement = xmlDoc.CreateElement(item.Name);

                            // Inhalt übernehmen
                            xmlElement.InnerText = item.Value;

                            // wird der Text kryptisch bearbeutet?
                            if (item.Krypt)
                            {
                                // Kryptautribut setzen
                                xmlAttribute = xmlDoc.CreateAttribute("Krypt");
                                xmlElement.Attributes.Append(xmlAttribute);
                            }

                            // Wert-Knoten im XML-Document verankern
                            root.AppendChild(xmlElement);
                        }
                    }

                    // Container wird bearbeitet
                    if (mFiles != null)
                    {
                        // gibt es Dateien?
                        count = this.mFiles.Count;
                        if (count != 0)
                        {
                            // alle Dateien als Werte-Pool unterhalb des Knotens "DATEI_LISTE" verankern
                            XmlElement xmlFilesNode = xmlDoc.CreateElement("DATEI_LISTE");
                            root.AppendChild(xmlFilesNode);
                            // Files are appended under DATEI_LISTE from here on, not under the
                            // container root.
                            root = xmlFilesNode;

                            byte[] newBytes;

                            // alle Dateien in die Knotenstruktur übertragen
                            for (i = 0; i < count; i++)
                            {
                                // Container mit Inhalt holen und Name des XML-Elementes vergeben
                                item = (mListItem)this.mFiles[i];
                                xmlElement = xmlDoc.CreateElement("DATEI");

                                // den Namen in das Text-Element übertragen
                                xmlElement.InnerText = item.Name;

                                // den Klartextinhalt ggf. in das Text Attribut stellen
                                if (item.Value != null)
                                {
                                    xmlAttribute = xmlDoc.CreateAttribute("Text");
                                    xmlAttribute.Value = item.Value;
                                    xmlElement.Attributes.Append(xmlAttribute);
                                }

                                // den Byte-Inhalt ggf. in das Bytes Attribut stellen
                                if (item.ValueBytes != null)
                                {
                                    xmlAttribute = xmlDoc.CreateAttribute("Bytes");
                                    // Only Comp_FilesOnly compresses each file here; in Comp_All
                                    // the bytes are left raw because the whole document is
                                    // compressed below.
                                    if (this.pCompressMode == eCompressMode.Comp_FilesOnly)
                                        newBytes = branelorZip.CompressByteArray(item.ValueBytes);
                                    else 
                                        newBytes = item.ValueBytes;

                                    xmlAttribute.Value = branelorConvert.ByteArray2TextString(ref newBytes);
                                    xmlElement.Attributes.Append(xmlAttribute);
                                }

                                // wird der Dateiname kryptisch bearbeutet?
                                if (item.Krypt)
                                {
                                    // Kryptautribut setzen
                                    xmlAttribute = xmlDoc.CreateAttribute("Krypt");
                                    xmlElement.Attributes.Append(xmlAttribute);
                                }

                                // Wert-Knoten im XML-Document verankern
                                root.AppendChild(xmlElement);
                            }
                        }
                    }

                    // XML-Dokument in String wandeln
                    string XML_String = xmlDoc.OuterXml;

                    // Text in Modus Comp_All komprimieren?
                    if (this.pCompressMode == eCompressMode.Comp_All)
                    {
                        // Whole-document compression: text to bytes, compress, bytes back to text,
                        // so the result is no longer XML.
                        byte[] newBytes = branelorZip.CompressByteArray(branelorConvert.TextString2ByteArray(ref XML_String));
                        XML_String = branelorConvert.ByteArray2TextString(ref newBytes);
                    }
                    return XML_String;
                }
                catch (Exception ex)
                {
                    throw new InvalidOperationException("Fehler bei TypeXML_String()!", ex);
                }
            }


            // Parses a string made by the getter. The receiver must already have the sender's
            // compress mode set, because the mode is not sent in the message.
            set
            {
                try
                {
                    //wenn es regulären Inhalt gibt
                    if (value.Length > 0)
                    {
                        BRANELORConvert branelorConvert = new BRANELORConvert();
                        BRANELORZip branelorZip = new BRANELORZip();

                        // The mode is saved because setting TypeString below runs InitFields,
                        // which resets it to the mode given to the constructor.
                        eCompressMode eTypeXML_Modus = this.pCompressMode;

                        // XML-Container für das Parsing überreichen
                        XmlDataDocument XmlDoc = new XmlDataDocument();

                        string strConvert = value;

                        if (this.pCompressMode == eCompressMode.Comp_All)
                        {
                            byte[] bytesConvert = branelorConvert.TextString2ByteArray(ref strConvert);
                            byte[] decompBytes = branelorZip.DecompressByteArray(bytesConvert);
                            strConvert = branelorConvert.ByteArray2TextString(ref decompBytes);
                        }
 
                        XmlDoc.LoadXml(strConvert);

                        mListItem TempListItem;
                        // Wurzelknoten nach unten abarbeiten
                        foreach (XmlElement headerXML in XmlDoc.ChildNodes)
                        {
                            // Setting the type re-initialises the container and clears fields and
                            // files before they are filled from the XML.
                            this.TypeString = headerXML.Name;

                            // Restores the compress mode that InitFields has just overwritten.
                            this.pCompressMode = eTypeXML_Modus;

                            // Replaces the presized list from InitFields with an empty one.
                            this.mList = new SortedList();
                            // Header nach unten abarbeiten
                            foreach (XmlElement tmpElByName in headerXML.ChildNodes)
                            {
                                // Zusatz-Informationen?
                                // Dateinamen dürfen nicht in eine Eigenschaft gestellt werden
                                if (tmpElByName.Name == "DATEI_LISTE")
                                {
                                    this.mFiles = new ArrayList();

                                    // den Inhalt der Datei holen
                                    foreach (XmlElement datei in tmpElByName.ChildNodes)
                                    {
                                        TempListItem = new mListItem();
                                        TempListItem.Name = datei.InnerText;

                                        // An empty Text attribute is skipped, so the item keeps
                                        // null text instead of "".
                                        if (datei.Attributes.GetNamedItem("Text") != null && datei.Attributes.GetNamedItem("Text").InnerText.Length != 0)
                                            TempListItem.Value = datei.Attributes.GetNamedItem("Text").InnerText;

                                        if (datei.Attributes.GetNamedItem("Bytes") != null)
                                        {
                                            string tmpConvert = datei.Attributes.GetNamedItem("Bytes").InnerText;
                                            byte[] tmpConvertBytes = branelorConvert.TextString2ByteArray(ref tmpConvert);
                                            // Must mirror the getter: only Comp_FilesOnly
                                            // decompresses per file.
                                            if (this.pCompressMode == eCompressMode.Comp_FilesOnly)
                                                TempListItem.ValueBytes = branelorZip.DecompressByteArray(tmpConvertBytes);
                                            else 
                                                 TempListItem.ValueBytes = tmpConvertBytes;
                                        }
                                        TempListItem.Krypt = (datei.Attributes.GetNamedItem("Krypt") != null);
                                        if (this.mFiles == null)
                                            this.mFiles = new ArrayList();
                                        this.mFiles.Add(TempListItem);
                                    }
                                }
                                else
                                {
                                    // DatenFelder 
                                    TempListItem = new mListItem();
                                    TempListItem.Name = tmpElByName.Name;
                                    TempListItem.Value = tmpElByName.InnerText;
                                    TempListItem.Krypt = (tmpElByName.Attributes.GetNamedItem("Krypt") != null);
                                    // A repeated field element throws on Add, and the whole parse
                                    // fails with InvalidOperationException.
                                    this.mList.Add(TempListItem.Name, TempListItem);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new InvalidOperationException("Fehler bei TypeXML_String()!", ex);
                }
            }
        }

        /// <summary>
        /// fügt eine neue Datei der Datei-Liste hinzu
        /// </summary>
        /// <param name="Inhalt">der Inhalt der Datei</param>
        public void FileAdd(string DateiName, string Inhalt)
        {
            try
            {
                if (this.mFiles == null)    // noch nicht der richtige Container angelegt
                    this.mFiles = new System.Collections.ArrayList();

                mListItem Item = new mListItem(DateiName, Inhalt);    // einen Listeneintrag erzeugen
                this.mFiles.Add(Item);      // eintragen
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei FileAdd()!", ex);
            }
        }

        /// <summary>
        /// fügt eine neue Datei der Datei-Liste hinzu
        /// </summary>
        /// <param name="Krypt">Gibt an ob es eine verschlüsselte Datei ist</param>
        public void FileAdd(string DateiName, string Inhalt, bool Krypt)
        {
            try
            {
                if (this.mFiles == null)    // noch nicht der richtige Container angelegt
                    this.mFiles = new ArrayList();
                mListItem Item = new mListItem(DateiName, Inhalt, Krypt);    // einen Listeneintrag erzeugen
                this.mFiles.Add(Item);      // eintragen
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei FileAdd()!", ex);
            }
        }

        /// <summary>
        /// gibt die Datei aus der Datei-Liste zurück
        /// </summary>
        /// <param name="iIndex">Der Index der Datei</param>
        public mListItem FileGet(int iIndex)
        {
            try
            {
                mListItem itemNULL = new mListItem();
                // An index past the end returns an empty item rather than throwing; a negative
                // index still reaches the indexer and throws.
                if ((this.mFiles == null) || (this.mFiles.Count <= iIndex))    // noch nicht der richtige Container angelegt
                    return itemNULL;


                return (mListItem)this.mFiles[iIndex];
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei FileGet()!", ex);
            }
        }

        /// <summary>
        /// gibt die Datei aus der Datei-Liste zurück
        /// </summary>
        /// <param name="DateiName">Der Name der Datei</param>
        public mListItem FileGet(string DateiName)
        {
            try
            {
                // Throws (wrapped) when no file list exists yet, unlike the index overload.
                int iCount = this.mFiles.Count;
                mListItem mLi;

                for (int i = 0; i < iCount; i++)
                {
                    mLi = (mListItem)this.mFiles[i];
                    // The first file with a matching name wins; no match returns an empty item
                    // with an empty name.
                    if (mLi.Name == DateiName)
                        return mLi;
                }
                mLi = new mListItem();
                return mLi;
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei FileGet()!", ex);
            }
        }
        /// <summary>
        /// fügt eine neue Datei der Datei-Liste hinzu
        /// </summary>
        /// <param name="Inhalt">der Inhalt der Datei</param>
        public void FileAdd(string DateiName, byte[] Inhalt)
        {
            try
            {
                if (this.mFiles == null)    // noch nicht der richtige Container angelegt
                    this.mFiles = new System.Collections.ArrayList();

                mListItem Item = new mListItem(DateiName, Inhalt);    // einen Listeneintrag erzeugen
                this.mFiles.Add(Item);      // eintragen
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei FileAdd()!", ex);
            }
        }

        /// <summary>
        /// gibt die Anzahl der Dateien der Dateiliste zurück
        /// </summary>
        public int FileCount
        {
            get
            {
                try
                {
                    if (mFiles == null)
                        return 0;
                    else
                        return mFiles.Count;
                }
                catch (Exception ex)
                {
                    throw new InvalidOperationException("Fehler bei FileAdd()!", ex);
                }
            }
        }

        /// <summary>
        /// fügt ein neues Feld hinzu oder ersetzt bestehendes.
        /// </summary>
        /// <param name="FieldName">Feldname</param>
        /// <param name="Inhalt">der Inhalt des Feldes</param>
        public void FieldEditAdd(string FieldName, int Inhalt)
        {
            try
            {
                this.FieldEditAdd(FieldName, Inhalt.ToString());
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei FieldEditAdd()!", ex);
            }
        }

        /// <summary>
        /// fügt ein neues Feld hinzu oder ersetzt bestehendes.
        /// </summary>
        /// <param name="FieldName">Feldname</param>
        /// <param name="Inhalt">der Inhalt des Feldes</param>
        public void FieldEditAdd(string FieldName, string Inhalt)
        {
            try
            {
                if (this.mList == null)    // noch nicht der richtige Container angelegt
                    this.mList = new SortedList();

                mListItem TempItem;
                // Replaces the value but keeps the item's existing Krypt flag.
                if (mList.ContainsKey(FieldName))
                {
                    TempItem = (mListItem)mList[FieldName];
                    // mListItem is a struct, so the modified copy has to be stored back into the
                    // list.
                    TempItem.Value = Inhalt;
                    mList.Remove(FieldName);
                    mList.Add(FieldName, TempItem);
                }
                else
                {
                    TempItem = new mListItem(FieldName, Inhalt);
                    mList.Add(FieldName, TempItem);
                }

            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei FieldEditAdd()!", ex);
            }
        }

        /// <summary>
        /// fügt ein neues Feld hinzu oder ersetzt bestehendes.
        /// </summary>
        /// <param name="FieldName">der Feldname</param>
        /// <param name="Inhalt">der Inhalt des Feldes</param>
        /// <param name="Krypt">Gibt an ob es eine verschlüsseltes Feld ist</param>
        public void FieldEditAdd(string FieldName, string Inhalt, bool Krypt)
        {
            try
            {
                if (this.mList == null)    // noch nicht der richtige Container angelegt
                    this.mList = new SortedList();

                mListItem TempItem;
                if (mList.ContainsKey(FieldName))
                {
                    TempItem = (mListItem)mList[FieldName];
                    TempItem.Value = Inhalt;
                    TempItem.Krypt = Krypt;
                    // Stores the modified struct copy back; without this the change is lost.
                    mList[FieldName] = TempItem;
                }
                else
                {
                    TempItem = new mListItem(FieldName, Inhalt, Krypt);    // einen Listeneintrag erzeugen
                    mList.Add(FieldName, TempItem);
                }
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei FieldEditAdd()!", ex);
            }
        }

        /// <summary>
        /// ein Feld vorhanden? Dann ändert sich der Krypt-Wert.
        /// </summary>
        /// <param name="FieldName">Der Feldname</param>
        /// <param name="Krypt">Gibt an ob es eine verschlüsselte Datei ist</param>
        public void FieldEditAdd(string FieldName, bool Krypt)
        {
            try
            {
                if (this.mList == null)    // noch nicht der richtige Container angelegt
                    this.mList = new SortedList();

                mListItem TempItem;
                if (mList.ContainsKey(FieldName))
                {
                    TempItem = (mListItem)mList[FieldName];
                    TempItem.Krypt = Krypt;
                    mList[FieldName] = TempItem;
                }
                else
                {
                    // Creates a field with no text; it serialises as an empty element.
                    TempItem = new mListItem(FieldName, null, Krypt);    // einen Listeneintrag erzeugen
                    mList.Add(FieldName, TempItem);
                }
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei FieldEditAdd()!", ex);
            }
        }

        /// <summary>
        /// initialisert den Pool für einen bestimmten Container 
        /// </summary>
        /// <param name="ConType">ContainerTyp</param>
        void InitFields(eContainer ConType)
        {
            try
            {
                // Both collections are dropped, so any fields or files set earlier are lost on a
                // type change.
                this.mList = null;  // alle Felder löschen
                this.mFiles = null;

                mDataType = ConType;

                // Every type change resets compression to the mode given to the constructor.
                pCompressMode = mCompressModeInit;

                // These capacities are only presizing hints. Types not listed keep null lists,
                // which are created lazily when the first field or file is added.
                switch (ConType)
                {  	// initialisiert die Listen mit der Anzahl der benötigten Einträge
                    case eContainer.CHECK_USER:
                        mList = new SortedList(3);
                        break;
                    case eContainer.FILE_LIST:
                        mList = new SortedList(3);
                        break;
                    case eContainer.GET_FILES:
                        mList = new SortedList(3);
                        break;
                    case eContainer.GET_LABOR_INFO:
                        mList = new SortedList(1);
                        break;
                    case eContainer.KEY_GET:
                        mList = new SortedList(1);
                        break;
                    case eContainer.VERSION:
                        mList = new SortedList(1);
                        break;
                    case eContainer.SEND_FILES:
                        mFiles = new ArrayList(1);
                        break;
                    case eContainer.UPDATE_SEND:
                        mFiles = new ArrayList(2);
                        break;
                }
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei InitFields()!", ex);
            }
        }

        /// <summary>
        /// gibt das zum Container bzw. zum Type gehörende Schlüsselwort zurück
        /// </summary>
        public string GetConType
        {
            get
            {
                return this.TypeString;
            }
        }



        /// <summary>
        /// get/set den Types des Containers über die globale enum eType
        /// </summary>
        public eContainer Type
        {
            get
            {
                return mDataType;
            }
            // The value is assigned before InitFields, which sets the same value again.
            set
            {
                mDataType = value;
                try
                {
                    this.InitFields(value);
                }
                catch (Exception ex)
                {
                    throw new InvalidOperationException("Fehler bei Type()!", ex);
                }
            }
        }

        /// <summary>
        /// get/set den Types des Containers über einen String
        /// </summary>
        private string TypeString
        {
            get
            {
                // Returns the enum name, such as "KEY_GET", which is used as the XML root element.
                return GetContainer(Type);
            }
            set
            {
                switch (value)
                {
                    case mContName.CHECK_USER:
                        Type = eContainer.CHECK_USER;
                        return;
                    case mContName.FILE_LIST:
                        Type = eContainer.FILE_LIST;
                        return;
                    case mContName.GET_FILES:
                        Type = eContainer.GET_FILES;
                        return;
                    case mContName.SEND_FILES:
                        Type = eContainer.SEND_FILES;
                        return;
                    case mContName.GET_LABOR_INFO:
                        Type = eContainer.GET_LABOR_INFO;
                        return;
                    case mContName.KEY_GET:
                        Type = eContainer.KEY_GET;
                        return;
                    case mContName.VERSION:
                        Type = eContainer.VERSION;
                        return;
                    case mContName.UPDATE_GET:
                        Type = eContainer.UPDATE_GET;
                        return;
                    case mContName.UPDATE_SEND:
                        Type = eContainer.UPDATE_SEND;
                        return;
                    default:
                        // Unknown root names turn into NONE, and such a container later serialises
                        // to "".
                        Type = eContainer.NONE;
                        return;
                }
            }
        }

        /// <summary>
        /// ermittelt den Namen des Containers
        /// </summary>
        /// <param name="eCon">Art des Containers</param>
        /// <returns>gibt den Namen des Containers zurück</returns>
        string GetContainer(eContainer eCon)
        {
            try
            {
                return eCon.ToString();
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei GetContainer()!", ex);
            }
        }

        /// <summary>
        /// erhälst den Inhalt eines gewünschten Feldes als String
        /// </summary>
        /// <param name="Field">besagtes Feld</param>
        /// <returns>Inhalt</returns>
        public string GetValue(string Field)
        {
            try
            {
                // Throws, wrapped, when no field list exists yet.
                if (mList.ContainsKey(Field))
                {
                    mListItem tempItem = (mListItem)mList[Field];
                    // Both branches return the stored text unchanged; the Krypt flag has no effect
                    // on reading.
                    if (tempItem.Krypt)
                        return tempItem.Value;
                    else
                        return tempItem.Value;
                }
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei GetValue()!", ex);
            }
        }

        /// <summary>
        /// erhälst den Inhalt eines gewünschten Feldes als Zahl
        /// </summary>
        /// <param name="Field">besagtes Feld</param>
        /// <returns>Inhalt</returns>
        public int GetValueNum(string Field)
        {
            try
            {
                String inhalt = GetValue(Field);
                // A missing or empty field reads as 0; text that is not numeric throws, wrapped.
                if (inhalt.Length == 0)
                    return 0;
                else
                    return Convert.ToInt32(inhalt);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei GetValueNum()!", ex);
            }
        }

        /// <summary>
        /// Stellt den Container für die Anforederung der KeyGet-Funktion bereit
        /// </summary>
        /// <param name="PupKey">MyPublicKey</param>
        /// <param name="K_Bits">Keylänge</param>
        /// <param name="SessionID">SessionID</param>
        public void Set2KeyGet(string PupKey, string K_Bits, int SessionID)
        {
            try
            {
                // Assigning Type re-initialises the container, so the fields below go into an
                // empty list.
                this.Type = eContainer.KEY_GET;
                this.FieldEditAdd(mFieldName.P_KEY, PupKey, true);
                this.FieldEditAdd(mFieldName.K_BITS, K_Bits, true);
                this.FieldEditAdd(mFieldName.SID, SessionID.ToString());
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei Set2KeyGet()!", ex);
            }
        }

        /// <summary>
        /// Stellt den Container für die Anforederung der Version-Funktion bereit
        /// </summary>
        /// <param name="Version">Versions-String</param>
        /// <param name="Signatur">Signatur der Version</param>
        public void Set2Version(string Version, int Signatur)
        {
            try
            {
                this.Type = eContainer.VERSION;
                // The version is stored under a field named after the container type, "VERSION",
                // not under VERS.
                this.FieldEditAdd(TypeString, Version);
                this.FieldEditAdd(mFieldName.SIGN, Signatur.ToString(), true);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei Set2Version()!", ex);
            }
        }

        /// <summary>
        /// Stellt den Container für die Anforederung der CheckUser-Funktion
        /// mit den angegebenen Zugangsdaten bereit
        /// </summary>
        /// <param name="User">Username</param>
        /// <param name="PWD">Passwort</param>
        /// <param name="SID">die SessionID</param>
        public void Set2CheckUser(string User, string PWD, int SID)
        {
            try
            {
                SetValues(eContainer.CHECK_USER, User, PWD, SID);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei Set2CheckUser()!", ex);
            }
        }

        /// <summary>
        /// Stellt den Container für die Anforederung der GetFile-Funktion bereit
        /// </summary>
        /// <param name="User">User</param>
        /// <param name="PWD">Passwort</param>
        /// <param name="Key">MyPublicKey</param>
        /// <param name="SID">SessionID</param>
        public void Set2GetFiles(string User, string PWD, string Key, int SID)
        {
            try
            {
                SetValues(eContainer.GET_FILES, User, PWD, Key, SID);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei Set2GetFiles()!", ex);
            }
        }

        /// <summary>
        /// Stellt den Container für die Anforderung der SendFile-Funktion bereit
        /// </summary>
        public void Set2SendFiles()
        {
            try
            {
                SetValues(eContainer.SEND_FILES);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei Set2SendFiles()!", ex);
            }
        }

        /// <summary>
        /// Stellt den Container für die Anforederung der UpdateSend-Funktion bereit
        /// </summary>
        public void Set2UpdateSend()
        {
            try
            {
                SetValues(eContainer.UPDATE_SEND);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei Set2UpdateSend()!", ex);
            }
        }

        /// <summary>
        /// Stellt den Container für die Anforederung der UpdateGet-Funktion bereit
        /// </summary>
        /// <param name="Key">Schlüssel</param>
        /// <param name="Version">Versions_Nr als String</param>
        /// <param name="Signatur">Signatur für Version</param>
        /// <param name="ExeLen">Länge der Programmdatei</param>
        public void Set2UpdateGet(string Key, string Version, string Signatur, int ExeLen)
        {
            try
            {
                // SetValues resets compression to the constructor's mode and clears everything
                // before these fields are added.
                SetValues(eContainer.UPDATE_GET);
                this.FieldEditAdd(mFieldName.P_KEY, Key);
                this.FieldEditAdd(mFieldName.SIGN, Signatur);
                this.FieldEditAdd(mFieldName.VERS, Version);
                this.FieldEditAdd(mFieldName.EXE_LEN, ExeLen.ToString());
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei Set2UpdateGet()!", ex);
            }
        }

        /// <summary>
        /// Stellt den Container für die Anforederung der GetLaborInfo-Funktion bereit
        /// </summary>
        public void Set2GetLabInfo()
        {
            try
            {
                SetValues(eContainer.GET_LABOR_INFO);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei Set2GetLabInfo()!", ex);
            }
        }


        /// <summary>
        /// Stellt den Container für die Bereitstellung der Updates bereit
        /// </summary>
        public void Set2SendUpdates()
        {
            try
            {
                SetValues(eContainer.UPDATE_SEND);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei Set2SendUpdates()!", ex);
            }
        }
    }
}
