/*
 * Loads a data file, chosen in an open-file dialog or given as a path, and reads it with the
 * system default encoding. The file name is passed to the name converter, which gives the date
 * string and sender token. The shared DataConverter is then cleared and rebuilt from the reader.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace BRANELOR.LDTViewer.Klassen
{
    class FileLoad
    {
        private string dataName = "";
        private string dateString = "";
        private string senderToken = "";
        /// <summary>
        /// Both ReadPath overloads clear and refill this one converter, so each load replaces the
        /// tree of the previous file.
        /// </summary>
        public DataConverter dc = new DataConverter();
        private FileNameConverter myfileNameConverter = new FileNameConverter();
        private OpenFileDialog openFileDialog = new OpenFileDialog();


        public DataConverter getDataConvert()
        {
            return dc;
        }

        public string getDataName()
        {
            return dataName;
        }

        public string getSenderToken()
        {
            return senderToken;
        }

        public void setSenderToken(string newSenderToken)
        {
            senderToken = newSenderToken;
        }

        public string getDateString()
        {
            return dateString;
        }

        /// <summary>
        /// initializes OpenFileDialog for SAV and LDT files.
        /// </summary>
        private void initializeFileDialog()
        {
            openFileDialog.Filter = "SAV Dateien (*.sav)|*.sav | LDT Dateien (*.ldt)|*.ldt";
            // FilterIndex counts from 1, so 2 preselects the second filter entry, the LDT files.
            openFileDialog.FilterIndex = 2;
            openFileDialog.RestoreDirectory = true;
        }

        public bool ReadPath()
        {
            initializeFileDialog();
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                using (StreamReader sr = new StreamReader(openFileDialog.FileName, Encoding.Default))
                {
                    dataName = openFileDialog.FileName;
                    dateString = myfileNameConverter.splitFileName(dataName).ToString();
                    // This must follow splitFileName, because that call sets the token the
                    // converter returns.
                    senderToken = myfileNameConverter.getSenderToken();
                    // Clearing first keeps rows of an earlier file from being appended to the new
                    // tree.
                    dc.clearOldData();
                    dc.buildTree(sr);
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        // path = ListBox-access
        public void ReadPath(string ListBoxPath)
        {
            // Any exception, from opening or from parsing, is only written to the console; fields
            // assigned before it keep their new values.
            try
            {
                using (StreamReader sr = new StreamReader(ListBoxPath, Encoding.Default))
                {
                    dataName = ListBoxPath;
                    dateString = myfileNameConverter.splitFileName(dataName).ToString();
                    senderToken = myfileNameConverter.getSenderToken();
                    dc.clearOldData();
                    dc.buildTree(sr);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }
    }
}
