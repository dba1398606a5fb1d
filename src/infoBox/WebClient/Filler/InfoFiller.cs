/*
 * Fills three given text boxes with a loaded file's date string, extension-free name and sender
 * token.
 */
using System.Windows.Forms;
using BRANELOR.LDTViewer.Klassen;
using System.IO;

namespace BRANELOR.infoBox.WebClient.Filler
{
    class InfoFiller
    {
        #region öffentliche Methoden

        public void fillInfos(TextBox time, TextBox name, TextBox token, FileLoad mFileLoad)
        {
            time.Text = mFileLoad.getDateString();
            // Directory and last extension are dropped, so "x/a.b.txt" shows as "a.b".
            name.Text = Path.GetFileNameWithoutExtension(mFileLoad.getDataName());
            token.Text = mFileLoad.getSenderToken();
        }
        #endregion
    }
}
