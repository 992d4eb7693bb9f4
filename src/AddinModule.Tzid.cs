/*
 * Returns the TZID parameter of one calendar content line, such as a DTSTART property, or an empty
 * string when the line has no colon or no TZID. The text before the value is split on semicolons,
 * and each KEY=VALUE segment is kept under its upper-cased key.
 */
using AddinExpress.MSO;
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZalraZo
{
    public partial class AddinModule : ADXAddinModule
    {

        public string extractTZID(string item)
        {
            Dictionary<string, string> props = new Dictionary<string, string>();
            string[] nameAndValue, parameters;
            string[] t = new string[8];
            int i;
            int j;
            string[] keyAndValue;

            nameAndValue = item.Split(':');
            parameters = nameAndValue[0].Split(';');

            if (nameAndValue.Length < 2)
            { 
                return "";
            }

            // With DTSTART;TZID="a:b":X, the split moves to the last colon, which leaves
            // DTSTART;TZID="a:b" as the parameter text.
            if (nameAndValue.Length > 2)
            {
                j = 0;

                //  parse out timezone value in case it has ":" in it
                for (i = item.Length - 1; i >= 0; i--)
                {
                    j = i;
                    if (item[i] == ':')
                        break;
                }
                nameAndValue[1] = item.Substring(j + 1);
                nameAndValue[0] = item.Substring(0, j);
                parameters = nameAndValue[0].Split(';');

            }

            for (i = 0; i < parameters.Length; ++i)
            {
                // max length of DTSTART props.  more than this and not legit 
                if (i == 8)
                {
                    break;
                }
                t[i] = parameters[i].ToUpper();

                // Segment 0 is the property name, so only the later segments are read as
                // parameters.
                if (i > 0)
                {
                    keyAndValue = parameters[i].Split('=');

                    // A segment with no "=" or with more than one is skipped.
                    if (keyAndValue.Length == 2)
                    {
                        keyAndValue[1] = keyAndValue[1].Replace("\"", "").Trim();
                        // Only the first occurrence of a repeated key is kept.
                        if (!props.ContainsKey(keyAndValue[0].ToUpper()))
                        {
                            props.Add(keyAndValue[0].ToUpper(), keyAndValue[1]);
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
