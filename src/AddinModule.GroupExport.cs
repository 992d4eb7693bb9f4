/*
 * Builds a vCard 3.0 group card from an Outlook distribution list, and builds VTIMEZONE blocks for
 * iCalendar output. The card builder reads and writes a per-item side store of extra properties
 * (PRODID, UID, DAVNAME, REV, X-ECO-ITEM-STATUS, X-REMAIN-ITEMS) through the SUPP_ load and dump
 * methods, and turns members into UID references through globalEmailToUid. It can write the card
 * to a .last file and compare it with the main .outlook copy through SUPP_is_two_ics_the_same,
 * which ignores timestamp and UID lines, so unchanged groups give an empty result.
 * UTL_make_vtimezone_from_tzid maps a tzid to a Windows zone through t2w and saves a scratch
 * appointment as iCalendar to copy out its VTIMEZONE. Where that copy is empty or discarded, it
 * uses built-in blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using CardDav.Card;

namespace ZalraZo
{
    public partial class AddinModule
    {

        /// <summary>
        /// Returns the full vCard text, or "" when the contact is null, when checkIdentical finds
        /// no change, or when anything throws. id selects the per-account tables (globalEmailToUid,
        /// localVcardFolder). loadExisting reuses stored properties instead of creating a new UID,
        /// newRev forces a fresh REV and status, and checkIdentical picks between the compare path
        /// and overwriting the main copy.
        /// </summary>
        public string UTL_make_vcard3grp_from_outlook_contact(int id, ref Microsoft.Office.Interop.Outlook._DistListItem contact, bool newRev, bool loadExisting, bool checkIdentical)
        {
            // Every exception is swallowed and ends at the final return "", so a caller sees a
            // failure the same way as an unchanged group.
            try
            {
                // Both flags are fixed to true, so the VERSION:3.0 line and the CHARSET=utf-8
                // forms of N and FN are the ones always written.
                bool withCharset = true;
                bool version3 = true;
                // Holds properties kept outside Outlook for this item. It is written back after
                // the card is built so that later runs reuse the same UID, PRODID and REV.
                Dictionary<string, string> secondaryVCardProps = new Dictionary<string, string>();

                if (contact != null)
                {
                    if (loadExisting == true)
                    {

                        // Fills the dictionary from the local store for this EntryID. When
                        // loadExisting is false it stays empty, which is why the plain Add calls
                        // below cannot hit duplicate keys.
                        SUPP_load_vobjextension_from_localfile(id, 0, contact.EntryID, ref secondaryVCardProps, true);
                    }

                    // PRODUCTOR
                    StringBuilder vcf = new StringBuilder();

                    vcf.Append("BEGIN:VCARD\r\n");
                    if (version3 == true)
                        vcf.Append("VERSION:3.0\r\n");

                    // A stored PRODID is echoed so repeated exports keep the same producer line.
                    // Otherwise the default producer string is written.
                    if (secondaryVCardProps.ContainsKey("PRODID"))
                    {
                        vcf.AppendFormat("PRODID:{0}\r\n", secondaryVCardProps["PRODID"]);
                    }
                    else
                    {
                        vcf.Append("PRODID:-//Apple Inc.//AddressBook 8.0//EN\r\n");
                    }

                    if (loadExisting == false)
                    {
                        // A new item records the default producer so its next export takes the
                        // stored branch above.
                        secondaryVCardProps.Add("PRODID", "-//Apple Inc.//AddressBook 8.0//EN");
                    }

                    if (withCharset == true)
                    {
                        vcf.AppendFormat("N;CHARSET=utf-8:{0}\r\n", contact.DLName);
                        vcf.AppendFormat("FN;CHARSET=utf-8:{0}\r\n", contact.DLName);
                    }
                    else
                    {
                        vcf.AppendFormat("N:{0}\r\n", contact.DLName);
                        vcf.AppendFormat("FN:{0}\r\n", contact.DLName);
                    }

                    // Marks the card as a group for servers using the X-ADDRESSBOOKSERVER
                    // extensions. Membership is then given as member lines, not as embedded
                    // contacts.
                    vcf.Append("X-ADDRESSBOOKSERVER-KIND:group\r\n");

                    // Outlook member indexes start at 1, so the loop runs 1..MemberCount
                    // inclusive. An empty list gives a group card with no member lines.
                    for (int c = 1; c <= contact.MemberCount; c++)
                    {
                        Microsoft.Office.Interop.Outlook.Recipient recipient = contact.GetMember(c);

                        if (recipient.Address != null)
                        {
                            // A member is written only if its lowercased address is in the
                            // account's email-to-UID map. Unmapped or address-less members are
                            // dropped from the card, and a missing map for id throws into the
                            // catch.
                            if (globalEmailToUid[id].ContainsKey(recipient.Address.ToLower()))
                            {
                                string email = recipient.Address.ToLower();
                                vcf.AppendFormat("X-ADDRESSBOOKSERVER-MEMBER:urn:uuid:{0}\r\n", globalEmailToUid[id][email]);
                            }
                        }
                    }

                    // A fresh GUID is made on every call but used only for new items. Existing
                    // items take their UID from the store below.
                    string generatedUid = Guid.NewGuid().ToString().ToLower();
                    string contactBuildUid = "";
                    if (loadExisting == false)
                    {
                        contactBuildUid = generatedUid;
                        secondaryVCardProps.Add("UID", generatedUid);
                        secondaryVCardProps.Add("DAVNAME", generatedUid + ".vcf");
                    }

                    string newdt = "";
                    DateTime oldcreateTimeRaw = contact.CreationTime;
                    // REV comes from the creation time converted to UTC in a fixed pattern. For
                    // example, a creation at 14:05:09 local time in a UTC+2 zone gives a value
                    // ending "T12:05:09Z". Every value is 20 characters, which the length check in
                    // the comparer relies on.
                    newdt = oldcreateTimeRaw.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")); // zulu converted 
                    // A new item, or a forced new revision, replaces any stored REV and writes it.
                    // Otherwise the stored REV is echoed, and no REV line appears if none was
                    // stored.
                    if ((loadExisting == false) || (newRev == true))
                    {
                        if (secondaryVCardProps.ContainsKey("REV"))
                            secondaryVCardProps.Remove("REV");
                        secondaryVCardProps.Add("REV", newdt);
                        vcf.AppendFormat("REV:{0}\r\n", newdt);
                    }
                    else
                    {
                        if (secondaryVCardProps.ContainsKey("REV"))
                            vcf.AppendFormat("REV:{0}\r\n", secondaryVCardProps["REV"]);
                    }

                    // Status rules: new item with newRev gives O2C-ADD-NONE, existing item with
                    // newRev gives O2C-CHG-NONE, and an existing item without newRev keeps
                    // whatever status was loaded. A new item without newRev gets no status.
                    if ((loadExisting == false) && (newRev != false))
                    {
                        secondaryVCardProps.Add("X-ECO-ITEM-STATUS", "O2C-ADD-NONE");
                    }
                    else if (loadExisting == true)
                    {
                        if (newRev == true)
                        {
                            if (secondaryVCardProps.ContainsKey("X-ECO-ITEM-STATUS"))
                                secondaryVCardProps.Remove("X-ECO-ITEM-STATUS");
                            secondaryVCardProps.Add("X-ECO-ITEM-STATUS", "O2C-CHG-NONE");
                        }
                    }

                    // This covers both cases, because a new item's generated UID was put into the
                    // store above. contactBuildUid also names the .outlook files used further
                    // down.
                    if (secondaryVCardProps.ContainsKey("UID"))
                    {
                        contactBuildUid = secondaryVCardProps["UID"];
                        vcf.AppendFormat("UID:{0}\r\n", secondaryVCardProps["UID"]);
                    }

                    if (secondaryVCardProps.ContainsKey("X-REMAIN-ITEMS"))
                    {
                        // X-REMAIN-ITEMS keeps extra card lines in escaped form. They are
                        // unescaped and put just before END:VCARD so they carry through each
                        // export.
                        string remainItems = SUPP_vcal_unescape(secondaryVCardProps["X-REMAIN-ITEMS"], false);
                        vcf.Append(remainItems + "\r\n");
                    }


                    vcf.Append("END:VCARD\r\n");

                    vCard card = new vCard();
                    card.ParseFromString(vcf.ToString());

                    // The side store is saved before the identical check, so the new REV and
                    // status survive even when the method then returns "".
                    if ((loadExisting == false) || (newRev == true))
                    {
                        SUPP_dump_vobjextension_to_localfile(id, 0, contact.EntryID, ref secondaryVCardProps);
                    }

                    // Compare path: the new card goes to the .last file and is compared with the
                    // main .outlook copy. Only the .last file is rewritten here; the main copy is
                    // left as the baseline.
                    if (checkIdentical == true)
                    {
                        string maincopy = this.localVcardFolder[id] + "\\" + contactBuildUid + ".vcf.outlook";
                        string lastcopy = this.localVcardFolder[id] + "\\" + contactBuildUid + ".vcf.outlook.last";

                        UTL_write_string_to_textfile(vcf.ToString(), lastcopy); // FULL VCARD

                        // REV and UID lines are ignored by the comparer, so a new REV alone does
                        // not count as a change.
                        if (SUPP_is_two_ics_the_same(maincopy, lastcopy))// comparo
                        {
                            if (secondaryVCardProps.ContainsKey("X-ECO-ITEM-STATUS"))
                            {
                                // Only the change status is cleared when nothing really changed.
                                // An O2C-ADD-NONE status is kept, so a new item keeps its pending
                                // add.
                                if (secondaryVCardProps["X-ECO-ITEM-STATUS"] == "O2C-CHG-NONE")
                                {
                                    secondaryVCardProps.Remove("X-ECO-ITEM-STATUS");
                                    SUPP_dump_vobjextension_to_localfile(id, 0, contact.EntryID, ref secondaryVCardProps);
                                }
                            }
                            return ("");
                        }
                    }
                    else
                    {
                        // Without comparing, the full card overwrites the main copy, which becomes
                        // the baseline for later compare runs.
                        string maincopyfull = this.localVcardFolder[id] + "\\" + contactBuildUid + ".vcf.outlook";

                        UTL_write_string_to_textfile(vcf.ToString(), maincopyfull);
                    }

                    return (vcf.ToString());
                }
            }
            catch (Exception)
            {
            }
            return ("");
        }

        /// <summary>
        /// Returns true when both files exist and match line by line. Pairs of differing lines are
        /// still accepted when both start with CREATED:, DTSTAMP:, LAST-MODIFIED:, REV:, X-GAPID:
        /// or UID:, and a differing line is accepted right after a pair of UID: lines. A missing
        /// file gives false.
        /// </summary>
        public bool SUPP_is_two_ics_the_same(string file1, string file2)
        {
            // first test (quick)
            if (File.Exists(file1) == false)
                return (false);

            if (File.Exists(file2) == false)
                return (false);

            // read file 1

            FileStream fs1 = File.OpenRead(file1);
            // The reader detects the encoding from a byte-order mark and otherwise reads UTF-8.
            // Both files pass through the same decoding, so the comparison is text to text.
            StreamReader sr1 = new StreamReader(fs1);
            string content1 = sr1.ReadToEnd();
            sr1.Close();
            fs1.Close();

            // read file 2

            FileStream fs2 = File.OpenRead(file2);
            StreamReader sr2 = new StreamReader(fs2);
            string content2 = sr2.ReadToEnd();
            sr2.Close();
            fs2.Close();

            // second test (quick)
            if (content1.Length != content2.Length)
                return (false);

            // lines by lines check
            string[] lines1 = content1.Split('\n');
            // The whole-content length check runs before any line is ignored, so ignored lines
            // must still have equal lengths. This holds for REV values made in the fixed
            // 20-character pattern and for GUID UIDs of 36 characters. Splitting on '\n' leaves
            // any '\r' on each line; that takes part in equality but not in StartsWith.
            string[] lines2 = content2.Split('\n');
            if (lines1.Length != lines2.Length)
                return (false);

            // These hold the previous pair of lines so that a difference in the line after two
            // UID: lines can be accepted.
            string previousLine1 = "";
            string previousLine2 = "";

            for (int c = 0; c < lines1.Length; c++)
            {
                bool rez = true;
                // Lines that are identical pass without the prefix tests. The prefixes only matter
                // when the texts differ.
                if (lines1[c] != lines2[c])
                {
                    rez = false;

                    // remove differences when time
                    if (lines1[c].StartsWith("CREATED:") && lines2[c].StartsWith("CREATED:"))
                        rez = true;
                    if (lines1[c].StartsWith("DTSTAMP:") && lines2[c].StartsWith("DTSTAMP:"))
                        rez = true;
                    if (lines1[c].StartsWith("LAST-MODIFIED:") && lines2[c].StartsWith("LAST-MODIFIED:"))
                        rez = true;
                    if (lines1[c].StartsWith("DTSTAMP:") && lines2[c].StartsWith("DTSTAMP:"))
                        rez = true;


                    if (lines1[c].StartsWith("REV:") && lines2[c].StartsWith("REV:"))
                        rez = true;

                    if (lines1[c].StartsWith("X-GAPID:") && lines2[c].StartsWith("X-GAPID:"))
                        rez = true;

                    if (lines1[c].StartsWith("UID:") && lines2[c].StartsWith("UID:"))
                        rez = true;

                    // This uses the previous pair, not the current one. A difference is therefore
                    // accepted on the line after two UID: lines, whatever that line starts with.
                    if (previousLine1.StartsWith("UID:") && previousLine2.StartsWith("UID:"))
                        rez = true;

                }

                previousLine1 = lines1[c];
                previousLine2 = lines2[c];

                // The first line that is not accepted ends the scan with false. Reaching the end
                // of the loop means every line matched or was accepted.
                if (rez == false)
                    return (false);
            }
            return (true);
        }

        /// <summary>
        /// Returns a VTIMEZONE block ending in CRLF for a tzid, or "" when the tzid is unknown or
        /// no block is found. The lookup in t2w is done on the uppercased tzid, so t2w keys must be
        /// uppercase.
        /// </summary>
        public string UTL_make_vtimezone_from_tzid(string tzido)
        {
            string rez = "";

            string tzidUpper = tzido.ToUpper();

            Microsoft.Office.Interop.Outlook.AppointmentItem appointment = null;


            try
            {
                // The scratch appointment is created before the lookup, so it exists even for an
                // unknown tzid. The finally block releases it on every path.
                appointment = this.OutlookApp.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olAppointmentItem) as Microsoft.Office.Interop.Outlook.AppointmentItem;

                if (t2w.ContainsKey(tzidUpper))
                {
                    string windowsZone = t2w[tzidUpper];
                    Microsoft.Office.Interop.Outlook.TimeZones timeZones = this.OutlookApp.TimeZones;
                    // The Outlook TimeZones collection is indexed by the Windows zone ID taken
                    // from t2w.
                    Microsoft.Office.Interop.Outlook.TimeZone timeZone = timeZones[windowsZone];
                    appointment.StartTimeZone = timeZone;
                    appointment.EndTimeZone = timeZone;
                    appointment.Subject = "TZID utility";

                    string icsfile = this.EcoFolder + "\\tzid.ics";
                    // Exporting the appointment as iCalendar makes Outlook write the zone
                    // definition. That definition is the source of the block copied below.
                    appointment.SaveAs(icsfile, Microsoft.Office.Interop.Outlook.OlSaveAsType.olICal);

                    // read file 

                    string content = "";
                    FileStream fs = File.OpenRead(icsfile);
                    StreamReader sr = new StreamReader(fs);
                    content = sr.ReadToEnd();
                    sr.Close();
                    fs.Close();
                    if (content.Length > 0)
                    {
                        // Lines from BEGIN:VTIMEZONE through END:VTIMEZONE, both included, are
                        // trimmed and joined with CRLF. Copying stops at the first END, so only
                        // one block is returned.
                        bool seen = false;

                        string[] lines1 = content.Split('\n');
                        foreach (string s in lines1)
                        {
                            string trimmedLine = s.Trim();

                            if (trimmedLine.StartsWith("BEGIN:VTIMEZONE"))
                            {
                                seen = true;
                            }

                            if (seen)
                                rez = rez + trimmedLine + "\r\n";

                            if (trimmedLine.StartsWith("END:VTIMEZONE"))
                                break;
                        }

                    }
                    // clean
                    FileInfo f = new FileInfo(icsfile);
                    // The scratch .ics file has a fixed name in EcoFolder and is deleted after
                    // reading, so each call writes it afresh.
                    if (f.Exists)
                        f.Delete();

                    // fix for timezone corruption in exchange when converting to caldav/ical
                    if ((windowsZone.ToUpper() == "WEST ASIA STANDARD TIME") || (windowsZone.ToUpper() == "EKATERINBURG STANDARD TIME"))
                    {
                        // Clearing the result makes these two zones use the fixed +0500 block
                        // further down, instead of the one Outlook exported.
                        rez = "";
                    }
                    // The built-in blocks are used only when nothing was extracted or the result
                    // was cleared. A zone not listed here leaves the result as "".
                    if (rez == "")
                    {
                        string windowsZoneUpper = windowsZone.ToUpper();
                        if (windowsZoneUpper == "CHINA STANDARD TIME")
                        {
                            // Fixed-offset zones have a single STANDARD part with equal
                            // TZOFFSETFROM and TZOFFSETTO (+0800 here) and no RRULE.
                            rez = "BEGIN:VTIMEZONE\r\nTZID:China Standard Time\r\nBEGIN:STANDARD\r\nDTSTART:16010101T000000\r\nTZOFFSETFROM:+0800\r\nTZOFFSETTO:+0800\r\nEND:STANDARD\r\nEND:VTIMEZONE\r\n";
                        }
                        else if (windowsZoneUpper == "CENTRAL EUROPE STANDARD TIME")
                        {
                            // European-style rule: daylight starts on the last Sunday of March
                            // (BYDAY=-1SU;BYMONTH=3) going from +0100 to +0200, and standard time
                            // returns on the last Sunday of October going from +0200 to +0100.
                            rez = "BEGIN:VTIMEZONE\r\nTZID:Central Europe Standard Time\r\nBEGIN:STANDARD\r\nDTSTART:16011028T030000\r\nRRULE:FREQ=YEARLY;BYDAY=-1SU;BYMONTH=10\r\nTZOFFSETFROM:+0200\r\nTZOFFSETTO:+0100\r\nEND:STANDARD\r\nBEGIN:DAYLIGHT\r\nDTSTART:16010325T020000\r\nRRULE:FREQ=YEARLY;BYDAY=-1SU;BYMONTH=3\r\nTZOFFSETFROM:+0100\r\nTZOFFSETTO:+0200\r\nEND:DAYLIGHT\r\nEND:VTIMEZONE\r\n";
                        }
                        else if (windowsZoneUpper == "CENTRAL EUROPEAN STANDARD TIME")
                        {
                            rez = "BEGIN:VTIMEZONE\r\nTZID:Central European Standard Time\r\nBEGIN:STANDARD\r\nDTSTART:16011028T030000\r\nRRULE:FREQ=YEARLY;BYDAY=-1SU;BYMONTH=10\r\nTZOFFSETFROM:+0200\r\nTZOFFSETTO:+0100\r\nEND:STANDARD\r\nBEGIN:DAYLIGHT\r\nDTSTART:16010325T020000\r\nRRULE:FREQ=YEARLY;BYDAY=-1SU;BYMONTH=3\r\nTZOFFSETFROM:+0100\r\nTZOFFSETTO:+0200\r\nEND:DAYLIGHT\r\nEND:VTIMEZONE\r\n";
                        }
                        else if (windowsZoneUpper == "ROMANCE STANDARD TIME")
                        {
                            rez = "BEGIN:VTIMEZONE\r\nTZID:Romance Standard Time\r\nBEGIN:STANDARD\r\nDTSTART:16011028T030000\r\nRRULE:FREQ=YEARLY;BYDAY=-1SU;BYMONTH=10\r\nTZOFFSETFROM:+0200\r\nTZOFFSETTO:+0100\r\nEND:STANDARD\r\nBEGIN:DAYLIGHT\r\nDTSTART:16010325T020000\r\nRRULE:FREQ=YEARLY;BYDAY=-1SU;BYMONTH=3\r\nTZOFFSETFROM:+0100\r\nTZOFFSETTO:+0200\r\nEND:DAYLIGHT\r\nEND:VTIMEZONE\r\n";
                        }
                        else if (windowsZoneUpper == "TAIPEI STANDARD TIME")
                        {
                            rez = "BEGIN:VTIMEZONE\r\nTZID:Taipei Standard Time\r\nBEGIN:STANDARD\r\nDTSTART:16010101T000000\r\nTZOFFSETFROM:+0800\r\nTZOFFSETTO:+0800\r\nEND:STANDARD\r\nEND:VTIMEZONE\r\n";
                        }
                        else if (windowsZoneUpper == "ARABIAN STANDARD TIME")
                        {
                            rez = "BEGIN:VTIMEZONE\r\nTZID:Arabian Standard Time\r\nBEGIN:STANDARD\r\nDTSTART:16010101T000000\r\nTZOFFSETFROM:+0400\r\nTZOFFSETTO:+0400\r\nEND:STANDARD\r\nEND:VTIMEZONE\r\n";
                        }
                        else if (windowsZoneUpper == "ATLANTIC STANDARD TIME")
                        {
                            // North American-style rule: daylight starts on the second Sunday of
                            // March (2SU) and ends on the first Sunday of November (1SU), at 02:00
                            // local time. Here the offset moves between -0400 and -0300.
                            rez = "BEGIN:VTIMEZONE\r\nTZID:Atlantic Standard Time\r\nBEGIN:STANDARD\r\nDTSTART:16011104T020000\r\nRRULE:FREQ=YEARLY;BYDAY=1SU;BYMONTH=11\r\nTZOFFSETFROM:-0300\r\nTZOFFSETTO:-0400\r\nEND:STANDARD\r\nBEGIN:DAYLIGHT\r\nDTSTART:16010311T020000\r\nRRULE:FREQ=YEARLY;BYDAY=2SU;BYMONTH=3\r\nTZOFFSETFROM:-0400\r\nTZOFFSETTO:-0300\r\nEND:DAYLIGHT\r\nEND:VTIMEZONE\r\n";
                        }
                        else if (windowsZoneUpper == "CENTRAL STANDARD TIME")
                        {
                            rez = "BEGIN:VTIMEZONE\r\nTZID:Central Standard Time\r\nBEGIN:STANDARD\r\nDTSTART:16011104T020000\r\nRRULE:FREQ=YEARLY;BYDAY=1SU;BYMONTH=11\r\nTZOFFSETFROM:-0500\r\nTZOFFSETTO:-0600\r\nEND:STANDARD\r\nBEGIN:DAYLIGHT\r\nDTSTART:16010311T020000\r\nRRULE:FREQ=YEARLY;BYDAY=2SU;BYMONTH=3\r\nTZOFFSETFROM:-0600\r\nTZOFFSETTO:-0500\r\nEND:DAYLIGHT\r\nEND:VTIMEZONE\r\n";
                        }
                        else if (windowsZoneUpper == "E. EUROPE STANDARD TIME")
                        {
                            rez = "BEGIN:VTIMEZONE\r\nTZID:E. Europe Standard Time\r\nBEGIN:STANDARD\r\nDTSTART:16011028T030000\r\nRRULE:FREQ=YEARLY;BYDAY=-1SU;BYMONTH=10\r\nTZOFFSETFROM:+0300\r\nTZOFFSETTO:+0200\r\nEND:STANDARD\r\nBEGIN:DAYLIGHT\r\nDTSTART:16010325T020000\r\nRRULE:FREQ=YEARLY;BYDAY=-1SU;BYMONTH=3\r\nTZOFFSETFROM:+0200\r\nTZOFFSETTO:+0300\r\nEND:DAYLIGHT\r\nEND:VTIMEZONE\r\n";
                        }
                        else if (windowsZoneUpper == "EASTERN STANDARD TIME")
                        {
                            rez = "BEGIN:VTIMEZONE\r\nTZID:Eastern Standard Time\r\nBEGIN:STANDARD\r\nDTSTART:16011104T020000\r\nRRULE:FREQ=YEARLY;BYDAY=1SU;BYMONTH=11\r\nTZOFFSETFROM:-0400\r\nTZOFFSETTO:-0500\r\nEND:STANDARD\r\nBEGIN:DAYLIGHT\r\nDTSTART:16010311T020000\r\nRRULE:FREQ=YEARLY;BYDAY=2SU;BYMONTH=3\r\nTZOFFSETFROM:-0500\r\nTZOFFSETTO:-0400\r\nEND:DAYLIGHT\r\nEND:VTIMEZONE\r\n";
                        }
                        else if (windowsZoneUpper == "KOREA STANDARD TIME")
                        {
                            rez = "BEGIN:VTIMEZONE\r\nTZID:Korea Standard Time\r\nBEGIN:STANDARD\r\nDTSTART:16010101T000000\r\nTZOFFSETFROM:+0900\r\nTZOFFSETTO:+0900\r\nEND:STANDARD\r\nEND:VTIMEZONE\r\n";
                        }
                        else if (windowsZoneUpper == "MOUNTAIN STANDARD TIME")
                        {
                            rez = "BEGIN:VTIMEZONE\r\nTZID:Mountain Standard Time\r\nBEGIN:STANDARD\r\nDTSTART:16011104T020000\r\nRRULE:FREQ=YEARLY;BYDAY=1SU;BYMONTH=11\r\nTZOFFSETFROM:-0600\r\nTZOFFSETTO:-0700\r\nEND:STANDARD\r\nBEGIN:DAYLIGHT\r\nDTSTART:16010311T020000\r\nRRULE:FREQ=YEARLY;BYDAY=2SU;BYMONTH=3\r\nTZOFFSETFROM:-0700\r\nTZOFFSETTO:-0600\r\nEND:DAYLIGHT\r\nEND:VTIMEZONE\r\n";
                        }
                        else if (windowsZoneUpper == "PACIFIC STANDARD TIME")
                        {
                            rez = "BEGIN:VTIMEZONE\r\nTZID:Pacific Standard Time\r\nBEGIN:STANDARD\r\nDTSTART:16011104T020000\r\nRRULE:FREQ=YEARLY;BYDAY=1SU;BYMONTH=11\r\nTZOFFSETFROM:-0700\r\nTZOFFSETTO:-0800\r\nEND:STANDARD\r\nBEGIN:DAYLIGHT\r\nDTSTART:16010311T020000\r\nRRULE:FREQ=YEARLY;BYDAY=2SU;BYMONTH=3\r\nTZOFFSETFROM:-0800\r\nTZOFFSETTO:-0700\r\nEND:DAYLIGHT\r\nEND:VTIMEZONE\r\n";
                        }
                        else if (windowsZoneUpper == "CENTRAL PACIFIC STANDARD TIME")
                        {
                            rez = "BEGIN:VTIMEZONE\r\nTZID:Central Pacific Standard Time\r\nBEGIN:STANDARD\r\nDTSTART:16010101T000000\r\nTZOFFSETFROM:+1100\r\nTZOFFSETTO:+1100\r\nEND:STANDARD\r\nEND:VTIMEZONE\r\n";
                        }
                        else if (windowsZoneUpper == "RUSSIAN STANDARD TIME")
                        {
                            rez = "BEGIN:VTIMEZONE\r\nTZID:Russian Standard Time\r\nBEGIN:STANDARD\r\nDTSTART:16010101T000000\r\nTZOFFSETFROM:+0300\r\nTZOFFSETTO:+0300\r\nEND:STANDARD\r\nEND:VTIMEZONE\r\n";
                        }
                        else if (windowsZoneUpper == "SE ASIA STANDARD TIME")
                        {
                            rez = "BEGIN:VTIMEZONE\r\nTZID:SE Asia Standard Time\r\nBEGIN:STANDARD\r\nDTSTART:16010101T000000\r\nTZOFFSETFROM:+0700\r\nTZOFFSETTO:+0700\r\nEND:STANDARD\r\nEND:VTIMEZONE\r\n";
                        }
                        else if (windowsZoneUpper == "AFGHANISTAN STANDARD TIME")
                        {
                            rez = "BEGIN:VTIMEZONE\r\nTZID:Afghanistan Standard Time\r\nBEGIN:STANDARD\r\nDTSTART:16010101T000000\r\nTZOFFSETFROM:+0430\r\nTZOFFSETTO:+0430\r\nEND:STANDARD\r\nEND:VTIMEZONE\r\n";
                        }
                        else if (windowsZoneUpper == "MYANMAR STANDARD TIME")
                        {
                            rez = "BEGIN:VTIMEZONE\r\nTZID:Myanmar Standard Time\r\nBEGIN:STANDARD\r\nDTSTART:16010101T000000\r\nTZOFFSETFROM:+0630\r\nTZOFFSETTO:+0630\r\nEND:STANDARD\r\nEND:VTIMEZONE\r\n";
                        }
                        else if (windowsZoneUpper == "IRAN STANDARD TIME")
                        {
                            // Iran's block changes on the third Saturday of March and the third
                            // Monday of September, at 23:59:59, moving between +0330 and +0430.
                            rez = "BEGIN:VTIMEZONE\r\nTZID:Iran Standard Time\r\nBEGIN:STANDARD\r\nDTSTART:16010917T235959\r\nRRULE:FREQ=YEARLY;BYDAY=3MO;BYMONTH=9\r\nTZOFFSETFROM:+0430\r\nTZOFFSETTO:+0330\r\nEND:STANDARD\r\nBEGIN:DAYLIGHT\r\nDTSTART:16010317T235959\r\nRRULE:FREQ=YEARLY;BYDAY=3SA;BYMONTH=3\r\nTZOFFSETFROM:+0330\r\nTZOFFSETTO:+0430\r\nEND:DAYLIGHT\r\nEND:VTIMEZONE\r\n";
                        }
                        else if (windowsZoneUpper == "FLE STANDARD TIME")
                        {
                            // Same last-Sunday rule as the other European blocks, but the change
                            // times are one hour later (04:00 and 03:00) and the offsets are +0200
                            // and +0300.
                            rez = "BEGIN:VTIMEZONE\r\nTZID:FLE Standard Time\r\nBEGIN:STANDARD\r\nDTSTART:16011028T040000\r\nRRULE:FREQ=YEARLY;BYDAY=-1SU;BYMONTH=10\r\nTZOFFSETFROM:+0300\r\nTZOFFSETTO:+0200\r\nEND:STANDARD\r\nBEGIN:DAYLIGHT\r\nDTSTART:16010325T030000\r\nRRULE:FREQ=YEARLY;BYDAY=-1SU;BYMONTH=3\r\nTZOFFSETFROM:+0200\r\nTZOFFSETTO:+0300\r\nEND:DAYLIGHT\r\nEND:VTIMEZONE\r\n";
                        }
                        else if (windowsZoneUpper == "TOKYO STANDARD TIME")
                        {
                            // From here on, the TZID uses a region/city name rather than the
                            // Windows zone name, so the block's TZID differs from windowsZone.
                            rez = "BEGIN:VTIMEZONE\r\nTZID:Asia/Tokyo\r\nBEGIN:STANDARD\r\nDTSTART:16010101T000000\r\nTZOFFSETFROM:+0900\r\nTZOFFSETTO:+0900\r\nEND:STANDARD\r\nEND:VTIMEZONE\r\n";
                        }
                        else if (windowsZoneUpper == "W. EUROPE STANDARD TIME")
                        {
                            rez = "BEGIN:VTIMEZONE\r\nTZID:Europe/Amsterdam\r\nBEGIN:STANDARD\r\nDTSTART:16011028T030000\r\nRRULE:FREQ=YEARLY;BYDAY=-1SU;BYMONTH=10\r\nTZOFFSETFROM:+0200\r\nTZOFFSETTO:+0100\r\nEND:STANDARD\r\nBEGIN:DAYLIGHT\r\nDTSTART:16010325T020000\r\nRRULE:FREQ=YEARLY;BYDAY=-1SU;BYMONTH=3\r\nTZOFFSETFROM:+0100\r\nTZOFFSETTO:+0200\r\nEND:DAYLIGHT\r\nEND:VTIMEZONE\r\n";
                        }
                        else if (windowsZoneUpper == "GMT STANDARD TIME")
                        {
                            // The London block writes UTC as -0000 in its offsets and switches at
                            // 01:00 and 02:00 local time.
                            rez = "BEGIN:VTIMEZONE\r\nTZID:Europe/London\r\nBEGIN:STANDARD\r\nDTSTART:16011028T020000\r\nRRULE:FREQ=YEARLY;BYDAY=-1SU;BYMONTH=10\r\nTZOFFSETFROM:+0100\r\nTZOFFSETTO:-0000\r\nEND:STANDARD\r\nBEGIN:DAYLIGHT\r\nDTSTART:16010325T010000\r\nRRULE:FREQ=YEARLY;BYDAY=-1SU;BYMONTH=3\r\nTZOFFSETFROM:-0000\r\nTZOFFSETTO:+0100\r\nEND:DAYLIGHT\r\nEND:VTIMEZONE\r\n";
                        }
                        else if ((windowsZoneUpper == "WEST ASIA STANDARD TIME") || (windowsZoneUpper == "EKATERINBURG STANDARD TIME"))
                        {
                            // This branch serves the two zones whose extracted block was cleared
                            // above, giving them a fixed +0500 with no daylight part.
                            rez = "BEGIN:VTIMEZONE\r\nTZID:Asia/Yekaterinburg\r\nBEGIN:STANDARD\r\nDTSTART:16010101T000000\r\nTZOFFSETFROM:+0500\r\nTZOFFSETTO:+0500\r\nEND:STANDARD\r\nEND:VTIMEZONE\r\n";
                        }

                    }

                    // Returning from inside the try still runs the finally block, so the
                    // appointment is released on this path too.
                    return (rez);
                }


            }
            finally
            {
                if (appointment != null)
                {
                    // Releases the COM wrapper for the scratch appointment. This code only exports
                    // it to a file with SaveAs.
                    Marshal.ReleaseComObject(appointment);
                }
            }


            // Reached only when the tzid has no entry in t2w.
            return ("");
        }

    }
}
