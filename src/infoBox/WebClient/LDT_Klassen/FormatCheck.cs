/*
 * Builds one fixed-width text line from a field's description, length, value and key. formatNr
 * chooses the column order and the two flags choose which bracketed parts appear. Every layout is
 * a composite format with negative alignments, so each column is left-aligned and padded to a
 * fixed width and stacked lines stay lined up. Longer values are not cut and push the later
 * columns to the right. formatNr 0 to 3 each offer four layouts, one per flag pair, and any other
 * number returns the default line.
 */
namespace BRANELOR.infoBox.WebClient.LDT_Klassen
{
    class FormatCheck
    {

        /// <summary>
        /// bit adds satzlaenge in parentheses and code adds befKey in parentheses; when a flag is
        /// false, its argument is not printed at all.
        /// </summary>
        public string getFormat(int formatNr, bool bit, bool code, string bef , string satzlaenge, 
                                    string befValue, string befKey )
        {

            // Default ####################
            string d = "{0,-48}  ({1,-3})|  {2, -30}     ({3, -4})";
            // The default is built up front so every fall-through branch can return it. For
            // example, bef "Name" and satzlaenge "12" give "Name" padded to 48 characters, two
            // spaces, then "(12 )", because 12 is padded to three characters.
            string myFormat = string.Format(d, bef, satzlaenge, befValue, befKey);


            if (formatNr == 0)
            {
                //Bef(SL) | (GRW)Inhalt(key)
                if ((bit == true) && (code == true))
                {
                    // Same as the default line except that eight spaces come before the key
                    // instead of five.
                    myFormat = string.Format("{0,-48}  ({1,-3})|  {2, -30}        ({3, -4})", bef, satzlaenge, befValue, befKey);
                    return myFormat;
                }
                
                //Bef(SL) | (GRW)Inhalt
                else if ((bit == true) && (code == false))
                { 
                    myFormat = string.Format("{0,-48}  ({1,-3})|  {2, -30}", bef, satzlaenge, befValue);
                    return myFormat;
                }

                //Bef | (GRW)Inhalt(key)
                else if ((bit == false) && (code == true))
                {
                    myFormat = string.Format("{0,-48}  |  {1, -30}        ({2, -4})", bef, befValue, befKey);
                    return myFormat;
                }

                //Bef | (GRW)Inhalt
                else if ((bit == false) && (code == false))
                {
                    myFormat = string.Format("{0,-48}  |  {1, -30}", bef, befValue);
                    return myFormat;
                }
                
                //andere Ausnahmen return Default formatierung 
                else
                    return myFormat;

            }

            else if (formatNr == 1)
            {
                //(GRW)Inhalt(key) | Bef(SL)
                if ((bit == true) && (code == true))
                {
                    // Reverses format 0: value and key come first, then length and description, so
                    // the value column starts at the left edge.
                    myFormat = string.Format("{0, -30}  ({1, -4}) |  ({2,-3})     {3,-48}", befValue, befKey,
                        satzlaenge, bef);
                    return myFormat;
                }

                //(GRW)Inhalt | Bef(SL)
                else if ((bit == true) && (code == false))
                {
                    myFormat = string.Format("{0, -30} |  ({1,-3})        {2,-48}", befValue, satzlaenge, bef);
                    return myFormat;
                }

                //(GRW)Inhalt(key) | Bef
                else if ((bit == false) && (code == true))
                {
                    myFormat = string.Format("{0, -30}  ({1, -4}) |  {2,-48}", befValue, befKey, bef);
                    return myFormat;
                }
                //(GRW)Inhalt | Bef
                else if ((bit == false) && (code == false))
                {
                    myFormat = string.Format("{0, -30} |  {1,-48}", befValue, bef);
                    return myFormat;
                }
                
                //andere Ausnahmen return Default formatierung 
                else
                    return myFormat;
            }

            else if (formatNr == 2)
            {
                //(key)Inhalt | (SL)Bef
                if ((bit == true) && (code == true))
                {
                    // Format 2 puts the key before the value, padded to four characters inside the
                    // parentheses.
                    myFormat = string.Format("({0, -4}) {1, -30} |    ({2,-3})    {3,-48}", befKey, befValue,
                        satzlaenge, bef);
                    return myFormat;
                }

                // Inhalt | (SL)Bef
                else if ((bit == true) && (code == false))
                {
                    // The gap after the length is narrower than in format 1, so the description
                    // column starts at a different offset than in the matching format 1 line.
                    myFormat = string.Format("{0, -30} |  ({1,-3})  {2,-48}", befValue, satzlaenge, bef);
                    return myFormat;
                }

                //(key)Inhalt | Bef
                else if ((bit == false) && (code == true))
                {
                    myFormat = string.Format("({0, -4}) {1, -30} |    {2,-48}", befKey, befValue, bef);
                    return myFormat;
                }
                //(GRW)Inhalt | Bef
                else if ((bit == false) && (code == false))
                {
                    // With neither flag set, formats 1 and 2 produce identical lines.
                    myFormat = string.Format("{0, -30} |  {1,-48}", befValue, bef);
                    return myFormat;
                }
                
                //andere Ausnahmen return Default formatierung 
                else
                    return myFormat;
            }
            else if (formatNr == 3)
            {

                //(SL)ID | (key)Wert | Bef
                if ((bit == true) && (code == true))
                {
                    // Format 3 starts with the length, then the key directly followed by the value
                    // with no space, then the description.
                    myFormat = string.Format("({0,-3})    ({1, -4}){2,-30}  |  {3,-48}", satzlaenge, befKey, befValue, bef);
                    return myFormat;
                }
                
                //(SL)ID | Wert | Bef
                else if ((bit == true) && (code == false))
                {
                    myFormat = string.Format("({0,-3})    {1,-30}  |  {2,-48}", satzlaenge, befValue, bef);
                    return myFormat;
                }

                //(key)ID | Wert | Bef
                else if ((bit == false) && (code == true))
                {
                    myFormat = string.Format("({0, -4})   {1,-30}  |  {2,-48}", befKey, befValue, bef);
                    return myFormat;
                }
                // Wert | Bef
                else if ((bit == false) && (code == false))
                {
                    // With neither flag set, format 3 differs from formats 1 and 2 only in
                    // spacing: two spaces on each side of the separator.
                    myFormat = string.Format("{0,-30}  |  {1,-48}", befValue, bef);
                    return myFormat;
                }
                
                //andere Ausnahmen return Default formatierung 
                else 
                    return myFormat;
            }
            else
                return myFormat;
        }

    }
}
