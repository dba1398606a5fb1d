/*
 * Hands the filling of the archive list, the quick-search list and the info text boxes to three
 * filler objects created with the instance. The target grid is cleared before each list fill, so
 * no rows from an earlier fill remain.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BRANELOR.infoBox.WebClient.Filler
{
    class FormFiller
    {
        ArchivListFiller mArchivListFiller = new ArchivListFiller();
        InfoFiller mInfoFiller = new InfoFiller();
        QuickSearchListFiller mQuickSearchListFiller = new QuickSearchListFiller();

        private void clearQuickSearchDgv(DataGridView dgv)
        {
            // The data source is removed first, since Rows.Clear throws on a data-bound grid.
            dgv.DataSource = null;
            dgv.Rows.Clear();
        }

        public void fillArchiv(List<string> archivFileList, DataGridView archivDgv, string archivPath, string savePath, ComboBox comboBox)
        {
            // The same clear helper also resets the archive grid.
            clearQuickSearchDgv(archivDgv);
            mArchivListFiller.fillListBoxArchiv(archivFileList, archivDgv, archivPath, savePath, comboBox); //LDT - Liste Archiv
        }

        public void fillInfo(TextBox time, TextBox name, TextBox token, BRANELOR.LDTViewer.Klassen.FileLoad mFileLoad)
        {
            mInfoFiller.fillInfos(time, name, token, mFileLoad); //Info Rechts oben im bearbeiten Modus
        }

        public void fillQuickSearch(DataGridView QuickSearchDgv, BRANELOR.LDTViewer.Klassen.FileLoad mFileLoad)
        {
            clearQuickSearchDgv(QuickSearchDgv);
            mQuickSearchListFiller.fillListBoxSort(QuickSearchDgv, mFileLoad); // LDT - Liste Aktuell
        }

        public List<string> getComboArchivList (String savePath)
        {
            return mArchivListFiller.getComboList(savePath);
        }
    }
}
