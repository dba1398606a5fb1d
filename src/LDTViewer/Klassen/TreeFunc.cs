/*
 * Builds an LDT tree in a private TreeView from field lines that are passed one at a time to
 * fillTree, and collects quick-search values for each record. Key 8000 opens a top-level node and
 * 8410 opens a second-level node under it. Other keys go under the latest 8410 node or, before one
 * appears, directly under the 8000 node. The display text comes from FormatCheck.getFormat, using
 * the current format number and flags. Callers read the results through getMyTreeView and
 * getQuickSearchDic, and clear them with deleteOldTv, deleteQuickSearchDic and setCounterNull
 * before a new fill.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BRANELOR.infoBox.WebClient.LDT_Klassen;

namespace BRANELOR.LDTViewer.Klassen
{
    class TreeFunc
    {
        #region private felder
        private TreeView treeViewTemp = new TreeView();
        /// <summary>
        /// tn and ebene1 carry the current 8000 node and 8410 node from one fillTree call to the
        /// next, which is why lines must arrive in file order.
        /// </summary>
        private TreeNode tn = new TreeNode();
        private TreeNode ebene1 = new TreeNode();
        private FormatCheck fCheck = new FormatCheck();
        private String auftragsNummer = "";
        private String anforderungsId = "";
        private String befundart = "";
        private String nachname = "";
        private String vorname = "";
        private Boolean showSatzlaenge = false;
        private Boolean showCode = false;
        private int formatNr = 2;
        /// <summary>
        /// The key is the index as a string. The value holds five strings in the order
        /// auftragsNummer, anforderungsId, nachname, vorname, befundart.
        /// </summary>
        private Dictionary<String, List<String>> quickSearchDic = new Dictionary<string, List<string>>();
        private List<String> valueList = new List<string>(); 
        /// <summary>
        /// Counts the 8000 lines handled since the last setCounterNull.
        /// </summary>
        private int index = 0;
        #endregion


        /// <summary>
        /// Called with "" to clear all five fields after they have been stored.
        /// </summary>
        private void setQuickSearchString(String s)
        {
            auftragsNummer = s;
            anforderungsId = s;
            befundart = s;
            nachname = s;
            vorname = s;
        }

        #region public Methoden
        /// <summary>
        /// Resetting the counter without also calling deleteQuickSearchDic makes the next fill
        /// reuse keys such as "2", and Dictionary.Add throws ArgumentException on a duplicate key.
        /// </summary>
        public void setCounterNull()
        {
            index = 0;
        }

        public void setShowSatzlaenge(Boolean b) 
        { 
            showSatzlaenge = b; 
        }
        public void setShowCode(Boolean b)
        { 
            showCode = b; 
        }
        public void setFormatNr(int formatNr)
        {
            this.formatNr = formatNr;
        }

        public void fillTree(String ldtSatzlaenge, String ldtBefKey, String ldtBefValue, String ldtBef, String befArt)
        { 
            ldtBef = giveUmlaute(ldtBef);
            ldtBefValue = giveUmlaute(ldtBefValue);
            if (ldtBefKey == "8000")
            {
                tn = treeViewTemp.Nodes.Add(ldtBefKey + " " + ldtBefValue + "   :   " + ldtBef + " (" + befArt + ")");

                // Clearing ebene1 sends the new record's lines directly under tn again until its
                // first 8410.
                ebene1 = null;
                // The first two 8000 lines store nothing (index 0 and 1). The third, with index 2,
                // stores whatever the five fields hold at that moment under key "2", and index
                // then becomes 3.
                if (index > 1)
                {
                    valueList = new List<string>();
                    valueList.Add(auftragsNummer);
                    valueList.Add(anforderungsId);
                    valueList.Add(giveUmlaute(nachname));
                    valueList.Add(giveUmlaute(vorname));
                    valueList.Add(befundart);

                    quickSearchDic.Add(index.ToString(), valueList);    // Index = position im Tree 
                    setQuickSearchString("");
                }
                index++;
            }
            else if (ldtBefKey == "8410")
            {
                // Each 8410 becomes the parent for the following lines until the next 8410 or
                // 8000.
                ebene1 = tn.Nodes.Add(fCheck.getFormat(formatNr, showSatzlaenge, showCode, ldtBef, ldtSatzlaenge, ldtBefValue, ldtBefKey));
            }
            else if (ebene1 != null)
            {
                ebene1.Nodes.Add(fCheck.getFormat(formatNr, showSatzlaenge, showCode, ldtBef, ldtSatzlaenge, ldtBefValue, ldtBefKey));
            }
            else
            {
                // Quick-search fields are captured only in this branch, so an 8310, 8311, 3101,
                // 3102 or 8401 line that comes after the record's first 8410 is not recorded.
                if (ldtBef != null)
                {
                    if (ldtBefKey == "8310")
                    {
                        anforderungsId = ldtBef;
                    }
                    else if (ldtBefKey == "8311")
                    {
                        auftragsNummer = ldtBef;
                    }
                    else if (ldtBefKey == "3102")
                    {
                        vorname = ldtBef;
                    }
                    else if (ldtBefKey == "3101")
                    {
                        nachname = ldtBef;
                    }
                    else if (ldtBefKey == "8401")
                    {
                        befundart = ldtBef;
                    }
                }

                tn.Nodes.Add(fCheck.getFormat(formatNr, showSatzlaenge, showCode, ldtBef, ldtSatzlaenge, ldtBefValue, ldtBefKey));
            }
        }

        public void deleteOldTv()
        {
            treeViewTemp.Nodes.Clear();
        }


        public Dictionary<String, List<String>> getQuickSearchDic()
        {
            return quickSearchDic;
        }

        public void deleteQuickSearchDic()
        {
            quickSearchDic.Clear();
        }

        /// <summary>
        /// Every pattern found is replaced, so a string may contain several different ones.
        /// </summary>
        public String giveUmlaute(String s)
        {
            // s must not be null, because Contains on a null temp throws NullReferenceException,
            // and fillTree passes every ldtBef and ldtBefValue through here.
            String temp = s;
            if (temp.Contains("Ž"))
            { temp = temp.Replace("Ž", "Ä"); }
            if (temp.Contains("š"))
            { temp = temp.Replace("š", "Ü"); }
            if (temp.Contains("Ã¼"))
            { temp = temp.Replace("Ã¼", "ü"); }
            if (temp.Contains("á"))
            { temp = temp.Replace("á", "ß"); }
            if (temp.Contains("™"))
            { temp = temp.Replace("™", "Ö"); }
            if (temp.Contains("„"))
            { temp = temp.Replace("„", "ä"); }
            if (temp.Contains("”"))
            { temp = temp.Replace("”", "ö"); }
            return temp;
        }

        /// <summary>
        /// Returns the internal TreeView itself, so later fills and deleteOldTv calls show up in
        /// the caller's reference.
        /// </summary>
        public TreeView getMyTreeView()
        {
            return treeViewTemp;
        }

        #endregion
    }
}
