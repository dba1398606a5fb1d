/*
 * Parses command-line switches and starts the main form. START, SILENT and STOP flags are detected
 * anywhere inside an argument, ignoring case. /KEY=value arguments fill a seven-slot string array
 * that is passed on to the form.
 */
using System;
using System.Windows.Forms;

namespace infoBoxWebClient
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            bool START = false;
            bool SILENT = false;
            bool STOP = false;

            // Slots in order: /USER, /PSW, /PFAD_LDT, /KRYPT, /PFAD_ARCHIV, /ARCHIV_DAUER,
            // /DATEINAME; slots not given stay "".
            string[] mLogInfo = new string[] { "", "", "", "", "", "", "" };

            bool UserDataExists = false;
            string argParam = null;
            string argValue = null;

            if ((args != null) && (args.Length > 0))
            {
                foreach (string mArg in args)
                {
                    argParam = mArg.ToUpper();

                    // Flag tests come first, and each flag is taken from the first argument
                    // containing its word, so that argument is not parsed as key=value.
                    if (START == false && argParam.IndexOf("START") > -1)
                    {
                        START = true;
                    }
                    else if (SILENT == false && argParam.IndexOf("SILENT") > -1)
                    {
                        SILENT = true;
                    }
                    else if (STOP == false && argParam.IndexOf("STOP") > -1)
                    {
                        STOP = true;
                    }
                    else if (mArg.StartsWith("/") && argParam.IndexOf("=") > -1)
                    {
                        // The key is the uppercased text before the first '=', and the value keeps
                        // its original case after it; e.g. "/user=Abc" gives key "/USER" and value
                        // "Abc". Unknown keys are ignored.
                        argValue = mArg.Substring(mArg.IndexOf('=') + 1);
                        switch (argParam.Split('=')[0])
                        {
                            case "/USER":
                                UserDataExists = true;
                                mLogInfo[0] = argValue;
                                break;
                            case "/PSW":
                                UserDataExists = true;
                                mLogInfo[1] = argValue;
                                break;

                            case "/PFAD_LDT":
                                UserDataExists = true;
                                mLogInfo[2] = argValue;
                                break;
                            case "/KRYPT":
                                UserDataExists = true;
                                mLogInfo[3] = argValue;
                                break;
                            case "/PFAD_ARCHIV":
                                UserDataExists = true;
                                mLogInfo[4] = argValue;
                                break;
                            case "/ARCHIV_DAUER":
                                UserDataExists = true;
                                mLogInfo[5] = argValue;
                                break;
                            case "/DATEINAME":
                                UserDataExists = true;
                                mLogInfo[6] = argValue;
                                break;
                        }
                        
                    }
                }
                // START together with SILENT also sets STOP.
                STOP = (START && SILENT) || STOP;
            }

            Application.SetCompatibleTextRenderingDefault(false);
            // The array is passed only when at least one known key appeared; otherwise the form's
            // three-argument constructor is used.
            if (UserDataExists == true)
            {
                Application.Run(new frmInfoBoxWebClient(SILENT, START, STOP, mLogInfo));
            }
            else
            {
                Application.Run(new frmInfoBoxWebClient(SILENT, START, STOP));
            }    
        }
    }
}
