/*
 * Turns an Outlook appointment into iCalendar text for a CalDAV server by having Outlook export
 * the item to an .ics file and rewriting that export line by line. Per-item extension properties
 * are loaded from local storage and saved back through the SUPP_ vobjextension helpers. If a
 * previous stored copy of the event exists under localVeventFolder, it supplies the X- properties
 * and SEQUENCE to carry forward. The shared AptGAIDtoUID map ties Outlook global appointment IDs
 * to event UIDs across calls. For "item.change" calls, the fresh export is compared with an
 * archived export first, and any exception is logged and yields an empty string.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using AddinExpress.MSO;
using Microsoft.Office.Interop.Outlook;
using CardDav.Card;

namespace ZalraZo
{
    public partial class AddinModule : ADXAddinModule
    {
        /// <summary>
        /// Returns the event text ending in END:VCALENDAR, or an empty string when contact is null,
        /// when the checks below decide nothing is to be sent, or after an exception. id indexes
        /// every per-profile table used here (localVeventFolder, prefCalURL, prefGMAIL,
        /// prefAccount, caldavToBeChanged). callerid values "item.change", "item.add" and "browser"
        /// switch behaviour further down. allowChange gates each write of the extension store, and
        /// reqNewUID gives the event a fresh UID in the returned text only, not in the stored
        /// properties.
        /// </summary>
        public string UTL_make_vcalendar2_from_outlook_appointment(ref _AppointmentItem contact, bool allowChange, bool newRev, int id, bool loadExisting, string callerid, bool reqNewUID)
        {
            // sb only receives the rewritten export from the second pass; the catch block logs
            // whatever it holds when an exception stops the build.
            StringBuilder sb = new StringBuilder();
            // UID is reused below to hold whole file texts (first the stored copy, then Outlook's
            // export), not an identifier; the RECURRENCE-ID handling searches this text for RRULE.
            string UID = "";
            // Tzid_Foreign and Tzid_Native are filled from the last mapped VTIMEZONE TZID and are
            // later used to rewrite EXDATE lines; while both stay empty, EXDATE lines pass through
            // unchanged.
            string Tzid_Foreign = "";
            string Tzid_Native = "";
            bool outlook_alarm_valarm_section = false;
            bool vevent_sub_components_present = false;
            // no_organizer_exists marks a meeting protected as local: its ORGANIZER becomes
            // STATUS:CONFIRMED, its ATTENDEE lines are dropped and its SUMMARY gets a "Copy: "
            // prefix.
            bool no_organizer_exists = false;
            bool retValue = true;
            bool foundCreate = false;
            bool foundOrganizer = false;
            // server_meeting_status_conflict makes the extension properties be deleted right after
            // they are saved at the end of the build.
            bool server_meeting_status_conflict = false;
            // outlook_logging, together with the stored X-ECO-MEETING-STATUS and callerid, decides
            // the early empty returns made after the output is complete.
            bool outlook_logging = false;
            bool client_initiated_meeting_proposal = false;
            // event_instance_num counts VEVENT blocks in the export: 1 is the single event or
            // series master, 2 and up are exception instances, which get fewer rewrites.
            int event_instance_num = 0;

            Dictionary<string, string> vEvent_xprops_from_db = new Dictionary<string, string>();  // propertyName + ";" + piece[kkey] --> piece[kkey];piece[kkey+1]=xprop-value

            try
            {
                if (contact != null)
                {
                    if (loadExisting)
                    {
                        // retValue keeps the load result. A false value later makes an item.change
                        // call return empty and makes the temporary export be deleted.
                        retValue = SUPP_load_vobjextension_from_localfile(id, 1, contact.EntryID, ref vEvent_xprops_from_db, true);
                    }

                    // These three link the two passes. The first pass fills sequenceValue and
                    // eventXprops from the stored copy, and the second fills OtherXprops from
                    // Outlook's export and merges eventXprops into it.
                    int sequenceValue = 0;
                    string vevent_UID = "";
                    Dictionary<string, string> eventXprops = new Dictionary<string, string>();  // key = x-prop name, value = raw line of the stored event
                    Dictionary<string, string> OtherXprops = new Dictionary<string, string>();  // key = x-prop name:value

                    // An existing record supplies the UID. Otherwise a known GlobalAppointmentID
                    // reuses the UID mapped on an earlier call, and only when neither applies is a
                    // new upper-case GUID made.
                    if (loadExisting && vEvent_xprops_from_db.ContainsKey("UID"))
                    {
                        vevent_UID = vevent_UID.Replace("%3A", ":");
                        vevent_UID = vevent_UID.Replace("%2F", "/");
                        vevent_UID = vEvent_xprops_from_db["UID"];
                        // For an item change whose stored DAVNAME is already a key in
                        // caldavToBeChanged[id], nothing is exported and the empty string is
                        // returned at once.
                        if (callerid == "item.change" && vEvent_xprops_from_db.ContainsKey("DAVNAME") && caldavToBeChanged[id].ContainsKey(vEvent_xprops_from_db["DAVNAME"]))
                        { return ""; }
                    }
                    else
                    {
                        // AptGAIDtoUID is filled further down when a UID line is written. A later
                        // call for an item with the same GlobalAppointmentID therefore reuses that
                        // UID and is flagged as a client-initiated proposal, which keeps
                        // O2C-ADD-NONE from being set.
                        if ((contact.GlobalAppointmentID != null) && (AptGAIDtoUID.ContainsKey(contact.GlobalAppointmentID)))
                        {
                            client_initiated_meeting_proposal = true;
                            vevent_UID = AptGAIDtoUID[contact.GlobalAppointmentID];
                        }
                        else
                        {
                            vevent_UID = System.Guid.NewGuid().ToString().ToUpper();
                        }
                    }

                    // X-ECO-ITEM-STATUS records the kind of pending upload. A fresh item with
                    // newRev gets O2C-ADD-NONE; a loaded item with newRev gets O2C-CHG-NONE,
                    // unless this is an item.change whose load failed. Without newRev neither
                    // value is set.
                    if ((loadExisting == false) && (newRev == true))  // Outlook Addiin not initializing
                    {
                        if (client_initiated_meeting_proposal == false)
                        {
                            SUPP_addto_dictionary(ref vEvent_xprops_from_db, "X-ECO-ITEM-STATUS", "O2C-ADD-NONE");
                        }
                    }
                    else if (loadExisting == true)   // outlook 2nd sync or later
                    {
                        if (newRev == true)
                        {
                            if (!(callerid == "item.change") || (retValue))
                            {
                                SUPP_addto_dictionary(ref vEvent_xprops_from_db, "X-ECO-ITEM-STATUS", "O2C-CHG-NONE");
                            }
                        }
                    }

                    // A fresh record gets its UID and a DAVNAME made of the UID plus ".ics"; for
                    // UID ABC the DAVNAME is ABC.ics.
                    if ((loadExisting == false) && (!vEvent_xprops_from_db.ContainsKey("UID")))
                    {
                        SUPP_addto_dictionary(ref vEvent_xprops_from_db, "UID", vevent_UID, 0);
                        SUPP_addto_dictionary(ref vEvent_xprops_from_db, "DAVNAME", vevent_UID + ".ics", 0);
                    }

                    // The previous stored copy is looked for at localVeventFolder[id]\UID.ics.
                    // When it is missing, the first pass is skipped, so sequenceValue stays 0,
                    // foundCreate stays false and eventXprops stays empty.
                    string localFileFullPath = localVeventFolder[id] + @"\" + vevent_UID + ".ics";

                    if (File.Exists(localFileFullPath))
                    {
                        using (FileStream outlookICalObj = File.OpenRead(localFileFullPath))
                        using (StreamReader sr = new StreamReader(outlookICalObj))
                        {
                            UID = sr.ReadToEnd();
                            sr.Close();
                        }

                        int vcalendarFound = 0;
                        int i = 0;  // index for vobj_array
                        string Ver_Version = "2.0";
                        string firstLine = "";

                        List<string> vobj_array = new List<string>();
                        // Splitting on \n and trimming each line's end strips the \r of CRLF
                        // endings, along with any trailing blanks of a line.
                        foreach (var item in UID.Split('\n'))
                            vobj_array.Add(item.TrimEnd());
                        string line = vobj_array[i];

                        while ((line != null) && (line.ToUpper() != "BEGIN:VCALENDAR"))
                            line = vobj_array[i++];

                        line = vobj_array[i++];
                        // vstack holds the names of the components enclosing the current line,
                        // from BEGIN/END pairs, so later checks can tell VEVENT, VTIMEZONE and
                        // VALARM content apart.
                        Stack<string> vstack = new Stack<string>();

                        while ((line != null) && (line.ToUpper() != "END:VCALENDAR"))
                        {
                            // firstLine keeps only the first physical line of a property.
                            // eventXprops stores this value, so a folded X- property is carried
                            // over without its continuation lines.
                            firstLine = line;

                            // assuming the version number comes before BEGIN:VTIMEZONE
                            if (vcalendarFound == 0)
                            {
                                // Default vCalendar Version is 2.0 
                                // VERSION is OPTIONAL in vCalendar v2.0 but REQUIRED in v1.0
                                if (line.ToUpper() == "VERSION:1.0")
                                {
                                    Ver_Version = "1.0";
                                    vcalendarFound = 1;
                                }
                                if (line.ToUpper() == "VERSION:2.0")
                                {
                                    Ver_Version = "2.0";
                                    vcalendarFound = 1;
                                }
                            }

                            // Continuation lines, which start with a tab or space, are unfolded by
                            // dropping that first character and appending the rest. The loop
                            // leaves line on the next unprocessed line, so the outer loop reads
                            // ahead instead of advancing itself.
                            StringBuilder sb_temp = new StringBuilder();

                            sb_temp.Append(line);
                            line = vobj_array[i++];
                            while ((line != null) && (line.StartsWith("\t") || line.StartsWith(" ")))
                            {
                                sb_temp.Append(line.Substring(1));
                                line = vobj_array[i++];
                            }

                            string tline = sb_temp.ToString();

                            if ((Ver_Version == "2.0") || (Ver_Version == "1.0"))
                            {
                                Dictionary<string, string> propName_Params = new Dictionary<string, string>();  // key = propname:paramName
                                Dictionary<string, string> Param_Value = new Dictionary<string, string>();  // key = parmName; piece[1]

                                // A property is split at its first colon, except when the value
                                // holds more colons. ORGANIZER, ATTENDEE, DTSTART and DTEND split
                                // at the last colon, or at the colon before a trailing ":mailto:"
                                // so that the value keeps its mailto: prefix. For
                                // ORGANIZER;CN="A:B":mailto:x@y this gives the name part
                                // ORGANIZER;CN="A:B" and the value mailto:x@y.
                                string[] piece = tline.Split(new Char[] { ':' });
                                if (piece.Length > 2)
                                {
                                    if (piece[0].StartsWith("ORGANIZER") || piece[0].StartsWith("ATTENDEE") || piece[0].StartsWith("DTSTART") || piece[0].StartsWith("DTEND"))
                                    {
                                        int itemAt = 0;
                                        for (int kk = tline.Length - 1; kk >= 0; kk--)
                                        {
                                            itemAt = kk;
                                            if (tline[kk] == ':')
                                            {
                                                // The seven characters before the colon are compared
                                                // backwards, so only the lower-case text ":mailto"
                                                // matches; kk >= 7 keeps every index in range.
                                                if (kk >= 7 && tline[(kk - 1)] == 'o' && tline[(kk - 2)] == 't' && tline[(kk - 3)] == 'l' && tline[(kk - 4)] == 'i' && tline[(kk - 5)] == 'a' && tline[(kk - 6)] == 'm' && tline[(kk - 7)] == ':')
                                                {
                                                    itemAt = (kk - 7);
                                                    break;
                                                }

                                                break;
                                            }
                                        }

                                        piece[1] = tline.Substring(itemAt + 1);
                                        piece[0] = tline.Substring(0, itemAt);
                                    }
                                    else
                                    {
                                        piece[1] = tline.Substring(piece[0].Length + 1);
                                    }
                                }

                                // The name part is split on semicolons. pr[0] gets the upper-cased
                                // property name and pr[1] to pr[7] the upper-cased parameters.
                                // Param_Value keeps each NAME=value parameter with its original
                                // value, and the first occurrence wins.
                                string[] pProps = piece[0].Split(new Char[] { ';' });
                                string[] pr = new string[8];  // 0=propName, 1=param1, 2=param2, 3=param3, 4=param4, 5=param5, 6=param6, 7=param7

                                for (int kkey = 0; kkey < pProps.Length; kkey++)
                                {
                                    if (kkey == 8)
                                        break;   // occassionally, (apple bug) there are TZID= referenced/occuring twice, so neccessary to break out or it will crash
                                    pr[kkey] = pProps[kkey].ToUpper();
                                    if (kkey > 0)
                                    {
                                        if (!propName_Params.ContainsKey(pr[kkey]))
                                        {
                                            propName_Params.Add(pr[kkey], "");
                                        }

                                        string[] p = pProps[kkey].Split(new Char[] { '=' });  // 0=name, 1=value
                                        if (p.Length == 2)
                                        {
                                            if (!Param_Value.ContainsKey(p[0].ToUpper()))
                                            {
                                                Param_Value.Add(p[0].ToUpper(), p[1]);
                                            }
                                        }
                                    }
                                }

                                // A grouped name such as ITEM1.SUMMARY is reduced to SUMMARY, so
                                // grouped properties are handled like plain ones.
                                string[] innerP = pr[0].Split(new Char[] { '.' });
                                if (innerP.Length == 2)
                                {
                                    if (innerP[0].Substring(0, 4) == "ITEM")
                                    {
                                        pr[0] = innerP[1];
                                    }
                                }

                                // BEGIN pushes the component name and END pops the top entry
                                // without checking its name, so vstack mirrors nesting such as
                                // VCALENDAR, VEVENT, VALARM.
                                if (pr[0] == "BEGIN")
                                {
                                    if (piece[1].Length > 0)
                                    {
                                        vstack.Push(piece[1]);   // vevent
                                    }
                                }

                                if (pr[0] == "END")
                                {
                                    if (piece[1].Length > 0)
                                    {
                                        vstack.Pop();  // vevent
                                    }
                                }

                                // Only properties placed directly in a VEVENT of the stored copy
                                // are harvested, not those inside its VTIMEZONE or VALARM. X-
                                // properties other than X-GAPID go to eventXprops once per name,
                                // SEQUENCE sets the next sequence number, and CREATED is noted so
                                // that no second CREATED is made up later.
                                if ((!vstack.Contains("VTIMEZONE")) && (vstack.Contains("VEVENT")) && (!vstack.Contains("VALARM")))
                                {
                                    if (pr[0].StartsWith("X-"))
                                    {
                                        if ((pr[0] != "X-GAPID") && (!eventXprops.ContainsKey(pr[0])))
                                        {
                                            eventXprops.Add(pr[0], firstLine);
                                        }
                                    }
                                    else
                                    {
                                        if (pr[0] == "SEQUENCE")
                                        {
                                            try
                                            {
                                                // SEQUENCE:3 in the stored copy gives sequenceValue
                                                // 4 in the output. A value int.Parse rejects is
                                                // ignored and leaves the earlier value.
                                                sequenceValue = int.Parse(piece[1]) + 1;
                                            }
                                            catch (System.Exception) { }
                                        }
                                        else if (pr[0] == "CREATED")
                                        {
                                            foundCreate = true;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // For an item change, Outlook's export is written to UID.ics.outlook.last and
                    // compared with the archived UID.ics.outlook; the second pass reads whichever
                    // file ends up at localFileFullPath.
                    if (callerid == "item.change")
                    {
                        bool haveChanged = false;
                        if (!retValue)   // Outlook 2nd & higher sync
                        {
                            return "";
                        }

                        // The pending status is persisted before the comparison, so it is stored
                        // even when the comparison below ends the call early.
                        if (vEvent_xprops_from_db.ContainsKey("X-ECO-ITEM-STATUS"))  // regardless means ics file needs creation or update
                        {
                            if (allowChange)
                            {
                                SUPP_dump_vobjextension_to_localfile(id
                                                                    , 1
                                                                    , contact.EntryID
                                                                    , ref vEvent_xprops_from_db);
                            }
                        }

                        string active_file = localVeventFolder[id] + @"\" + vevent_UID + ".ics.outlook.last";
                        string arch_file = localVeventFolder[id] + @"\" + vevent_UID + ".ics.outlook";
                        // No archived copy yet: save the Outlook item as the archive
                        if (!File.Exists(arch_file))
                        {
                            try
                            {
                                // With no archive yet, the fresh export itself becomes the archive
                                // and is the file processed below; a failed SaveAs is swallowed
                                // here.
                                contact.SaveAs(arch_file, OlSaveAsType.olICal);
                                localFileFullPath = arch_file;
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                        else
                        {
                            // lastModificationError makes a failed SaveAs of the active copy skip
                            // both the comparison and the archive replacement.
                            bool lastModificationError = false;
                            try
                            {
                                contact.SaveAs(active_file, OlSaveAsType.olICal);  // regardless for active
                            }
                            catch (System.Exception)
                            {
                                lastModificationError = true;
                            }
                            if (!lastModificationError)
                            {
                                // haveChanged holds SUPP_is_two_ics_the_same's result. When that
                                // is true, the new export is discarded, a pending O2C-CHG-NONE is
                                // withdrawn, and the call ends with an empty string.
                                haveChanged = SUPP_is_two_ics_the_same(active_file, arch_file);

                                if (haveChanged)
                                {
                                    if (File.Exists(active_file))
                                    {
                                        File.Delete(active_file);
                                    }

                                    if ((vEvent_xprops_from_db.ContainsKey("X-ECO-ITEM-STATUS")) && (vEvent_xprops_from_db.ContainsKey("DAVNAME")))
                                    {
                                        if (vEvent_xprops_from_db["X-ECO-ITEM-STATUS"] == "O2C-CHG-NONE")
                                        {
                                            // No actual changes to item -> item was just opened?  Outlook save event touch event?
                                            vEvent_xprops_from_db.Remove("X-ECO-ITEM-STATUS");
                                            if (allowChange)
                                            {
                                                SUPP_dump_vobjextension_to_localfile(id
                                                                                    , 1
                                                                                    , contact.EntryID
                                                                                    , ref vEvent_xprops_from_db);
                                            }
                                        }
                                    }
                                    return "";
                                }
                                else
                                {
                                    // Otherwise the new export replaces the archive, so the next
                                    // change is compared against this version, and it becomes the
                                    // file processed below.
                                    if (File.Exists(arch_file))
                                    {
                                        File.Delete(arch_file);
                                    }
                                    if (File.Exists(active_file))
                                    {
                                        File.Move(active_file, arch_file);
                                        localFileFullPath = arch_file;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Every other caller exports afresh to UID.ics.outlook, overwriting any
                        // earlier file; a SaveAs failure here goes to the outer catch.
                        localFileFullPath = localVeventFolder[id] + @"\" + vevent_UID + ".ics.outlook";
                        contact.SaveAs(localFileFullPath, OlSaveAsType.olICal);
                    }

                    // If no export file exists at this point, the method falls through to the
                    // final empty return.
                    if (File.Exists(localFileFullPath))
                    {
                        using (FileStream outlookICalObj = File.OpenRead(localFileFullPath))
                        using (StreamReader sr = new StreamReader(outlookICalObj))
                        {
                            UID = sr.ReadToEnd();
                            sr.Close();
                        }

                        int vcalendarFound = 0;
                        int i = 0;  // index for vobj_array
                        string Ver_Version = "2.0";
                        string line = "";
                        string extraLine = "";

                        List<string> vobj_array = new List<string>();
                        foreach (var item in UID.Split('\n'))
                            vobj_array.Add(item.TrimEnd());
                        line = vobj_array[i];

                        while ((line != null) && (line.ToUpper() != "BEGIN:VCALENDAR"))
                            line = vobj_array[i++];

                        line = vobj_array[i++];
                        Stack<string> vstack = new Stack<string>();
                        // vevent_has_uid_elem limits the X-GAPID line to the first UID line, and
                        // seriesUidLine fixes the single UID line that every VEVENT of the output
                        // carries.
                        bool vevent_has_uid_elem = false;
                        string seriesUidLine = null;

                        // ATTENDEE / ORGANIZER on Google Calendar means it a Meeting, so don't change via outlook - so set Organizer = null

                        if (contact.Organizer != null)  // Some Outlook Appointment are DESIGNED to have Organizer OF the NULL value
                        {
                            // The export is parsed again through vCard.ParseIcsFromString to reach
                            // its Organizer and its AttendeeData0, AttendeeData1, … entries; the
                            // attendee scan stops at the first missing index.
                            vCard ics_obj_tmp = new vCard();
                            ics_obj_tmp.ParseIcsFromString(UID);

                            if (ics_obj_tmp.ContactItem.ContainsKey("Organizer"))
                            {
                                // localUser is prefGMAIL[id] when that is set, otherwise
                                // prefAccount[id], lower-cased to match the lower-cased attendee
                                // addresses.
                                string localUser = prefAccount[id].ToLower();
                                string eventSource = ics_obj_tmp.ContactItem["Organizer"].ToLower();
                                if (eventSource.StartsWith("mailto:")) { eventSource = eventSource.Substring(7); }
                                if (prefGMAIL[id] != "") { localUser = prefGMAIL[id].ToLower(); }
                                if (eventSource != "")
                                {
                                    {
                                        // Only attendee values starting with mailto: are
                                        // collected, lower-cased and without that prefix.
                                        Dictionary<string, string> attendeeEmails = new Dictionary<string, string>();
                                        int attendeeIndex = 0;
                                        string otagName = "AttendeeData" + attendeeIndex.ToString();
                                        while (ics_obj_tmp.ContactItem.ContainsKey(otagName))
                                        {
                                            string attendeeEmail = ics_obj_tmp.ContactItem[otagName].ToLower();  // foreach attendee in
                                            if (attendeeEmail.StartsWith("mailto:"))
                                            {
                                                attendeeEmail = attendeeEmail.Substring(7);
                                                SUPP_addto_dictionary(ref attendeeEmails, attendeeEmail, "");
                                            }
                                            attendeeIndex++;
                                            otagName = "AttendeeData" + attendeeIndex.ToString();
                                        }
                                        // Any mailto attendee marks the item as a protected local
                                        // meeting in the stored properties and turns on the
                                        // organizer and attendee suppression below. If the local
                                        // user is among the attendees and isGoogleAPI accepts
                                        // prefCalURL[id], outlook_logging is set, and on item.add
                                        // server_meeting_status_conflict is set too.
                                        if (attendeeEmails.Count > 0)
                                        {
                                            SUPP_addto_dictionary(ref vEvent_xprops_from_db, "X-ECO-MEETING-STATUS", "PROTECT-LOCAL-MEETING");
                                            no_organizer_exists = true;
                                            if (attendeeEmails.ContainsKey(localUser))
                                            {
                                                if (isGoogleAPI(prefCalURL[id]))  // protect a google meeting status changed to local meeting for the duration of a sync
                                                {
                                                    if (callerid == "item.add")
                                                    {
                                                        server_meeting_status_conflict = true;
                                                    }
                                                    outlook_logging = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // The stored status also counts. An item already protected as a local
                        // meeting gets the suppression on item.add even when Organizer is null in
                        // this call. A cloud-protected item on item.change sets outlook_logging
                        // for the early return at the end.
                        if (vEvent_xprops_from_db.ContainsKey("X-ECO-MEETING-STATUS") && vEvent_xprops_from_db["X-ECO-MEETING-STATUS"] == "PROTECT-LOCAL-MEETING")
                        {
                            if (callerid == "item.add")  // IMPORTANT !!
                            {
                                no_organizer_exists = true;  // MAkE SURE NOT TO ADD /CHANGE ORGANIZER
                            }
                        }

                        if ((vEvent_xprops_from_db.ContainsKey("X-ECO-MEETING-STATUS"))
                            && (vEvent_xprops_from_db["X-ECO-MEETING-STATUS"] == "PROTECT-CLOUD-MEETING")
                            && (callerid == "item.change"))
                        {
                            outlook_logging = true;
                        }

                        // Second pass over Outlook's own export. Each unfolded line is kept,
                        // rewritten or blanked (tline), and may be followed by one extra line
                        // (extraLine).
                        while ((line != null) && (line.ToUpper() != "END:VCALENDAR"))
                        {
                            if (vcalendarFound == 0)
                            {
                                // Default vCalendar Version is 2.0 
                                // VERSION is OPTIONAL in vCalendar v2.0 but REQUIRED in v1.0
                                if (line.ToUpper() == "VERSION:1.0")
                                {
                                    Ver_Version = "1.0";
                                    vcalendarFound = 1;
                                }
                                if (line.ToUpper() == "VERSION:2.0")
                                {
                                    Ver_Version = "2.0";
                                    vcalendarFound = 1;
                                }
                            }

                            StringBuilder sb_temp = new StringBuilder();

                            sb_temp.Append(line);
                            line = vobj_array[i++];
                            while ((line != null) && (line.StartsWith("\t") || line.StartsWith(" ")))
                            {
                                sb_temp.Append(line.Substring(1));
                                line = vobj_array[i++];
                            }

                            string tline = sb_temp.ToString();

                            if ((Ver_Version == "2.0") || (Ver_Version == "1.0"))
                            {
                                Dictionary<string, string> propName_Params = new Dictionary<string, string>();  // key = propname:paramName
                                Dictionary<string, string> Param_Value = new Dictionary<string, string>();  // key = parmName; piece[1]

                                // The line is parsed exactly as in the first pass, so name,
                                // parameters and value follow the same split rules.
                                string[] piece = tline.Split(new Char[] { ':' });
                                if (piece.Length > 2)
                                {
                                    if (piece[0].StartsWith("ORGANIZER") || piece[0].StartsWith("ATTENDEE") || piece[0].StartsWith("DTSTART") || piece[0].StartsWith("DTEND"))
                                    {
                                        int itemAt = 0;
                                        for (int kk = tline.Length - 1; kk >= 0; kk--)
                                        {
                                            itemAt = kk;
                                            if (tline[kk] == ':')
                                            {
                                                if (kk >= 7 && tline[(kk - 1)] == 'o' && tline[(kk - 2)] == 't' && tline[(kk - 3)] == 'l' && tline[(kk - 4)] == 'i' && tline[(kk - 5)] == 'a' && tline[(kk - 6)] == 'm' && tline[(kk - 7)] == ':')
                                                {
                                                    itemAt = (kk - 7);
                                                    break;
                                                }

                                                break;
                                            }
                                        }

                                        piece[1] = tline.Substring(itemAt + 1);
                                        piece[0] = tline.Substring(0, itemAt);
                                    }
                                    else
                                    {
                                        piece[1] = tline.Substring(piece[0].Length + 1);
                                    }
                                }

                                string[] pProps = piece[0].Split(new Char[] { ';' });
                                string[] pr = new string[8];  // 0=propName, 1=param1, 2=param2, 3=param3, 4=param4, 5=param5, 6=param6, 7=param7

                                for (int kkey = 0; kkey < pProps.Length; kkey++)
                                {
                                    if (kkey == 8)
                                        break;   // occassionally, (apple bug) there are TZID= referenced/occuring twice, so neccessary to break out or it will crash
                                    pr[kkey] = pProps[kkey].ToUpper();
                                    if (kkey > 0)
                                    {
                                        if (!propName_Params.ContainsKey(pr[kkey]))
                                        {
                                            propName_Params.Add(pr[kkey], "");
                                        }

                                        string[] p = pProps[kkey].Split(new Char[] { '=' });  // 0=name, 1=value
                                        if (p.Length == 2)
                                        {
                                            if (!Param_Value.ContainsKey(p[0].ToUpper()))
                                            {
                                                Param_Value.Add(p[0].ToUpper(), p[1]);
                                            }
                                        }
                                    }
                                }

                                string[] innerP = pr[0].Split(new Char[] { '.' });
                                if (innerP.Length == 2)
                                {
                                    if (innerP[0].Substring(0, 4) == "ITEM")
                                    {
                                        pr[0] = innerP[1];
                                    }
                                }

                                // Each BEGIN:VEVENT starts a new instance: the alarm and SUMMARY
                                // flags are reset, and event_instance_num becomes 1 for the first
                                // VEVENT, 2 for the first exception, and so on.
                                if (pr[0] == "BEGIN")
                                {
                                    if (piece[1].Length > 0)
                                    {
                                        vstack.Push(piece[1]);   // vevent
                                        if (piece[1] == "VEVENT")
                                        {
                                            outlook_alarm_valarm_section = false;   // Used to replace Outlook/Exchange VALARM settings with server specific
                                            vevent_sub_components_present = false;
                                            event_instance_num++;
                                        }
                                        if (piece[1] == "VALARM")
                                        {
                                            outlook_alarm_valarm_section = true;   // Used to replace Outlook/Exchange VALARM settings with server specific
                                        }
                                    }
                                }

                                if (pr[0] == "END")
                                {
                                    if (piece[1].Length > 0)
                                    {
                                        string vcomponent = vstack.Pop();  // vevent
                                        if (vcomponent == "VEVENT")
                                        {
                                            // These additions are written before the END:VEVENT
                                            // line, which is emitted only after this block. A
                                            // first instance with ReminderSet but no VALARM of its
                                            // own gets one built from ReminderMinutesBeforeStart;
                                            // 15 minutes gives TRIGGER:-PT15M. The stored
                                            // REMINDER_ACTION and REMINDER_ATTENDEE are used when
                                            // isGoogleAPI accepts the URL, and ACTION:DISPLAY
                                            // otherwise.
                                            if ((event_instance_num <= 1) && (!outlook_alarm_valarm_section) && (contact.ReminderSet))
                                            {
                                                if (isGoogleAPI(prefCalURL[id]) && vEvent_xprops_from_db.ContainsKey("REMINDER_ATTENDEE") && vEvent_xprops_from_db.ContainsKey("REMINDER_ACTION"))
                                                {
                                                    sb.Append("BEGIN:VALARM\r\nACTION:" + vEvent_xprops_from_db["REMINDER_ACTION"] + "\r\nATTENDEE:" + vEvent_xprops_from_db["REMINDER_ATTENDEE"] + "\r\nDESCRIPTION:Reminder\r\nTRIGGER:-PT" + contact.ReminderMinutesBeforeStart + "M\r\nEND:VALARM\r\n");
                                                }
                                                else
                                                {
                                                    sb.Append("BEGIN:VALARM\r\nACTION:DISPLAY\r\nDESCRIPTION:Reminder\r\nTRIGGER:-PT" + contact.ReminderMinutesBeforeStart + "M\r\nEND:VALARM\r\n");
                                                }
                                            }
                                            // An exception instance whose export had no SUMMARY
                                            // gets the item's Subject as its SUMMARY.
                                            if ((event_instance_num > 1) && (!vevent_sub_components_present) && (contact.Subject != null))
                                            {
                                                sb.AppendFormat("SUMMARY:{0}\r\n", SUPP_vcal_escape(contact.Subject));
                                            }

                                            // X- properties harvested from the stored copy are
                                            // appended at each END:VEVENT unless the same name
                                            // already appeared in this export, so stored
                                            // extensions survive without duplicating Outlook's
                                            // own. OtherXprops grows across instances, so a name
                                            // seen in the first VEVENT is also skipped later.
                                            // X-YAHOO-USER-STATUS lines are left out when
                                            // isYahooAPI accepts the URL.
                                            foreach (KeyValuePair<string, string> pair in eventXprops)
                                            {
                                                if (OtherXprops.ContainsKey(pair.Key) == false)   // must come uniquely from outlook
                                                {
                                                    if (pair.Value.Length > 0)
                                                    {
                                                        if (!(isYahooAPI(prefCalURL[id]) && pair.Value.StartsWith("X-YAHOO-USER-STATUS")))   // yahoo crash if not removed
                                                        {
                                                            sb.AppendFormat("{0}\r\n", pair.Value);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (pr[0] == ("X-MICROSOFT-CDO-BUSYSTATUS"))
                                {
                                    // For a URL isYahooAPI accepts, the busy status keeps its
                                    // value under the name X-YAHOO-USER-STATUS.
                                    if (isYahooAPI(prefCalURL[id]))
                                    {
                                        tline = tline.Replace("X-MICROSOFT-CDO-BUSYSTATUS", "X-YAHOO-USER-STATUS");
                                    }
                                }
                                else if (pr[0] == "METHOD" || pr[0] == "X-MS-OLK-FORCEINSPECTOROPEN" || pr[0] == "X-ALT-DESC" || pr[0] == "X-GAPID" 
                                    || pr[0] == "X-MICROSOFT-DISALLOW-COUNTER" || pr[0] == "X-MS-OLK-AUTOFILLLOCATION" || pr[0] == "X-MS-OLK-CONFTYPE")
                                {
                                    // X-ALT-DESC and friends in some cases, make it very difficult to correctly create a CAL-DAV item (data) in the server
                                    // X-GAPID was necessitated by similar otherwise sourceless x-props created and associated with Global Object ID by OUTLOOK
                                    tline = "";  // <-- *** KLUDGE ALERT ***
                                }

                                // Inside a VTIMEZONE only TZID is rewritten. The export's zone
                                // name is looked up in w2t, directly or after
                                // UTL_get_best_olson_tzid_match. The mapped value replaces the
                                // line only when it contains a slash, and Tzid_Foreign and
                                // Tzid_Native keep the pair for later EXDATE lines.
                                if (vstack.Contains("VTIMEZONE"))
                                {
                                    if ((pr[0] == "TZID") && (piece.Length >= 2))
                                    {
                                        string ownTZID = piece[1];

                                        if (!w2t.ContainsKey(ownTZID))
                                        {
                                            ownTZID = UTL_get_best_olson_tzid_match(piece[1]);
                                        }

                                        if (w2t.ContainsKey(ownTZID))
                                        {
                                            string OlsonTZID = w2t[ownTZID];
                                            Tzid_Foreign = ownTZID;
                                            Tzid_Native = OlsonTZID;

                                            // A stored X-CLOUD-TZID wins when t2w maps it back to
                                            // this same export zone name, and its stored spelling
                                            // is then used. For X-CLOUD-TZID A/B_C, the key A/B_C
                                            // is tried first and then A/B C.
                                            string cloudTZID = "";
                                            if (vEvent_xprops_from_db.ContainsKey("X-CLOUD-TZID"))
                                            {
                                                if (t2w.ContainsKey(vEvent_xprops_from_db["X-CLOUD-TZID"].ToUpper()))
                                                {
                                                    cloudTZID = vEvent_xprops_from_db["X-CLOUD-TZID"].ToUpper();
                                                }
                                                else if (t2w.ContainsKey(vEvent_xprops_from_db["X-CLOUD-TZID"].ToUpper().Replace("_", " ")))
                                                {
                                                    cloudTZID = vEvent_xprops_from_db["X-CLOUD-TZID"].ToUpper().Replace("_", " ");
                                                }
                                            }

                                            if ((cloudTZID != "") && (t2w.ContainsKey(cloudTZID)))
                                            {
                                                if (t2w[cloudTZID] == Tzid_Foreign)
                                                {
                                                    Tzid_Native = vEvent_xprops_from_db["X-CLOUD-TZID"];
                                                }
                                            }

                                            if (Tzid_Native.Contains("/"))
                                            {
                                                tline = String.Format("TZID:{0}", Tzid_Native);
                                            }
                                        }
                                    }
                                }
                                else if (vstack.Contains("VEVENT"))
                                {
                                    if (vstack.Contains("VALARM"))
                                    {
                                        // In the first instance's alarms, ACTION:DISPLAY becomes
                                        // the stored REMINDER_ACTION with the stored ATTENDEE
                                        // after it when isGoogleAPI accepts the URL and both
                                        // values exist. Every such ACTION line is also followed by
                                        // a UID line, using the stored REMINDER_UID or else a new
                                        // GUID.
                                        if (pr[0] == "ACTION" && event_instance_num <= 1)
                                        {
                                            if (isGoogleAPI(prefCalURL[id]) && vEvent_xprops_from_db.ContainsKey("REMINDER_ATTENDEE") && vEvent_xprops_from_db.ContainsKey("REMINDER_ACTION") && (piece[1] == "DISPLAY"))
                                            {
                                                tline = "ACTION:" + vEvent_xprops_from_db["REMINDER_ACTION"];
                                                extraLine = "ATTENDEE:" + vEvent_xprops_from_db["REMINDER_ATTENDEE"] + "\r\n";
                                            }
                                            if (vEvent_xprops_from_db.ContainsKey("REMINDER_UID"))
                                            {
                                                extraLine = extraLine + "UID:" + vEvent_xprops_from_db["REMINDER_UID"];
                                            }
                                            else
                                            {
                                                extraLine = extraLine + "UID:" + System.Guid.NewGuid().ToString().ToUpper();
                                            }
                                        }
                                    }
                                    else if ((pr[0] == ("SUMMARY")) && (event_instance_num <= 1))
                                    {
                                        // Only the first instance takes its SUMMARY from Subject,
                                        // and a null Subject keeps the exported line. A protected
                                        // local meeting gets the "Copy: " prefix unless the
                                        // Subject already has it or the caller is "browser", so
                                        // Subject Lunch gives SUMMARY:Copy: followed by the
                                        // escaped Lunch.
                                        vevent_sub_components_present = true;
                                        if (contact.Subject != null)
                                        {
                                            if ((no_organizer_exists) && (!contact.Subject.StartsWith("Copy: ")) && (callerid != "browser"))
                                            {
                                                tline = "SUMMARY:Copy: " + SUPP_vcal_escape(contact.Subject);
                                            }
                                            else
                                            {
                                                tline = "SUMMARY:" + SUPP_vcal_escape(contact.Subject);
                                            }
                                        }
                                    }
                                    else if (pr[0] == ("SUMMARY"))
                                    {
                                        vevent_sub_components_present = true;
                                    }
                                    else if (pr[0] == ("LOCATION"))
                                    {
                                        // LOCATION and DESCRIPTION are taken from the item for the
                                        // first instance only, and exceptions keep what Outlook
                                        // exported. CATEGORIES is replaced in every instance and
                                        // is not escaped.
                                        if (event_instance_num <= 1)
                                        {
                                            tline = "LOCATION:" + SUPP_vcal_escape(contact.Location);
                                        }
                                    }
                                    else if (pr[0] == ("CATEGORIES"))
                                    {
                                        tline = "CATEGORIES:" + contact.Categories;
                                    }
                                    else if (pr[0] == ("DESCRIPTION"))
                                    {
                                        if (event_instance_num <= 1)
                                        {
                                            if (contact.Body != null)
                                            {
                                                tline = "DESCRIPTION:" + SUPP_vcal_escape(contact.Body);
                                            }
                                        }
                                    }
                                    else if (pr[0] == ("CLASS"))
                                    {
                                        // A PUBLIC class line is dropped when isGoogleAPI accepts
                                        // the URL and GoogleCalendarVisibility is anything other
                                        // than "PUBLIC"; every other CLASS line is kept.
                                        if (isGoogleAPI(prefCalURL[id]) && (piece.Length >= 2) && piece[1] == "PUBLIC" && !(GoogleCalendarVisibility == "PUBLIC"))
                                        {
                                            tline = "";  // <-- *** KLUDGE ALERT ***
                                        }
                                    }
                                    else if (pr[0] == ("UID"))
                                    {
                                        // Each UID line becomes vevent_UID. On the first one, the
                                        // item's GlobalAppointmentID follows as an X-GAPID line
                                        // and is recorded in AptGAIDtoUID, except for "browser".
                                        // If the map already holds a different UID for that ID,
                                        // the mapped UID is used instead, with %3A and %2F turned
                                        // back into : and /.
                                        tline = "UID:" + vevent_UID;

                                        if ((contact.GlobalAppointmentID != null) && (vevent_has_uid_elem == false))
                                        {
                                            vevent_has_uid_elem = true;
                                            extraLine = "X-GAPID:" + contact.GlobalAppointmentID;
                                            if (!AptGAIDtoUID.ContainsKey(contact.GlobalAppointmentID))
                                            {
                                                if (callerid != "browser")
                                                {
                                                    AptGAIDtoUID.Add(contact.GlobalAppointmentID, vevent_UID);
                                                }
                                            }
                                            else
                                            {
                                                string suid = AptGAIDtoUID[contact.GlobalAppointmentID];
                                                if (suid != vevent_UID)
                                                {
                                                    suid = suid.Replace("%3A", ":");
                                                    suid = suid.Replace("%2F", "/");
                                                    tline = "UID:" + suid;
                                                }
                                            }
                                        }

                                        // reqNewUID swaps only the first UID line for a fresh
                                        // GUID. Because seriesUidLine captures that first line,
                                        // every exception repeats it and stays tied to its series
                                        // in the output.
                                        if (reqNewUID && seriesUidLine == null)
                                        {
                                            tline = "UID:" + System.Guid.NewGuid().ToString().ToUpper();
                                        }
                                        // The series and its exceptions all keep the UID the first VEVENT got.
                                        seriesUidLine = seriesUidLine ?? tline;
                                        tline = seriesUidLine;
                                    }
                                    else if (pr[0] == ("ATTACH"))
                                    {
                                        // ATTACH lines are dropped for URLs isGoogleAPI or
                                        // isAolAPI accepts. Otherwise the parameters are rebuilt:
                                        // X-FILENAME=a.pdf becomes X-APPLE-FILENAME=a.pdf, plus
                                        // X-EVO-HASH from a stored X-ATTACHMENT-HASH-a.pdf, and
                                        // other parameters are copied with their values before the
                                        // original value.
                                        string in_attach = "ATTACH";
                                        if (isGoogleAPI(prefCalURL[id]) || isAolAPI(prefCalURL[id]))
                                        {
                                            tline = "";
                                        }
                                        else
                                        {
                                            foreach (KeyValuePair<string, string> pair in Param_Value)
                                            {
                                                if (pair.Key == "X-FILENAME")
                                                {
                                                    in_attach = in_attach + ";X-APPLE-FILENAME=" + pair.Value;
                                                    if (vEvent_xprops_from_db.ContainsKey("X-ATTACHMENT-HASH-" + pair.Value))
                                                    {
                                                        in_attach = in_attach + ";X-EVO-HASH=" + vEvent_xprops_from_db["X-ATTACHMENT-HASH-" + pair.Value];
                                                    }
                                                }
                                                else
                                                {
                                                    in_attach = in_attach + ";" + pair.Key + "=" + pair.Value;
                                                }
                                            }
                                            tline = in_attach + ":" + piece[1];
                                        }
                                    }
                                    else if (pr[0] == ("EXDATE"))
                                    {
                                        // EXDATE takes the same zone swap as the VTIMEZONE TZID,
                                        // using the pair remembered there.
                                        if ((Tzid_Foreign != "") && (Tzid_Native != ""))
                                            tline = tline.Replace(Tzid_Foreign, Tzid_Native);
                                    }
                                    else if (pr[0] == ("RRULE"))
                                    {
                                    }
                                    else if (pr[0] == ("RECURRENCE-ID"))
                                    {
                                        // RECURRENCE-ID gets its TZID swapped through w2t when the
                                        // mapped value contains a slash. It is dropped altogether
                                        // when the export text contains no RRULE anywhere.
                                        string ownTZID = extractTZID(tline);
                                        if ((ownTZID != "") && (w2t.ContainsKey(ownTZID)))
                                        {
                                            string OlsonTZID = w2t[ownTZID];
                                            if ((OlsonTZID.Length > 0) && (OlsonTZID.Contains("/")))
                                            {
                                                tline = tline.Replace(ownTZID, OlsonTZID);
                                            }
                                        }
                                        if (!UID.Contains("RRULE"))
                                        {
                                            tline = "";  // <-- *** KLUDGE ALERT ***
                                        }
                                    }
                                    else if ((pr[0] == ("DTSTART")) || (pr[0] == ("DTEND")) || (pr[0] == ("EXDATE")))
                                    {
                                        // A DTSTART or DTEND without a TZID parameter falls back
                                        // to the item's StartTimeZone or EndTimeZone ID. The text
                                        // replacements below change only what actually occurs in
                                        // the line.
                                        string ownTZID = extractTZID(tline);
                                        if (ownTZID == "")
                                        {
                                            ownTZID = contact.StartTimeZone.ID;
                                            if (pr[0] == "DTEND")
                                            {
                                                ownTZID = contact.EndTimeZone.ID;
                                            }
                                        }

                                        string original_ownTZID = ownTZID;  // make a copy since if w2t doesn't have it things get changed
                                        if (!w2t.ContainsKey(ownTZID))
                                        {
                                            ownTZID = UTL_get_best_olson_tzid_match(ownTZID);
                                        }
                                        // The zone is swapped only when w2t yields a value
                                        // containing a slash. A stored X-CLOUD-TZID overrides that
                                        // value when t2w maps it back to the export's own zone
                                        // name, as in the VTIMEZONE case.
                                        if ((ownTZID != "") && (w2t.ContainsKey(ownTZID)))
                                        {
                                            string OlsonTZID = w2t[ownTZID];

                                            string cloudTZID = "";
                                            if (vEvent_xprops_from_db.ContainsKey("X-CLOUD-TZID"))
                                            {
                                                if (t2w.ContainsKey(vEvent_xprops_from_db["X-CLOUD-TZID"].ToUpper()))
                                                {
                                                    cloudTZID = vEvent_xprops_from_db["X-CLOUD-TZID"].ToUpper();
                                                }
                                                else if (t2w.ContainsKey(vEvent_xprops_from_db["X-CLOUD-TZID"].ToUpper().Replace("_", " ")))
                                                {
                                                    cloudTZID = vEvent_xprops_from_db["X-CLOUD-TZID"].ToUpper().Replace("_", " ");
                                                }
                                            }

                                            if ((cloudTZID != "") && (t2w.ContainsKey(cloudTZID)))
                                            {
                                                if (t2w[cloudTZID] == original_ownTZID)
                                                {
                                                    OlsonTZID = vEvent_xprops_from_db["X-CLOUD-TZID"];
                                                }
                                            }

                                            if (is365api(prefCalURL[id]))
                                            {
                                                // For a URL is365api accepts, an X-OLTZ parameter is
                                                // also added before TZID. DTSTART;TZID=W:… becomes
                                                // DTSTART;X-OLTZ="W";TZID=A/B:… when t2w maps A/B to
                                                // W, and the export's own name is used when t2w has
                                                // no entry.
                                                if (OlsonTZID.Length > 0 && OlsonTZID.Contains("/"))
                                                {
                                                    tline = tline.Replace(original_ownTZID, OlsonTZID);
                                                    if (t2w.ContainsKey(OlsonTZID.ToUpper()))
                                                    {
                                                        tline = tline.Replace(";TZID", ";X-OLTZ=\"" + t2w[OlsonTZID.ToUpper()] + "\";TZID");
                                                    }
                                                    else
                                                    {
                                                        tline = tline.Replace(";TZID", ";X-OLTZ=\"" + original_ownTZID + "\";TZID");
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (OlsonTZID.Length > 0 && OlsonTZID.Contains("/"))
                                                {
                                                    if (ownTZID != original_ownTZID)
                                                    {
                                                        tline = tline.Replace(original_ownTZID, OlsonTZID);
                                                    }
                                                    else
                                                    {
                                                        tline = tline.Replace(ownTZID, OlsonTZID);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (pr[0].StartsWith("X-"))
                                    {
                                        // Other X- properties pass through unchanged; only the
                                        // first line of each name is recorded, so the stored
                                        // copy's version is not appended again at END:VEVENT.
                                        if (OtherXprops.ContainsKey(pr[0]) == false)   // must come uniquely from outlook
                                        {
                                            OtherXprops.Add(pr[0], tline);
                                        }
                                    }
                                    else if (pr[0] == ("SEQUENCE"))
                                    {
                                        // Every SEQUENCE outside alarms becomes the stored copy's
                                        // value plus one, or 0 when there is no stored copy or no
                                        // SEQUENCE in it.
                                        tline = "SEQUENCE:" + sequenceValue.ToString();
                                    }
                                    else if (pr[0] == ("DTSTAMP"))
                                    {
                                        // DTSTAMP and LAST-MODIFIED both carry the item's
                                        // LastModificationTime in UTC, in the basic
                                        // yyyyMMddTHHmmssZ form; the en-US culture keeps the
                                        // Gregorian calendar and digits independent of the user's
                                        // locale.
                                        DateTime utcFromMSLocal = contact.LastModificationTime;
                                        utcFromMSLocal = utcFromMSLocal.ToUniversalTime();
                                        tline = "DTSTAMP:" + utcFromMSLocal.ToString("yyyyMMddTHHmmssZ", CultureInfo.CreateSpecificCulture("en-US"));
                                    }
                                    else if (pr[0] == ("CREATED"))
                                    {
                                        foundCreate = true;
                                    }
                                    else if (pr[0] == ("LAST-MODIFIED"))
                                    {
                                        DateTime utcFromMSLocal = contact.LastModificationTime;
                                        utcFromMSLocal = utcFromMSLocal.ToUniversalTime();

                                        tline = "LAST-MODIFIED:" + utcFromMSLocal.ToString("yyyyMMddTHHmmssZ", CultureInfo.CreateSpecificCulture("en-US"));

                                        // If no CREATED was found in the stored copy or earlier in
                                        // this export, one built from CreationTime is added after
                                        // LAST-MODIFIED in the same tline, separated by CRLF.
                                        if (foundCreate == false)
                                        {
                                            foundCreate = true;
                                            DateTime utcCreated = contact.CreationTime;
                                            utcCreated = utcCreated.ToUniversalTime();
                                            tline = tline + "\r\nCREATED:" + utcCreated.ToString("yyyyMMddTHHmmssZ", CultureInfo.CreateSpecificCulture("en-US"));
                                        }
                                    }
                                    else if (pr[0] == ("ATTENDEE"))
                                    {
                                        if (no_organizer_exists == false)
                                        {
                                            // Outside protected meetings, each mailto attendee
                                            // gets SCHEDULE-AGENT=CLIENT and loses RSVP=TRUE.
                                            // ATTENDEE;CN=A;RSVP=TRUE:mailto:a@x ends as
                                            // ATTENDEE;CN=A;SCHEDULE-AGENT=CLIENT:mailto:a@x.
                                            if ((tline.Contains(":mailto:")) && (!tline.Contains("SCHEDULE-AGENT=")))
                                            {
                                                tline = tline.Replace(":mailto:", ";SCHEDULE-AGENT=CLIENT:mailto:");  // only predicated after earlier condition is met
                                            }
                                            if (tline.Contains(";RSVP=TRUE"))
                                            {
                                                tline = tline.Replace(";RSVP=TRUE", "");
                                            }
                                        }
                                        else
                                        {
                                            tline = "";
                                        }
                                    }
                                    else if (pr[0] == ("ORGANIZER"))
                                    {
                                        if (no_organizer_exists == false)    
                                        {
                                            // foundOrganizer spans the whole method, so only the
                                            // first ORGANIZER line is kept and later ones,
                                            // including those in exceptions, are dropped. The kept
                                            // line gets SCHEDULE-AGENT=CLIENT only when it names
                                            // prefGMAIL[id] exactly after :mailto:.
                                            if (foundOrganizer == false)
                                            {
                                                foundOrganizer = true;
                                                if (prefGMAIL[id] != "")
                                                {
                                                    string need_value = String.Format(":mailto:{0}", prefGMAIL[id]);
                                                    if ((tline.Contains(need_value)) && (!tline.Contains("SCHEDULE-AGENT=")))
                                                    {
                                                        tline = tline.Replace(":mailto:", ";SCHEDULE-AGENT=CLIENT:mailto:");  // only predicated after earlier condition is met
                                                    }
                                                }
                                                // STATUS is derived from MeetingStatus and written
                                                // after the organizer line; a status not listed
                                                // here, such as a non-meeting, adds no STATUS line.
                                                if (contact.MeetingStatus == OlMeetingStatus.olMeetingReceived)
                                                {
                                                    extraLine = "STATUS:TENTATIVE";
                                                }
                                                else if (contact.MeetingStatus == OlMeetingStatus.olMeeting)
                                                {
                                                    extraLine = "STATUS:CONFIRMED";
                                                }
                                                else if (contact.MeetingStatus == OlMeetingStatus.olMeetingCanceled)
                                                {
                                                    extraLine = "STATUS:CANCELLED";
                                                }
                                                else if (contact.MeetingStatus == OlMeetingStatus.olMeetingReceivedAndCanceled)
                                                {
                                                    extraLine = "STATUS:X-RECEIVEDANDCANCELED";
                                                }
                                            }
                                            else
                                            {
                                                tline = "";
                                            }
                                        }
                                        else
                                        {
                                            tline = "STATUS:CONFIRMED";
                                        }
                                    }
                                    else if (pr[0] == ("STATUS"))
                                    {
                                        // STATUS lines from the export are always dropped, so the
                                        // only STATUS written is the one derived next to
                                        // ORGANIZER.
                                        tline = "";  // handled by organizer & for that matter attendee
                                    }
                                    else if (tline == ("END:VALARM"))
                                    {
                                        // After the first instance's alarm closes, stored
                                        // ReminderExtra2 to ReminderExtra5 entries become further
                                        // VALARM blocks. Their stored literal \r\n sequences are
                                        // turned into real line breaks.
                                        if (event_instance_num <= 1)
                                        {
                                            // Extra alarms stored for the item are emitted after the Outlook alarm
                                            for (int ival_evo = 2; ival_evo <= 5; ival_evo++)
                                            {
                                                string tagName = "ReminderExtra" + ival_evo.ToString();

                                                if (vEvent_xprops_from_db.ContainsKey(tagName))
                                                {
                                                    extraLine += (extraLine.Length > 0 ? "\r\n" : "") + "BEGIN:VALARM\r\n" + vEvent_xprops_from_db[tagName].Replace("\\r\\n", "\r\n") + "END:VALARM";
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // A null or emptied tline writes nothing, which is how each blanked
                            // property is removed. Lines longer than 74 characters are folded by
                            // SUPP_line_folding, and each written line ends in CRLF.
                            if (tline == null) { tline = ""; }
                            if (tline.Length > 74)
                            {
                                sb.AppendFormat("{0}\r\n", SUPP_line_folding(tline));
                            }
                            else if (tline.Length > 0)
                            {
                                sb.AppendFormat("{0}\r\n", tline);
                            }
 
                            // extraLine is written after its property line and then cleared. Alarm
                            // blocks are written unfolded because they already hold several
                            // CRLF-separated lines, a value starting with EXDATE gets no added
                            // CRLF, and anything else is folded past 74 characters.
                            if (extraLine.Length > 0)
                            {
                                if (extraLine.StartsWith("BEGIN:VALARM"))
                                {
                                    sb.AppendFormat("{0}\r\n", extraLine);
                                }
                                else if (extraLine.StartsWith("EXDATE"))
                                {
                                    sb.AppendFormat("{0}", extraLine);
                                }
                                else if (extraLine.Length > 74)
                                {
                                    sb.AppendFormat("{0}\r\n", SUPP_line_folding(extraLine));
                                }
                                else
                                {
                                    sb.AppendFormat("{0}\r\n", extraLine);
                                }
                                extraLine = "";
                            }
                        }

                        // Don't add/change REV stamp ONLY IF this is NOT a "newrev" situation, meaning "REV" does not exist in the item being called
                        if ((!loadExisting) || (newRev))     // Outlook Addiin not initializing
                        {
                            {
                                // REV records the item's LastModificationTime in UTC, in the same
                                // format as DTSTAMP.
                                DateTime utcFromMSLocal = contact.LastModificationTime;
                                utcFromMSLocal = utcFromMSLocal.ToUniversalTime();
                                string itrev = utcFromMSLocal.ToString("yyyyMMddTHHmmssZ", CultureInfo.CreateSpecificCulture("en-US"));
                                SUPP_addto_dictionary(ref vEvent_xprops_from_db, "REV", itrev);
                            }
                        }

                        // The temporary Outlook export is removed for profileNoForEnable and after
                        // a failed load; otherwise it stays as the archive used by the next
                        // item.change comparison.
                        if ((id == profileNoForEnable) || ((loadExisting) && (retValue == false)))
                        {
                            System.IO.FileInfo outlook_temp_ics = new System.IO.FileInfo(localFileFullPath);
                            if (outlook_temp_ics.Exists)
                            {
                                outlook_temp_ics.Delete();
                            }
                        }

                        if (allowChange)
                        {
                            // The extension properties, including any status, UID, DAVNAME,
                            // meeting status and REV set above, are saved only when allowChange is
                            // true.
                            SUPP_dump_vobjextension_to_localfile(id
                                                                , 1
                                                                , contact.EntryID
                                                                , ref vEvent_xprops_from_db);
                        }

                        string meeting_status = "";

                        if (server_meeting_status_conflict)
                        {
                            // On an item.add conflict, the record saved just before is deleted
                            // again.
                            SUPP_delete_vobjextension(id, 1, contact.EntryID);
                        }

                        if (vEvent_xprops_from_db.ContainsKey("X-ECO-MEETING-STATUS"))
                        {
                            meeting_status = vEvent_xprops_from_db["X-ECO-MEETING-STATUS"];
                        }

                        // Protected meetings with outlook_logging set are never returned for
                        // item.add, so the built text is thrown away.
                        if ((outlook_logging) && (meeting_status == "PROTECT-LOCAL-MEETING") && (callerid == "item.add")) { return ""; }
                        if ((outlook_logging) && (meeting_status == "PROTECT-CLOUD-MEETING") && (callerid == "item.add")) { return ""; }
                        // A cloud-protected item changed in Outlook is not sent either: a pending
                        // O2C-CHG-NONE is withdrawn and persisted before the empty return.
                        if ((outlook_logging) && (meeting_status == "PROTECT-CLOUD-MEETING") && (callerid == "item.change"))
                        {
                            if (vEvent_xprops_from_db["X-ECO-ITEM-STATUS"] == "O2C-CHG-NONE")
                            {
                                vEvent_xprops_from_db.Remove("X-ECO-ITEM-STATUS");
                                if (allowChange)
                                {
                                    SUPP_dump_vobjextension_to_localfile(id
                                                                        , 1
                                                                        , contact.EntryID
                                                                        , ref vEvent_xprops_from_db);
                                }
                            }
                            return "";
                        }

                        // The closing line is added here because the loop stops on END:VCALENDAR
                        // without writing it.
                        return sb.ToString() + "END:VCALENDAR\r\n";
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The log entry gives the profile as id + 1, the Subject, and the partial output
                // built before the failure.
                string fmtlog = "{0,-20} Profile {1} AppointmentItemToICS failed Appointment.Subject=\"{2,-20}\" {3}";
                string logtxt = string.Format(fmtlog
                                            , DateTime.UtcNow.ToString()
                                            , (id + 1).ToString()
                                            , contact.Subject
                                            , sb.ToString());
                UTL_save_log(logtxt, 0);

                // The line number comes from the first stack frame of the exception and is 0 when
                // no debug symbols are available.
                int line = (new StackTrace(ex, true)).GetFrame(0).GetFileLineNumber();
                logtxt = string.Format(" line:{0}, msg:{1}", line, ex.Message);
                UTL_save_log(logtxt, 0);
            }

            return "";
        }
    }
}
