/*
 * Writes timestamped lines to a daily text log file whose name is built from the start date and a
 * log name. Each line is appended by opening and closing the file. Every write checks the stored
 * start date. When the day changes, or after the name or path setter has cleared that date, the
 * file is set up again: a new dated file name is built, files older than the retention age are
 * deleted and the stored header lines are written as a framed block. Frames opened by
 * LogFrameStart are kept on a stack of titles, so LogFrameEnd can name the frame it closes.
 */
using System;
using System.IO;
using System.Collections;

namespace BRANELOR.Log
{
    internal class LogTextFile
    {
        // ===================================================================================================
        private const string DatFormat = "yyyyMMdd";
        /// <summary>
        /// Retention age in days used by ClearOldFiles; 0 turns deletion off.
        /// </summary>
        private int mintFilesAge = 30;
        private string mstrlogFile = null;
        private string mstrLogPath = null;
        /// <summary>
        /// Day (yyyyMMdd) the current file was opened for; LogFrame compares it with today and
        /// re-initialises on mismatch, so setting it to "" forces a new InitLogFile on the next
        /// write.
        /// </summary>
        private string mstrLogInitDate = null;
        private string mstrLogFileName = null;
        /// <summary>
        /// Header lines written at each initialisation; null means no header block is written.
        /// </summary>
        private string[] mstrLogHeaderInfo = null;
        /// <summary>
        /// Default padding character for frame start/end lines and timestamp markers; LogFillChar
        /// replaces it and LogZeileLaengeStd sets the matching width.
        /// </summary>
        private char mFill = '*';
        private int mintFillLen = 100;
        /// <summary>
        /// Stack of frame titles: LogFrameStart pushes, using an empty string for an untitled frame
        /// so counts stay paired, and LogFrameEnd pops the last entry.
        /// </summary>
        private ArrayList mFrameStarts = new ArrayList(4);

        // ===================================================================================================
        public void LogFillChar(string Fill)
        {
            // An empty string selects a space; otherwise only the first character counts, so "-="
            // sets '-'.
            if (Fill.Length == 0)
                mFill = ' ';
            else
                mFill = Fill.ToCharArray()[0];
        }
        // ===================================================================================================
        public int LogZeileLaengeStd
        {
            get
            {
                return mintFillLen;
            }
            set
            {
                // No range check; a width at or below the line length leaves a frame line unpadded
                // apart from its trailing space.
                mintFillLen = value;
            }
        }
        // ===================================================================================================
        //Anlegen einer Instanz
        // der Log-Klasse als Textfile
        // ===================================================================================================
        public LogTextFile(string LogPfad, string LogName)
        {
            try
            {
                // The name must be set before InitLogFile because the file path is built from it;
                // since the previous name is still null here, the setter does not try to log the
                // change.
                LogTextName = LogName;
                InitLogFile(LogPfad);

            }
            catch (Exception e)
            {
                throw new InvalidOperationException("Fehler bei LogTextFile()!", e);
            }
        }
        // ===================================================================================================
        public LogTextFile(string LogPfad, string LogName, string[] LogHeaderInfo)
        {
            try
            {
                LogTextName = LogName;
                InitLogFile(LogPfad, LogHeaderInfo);
        	}
            catch (Exception e)
            {
                throw new InvalidOperationException("Fehler bei LogTextFile()!", e);
            }
        }
        // ===================================================================================================
        public int TageBisLoeschung
        {
            get
            {
                return mintFilesAge;
            }
            set
            {
                // Zero or negative values become 0, which turns off deletion of old files.
                if (value > 0)
                {
                    mintFilesAge = value;
                }
                else
                    mintFilesAge = 0;
                    
            }
        }
        // ===================================================================================================
        private bool InitLogFile(string LogPath)
        {
            return InitLogFile(LogPath, null);
        }
        // ===================================================================================================
        private bool InitLogFile(string LogPath, string[] LogHeaderInfo)
        {
            // An empty path returns false without setting any field.
            if (LogPath.Length == 0)
            {
                return false;
            }
            else
            {
            
                DateTime Dt = System.DateTime.Now;

                try
                {
                    mstrLogHeaderInfo = LogHeaderInfo;
                    if (System.IO.Directory.Exists(LogPath) == false)
                    {
                        System.IO.Directory.CreateDirectory(LogPath);
                    }
                    // Set before LogHeader runs, so the LogFrame calls made while writing the
                    // header see today's date and do not re-enter InitLogFile.
                    mstrLogInitDate = Dt.ToString(DatFormat);
                    // A trailing backslash is ensured so the file name can be concatenated
                    // directly; a path already ending in one is kept as is.
                    if (LogPath.EndsWith(@"\"))
                        mstrLogPath = LogPath;
                    else
                        mstrLogPath = LogPath + @"\";
                    
                    // For a name "app" the file becomes <path><yyyyMMdd>_app.log, one file per
                    // day.
                    mstrlogFile = mstrLogPath + mstrLogInitDate + "_" + mstrLogFileName + ".log";
                    //----------------------------------------------
                    //alte Logdateien loeschen
                    ClearOldFiles(Dt);
                    //----------------------------------------------

                    //Logtext schreiben

                    LogHeader();
                    return true;

                }
                catch (Exception e)
                {
                    throw new InvalidOperationException("Fehler bei InitLogFile()!", e);
                }
            }
        }
        // ===================================================================================================
        private void ClearOldFiles(System.DateTime Datum)
        {
            if (mintFilesAge != 0)
            {
                try
                {
                    // The pattern selects the dated files of this log name only, so logs with
                    // other names in the same folder are left alone.
                    string[] LogFiles = System.IO.Directory.GetFiles(mstrLogPath, "????????_" + mstrLogFileName + ".log");

                    //Löschen alter Dateien
                    foreach (string strFile in LogFiles)
                    {
                        System.DateTime DtFile = System.IO.File.GetCreationTime(strFile);
                        // Creation time is cut to midnight while the cutoff keeps the current time
                        // of day, so with age 30 a file created at any hour 30 days ago is deleted
                        // and one from 29 days ago is kept (except exactly at midnight).
                        DtFile = DtFile.Date;
                        if (DtFile.CompareTo(Datum.AddDays(-mintFilesAge)) < 0)
                            System.IO.File.Delete(strFile);
                    }
                }
                catch (Exception e)
                {
                    throw new InvalidOperationException("Fehler bei ClearOldFiles()!", e);
                }

            }
        }
        // ===================================================================================================
        //Schreiben eines logframes
        //(eine Zeile)
        //der Standardwert für MitZeit ist true
        // ===================================================================================================
        public void LogFrame(string Zeile)
        {
            LogFrame(Zeile, true, "", 0);
        }
        // ===================================================================================================
        public void LogFrame(string Zeile, bool MitZeit)
        {
            LogFrame(Zeile, MitZeit, " ", 0);
        }
        // ===================================================================================================
        public void LogFrame(string Zeile, bool MitZeit, string Fill)
        {
            LogFrame(Zeile, MitZeit, Fill, 0);
        }
        // ===================================================================================================
        public void LogFrame(string Zeile, bool MitZeit, string Fill, int Laenge)
        {
            string strTimeFormat = "HH:mm:ss.fff";
            try
            {
                DateTime Dt = System.DateTime.Now;
                //Füllzeichen holen:
                char chrFill;
                // An empty Fill uses the default mFill; otherwise its first character becomes the
                // padding character.
                if (Fill.Length == 0)
                    chrFill = mFill;
                else
                    chrFill = Fill.ToCharArray()[0];

                // The first write of a new day sets the file up again, which also writes the
                // header and prunes old files.
                if (mstrLogInitDate.Equals(Dt.ToString(DatFormat)) == false)
                    InitLogFile(mstrLogPath, mstrLogHeaderInfo);

                //==================
                // Im Verbunddynamic mit aktuellem Datum
                //wird die Datei immer aktualisiert
                //==================

                StreamWriter sw;
                if ((MitZeit))
                {
                    if ((Zeile.Length == 0))
                    {
                        Zeile = Dt.ToString(strTimeFormat); 
                    }
                    else
                    {
                        // With the time, the Fill text is left-padded to three characters as a
                        // marker; e.g. LogFrame("abc") with mFill '*' gives "12:03:04.567 ***
                        // abc", while the two-argument overload passes " " and gives three spaces
                        // instead.
                        Zeile = Dt.ToString(strTimeFormat) + " " + Fill.PadLeft(3, chrFill) + " " + Zeile;
                    }
                }
                // An empty line without time writes nothing.
                if (Zeile.Length != 0)
                {
                    // Laenge pads with the fill character after one separating space; a line
                    // already at or beyond Laenge only gains the space. E.g. "Ende" with length 10
                    // and '*' becomes "Ende *****".
                    if (Laenge != 0)
                    {
                        Zeile += " ";
                        Zeile = Zeile.PadRight(Laenge, chrFill);
                    }
                    // The writer appends and is disposed after each line, so no file handle stays
                    // open between calls.
                    using (sw = new StreamWriter(mstrlogFile, true))
                        sw.WriteLine(Zeile);
                }
            }
            catch (Exception e)
            {
                throw new InvalidOperationException("Fehler bei LogFrame()!", e);
            }
        }
        // ===================================================================================================
        private string Ueberschrift()
        {
            try
            {
                return Ueberschrift(false);
            }
            catch (Exception e)
            {
                throw new InvalidOperationException("Fehler bei Ueberschrift()!", e);
            }
        }
        // ===================================================================================================
        private string Ueberschrift(bool DeleteLast)
        {
            try
            {
                // Peeks the most recent title; with DeleteLast it is also popped. An empty stack
                // yields "".
                int intIndex = mFrameStarts.Count - 1;
                if ((intIndex >= 0))
                {
                    string strUeberschrift = mFrameStarts[intIndex].ToString();
                    // entfernt den letzten Ueberschriften Eintrag des Arrays
                    if (DeleteLast)
                        mFrameStarts.RemoveAt(intIndex);
                    return strUeberschrift;
                }
                return "";
            }
            catch (Exception e)
            {
                throw new InvalidOperationException("Fehler bei Ueberschrift()!", e);
            }
        }
        // ===================================================================================================
        public void LogFrameEnd()
        {
            try
            {
                // An end without a matching start logs a mismatch message instead of an end line.
                if ((mFrameStarts.Count == 0))
                {
                    LogFrame("Anzahl der Start-Kennungen paßt nicht!");
                }
                else
                {
                    string strMessage;
                    string strStart = Ueberschrift(true);
                    if (strStart.Length == 0)
                        strMessage = "Ende";
                    else
                        strMessage = "Ende : " + strStart;
                    // End lines use the default fill and full width, like start lines, so both
                    // frame edges line up.
                    LogFrame(strMessage, true, mFill.ToString(), mintFillLen);
                }
            }
            catch (Exception e)
            {
                throw new InvalidOperationException("Fehler bei LogFrameEnd()!", e);
            }
        }
        // ===================================================================================================
        public void LogFrameStart()
        {
            LogFrameStart("");
        }
        // ===================================================================================================
        public void LogFrameStart(string Ueberschrift)
        {
            try
            {
                // An empty title still pushes "" so that the following LogFrameEnd pops the right
                // entry.
                if ((Ueberschrift.Length == 0))
                {
                    mFrameStarts.Add("");
                    Ueberschrift = "Start";
                }
                else
                {
                    mFrameStarts.Add(Ueberschrift);
                    Ueberschrift = "Start: " + Ueberschrift;
                }
                LogFrame(Ueberschrift, true, mFill.ToString(), mintFillLen);
            }
            catch (Exception e)
            {
                throw new InvalidOperationException("Fehler bei LogFrameStart()!", e);
            }
        }
        // ===================================================================================================
        public void LogHeader(string[] HeaderInfo)
        {
            try
            {
                // Only stores the lines; they are written at the next initialisation, i.e. on a
                // new day or after LogPfad or the log name changes.
                mstrLogHeaderInfo = HeaderInfo;
            }
            catch (Exception e)
            {
                throw new InvalidOperationException("Fehler bei LogHeader()!", e);
            }
        }
        // ===================================================================================================
        private void LogHeader()
        {
            try
            {
                // Written as one framed block: start line, entry count, each line with its
                // timestamp, end line.
                if ((mstrLogHeaderInfo != null))
                {
                    LogFrameStart("Informationen");

                    if (mstrLogHeaderInfo == null)
                    {
                        LogFrame("Header is Null!");
                    }
                    else
                    {
                        LogFrame("Header-Einträge: " + mstrLogHeaderInfo.GetLength(0));
                        foreach (string strZeile in mstrLogHeaderInfo)
                        {
                            LogFrame(strZeile);
                        }
                    }
                    LogFrameEnd();
                }
            }
            catch (Exception e)
            {
                throw new InvalidOperationException("Fehler bei LogHeader()!", e);
            }
        }
        // ===================================================================================================
        //Diese Prozedur ändert den Logfile
        //wenn Logpfad geändert wird
        // ===================================================================================================
        public string LogPfad
        {
            get
            {
                return mstrLogPath;
            }
            set
            {
                try
                {
                    // null or the current value changes nothing.
                    if ((value != null) && (mstrLogPath != value))
                    {
                        // The change is logged to the old file first, because the path is replaced
                        // below.
                        LogFrame("LogDir ändern <" + mstrLogPath + "> -> <" + value + ">");
                        if (value.EndsWith(@"\"))
                            mstrLogPath = value;
                        else
                            mstrLogPath = value + @"\";

                        if (System.IO.Directory.Exists(mstrLogPath) == false)
                            System.IO.Directory.CreateDirectory(mstrLogPath);
                        // Clearing the start date makes the next LogFrame call InitLogFile with
                        // the new path, which creates the new file with its header.
                        mstrLogInitDate = "";
                        //Logmeldung mit str_LogPath muss vor Aufruf dieser gesetzt werden
                        }

                }
                catch (Exception e)
                {
                    throw new InvalidOperationException("Fehler bei LogHeader()!", e);
                }

            }
        }
        // ===================================================================================================
        // ===================================================================================================
        // Wenn der Logfilename alleine geändert wird
        // soll das auch einen Einfluss auf den Log haben
        // wenn der Filename identisch ist
        // soll nichts passieren
        // ===================================================================================================
        private string LogTextName
        {
            get
            {
                return mstrLogFileName;
            }

            set
            {
                // Same rule as LogPfad: the change is announced in the current file (skipped while
                // no name was set yet), and the cleared date makes the next write set up a file
                // with the new name.
                if ((value != null) && (mstrLogFileName != value))
                {
                    if (mstrLogFileName != null)
                        LogFrame("LogName ändern <" + mstrLogFileName + "> -> <" + value + ">");
                    mstrLogFileName = value;
                    mstrLogInitDate = "";
                    // Initialisierung würde im Aufruf dann erfolgen
                }
            }
        }
        // ===================================================================================================
        public void LogArrFields(string[] Fields)
        {
            try
            {
                // A null or empty array writes nothing; each entry becomes its own timestamped
                // line, null entries as "[NULL]".
                if ((Fields != null) && Fields.Length > 0)
                {
                    foreach (string Zeile in Fields)
                    {
                        if (Zeile == null)
                            {
                                LogFrame("[NULL]");
                        }
                        else
                        {
                            LogFrame(Zeile);
                        }
                    }

                }
            }
            catch (Exception e)
            {
                throw new InvalidOperationException("Fehler bei LogArrFields()!", e);
            }
        }
        // ===================================================================================================
    }
}
