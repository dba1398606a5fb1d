/*
 * Reads and edits an XML application configuration file through XPath, and reads a second XML file
 * into a lookup dictionary. Entries are found by a name attribute, or another given attribute,
 * under one of three fixed paths: parameter list, client endpoints and basicHttp bindings. Setters
 * go through CheckNodeName, which builds any missing path elements, adds a named element when none
 * matches and sets the attribute. Each public setter takes a snapshot of OuterXml before the
 * change and saves the user file only when the text differs. The constructor loads the file at
 * once and ensures the section declaration exists, so the other methods always work on a loaded
 * document.
 */
using System.Xml;
using System.Collections.Generic;
using System;
using BRANELOR.Log;


namespace BRANELOR.infoBox.Tools
{
    class ConfigFileEditor
    {
        // 
        //Datei: app.config
        // 
        private const string strProxyPfad = "configuration/system.serviceModel/bindings/basicHttpBinding/binding";
        private const string strIpPfad = "configuration/system.serviceModel/client/endpoint";
        /// <summary>
        /// Entries of the parameter list, each an "add" element keyed by its name attribute.
        /// </summary>
        private const string strConfPfad = "configuration/BRANELORKonfiguration/BRANELORParameterListe/add";
        private const string strDatensatzBeschreibungPfad = "configuration/BRANELORKonfiguration/KBVDatensatzbeschreibungen";

        private LogTextFile mLogFile;
        /// <summary>
        /// Loaded once in the constructor; getters read this in-memory copy and setters write it
        /// back to the user file.
        /// </summary>
        private XmlDataDocument xmlDoc;
        private string mUserKonfigFile;
        private string mLaborKonfigFile;
        public ConfigFileEditor(LogTextFile LogFile, string UserFileName, string LaborFileName)
        {
            mLogFile = LogFile;
            mUserKonfigFile = UserFileName;
            mLaborKonfigFile = LaborFileName;
            LoadConfigFile();
        }
        private bool LoadConfigFile()
        {
            try
            {
                xmlDoc = new XmlDataDocument();
                // With no resolver, external references in the file are not fetched while loading.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(mUserKonfigFile);
                // Snapshot of the text, used below to decide whether the check added anything and
                // a save is needed.
                string strXMLzuvor = xmlDoc.OuterXml;

                ////Section einfügen wenn nicht vorhanden.
                CheckNodeName("configuration/configSections/section", "BRANELORKonfiguration", "type", "Version=1.0.0.0", false, true);

                // The declaration is only added if missing: SetAlways false keeps an existing type
                // value, and AtFirst true places a newly created configSections as the first child
                // of configuration, where .NET configuration requires it.
                if (strXMLzuvor != xmlDoc.OuterXml)
                    xmlDoc.Save(mUserKonfigFile);

                return true;
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei LoadConfigFile()!", ex);
            }
        }
        private XmlNode CheckXMLPath(string xmlPath, bool AtFirst)
        {
            try
            {
                // An existing path is returned as is; otherwise each prefix is checked from the
                // root and every missing element is created under the previous one. Example: for
                // "configuration/a/b" with only configuration present, "a" is created under
                // configuration, "b" under "a", and "b" is returned.
                XmlNode xmlActualnode = xmlDoc.SelectSingleNode(xmlPath);
                if (xmlActualnode == null)
                {
                    string Path = xmlPath;
                    XmlNode pXML;
                    string[] pathField = Path.Split('/');
                    xmlPath = "";
                    foreach (string lPathField in pathField)
                    {
                        if (xmlPath.Length == 0)
                            xmlPath = lPathField;
                        else
                            xmlPath = xmlPath + "/" + lPathField;
                        pXML = xmlDoc.SelectSingleNode(xmlPath);
                        if (pXML == null)
                        {
                            pXML = xmlDoc.CreateElement(lPathField);
                            // AtFirst inserts the new element before existing children instead of
                            // after them.
                            if (AtFirst)
                                xmlActualnode.InsertBefore(pXML, xmlActualnode.FirstChild);
                            else
                                xmlActualnode.AppendChild(pXML);
                        }
                        xmlActualnode = pXML;
                    }
                }
                return xmlActualnode;
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei CheckXMLPath()!", ex);
            }
        }
        private XmlNode GetKonfigNode(string xmlPfad, string xmlID, string otherName)
        {
            try
            {
                XmlNode myRetNode;
                // Builds a predicate such as ".../endpoint[@name='X']"; the first matching element
                // is returned, or null if none matches.
                myRetNode = xmlDoc.SelectSingleNode(xmlPfad + "[@" + otherName + "='" + xmlID + "']");
                return myRetNode;
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei GetKonfigNode()!", ex);
            }

        }

        private XmlNode GetKonfigNodeOptions(string xmlPfad, string otherName, List<string> optionsList)
        {
            XmlNode myRetNode = null;

            foreach (string lOption in optionsList)
            {
                try
                {
                    // Options are tried in list order and the first hit wins; later options are
                    // not queried once a node is found, and an empty list gives null.
                    if (myRetNode==null) myRetNode = xmlDoc.SelectSingleNode(xmlPfad + "[@" + otherName + "='" + lOption + "']");
                }
                catch (Exception ex)
                {
                    throw new InvalidOperationException("Fehler bei GetKonfigNode()!", ex);
                }
            }
            return myRetNode;

        }

        private XmlNode GetKonfigNode(string xmlPfad, string xmlID)
        {
            try
            {
                return xmlDoc.SelectSingleNode(xmlPfad + "[@name='" + xmlID + "']");
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei GetKonfigNode()!", ex);
            }
        }
        private XmlNode GetKonfigNode(string xmlID)
        {
            try
            {
                return GetKonfigNode(strConfPfad, xmlID);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei GetKonfigNode()!", ex);
            }
        }
        private bool CheckNodeName(string xmlID, string xmlFeldName, string xmlFeldWert, bool SetAlways)
        {
            try
            {
                string strXMLzuvor = xmlDoc.OuterXml;
                CheckNodeName(strConfPfad, xmlID, xmlFeldName, xmlFeldWert, SetAlways, false);
                // True when the document text changed, i.e. something was created or overwritten.
                return (strXMLzuvor != xmlDoc.OuterXml);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei CheckNodeName()!", ex);
            }
        }
        private bool CheckIpNodeName(string xmlID, string xmlFeldName, string xmlFeldWert, bool SetAlways)
        {
            try
            {
                string strXMLzuvor = xmlDoc.OuterXml;
                CheckNodeName(strIpPfad, xmlID, xmlFeldName, xmlFeldWert, SetAlways, false);
                return (strXMLzuvor != xmlDoc.OuterXml);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei CheckIpNodeName()!", ex);
            }
        }
        private bool CheckProxyNodeName(string xmlID, string xmlFeldName, string xmlFeldWert, bool SetAlways)
        {
            try
            {
                string strXMLzuvor = xmlDoc.OuterXml;
                CheckNodeName(strProxyPfad, xmlID, xmlFeldName, xmlFeldWert, SetAlways, false);
                return (strXMLzuvor != xmlDoc.OuterXml);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei CheckProxyNodeName()!", ex);
            }
        }
        private XmlNode CheckNodeName(string xmlPfad, string xmlID, string xmlFeldName, string xmlFeldWert, bool SetAlways, bool AtFirst)
        {
            try
            {
                bool blnChanges;
                XmlNode xmlNode = GetKonfigNode(xmlPfad, xmlID);
                XmlNode pXML;
                XmlAttribute pelement;
                // No element with this name exists yet: ensure the path, then give the element
                // found or created there the name attribute.
                if (xmlNode == null)
                {
                    pXML = CheckXMLPath(xmlPfad, AtFirst);
                    // The node at the path already carries a name, so it belongs to another entry;
                    // a new element of the same name is appended to its parent instead. Example:
                    // with <add name="A"/> present, asking for "B" appends <add name="B"/>.
                    if (pXML.Attributes["name"] != null)
                    {
                        xmlNode = xmlDoc.CreateElement(pXML.Name);
                        pXML.ParentNode.AppendChild(xmlNode);
                        pXML = xmlNode;
                    }
                    pelement = xmlDoc.CreateAttribute("name");
                    pelement.InnerText = xmlID;
                    pXML.Attributes.Append(pelement);

                    xmlNode = pXML;
                }
                // An empty field name only ensures that the named element exists.
                if (xmlFeldName.Length > 0)
                {
                    pelement = xmlNode.Attributes[xmlFeldName];
                    // An existing attribute keeps its value unless SetAlways is set; a newly
                    // created attribute is always set.
                    blnChanges = SetAlways;
                    if (pelement == null)
                    {
                        pelement = xmlDoc.CreateAttribute(xmlFeldName);
                        xmlNode.Attributes.Append(pelement);
                        blnChanges = true;
                    }
                    if (blnChanges)
                        pelement.InnerText = xmlFeldWert;
                }
                return xmlNode;
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei CheckNodeName()!", ex);
            }
        }

        public string KonfigValueGet(string FeldID, string FeldName, string DefaultWert)
        {
            try
            {
                // A missing element or attribute returns DefaultWert, while a present but empty
                // attribute returns "".
                XmlNode objNode = this.GetKonfigNode(strConfPfad, FeldID);
                XmlAttribute objAttribut = null;
                if (objNode != null)
                    objAttribut = objNode.Attributes[FeldName];
                if (objAttribut == null)
                    return DefaultWert;
                return objAttribut.Value;
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei KonfigValueGet()!", ex);
            }
        }

        /// <summary>
        /// Same lookup as above with "" as the fallback.
        /// </summary>
        public string KonfigValueGet(string FeldID, string FeldName)
        {
            try
            {
                XmlNode objNode = this.GetKonfigNode(strConfPfad, FeldID);
                XmlAttribute objAttribut = null;
                if (objNode != null)
                    objAttribut = objNode.Attributes[FeldName];
                if (objAttribut == null)
                    return "";
                return objAttribut.Value;
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei KonfigValueGet()!", ex);
            }
        }

        public void KonfigValueSet(string FeldID, string FeldName, string Wert)
        {
            try
            {
                string strXMLzuvor = xmlDoc.OuterXml;
                // SetAlways is true, so an existing value is overwritten; the file is saved only
                // when the text actually changed, so writing the same value again saves nothing.
                CheckNodeName(FeldID, FeldName, Wert, true);
                if (strXMLzuvor != xmlDoc.OuterXml)
                    xmlDoc.Save(mUserKonfigFile);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei KonfigValueSet()!", ex);
            }
        }
        public string IpKonfigValueGet(string FeldID, string FeldName)
        {
            try
            {
                // Endpoint lookup by name; a missing node or attribute yields "".
                XmlNode objNode = GetKonfigNode(strIpPfad, FeldID);
                XmlAttribute objAttribut = null;
                if ((objNode != null))
                    objAttribut = objNode.Attributes[FeldName];
                if (objAttribut == null)
                {
                    return "";
                }
                else
                {
                    return objAttribut.Value;
                }
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei IpKonfigValueGet()!", ex);
            }
        }
        public void IpKonfigValueSet(string FeldID, string FeldName, string Wert)
        {
            try
            {
                string strXMLzuvor = xmlDoc.OuterXml;
                CheckIpNodeName(FeldID, FeldName, Wert, true);
                if (strXMLzuvor != xmlDoc.OuterXml)
                    xmlDoc.Save(mUserKonfigFile);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei IpKonfigValueSet()!", ex);
            }
        }


        public string ProxyKonfigValueOptionsGet (string FeldName,string MorePath, List<string> optionsList)
        {
            try
            {
                // FeldName is both the attribute compared with the options and the one returned,
                // so the result is the first listed option found in the file, or "". Example:
                // options "A","B" and a binding whose FeldName attribute is "B" return "B".
                XmlNode objNode = GetKonfigNodeOptions(strProxyPfad + MorePath, FeldName, optionsList);
                XmlAttribute objAttribut = null;
                if ((objNode != null))
                    objAttribut = objNode.Attributes[FeldName];
                if (objAttribut == null)
                {
                    return "";
                }
                else
                {
                    return objAttribut.Value;
                }
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei ProxyKonfigValueGet()!", ex);
            }
        }
        public string ProxyKonfigValueGet(string FeldID, string FeldName, string MorePath)
        {
            try
            {
                // MorePath is appended verbatim to the binding path, so it must continue the
                // XPath, for example with "/" and a child element name.
                XmlNode objNode = GetKonfigNode(strProxyPfad + MorePath, FeldID);
                XmlAttribute objAttribut = null;
                if ((objNode != null))
                    objAttribut = objNode.Attributes[FeldName];
                if (objAttribut == null)
                {
                    return "";
                }
                else
                {
                    return objAttribut.Value;
                }
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei ProxyKonfigValueGet()!", ex);
            }
        }
        public string ProxyKonfigValueGet(string FeldID, string FeldName, string MorePath, string otherName)
        {
            try
            {
                // Same lookup, but matching on the attribute named otherName instead of name.
                XmlNode objNode = GetKonfigNode(strProxyPfad + MorePath, FeldID, otherName);
                XmlAttribute objAttribut = null;
                if ((objNode != null))
                    objAttribut = objNode.Attributes[FeldName];
                if (objAttribut == null)
                {
                    return "";
                }
                else
                {
                    return objAttribut.Value;
                }
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei ProxyKonfigValueGet()!", ex);
            }
        }

        public void DeleteProxyAdressAttribute()
        {
            string strXMLzuvor = xmlDoc.OuterXml;
            // Works on the first binding element only.
            XmlNode xmlNode = xmlDoc.SelectSingleNode(strProxyPfad);
            XmlAttribute pelement = xmlNode.Attributes["proxyAddress"];
            xmlNode.Attributes.Remove(pelement);
            if (strXMLzuvor != xmlDoc.OuterXml)
                xmlDoc.Save(mUserKonfigFile);
        }

        public void ProxyKonfigValueSet(string FeldID, string FeldName, string Wert)
        {
            try
            {
                string strXMLzuvor = xmlDoc.OuterXml;
                CheckProxyNodeName(FeldID, FeldName, Wert, true);
                if (strXMLzuvor != xmlDoc.OuterXml)
                    xmlDoc.Save(mUserKonfigFile);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei ProxyKonfigValueSet()!", ex);
            }
        }
        
        public void ProxyModeKonfigValueSet(string FeldName, string Wert, string PathAdditive)
        {
            try
            {
                string strXMLzuvor = xmlDoc.OuterXml;
                XmlNode xmlNode = xmlDoc.SelectSingleNode(strProxyPfad + PathAdditive);
                // Unlike ProxyKonfigValueSet nothing is created: the node and the attribute must
                // already exist, otherwise the access fails and is rethrown as
                // InvalidOperationException.
                xmlNode.Attributes[FeldName].Value = Wert;
                if (strXMLzuvor != xmlDoc.OuterXml)
                    xmlDoc.Save(mUserKonfigFile);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei ProxyKonfigValueSet()!", ex);
            }
        }

        public Dictionary<string,string> ldtDicGet()
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            try
            {
                // Reads the second file as a forward-only stream instead of loading it into
                // xmlDoc.
                using (XmlReader reader = XmlReader.Create(mLaborKonfigFile))
                {
                    while (reader.Read())
                    {
                        if (reader.IsStartElement() && reader.Name == "def")
                        {
                            string key = reader["Kennung"];
                            string value = reader["Bezeichnung"];
                            // def elements without Kennung are skipped; a missing Bezeichnung
                            // gives a null value, and a repeated Kennung makes Add throw, which is
                            // rethrown wrapped.
                            if (key != null)
                            {
                                dict.Add(key, value);
                            }
                            
                        }
                    }

                    return dict;
                }
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Fehler bei ldtDictionaryGet()!", ex);
            }
        }
    }
}
