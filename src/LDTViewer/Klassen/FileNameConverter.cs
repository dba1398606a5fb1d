using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;

namespace BRANELOR.LDTViewer.Klassen
{
    class FileNameConverter
    {
        /// <summary>
        /// Placeholder token shown when the file name yields no sender.
        /// </summary>
        private string einsenderkuerzel = "o. Angabe"; 
        /// <summary>
        /// Taken once when the object is made; a long-lived instance keeps that date for the year
        /// guess.
        /// </summary>
        private DateTime today = DateTime.Now;

        /// <summary>
        /// Pattern a: e.g. "04161-41-606965.29201704.142632.001"
        /// </summary>
        private string patternA = @"\d{1,3}(-)\w{3,5}(-)\d{6}";

        /// <summary>
        /// Pattern b: e.g. "MCSE.20040414102027.002.TP4103"
        /// </summary>
        private String patternB = @"\d{14}(.)\d{3}(.)";

        private string path = "";
        private int jahresTagInt;
        private int jahresTagIntToday;
        private int stunde;
        private int minute;
        private int sekunde;
        private int jahrInt;
        private int tagInt;
        private int monatInt;

        private DateTime dt;

        /// <summary>
        /// splits the File name and returns the DateTime.
        /// </summary>
        /// <param name="path">String</param>
        /// <returns>DateTime</returns>
        public DateTime splitFileName(String path)
        {
            /* Get the actual year for further computing */
            jahrInt = today.Year;

            jahresTagIntToday = today.DayOfYear;

            this.path = path;
            String strF = Path.GetFileNameWithoutExtension(path);

            /* If the file has a .ldt file extension, the first method must be called again. */
            if (strF.ToLower().EndsWith(".ldt"))
            {
                // Strips a second extension, so "x.ldt.sav" becomes "x".
                strF = Path.GetFileNameWithoutExtension(strF);
            }

            return matchString(strF);
        }

        public string getSenderToken()
        {
            return einsenderkuerzel;
        }

        /// <summary>
        ///  Sets the default values for the einsenderkuerzel and date variables.
        /// </summary>
        private void setDefault()
        {
            einsenderkuerzel = "o. Angabe";
            // Falls back to the file creation time and the placeholder token, but matchString may
            // still return a date it builds itself afterwards.
            dt = getFileDatum(new FileInfo(path));
        }

        /// <summary>
        /// Sets the time variables in an right order.
        /// </summary>
        /// <param name="timeString">String</param>
        private void setTime(String timeString)
        {
            try
            {
                stunde = Convert.ToInt32(timeString.Substring(0, 2));
                minute = Convert.ToInt32(timeString.Substring(2, 2));
                sekunde = Convert.ToInt32(timeString.Substring(4, 2));
            }
            catch
            {
                setDefault();
            }
        }

        /// <summary>
        /// For Computing a DateTime with year and year day
        /// </summary>
        /// <param name="jahr">Year</param>
        /// <param name="jahrestag">YearDay</param>
        /// <param name="stunde">Hour</param>
        /// <param name="minute">Minute</param>
        /// <param name="sekunde">Second</param>
        /// <returns></returns>
        private DateTime getDatum(int jahr, int jahrestag, int stunde, int minute, int sekunde)
        {
            // Day of year counts from 1. For example, day 161 in 2017 gives 1 Jan plus 160 days,
            // which is 10 June.
            dt = new DateTime(jahr, 1, 1, stunde, minute, sekunde).AddDays(jahrestag - 1);
            return dt;
        }

        /// <summary>
        /// for computing DateTime values with year, month, day, hour, minute and second
        /// </summary>
        /// <param name="jahr">Year</param>
        /// <param name="monat">Month</param>
        /// <param name="tag">Day</param>
        /// <param name="stunde">Hour</param>
        /// <param name="minute">Minute</param>
        /// <param name="sekunde">Second</param>
        /// <returns></returns>
        private DateTime getDatum(int jahr, int monat, int tag, int stunde, int minute, int sekunde)
        {
            dt = new DateTime(jahr, monat, tag, stunde, minute, sekunde);
            return dt;
        }

        /// <summary>
        /// Here the patterns are investigated and every patten uses an method to compute the DateTime.
        /// </summary>
        /// <param name="input"></param>
        /// <returns>DateTime</returns>
        private DateTime matchString(String input)
        {
            // e.g. "04161-41-606965.29201704.142632.001"
            if (Regex.IsMatch(input, patternA))
            {
                einsenderkuerzel = getStringInBetween("-", "-", input);
                checkToken(einsenderkuerzel);

                // The day is the one to three digits that the pattern matches before the first "-".
                // For "04161-LAB41-093000", that is 161.
                try
                {
                    jahresTagInt = Convert.ToInt32(getStringInBetween("", "-", Regex.Match(input, patternA).Value));
                    // Skips the token and both dashes: for token "41", this skips 4 characters
                    // from the first "-", leaving "606965..." for HHMMSS.
                    string input2 = getStringInBetween("-", einsenderkuerzel.Length, input);
                    setTime(input2);
                }
                catch
                {
                    setDefault();
                }
                // if the file was not created in the current year, the year must subtracted 
                if (jahresTagIntToday >= jahresTagInt)
                {
                    return getDatum(jahrInt, jahresTagInt, stunde, minute, sekunde);
                }
                else
                {
                    return getDatum(jahrInt - 1, jahresTagInt, stunde, minute, sekunde);
                }
            }
            else if (Regex.IsMatch(input, patternB))
            {
                // e.g. "MCSE.20040414102027.002.TP4103": the sender token follows the matched
                // timestamp and number, and the timestamp is the match's first 14 characters.
                Match treffer = Regex.Match(input, patternB);
                einsenderkuerzel = input.Substring(treffer.Index + treffer.Length);
                String input2 = treffer.Value.Substring(0, 14);

                // Characters 8 to 13 of the timestamp are HHmmss.
                setTime(input2.Substring(8));
                checkToken(einsenderkuerzel);

                try
                {
                    jahrInt = Convert.ToInt32(input2.Substring(0, 4));
                    monatInt = Convert.ToInt32(input2.Substring(4, 2));
                    tagInt = Convert.ToInt32(input2.Substring(6, 2));
                }
                catch
                {
                    setDefault();
                }
                // Invalid date parts from a failed parse make the DateTime constructor throw;
                // nothing here catches that.
                return getDatum(jahrInt, monatInt, tagInt, stunde, minute, sekunde);
            }
            /* e.g. "xavrdoc.cgn or axrdoc.cgn. 
                */
            else if (input.ToUpper().StartsWith("X") || input.ToUpper().StartsWith("A"))
            {
                // The first three characters are dropped and the rest is taken as the sender
                // token.
                einsenderkuerzel = input.Substring(3);
                checkToken(einsenderkuerzel);
                return getFileDatum(new FileInfo(path));
            }
            // every weird file-name
            else
            {
                setDefault();
                return dt;
            }
        }

        /// <summary>
        /// Checks if there are dots in the token string.
        /// </summary>
        /// <param name="token">sender token</param>
        private void checkToken(String token)
        {
            // A dot means the token ran into other name parts, so the placeholder is used.
            if (token.Contains("."))
            {
                setDefault();
            }
        }

        /// <summary>
        /// Gets the creation DateTime from the file.
        /// </summary>
        /// <param name="info"></param>
        /// <returns>DateTime</returns>
        private DateTime getFileDatum(FileInfo info)
        {
            // Uses the creation time, which copies of a file often reset.
            return info.CreationTime;
        }

        public string getStringInBetween(string strBegin, string strEnd, string strSource)
        {
            String result = "";
            Int32 iIndexOfBegin = strSource.IndexOf(strBegin);
            if (iIndexOfBegin != -1)
            {
                strSource = strSource.Substring(iIndexOfBegin + strBegin.Length);
                Int32 iEnd = strSource.IndexOf(strEnd);
                if (iEnd != -1)
                {
                    // If the end marker is missing the result stays "" and no default is set.
                    result = strSource.Substring(0, iEnd);
                }
            }
            // Else --> called, if getStringInBetween is called outside and sth is going wrong
            else
            {
                setDefault();
            }
            return result;
        }

        /// <summary>
        /// Here the sender token is extracted.
        /// </summary>
        /// <param name="strBegin">token</param>
        /// <param name="einsenderkuerzellaenge">finds token position</param>
        /// <param name="strSource">the whole input string</param>
        /// <returns>returns the token, e.g. "41"</returns>
        private string getStringInBetween(string strBegin, int einsenderkuerzellaenge, string strSource)
        {
            String result = "";
            Int32 iIndexOfBegin = strSource.IndexOf(strBegin);
            if (iIndexOfBegin != -1)
            {
                // Keeps the strBegin character itself, so the extra 2 in the offset below covers
                // both dashes.
                strSource = strSource.Substring(iIndexOfBegin);

                // Throws when the offset is past the end; the caller's catch then uses the
                // defaults.
                result = strSource.Substring(einsenderkuerzellaenge + 2);
            }
            // Else --> called, if getStringInBetween is called outside and sth is going wrong
            else
            {
                setDefault();
            }
            return result;
        }
    }
}
