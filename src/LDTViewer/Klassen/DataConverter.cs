using System;
using System.Collections.Generic;
using System.IO;
using System.Collections;
using System.Windows.Forms;

namespace BRANELOR.LDTViewer.Klassen
{
    class DataConverter
    {
        private Dictionary<string, string> ldtDictionary;
        private ArrayList ldtSatzlaengeList = new ArrayList();
        private ArrayList ldtBefList = new ArrayList();
        private  ArrayList ldtBefKeyList = new ArrayList();
        private TreeFunc tf = new TreeFunc();

        /// <summary>
        /// contains arrays with pattern for row identification.
        /// </summary>
        private Satztabellen satzTabellen = new Satztabellen();

        /// <summary>
        /// deletes all old data in lists and treeview.
        /// </summary>
        public void clearOldData()
        {
            tf.setCounterNull();
            ldtSatzlaengeList.Clear();
            ldtBefList.Clear();
            ldtBefKeyList.Clear();
            tf.deleteOldTv();
            tf.deleteQuickSearchDic();
        }

        /// <summary>
        /// With this method the main programm sets the dictionary to the dataconverter.
        /// </summary>
        /// <param name="d"></param>
        public void setLdtDictionary(Dictionary <string, string> d)
        {
            ldtDictionary = d;
        }

        /// <summary>
        /// With this method the main programm get access to the tree function.
        /// </summary>
        /// <returns>treeFunction</returns>
        public TreeFunc getMyTreeFunc()
        {
            return tf;
        }

        /// <summary>
        /// fills the needed ArrayLists. After that createNodeData() is called. 
        /// </summary>
        public void buildTree(TextReader r)
        {
            String textLine = string.Empty;
            while ((textLine = r.ReadLine()) != null)
            {
                // Each line has a fixed layout: 3 characters length, 4 characters field key, then
                // the content. A blank or shorter line holds no field and is skipped.
                if (textLine.Length < 7)
                    continue;
                ldtSatzlaengeList.Add(textLine.Substring(0, 3));
                ldtBefKeyList.Add(textLine.Substring(3,4));
                ldtBefList.Add(textLine.Substring(7));
            }
            createNodeData();
        }

        /// <summary>
        /// checks, if a row is in the Satztabellen array.
        /// </summary>
        /// <param name="b">row-string</param>
        /// <returns>if b is in satzTabellen returns the dictionary value of b</returns>
        public string checkSatztabelle(string b)
        {
            String befString = "";
            // getSatzTabellen is called on every pass; a match returns the dictionary text for the
            // row string itself.
            for (int i = 0; i < satzTabellen.getSatzTabellen().Length; i++)
            {
                try
                {
                    if (b == satzTabellen.getSatzTabellen()[i])
                    {
                        // A row that is in the table but not in the dictionary throws
                        // KeyNotFoundException, which is logged, and the search goes on.
                        return befString = ldtDictionary[b];
                    }
                }
                catch
                {
                    Console.WriteLine("Fehler in checkSatztabelle(string b)");
                }
            }
            return befString;
        }

        /// <summary>
        ///  fills the treeview with the nodes. Every call of fillTree consists of values of the needed arraylists.
        /// </summary>
        public void createNodeData()
        {
            for (int i = 0; i < ldtBefKeyList.Count; i++)
            {
                string tempBefList = ldtBefList[i] as string;
                string tempLength = ldtSatzlaengeList[i] as string;
                string tempKey = ldtBefKeyList[i] as string;
                string tempValue = "Nicht definierter Key";
                string tempParent = "";
                // The lookup runs twice when it matches; "" means the row does not start a parent
                // node.
                if (checkSatztabelle(tempBefList) != "")
                {
                    tempParent = checkSatztabelle(tempBefList);
                }
                // Lines with an unknown key are skipped rather than added under a placeholder, so
                // tempValue's default is never used.
                if (!ldtDictionary.ContainsKey(tempKey))
                {
                    Console.WriteLine(tempKey + " Key-Value nicht vorhanden! Bitte definieren.");
                }
                else
                {
                    tempValue = ldtDictionary[tempKey];
                    try
                    {
                        tf.fillTree(tempLength, tempKey, tempValue, tempBefList, tempParent);
                    }
                    catch(Exception e)
                    {
                        Console.WriteLine(e);
                    }
                }
            }
        }
    }
}
