using AddinExpress.MSO;
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZalraZo
{
    public partial class AddinModule : ADXAddinModule
    {

        /// <summary>
        /// Returns the TZID parameter of a property line such as
        /// "DTSTART;TZID=Europe/Berlin:20240101T090000", or "" when the line has no colon or no
        /// TZID.
        /// </summary>
        public string extractTZID(string item)
        {
            Dictionary<string, string> props = new Dictionary<string, string>();
            string itemStr = item.ToString();
            string[] parsedVobject, parsedLen;
            string[] t = new string[8];
            int i;
            int j;
            string[] callvis;

            parsedVobject = itemStr.Split(':');
            parsedLen = parsedVobject[0].Split(';');

            if (parsedVobject.Length < 2)
            { 
                return "";
            }

            if (parsedVobject.Length > 2)
            {
                j = 0;

                //  parse out timezone value in case it has ":" in it
                for (i = item.Length - 1; i >= 0; i--)
                {
                    j = i;
                    if (item[i] == ':')
                        break;
                }
                // Splits at the last colon, so the value is everything after it and any colons
                // before it stay in the name-and-parameters part.
                parsedVobject[1] = item.Substring(j + 1);
                parsedVobject[0] = item.Substring(0, j);
                parsedLen = parsedVobject[0].Split(';');

            }

            for (i = 0; i < parsedLen.Length; ++i)
            {
                // max length of DTSTART props.  more than this and not legit 
                if (i == 8)
                {
                    break;
                }
                t[i] = parsedLen[i].ToUpper();

                if (i > 0)
                {
                    // Only NAME=VALUE pairs are kept; a parameter with several '=' signs is
                    // skipped.
                    callvis = parsedLen[i].Split('=');

                    if (callvis.Length == 2)
                    {
                        // Quotes are removed so a quoted TZID such as "\"Eastern\"" comes back as
                        // Eastern.
                        callvis[1] = callvis[1].Replace("\"", "").Trim();
                        // If a parameter repeats, the first occurrence wins.
                        if (!props.ContainsKey(callvis[0].ToString().ToUpper()))
                        {
                            props.Add(callvis[0].ToString().ToUpper(), callvis[1]);
                        }
                    }
                }
            }

            if (props.ContainsKey("TZID"))
            {
                return props["TZID"];
            }

            return "";
        }

    }


}
