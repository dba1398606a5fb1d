/*
 * Copies the loaded file's quick-search dictionary into a grid with one row per key. Column 0
 * holds a running index, column 1 the key, and the key's list entries fill the columns after that.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace BRANELOR.infoBox.WebClient.Filler
{
    class QuickSearchListFiller
    {

        public void fillListBoxSort( DataGridView QuickSearchDgv
                                              , BRANELOR.LDTViewer.Klassen.FileLoad mFileLoad)
        {
            Dictionary<string, List<string>> quickS = mFileLoad.getDataConvert().getMyTreeFunc().getQuickSearchDic();
            // Unbinds the grid first, because Rows.Add is not allowed while a DataGridView is
            // data-bound.
            QuickSearchDgv.DataSource = null;
            int rowCounter = 0;
            int y;
            foreach (KeyValuePair<string, List<string>> kvp in quickS)
            {
                y = QuickSearchDgv.Rows.Add();
                QuickSearchDgv.Rows[y].Cells[0].Value = rowCounter;
                QuickSearchDgv.Rows[y].Cells[1].Value = kvp.Key;
                for (int i = 0; i < kvp.Value.Count; i++)
                {
                    QuickSearchDgv.Rows[y].Cells[i+2].Value = kvp.Value[i];
                }
                rowCounter++;
            }

        }
    }
}
