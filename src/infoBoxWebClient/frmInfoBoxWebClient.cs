using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BRANELOR.Log;
using BRANELOR.infoBox.Klassen;

namespace infoBoxWebClient
{
    public partial class frmInfoBoxWebClient : Form
    {
        private bool mSilent;
        private bool mStart;
        private bool mStop;

        /// <summary>
        /// Slots wie in Program.cs: USER, PSW, PFAD_LDT, KRYPT, PFAD_ARCHIV, ARCHIV_DAUER, DATEINAME.
        /// </summary>
        private string[] mLogInfo;

        private LogTextFile mLogFile;
        private infoBoxClientKonf mKonf;

        public frmInfoBoxWebClient(bool silent, bool start, bool stop)
            : this(silent, start, stop, new string[] { "", "", "", "", "", "", "" })
        {
        }

        public frmInfoBoxWebClient(bool silent, bool start, bool stop, string[] logInfo)
        {
            InitializeComponent();
            mSilent = silent;
            mStart = start;
            mStop = stop;
            mLogInfo = logInfo;
            mLogFile = new LogTextFile(Application.StartupPath + "\\Log", "infoBoxWebClient");
            mKonf = new infoBoxClientKonf(mLogFile);
        }

        private void frmInfoBoxWebClient_Load(object sender, EventArgs e)
        {
            bool konfigOk;
            try
            {
                konfigOk = mKonf.KonfigLoad();
            }
            catch (Exception ex)
            {
                Logging(ex.ToString());
                konfigOk = false;
            }
            if (!konfigOk)
            {
                Meldung("Die Konfiguration ist für diesen Kunden nicht signiert. Das Programm wird beendet.");
                Close();
            }
        }

        public void Logging(string Zeile)
        {
            mLogFile.LogFrame(Zeile);
        }

        #region Proxy-Einstellungen für ProxySetting

        public List<string> getModeList()
        {
            return mKonf.mModeList;
        }

        public List<string> getTypeList()
        {
            return mKonf.mTypeList;
        }

        public bool DefaultProxy()
        {
            return mKonf.UseDefaultProxy;
        }

        public string ProxyAdress()
        {
            return mKonf.ProxyAdress;
        }

        public string ProxyModus()
        {
            return mKonf.ProxyTransModus;
        }

        public string ProxyType()
        {
            return mKonf.ProxyCredType;
        }

        public bool KonfigSave(string adress, string modus, string type, bool defaultProxy)
        {
            mKonf.ProxyAdress = adress;
            mKonf.ProxyTransModus = modus;
            mKonf.ProxyCredType = type;
            mKonf.UseDefaultProxy = defaultProxy;
            return mKonf.KonfigSave();
        }

        #endregion

        private void Meldung(string Text)
        {
            Logging(Text);
            if (!mSilent)
                MessageBox.Show(Text, "infoBox");
        }
    }
}
