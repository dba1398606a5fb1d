/*
 * Fetches a user's files from the laboratory service, stores them in a target folder and an
 * archive, and shows a chosen file in a tree viewer with a quick search and an archive list. The
 * constructor puts the viewer's tree into the Befund tab. Load checks the configuration, and
 * KonfigStart then applies command-line values, shows the settings and the archive, and with start
 * runs one fetch. Each server call builds a new connection through NeueVerbindung, whose Status
 * events go to the log and the status list. All settings live in mKonf: the fetch and the viewer
 * read them, saving writes them back, and ProxySetting reaches the proxy values through the public
 * methods at the end.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using BRANELOR.Log;
using BRANELOR.LDTViewer.Klassen;
using BRANELOR.infoBox.Klassen;
using BRANELOR.infoBox.WebClient;
using BRANELOR.infoBox.WebClient.Filler;
using BRANELOR.infoBox.WebClient.Interfaces;
using BRANELOR.infoBox.WebClient.LDT_Klassen;

namespace infoBoxWebClient
{
    public partial class frmInfoBoxWebClient : Form
    {
        /// <summary>
        /// When set, the window never shows and Meldung only logs instead of opening message boxes.
        /// </summary>
        private bool mSilent;
        /// <summary>
        /// When set, KonfigStart runs one fetch; mStop then closes the form after that fetch and
        /// has no effect without mStart.
        /// </summary>
        private bool mStart;
        private bool mStop;

        /// <summary>
        /// Slots wie in Program.cs: USER, PSW, PFAD_LDT, KRYPT, PFAD_ARCHIV, ARCHIV_DAUER, DATEINAME.
        /// </summary>
        private string[] mLogInfo;

        private LogTextFile mLogFile;
        internal infoBoxClientKonf mKonf;

        private FileLoad mFileLoad = new FileLoad();
        private FormFiller mFormFiller = new FormFiller();
        private NodeFinder mNodeFinder = new NodeFinder();

        /// <summary>
        /// Die Dateinamen der Zeilen des Archivs, in der Reihenfolge von dgvArchiv.
        /// </summary>
        private List<string> mArchivListe = new List<string>();

        /// <summary>
        /// Seven empty strings make KonfigStart keep every stored setting, because it only
        /// overrides a slot whose value is not empty.
        /// </summary>
        public frmInfoBoxWebClient(bool silent, bool start, bool stop)
            : this(silent, start, stop, new string[] { "", "", "", "", "", "", "" })
        {
        }

        /// <summary>
        /// logInfo needs at least seven entries and no null among them, because KonfigStart reads
        /// indexes 0 to 6 and takes their Length.
        /// </summary>
        public frmInfoBoxWebClient(bool silent, bool start, bool stop, string[] logInfo)
        {
            InitializeComponent();
            mSilent = silent;
            mStart = start;
            mStop = stop;
            mLogInfo = logInfo;
            // Logging starts in the Log folder beside the program; KonfigStart later moves it to
            // mKonf.PfadLog.
            mLogFile = new LogTextFile(Application.StartupPath + "\\Log", "infoBoxWebClient");
            mKonf = new infoBoxClientKonf(mLogFile);

            // der Baum des Viewers füllt den Rest der Seite Befund
            TreeView baum = mFileLoad.getDataConvert().getMyTreeFunc().getMyTreeView();
            // BringToFront puts the tree first in the z-order, so WinForms docks it last and Fill
            // takes only the space the other docked controls leave.
            baum.Dock = DockStyle.Fill;
            tabBefund.Controls.Add(baum);
            baum.BringToFront();
        }

        private void frmInfoBoxWebClient_Load(object sender, EventArgs e)
        {
            bool konfigOk;
            try
            {
                // An exception from KonfigLoad counts as a failed check, so the form closes
                // instead of running with a configuration that was only partly loaded.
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
                return;
            }
            KonfigStart();
        }

        /// <summary>
        /// Im Modus silent zeigt sich das Fenster nie; Load läuft trotzdem einmal.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            // Load normally fires on the first showing. In silent mode the form is never shown, so
            // the handle is created and Load is raised here. The IsHandleCreated check keeps Load
            // to a single run, and forcing value to false keeps the window hidden.
            if (mSilent && value)
            {
                if (!IsHandleCreated)
                {
                    CreateHandle();
                    OnLoad(EventArgs.Empty);
                }
                value = false;
            }
            // Load can call Close, which disposes a form that has not been shown, so the base call
            // is skipped afterwards.
            if (!IsDisposed)
                base.SetVisibleCore(value);
        }

        /// <summary>
        /// Alles, was nach der Prüfung der Konfiguration läuft.
        /// </summary>
        internal void KonfigStart()
        {
            // jeder Wert der Kommandozeile ersetzt die Einstellung für diesen Lauf
            if (mLogInfo[0].Length != 0) mKonf.User = mLogInfo[0];
            if (mLogInfo[1].Length != 0) mKonf.PSW = mLogInfo[1];
            if (mLogInfo[2].Length != 0) mKonf.PfadSave = mLogInfo[2];
            if (mLogInfo[3].Length != 0) mKonf.BitRateText = mLogInfo[3];
            if (mLogInfo[4].Length != 0) mKonf.PfadArchiv = mLogInfo[4];
            if (mLogInfo[5].Length != 0) mKonf.ArchivDauer = mLogInfo[5];
            if (mLogInfo[6].Length != 0) mKonf.DateiName = mLogInfo[6];
            // PfadLog has no command-line slot, so the log always follows the stored setting.
            mLogFile.LogPfad = mKonf.PfadLog;
            // The settings and the archive are shown before a start-mode fetch, so the form
            // reflects the values that fetch uses.
            EinstellungenAnzeigen();
            ArchivAnzeigen();

            if (mStart)
            {
                Abrufen();
                if (mStop)
                    Close();
            }
        }

        private infoBoxServiceConvertFunction NeueVerbindung()
        {
            // A new connection is built for every call, so saved changes to bit rate and
            // compression apply to the next call.
            infoBoxServiceConvertFunction isc = new infoBoxServiceConvertFunction(mKonf.BitRate);
            isc.CompressCheck = mKonf.Compress;
            isc.Status += new infoBoxServiceConvertFunction.Ereignis(Status);
            return isc;
        }

        private void Status(string Meldung, bool Zeit, bool Display)
        {
            // Every message goes to the log; only those marked Display also appear in the status
            // list.
            mLogFile.LogFrame(Meldung, Zeit);
            if (Display)
                listBoxStatus.Items.Add(Meldung);
        }

        private static byte[] Inhalt(infoBoxContainer.mListItem Datei)
        {
            // The byte content is used when present; otherwise the text Value is converted with
            // Encoding.Default, the system's ANSI code page.
            return Datei.ValueBytes ?? Encoding.Default.GetBytes(Datei.Value);
        }

        /// <summary>
        /// Holt die Dateien des Benutzers, legt sie im Zielordner (unter DateiName hintereinander,
        /// sonst unter ihrem Namen) und im Archiv ab und räumt danach das Archiv auf.
        /// </summary>
        internal int Abrufen()
        {
            // Counts the files written; it is also returned after a failure and then reports the
            // files stored before it.
            int anzahl = 0;
            try
            {
                Collection<infoBoxContainer.mListItem> dateien = NeueVerbindung().FilesDownload(mKonf.User, mKonf.PSW);
                // CreateDirectory does nothing when the folder already exists.
                Directory.CreateDirectory(mKonf.PfadSave);
                Directory.CreateDirectory(mKonf.PfadArchiv);
                foreach (infoBoxContainer.mListItem datei in dateien)
                {
                    byte[] inhalt = Inhalt(datei);
                    // Paths are joined by plain concatenation, so PfadSave and PfadArchiv need a
                    // trailing separator. With a DateiName, every file is appended in download
                    // order to that single file, and FileMode.Append keeps whatever the file
                    // already held.
                    if (string.IsNullOrEmpty(mKonf.DateiName))
                        File.WriteAllBytes(mKonf.PfadSave + datei.Name, inhalt);
                    else
                        using (FileStream ziel = new FileStream(mKonf.PfadSave + mKonf.DateiName, FileMode.Append))
                            ziel.Write(inhalt, 0, inhalt.Length);
                    // The archive always gets one file per download under its own name, and an
                    // earlier file with the same name is overwritten.
                    File.WriteAllBytes(mKonf.PfadArchiv + datei.Name, inhalt);
                    anzahl++;
                }
                Status(anzahl + " Dateien gespeichert.", true, true);
                // Cleanup runs only after a successful download; its errors land in the same catch
                // and are reported as a fetch error.
                ArchivBereinigen();
            }
            catch (Exception ex)
            {
                mLogFile.LogFrame(ex.ToString());
                Status("Fehler beim Abruf: " + ex.Message, true, true);
            }
            // The archive view is refreshed even after an error, so files archived before the
            // failure show up.
            ArchivAnzeigen();
            return anzahl;
        }

        /// <summary>
        /// Löscht die Dateien im Archiv, die älter als ArchivDauer Tage sind.
        /// </summary>
        internal void ArchivBereinigen()
        {
            // ArchivDauer must be numeric text, or Convert.ToInt32 throws. With "30", the limit is
            // 30 days before now, and a file last written 31 days ago is deleted. With "0", the
            // limit is the current moment, so even files archived moments earlier by Abrufen are
            // deleted.
            DateTime grenze = DateTime.Now.AddDays(-Convert.ToInt32(mKonf.ArchivDauer));
            foreach (string datei in Directory.GetFiles(mKonf.PfadArchiv))
            {
                // Age is measured by last write time; rewriting a file with the same name resets
                // its age.
                if (File.GetLastWriteTime(datei) < grenze)
                {
                    File.Delete(datei);
                    mLogFile.LogFrame("Archiv: " + Path.GetFileName(datei) + " gelöscht.");
                }
            }
        }

        private string ServerAufruf(string Titel, Func<infoBoxServiceConvertFunction, string> Aufruf)
        {
            string antwort;
            try
            {
                // An exception becomes the answer text, so callers always get a string. Success
                // and failure are then handled alike: shown in the status list, logged, and shown
                // in a message box unless the mode is silent.
                antwort = Aufruf(NeueVerbindung());
            }
            catch (Exception ex)
            {
                mLogFile.LogFrame(ex.ToString());
                antwort = "Fehler bei " + Titel + ": " + ex.Message;
            }
            Status(antwort, true, true);
            Meldung(antwort);
            return antwort;
        }

        internal string BenutzerPruefen()
        {
            return ServerAufruf("der Benutzerprüfung", isc => isc.CheckUser(mKonf.User, mKonf.PSW));
        }

        internal string LaborInfoHolen()
        {
            return ServerAufruf("der Labor-Info", isc => isc.LaborInfo());
        }

        /// <summary>
        /// Hat der Server eine andere Version als das Programm, holt es das Update in den Ordner
        /// Update neben dem Programm.
        /// </summary>
        internal string UpdateHolen()
        {
            return ServerAufruf("dem Update", isc =>
            {
                string programm = typeof(frmInfoBoxWebClient).Assembly.Location;
                string eigene = typeof(frmInfoBoxWebClient).Assembly.GetName().Version.ToString();
                string version = eigene;
                // VersionCheck fills version and sign through ref. Starting version at the
                // program's own version means an unchanged value reads as up to date.
                int sign = 0;
                isc.VersionCheck(ref version, ref sign);
                // The comparison is plain string equality, so any differing version, older as well
                // as newer, leads to a download.
                if (version == eigene)
                    return "Das Programm ist aktuell (Version " + eigene + ").";
                // The server's sign is passed back as text along with the program's file size.
                Collection<infoBoxContainer.mListItem> dateien = isc.UpdatesDownload(version, sign.ToString(), (int)new FileInfo(programm).Length);
                // The update files are only stored in the Update folder; the running program is
                // not replaced.
                string ordner = Application.StartupPath + "\\Update\\";
                Directory.CreateDirectory(ordner);
                foreach (infoBoxContainer.mListItem datei in dateien)
                    File.WriteAllBytes(ordner + datei.Name, Inhalt(datei));
                return dateien.Count + " Dateien des Updates auf Version " + version + " gespeichert in " + ordner;
            });
        }

        #region Viewer, Suche und Archiv

        /// <summary>
        /// Übernimmt die Anzeige-Einstellungen; sie gelten ab dem nächsten Laden einer Datei.
        /// </summary>
        private void ViewerEinstellen()
        {
            // The settings are pushed into the converter and tree before ReadPath, because they
            // only take effect when a file is loaded.
            mFileLoad.getDataConvert().setLdtDictionary(mKonf.ldtDictionary);
            TreeFunc tf = mFileLoad.getDataConvert().getMyTreeFunc();
            tf.setFormatNr(mKonf.FormatNr);
            tf.setShowSatzlaenge(mKonf.ShowSatzlaenge);
            tf.setShowCode(mKonf.ShowCode);
            tf.getMyTreeView().Font = new Font(FontFamily.GenericMonospace, mKonf.FontSize, mKonf.Bold ? FontStyle.Bold : FontStyle.Regular);
        }

        private void DateiAnzeigen()
        {
            mFormFiller.fillInfo(txtDatum, txtName, txtEinsender, mFileLoad);
            mFormFiller.fillQuickSearch(dgvSchnellsuche, mFileLoad);
            tabControl.SelectedTab = tabBefund;
        }

        internal void DateiLaden(string Pfad)
        {
            ViewerEinstellen();
            mFileLoad.ReadPath(Pfad);
            DateiAnzeigen();
        }

        /// <summary>
        /// Wählt den ersten Knoten des Baums, dessen Text den Suchtext enthält.
        /// </summary>
        internal void Suchen(string Text)
        {
            TreeView baum = mFileLoad.getDataConvert().getMyTreeFunc().getMyTreeView();
            // The search runs over the whole tree from its top-level nodes.
            mNodeFinder.findNode(baum.Nodes, Text, baum);
        }

        /// <summary>
        /// Füllt die Liste des Archivs und die Auswahl der Dateien, die im Zielordner warten.
        /// </summary>
        internal void ArchivAnzeigen()
        {
            try
            {
                // fillArchiv refills mArchivListe along with the grid; ArchivGewaehlt relies on
                // that list to turn a row into a file name.
                mFormFiller.fillArchiv(mArchivListe, dgvArchiv, mKonf.PfadArchiv, mKonf.PfadSave, cmbZiel);
                cmbZiel.DataSource = mFormFiller.getComboArchivList(mKonf.PfadSave);
            }
            catch (Exception ex)
            {
                mLogFile.LogFrame(ex.ToString());
                Status("Fehler beim Lesen des Archivs: " + ex.Message, true, true);
            }
        }

        private void btnOeffnen_Click(object sender, EventArgs e)
        {
            ViewerEinstellen();
            // Fields and quick search are refilled only when ReadPath reports success.
            if (mFileLoad.ReadPath())
                DateiAnzeigen();
        }

        private void btnSuchen_Click(object sender, EventArgs e)
        {
            Suchen(txtSuche.Text);
        }

        /// <summary>
        /// Sucht die Anforderungs-Ident (Spalte 3) der gewählten Zeile der Schnellsuche.
        /// </summary>
        internal void SchnellsucheGewaehlt(int Zeile)
        {
            // Convert.ToString turns an empty cell into an empty string rather than null.
            Suchen(Convert.ToString(dgvSchnellsuche.Rows[Zeile].Cells[3].Value));
        }

        /// <summary>
        /// Lädt die Datei der gewählten Zeile des Archivs; Spalte 0 ist ihr Index in mArchivListe.
        /// </summary>
        internal void ArchivGewaehlt(int Zeile)
        {
            // Cell 0 holds an index into mArchivListe rather than the name, so the row order of
            // the grid and the list must match.
            DateiLaden(mKonf.PfadArchiv + mArchivListe[Convert.ToInt32(dgvArchiv.Rows[Zeile].Cells[0].Value)]);
        }

        private void dgvSchnellsuche_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is a click on the column header.
            if (e.RowIndex >= 0)
                SchnellsucheGewaehlt(e.RowIndex);
        }

        private void dgvArchiv_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
                ArchivGewaehlt(e.RowIndex);
        }

        private void cmbZiel_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectedItem is a file name relative to the target folder and is appended to
            // PfadSave.
            DateiLaden(mKonf.PfadSave + cmbZiel.SelectedItem);
        }

        #endregion

        #region Einstellungen

        private void EinstellungenAnzeigen()
        {
            txtUser.Text = mKonf.User;
            txtPSW.Text = mKonf.PSW;
            txtPfadSave.Text = mKonf.PfadSave;
            txtPfadArchiv.Text = mKonf.PfadArchiv;
            txtArchivDauer.Text = mKonf.ArchivDauer;
            txtPfadLog.Text = mKonf.PfadLog;
            txtDateiName.Text = mKonf.DateiName;
            cmbBitRate.SelectedItem = mKonf.BitRateText;
            chkCompress.Checked = mKonf.Compress;
            txtServer.Text = mKonf.IpLaborShort;
            cmbFormatNr.SelectedItem = mKonf.FormatNrText;
            chkShowSatzlaenge.Checked = mKonf.ShowSatzlaenge;
            chkShowCode.Checked = mKonf.ShowCode;
            cmbFontSize.SelectedItem = mKonf.FontSizeText;
            chkBold.Checked = mKonf.Bold;
        }

        internal void EinstellungenSpeichern()
        {
            mKonf.User = txtUser.Text;
            mKonf.PSW = txtPSW.Text;
            mKonf.PfadSave = txtPfadSave.Text;
            mKonf.PfadArchiv = txtPfadArchiv.Text;
            mKonf.ArchivDauer = txtArchivDauer.Text;
            mKonf.PfadLog = txtPfadLog.Text;
            mKonf.DateiName = txtDateiName.Text;
            // Text is read instead of SelectedItem, so a value that is not in the list is stored
            // too.
            mKonf.BitRateText = cmbBitRate.Text;
            mKonf.Compress = chkCompress.Checked;
            mKonf.IpLaborShort = txtServer.Text;
            mKonf.FormatNrText = cmbFormatNr.Text;
            mKonf.ShowSatzlaenge = chkShowSatzlaenge.Checked;
            mKonf.ShowCode = chkShowCode.Checked;
            mKonf.FontSizeText = cmbFontSize.Text;
            mKonf.Bold = chkBold.Checked;
            // The log path switches only after the save, so a failing save leaves the log where it
            // was; btnSpeichern_Click reports that failure.
            mKonf.KonfigSave();
            mLogFile.LogPfad = mKonf.PfadLog;
            Status("Einstellungen gespeichert.", true, true);
        }

        private void btnSpeichern_Click(object sender, EventArgs e)
        {
            try
            {
                EinstellungenSpeichern();
            }
            catch (Exception ex)
            {
                mLogFile.LogFrame(ex.ToString());
                Meldung("Fehler beim Speichern der Einstellungen: " + ex.Message);
            }
        }

        private void btnProxy_Click(object sender, EventArgs e)
        {
            // ProxySetting receives this form, reads the current values through the methods below,
            // and writes back through KonfigSave.
            new ProxySetting(this).ShowDialog(this);
        }

        #endregion

        private void btnAbrufen_Click(object sender, EventArgs e)
        {
            Abrufen();
        }

        private void btnBenutzerPruefen_Click(object sender, EventArgs e)
        {
            BenutzerPruefen();
        }

        private void btnLaborInfo_Click(object sender, EventArgs e)
        {
            LaborInfoHolen();
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            UpdateHolen();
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
            // Saves the entire configuration held in mKonf, not only the proxy values, and returns
            // the result of that save.
            return mKonf.KonfigSave();
        }

        #endregion

        private void Meldung(string Text)
        {
            Logging(Text);
            // In silent mode the text is only logged, so no dialog blocks an unattended run.
            if (!mSilent)
                MessageBox.Show(Text, "infoBox");
        }
    }
}
