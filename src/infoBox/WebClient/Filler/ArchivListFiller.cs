using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BRANELOR.infoBox.WebClient.IO;
using BRANELOR.LDTViewer.Klassen;

namespace BRANELOR.infoBox.WebClient.Filler
{
    class ArchivListFiller
    {
        #region private Felder
        private ArchivParser mArchivParser = new ArchivParser();
        private FileNameConverter fns = new BRANELOR.LDTViewer.Klassen.FileNameConverter();

        #endregion
        /// <summary>
        /// Füllt die übergebene Liste nach dem übergebenen Pfad.
        /// Ebenso wird die in der GUI liegende DataGridView geleert und befüllt.
        /// </summary>
        public void fillListBoxArchiv(
            List<String> archivFileList, DataGridView archivDgv, String archivPath, String savePath, ComboBox comboBox)
        {
            archivFileList.Clear();
            archivDgv.Rows.Clear();
            archivDgv.DataSource = null;
            

            // The row count, the names and the dates all come from the archivPath listing, so each
            // name stays paired with its own date and sender.
            for (int i = 0; i < mArchivParser.getFileList(archivPath).Count; i++) 
            {
                // Every getFileList call reads the folder again, once per loop pass and once per
                // use.
                archivFileList.Add(System.IO.Path.GetFileName(mArchivParser.getFileList(archivPath)[i]));
                /* Ich teile die Archiv Namen auf */

                DateTime date = fns.splitFileName(mArchivParser.getFileList(archivPath)[i]);

                // Column 0 holds the loop index, which is the position in archivFileList.
                int n = archivDgv.Rows.Add();
                archivDgv.Rows[n].Cells[0].Value = i;
                // getSenderToken returns the value from the splitFileName call just above, so the
                // two calls must stay in this order.
                archivDgv.Rows[n].Cells[1].Value = fns.getSenderToken();
                archivDgv.Rows[n].Cells[2].Value = date;
            }
        }
        /// <summary>
        /// Returns file names only, without their paths, in getFileList order.
        /// </summary>
        public List<string> getComboList(String savePath)
        {
            List<string> list = new List<string>();

            for (int i = 0; i < mArchivParser.getFileList(savePath).Count; i++)
            {
                list.Add(System.IO.Path.GetFileName(mArchivParser.getFileList(savePath)[i]));
            }

            return list;
        }


    }
}
