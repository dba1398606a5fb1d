/*
 * Holds a fixed list of twelve four-digit code strings, and getSatzTabellen returns that same
 * array rather than a copy, so changes made by callers persist.
 */
using System;

namespace BRANELOR.LDTViewer.Klassen
{
    class Satztabellen
    {
        #region private Felder
        private String[] satzTabellen = { "0020", "0021", "8220", "8221", "8230", "8231", "8202", "8201", "8203", "8204", "8218", "8219" }; 
        #endregion

        #region public Methoden
        public String[] getSatzTabellen()
        {
            return satzTabellen;
        }
        #endregion
    }
}
