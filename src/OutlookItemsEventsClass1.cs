/*
 * Turns Outlook item add, change and before-move events for one sync profile into pending
 * CardDAV/CalDAV work kept on the shared add-in module. The three active handlers first drop
 * events the profile should ignore: a disabled profile, sync turned off, no server URL, items the
 * program itself touched, recent duplicates and certain subjects. Add and change then convert the
 * item to vCard or iCalendar text and parse it with vCard. Before-move reads the item's stored
 * local record instead to find its server resource name. Each queued entry is followed by setting
 * sync_specified_profile and calling UTL_sync_sooner, so the server exchange happens later. Moves
 * and changes are linked by ItemEntryIdChangedByProgram2, a one-shot marker that moves set or
 * clear and the next appointment or task change consumes.
 */
using Microsoft.Office.Interop.Outlook;
using System;
using System.Collections.Generic;

using AddinExpress.MSO;

using Outlook = Microsoft.Office.Interop.Outlook;

using CardDav.Card;

namespace ZalraZo
{
    /// <summary>
    /// Handles item events for the profile at workingID. ProcessBeforeFolderMove and
    /// ProcessItemRemove are left empty, so only add, change and before-move produce work.
    /// </summary>
    public class OutlookItemsEventsClass1 : ADXOutlookItemsEvents
    {
        /// <summary>
        /// Index into every per-profile array on the add-in (prefEnabled, the queues, the UID
        /// maps). Logs show it one-based, so index 0 appears as Profile 1.
        /// </summary>
        public int workingID;
        /// <summary>
        /// Taken from AddinModule.CurrentInstance rather than from the module argument, so every
        /// handler reads and writes the state of the current add-in instance.
        /// </summary>
        AddinModule ThisAddIn;

        /// <summary>
        /// The module is only passed to the base class. id is used directly as an index into the
        /// add-in's per-profile arrays, so it must be in range for all of them.
        /// </summary>
        public OutlookItemsEventsClass1(ADXAddinModule module, int id)
            : base(module)
        {
            this.workingID = id;
            this.ThisAddIn = AddinModule.CurrentInstance;
        }

        /// <summary>
        /// Queues a newly added contact, distribution list, appointment or task for upload. objtype
        /// stays 0 for both contacts and distribution lists, so both take the vCard path. An item
        /// that passes the filters is stored as text under AddinModule.addCounter, and its UID is
        /// mapped to its EntryID. Any exception inside the try is logged as SKIP#E and ends the
        /// event.
        /// </summary>
        public override void ProcessItemAdd(object item)
        {
            string logst = "";
            string vobjectText = "";
            string davkey = "";
            // Decides which parser and which queue are used after the type branches. Only the
            // appointment and task branches change it.
            int objtype = 0;  // 0:CONTACT 1:APPT 2:TASK

            // Checked before the try block, so a disabled profile returns without any log line.
            if (ThisAddIn.prefEnabled[workingID] == "FALSE") { return; }  // SKIP - TERMINATED

            try
            {
                Dictionary<string, string> objextension = new Dictionary<string, string>();

                if (item is _ContactItem)
                {
                    // SKIP - CONTACT ADD no active account or sync contact not enabled or event is ignored
                    _ContactItem ci = (_ContactItem)item;
                    // A null-free EntryID found in ItemEntryIdAddedByProgram marks an item created
                    // by the program, and such items are not queued again. An empty CardDAV server
                    // URL or prefSyncCard "FALSE" also ends the event silently.
                    if (ThisAddIn.bIgnoreEvent || ThisAddIn.prefSyncCard == "FALSE" || ThisAddIn.ItemEntryIdAddedByProgram.ContainsKey(ci.EntryID) || ThisAddIn.UTL_getdav_server_url(workingID) == "") { return; }

                    string strfullname = "";
                    string stremail = "";
                    if (ci.FullName != null) { strfullname = ci.FullName.ToString(); }
                    if (ci.Email1Address != null) { stremail = ci.Email1Address.ToString(); }
                    // A full name plus email seen within the last 100,000 ms (100 s) is treated as
                    // a duplicate add. The stored value is a tick count: saved 30 s ago gives
                    // 300,000,000 ticks / 10,000 = 30,000 ms, which is below 100,000, so the event
                    // is dropped. Items with an empty FullName never reach this check.
                    if (strfullname != "" && ThisAddIn.contactDupePrevention[workingID].ContainsKey(strfullname + stremail))
                    {
                        long timestampNow = DateTime.Now.Ticks;
                        long timestampSave = System.Convert.ToInt64(ThisAddIn.contactDupePrevention[workingID][strfullname + stremail]);
                        long timestampDiff = ((timestampNow - timestampSave) / TimeSpan.TicksPerMillisecond);
                        if (timestampDiff < 100000)
                        { return; }
                    }

                    // The log text is built here but written only after the type branches finish,
                    // and only if no filter returned first.
                    logst = string.Format("{0,-20} Profile {1} ADD ContactItem.FullName=\"{2,-20}\" {3}", DateTime.UtcNow.ToString(), (workingID + 1).ToString(), ci.FullName, ci.EntryID);

                    // An empty result from this conversion ends in the SKIP#D log line rather than
                    // a queue entry.
                    vobjectText = ThisAddIn.UTL_make_vcard3_from_outlook_contact(workingID, ref ci, true, false, "item.add");

                    // Becomes the value stored against the parsed UID once the text is parsed.
                    davkey = ci.EntryID;
                }
                else if (item is _DistListItem)
                {
                    // SKIP - CONTACT ADD no active account or sync contact not enabled or event is ignored
                    _DistListItem di = (_DistListItem)item;
                    if (ThisAddIn.bIgnoreEvent || ThisAddIn.prefSyncCard == "FALSE" || ThisAddIn.ItemEntryIdAddedByProgram.ContainsKey(di.EntryID) || ThisAddIn.UTL_getdav_server_url(workingID) == "") { return; }

                    // Distribution lists are not synced when isLIVEapi reports true for the
                    // profile's server, while plain contacts still are on the add path.
                    if (ThisAddIn.isLIVEapi(ThisAddIn.prefServer[workingID])) { return; }

                    logst = string.Format("{0,-20} Profile {1} ADD DistListItem.DLName=\"{2,-20}\" {3}", DateTime.UtcNow.ToString(), (workingID + 1).ToString(), di.DLName, di.EntryID);

                    vobjectText = ThisAddIn.UTL_make_vcard3grp_from_outlook_contact(workingID, ref di, true, false, false);

                    davkey = di.EntryID;
                }
                else if (item is _AppointmentItem)
                {
                    // SKIP - APPT ADD no active account or sync cal not enabled or event is ignored
                    objtype = 1;
                    _AppointmentItem ai = (_AppointmentItem)item;

                    // While contacts are being synced, appointments whose subject contains any of
                    // these comma-separated fragments are ignored. Spaces inside the string belong
                    // to each fragment because Split does no trimming, and Contains matches
                    // case-sensitively.
                    if (ThisAddIn.isSyncingContacts)
                    {
                        string patternsBDAY = " 的 生日, 的 紀念日,'s Birthday,'s Anniversary,Verjaardag van ,Speciale datum van , の 誕生日, の 記念日,의 기념일,의 생일,Cumpleaños de ,Aniversario de ,Compleanno di ,Anniversario di , День рождения, Годовщина,Data de nascimento de ,Aniversário de casamento de , : Születésnap, : Évforduló,của Ngày sinh,của Ngày kỉ niệm, 的 生日, 的 纪念日,Anniversaire de ,Anniversaire de mariage ou fête de ,Geburtstag von ,Jahrestag von ,วันเกิด ของ ,วันครบรอบ ของ , için Yıldönümü, için Doğum Günü";
                        string[] patterns = patternsBDAY.Split(',');
                        foreach (string pattern in patterns)
                        {
                            // A null Subject makes Contains throw here, which lands in the catch
                            // below and is logged as SKIP#E.
                            if (ai.Subject.Contains(pattern))
                            {
                                return;
                            }
                        }
                    }

                    // For a Google calendar URL, a subject that contains the profile's GMAIL value
                    // in parentheses (compared lowercased) and also starts with one of the listed
                    // prefixes is ignored. The prefix test uses the original subject with a
                    // culture-sensitive StartsWith, so case matters.
                    if (ThisAddIn.isGoogleAPI(ThisAddIn.prefCalURL[workingID]))
                    {
                        string gmailpattern = "(" + ThisAddIn.prefGMAIL[workingID].ToLower() + ")";
                        string subjectLower = ai.Subject.ToLower();
                        if (subjectLower.Contains(gmailpattern))
                        {
                            string patternsINV = "초대장:,邀请：,邀請：,招待:,คำเชิญ:,Приглашение:,Undangan:,Uitnodiging:,Thư mời:,Pozvánka:,Meghívás:,Invito:,Invitation:,Invitación:,Invitació:,Einladung:,Davetiye:,Convite:,Покана:,Позив:,Запрошення:,Πρόσκληση:,आमंत्रण:,دعوتنامه:,دعوة:,הזמנה:,Zaproszenie:,Uzaicinājums:,Undangan:,Pozvánky:,Pozivnica:,Povabilo:,Kvietimas:,Kutsu:,Invitație:,Invitasjon:,Invitació:,Inbjudan:,Imbitasyon:";
                            string[] patterns = patternsINV.Split(',');
                            foreach (string pattern in patterns)
                            {
                                if (ai.Subject.StartsWith(pattern))
                                {
                                    return;
                                }
                            }

                        }
                    }

                    // These general skips run only after the subject filters above, so a filtered
                    // subject returns first even when sync is off or bIgnoreEvent is set. The
                    // outcome is the same silent return either way.
                    if (ThisAddIn.bIgnoreEvent || ThisAddIn.prefSyncCal == "FALSE" || ThisAddIn.ItemEntryIdAddedByProgram.ContainsKey(ai.EntryID) || ThisAddIn.UTL_getcaldav_server_url(workingID) == "") { return; }

                    // Items whose start and end both fall at hour 0 are checked against the four
                    // BDAY_key_custom values. For example, 00:00 to 00:00 the next day reaches the
                    // subject test, while 09:00 to 10:00 never does.
                    if (ai.Subject != null && ai.Start.Hour == 0 && ai.End.Hour == 0)
                    {
                        if (ai.Subject.Contains(ThisAddIn.BDAY_key_custom1) || ai.Subject.Contains(ThisAddIn.BDAY_key_custom2) || ai.Subject.Contains(ThisAddIn.BDAY_key_custom3) || ai.Subject.Contains(ThisAddIn.BDAY_key_customX))
                        {
                            return; // SKIP
                        }
                    }

                    // An appointment with a GlobalAppointmentID that is not yet in AptGAIDtoUID,
                    // and whose response status is accepted, declined or tentative, returns here
                    // without logging.
                    if (ai.GlobalAppointmentID != null && AddinModule.CurrentInstance.AptGAIDtoUID.ContainsKey(ai.GlobalAppointmentID) == false)
                    {
                        if (ai.ResponseStatus == OlResponseStatus.olResponseAccepted || ai.ResponseStatus == OlResponseStatus.olResponseDeclined || ai.ResponseStatus == OlResponseStatus.olResponseTentative)
                        { return; } // SKIP - RESPONSE
                    }

                    logst = string.Format("{0,-20} Profile {1} ADD Appointment.Subject=\"{2,-20}\" {3}", DateTime.UtcNow.ToString(), (workingID + 1).ToString(), ai.Subject, ai.EntryID);

                    vobjectText = ThisAddIn.UTL_make_vcalendar2_from_outlook_appointment(ref ai, true, true, workingID, false, "item.add", false);

                    davkey = ai.EntryID;

                    // Same response test again, now reached by items whose GlobalAppointmentID is
                    // null or already mapped. The conversion has already run, so the ADD line and
                    // then SKIP#B are logged, and nothing is queued.
                    if (ai.ResponseStatus == OlResponseStatus.olResponseAccepted || ai.ResponseStatus == OlResponseStatus.olResponseDeclined || ai.ResponseStatus == OlResponseStatus.olResponseTentative)
                    {
                        ThisAddIn.UTL_save_log(logst, 0);
                        logst = string.Format("{0,-20} Profile {1} ADD SKIP#B Appointment.Subject=\"{2,-20}\" {3}", DateTime.UtcNow.ToString(), (workingID + 1).ToString(), ai.Subject, ai.EntryID);
                        ThisAddIn.UTL_save_log(logst, 0);
                        return; // SKIP - RESPONSE
                    }
                }
                else if (item is _TaskItem)
                {
                    // SKIP - TASK ADD no active account or sync task not enabled or event is ignored
                    objtype = 2;
                    _TaskItem ti = (_TaskItem)item;
                    if (ThisAddIn.bIgnoreEvent || ThisAddIn.prefSyncCal == "FALSE" || ThisAddIn.ItemEntryIdAddedByProgram.ContainsKey(ti.EntryID) || ThisAddIn.UTL_getcaldav_task_server_url(workingID) == "") { return; }

                    logst = string.Format("{0,-20} Profile {1} ADD Task.Subject=\"{2,-20}\" {3}", DateTime.UtcNow.ToString(), (workingID + 1).ToString(), ti.Subject, ti.EntryID);

                    vobjectText = ThisAddIn.UTL_make_vcalendar2_from_outlook_task(ref ti, true, true, workingID, false, false);

                    davkey = ti.EntryID;
                }
                else
                {
                    // Any other item type is ignored without logging.
                    return; // SKIP - TYPE NOOP
                }

                // Written only for items that passed every filter, before the conversion result is
                // checked.
                ThisAddIn.UTL_save_log(logst, 0);

                if (vobjectText != "")
                {
                    {
                        CardDav.Card.vCard d = new CardDav.Card.vCard();
                        // Contacts and distribution lists are parsed as vCard, appointments and
                        // tasks as iCalendar. Both parsers fill d.ContactItem, from which the UID
                        // is read.
                        if (objtype == 0) { d.ParseFromString(vobjectText); }
                        else if (objtype == 1 || objtype == 2) { d.ParseIcsFromString(vobjectText); }

                        // Stays empty when the parsed text has no UID property.
                        string resourceUID = "";
                        if (d.ContactItem.ContainsKey("UID")) resourceUID = d.ContactItem["UID"];

                        // A contact without a UID is not queued. Appointments and tasks are queued
                        // regardless, and their map entry is then passed to SUPP_addto_dictionary
                        // with an empty UID.
                        if (objtype == 0 && d.ContactItem.ContainsKey("UID"))
                        {
                            // Keyed by AddinModule.addCounter, which is shared by all profiles and
                            // item types. Dictionary.Add throws on a repeated key, and the catch
                            // below would log that as SKIP#E.
                            ThisAddIn.carddavToBeAdded[workingID].Add(AddinModule.addCounter, vobjectText);
                            ThisAddIn.SUPP_addto_dictionary(ref ThisAddIn.cardUIDtoENTRYID[workingID], resourceUID, davkey, ThisAddIn.noNullEmptyValue);
                        }
                        else if (objtype == 1)
                        {
                            ThisAddIn.caldavToBeAdded[workingID].Add(AddinModule.addCounter, vobjectText);
                            ThisAddIn.SUPP_addto_dictionary(ref ThisAddIn.caleUIDtoENTRYID[workingID], resourceUID, davkey, ThisAddIn.noNullEmptyValue);
                        }
                        else if (objtype == 2)
                        {
                            ThisAddIn.taskToBeAdded[workingID].Add(AddinModule.addCounter, vobjectText);
                            ThisAddIn.SUPP_addto_dictionary(ref ThisAddIn.taskUIDtoENTRYID[workingID], resourceUID, davkey, ThisAddIn.noNullEmptyValue);
                        }

                        // Incremented even when nothing was queued, for example a contact without
                        // a UID, so some counter values are never used as keys.
                        AddinModule.addCounter++;

                        // Marks this profile for the next sync and asks for it sooner. Adds and
                        // changes pass 2000, deletions 5000.
                        ThisAddIn.sync_specified_profile = workingID;
                        ThisAddIn.UTL_sync_sooner(2000);
                    }
                }
                else
                {
                    // Reached when the conversion returned empty text. The ADD line has already
                    // been logged above.
                    logst = string.Format("{0,-20} Profile {1} ADD SKIP#D", DateTime.UtcNow.ToString(), (workingID + 1).ToString());
                    ThisAddIn.UTL_save_log(logst, 0);
                }
            }
            catch (System.Exception ex)
            {
                // Failures from any step inside the try, including COM property reads and the
                // conversion calls, become one log line. Entries already added before the failure
                // stay queued.
                logst = string.Format("{0,-20} Profile {1} ADD SKIP#E {2}", DateTime.UtcNow.ToString(), (workingID + 1).ToString(), ex.Message.ToString());
                ThisAddIn.UTL_save_log(logst, 0);
            }
            return;
        }

        /// <summary>
        /// Queues an edited item for update under its server resource name. There is no outer try,
        /// and bIgnoreEvent is not consulted. An item is queued only when a local extension record
        /// exists for its EntryID, so items without one are ignored.
        /// </summary>
        public override void ProcessItemChange(object item)
        {
            string logst = "";
            string vobjectText = "";
            string resourceNAME = "";
            string davkey = "";
            string strsubject = "";
            int objtype = 0;  // 0:CONTACT 1:APPT 2:TASK

            if (ThisAddIn.prefEnabled[workingID] == "FALSE") { return; }  // SKIP - TERMINATED

            // Filled by SUPP_load_vobjextension_from_localfile below. Its DAVNAME entry, when
            // present, replaces the resource name derived from the UID.
            Dictionary<string, string> objextension = new Dictionary<string, string>();

            if (item is _ContactItem)
            {
                // SKIP - CONTACT CHANGE no active account or sync contact not enabled or event is ignored
                _ContactItem ci = (_ContactItem)item;
                davkey = ci.EntryID;
                // A null EntryID, or one recorded in ItemEntryIdChangedByProgram or
                // ItemEntryIdAddedByProgram, ends the event before any conversion.
                if (davkey == null || ThisAddIn.prefSyncCard == "FALSE" || ThisAddIn.ItemEntryIdChangedByProgram.ContainsKey(davkey) || ThisAddIn.ItemEntryIdAddedByProgram.ContainsKey(davkey) || ThisAddIn.UTL_getdav_server_url(workingID) == "") { return; }

                // Unlike the add path, contact changes are also dropped when isLIVEapi is true.
                if (ThisAddIn.isLIVEapi(ThisAddIn.prefServer[workingID])) { return; }

                logst = string.Format("{0,-20} Profile {1} CHG ContactItem.FullName=\"{2,-20}\" {3}", DateTime.UtcNow.ToString(), (workingID + 1).ToString(), ci.FullName, ci.EntryID);

                vobjectText = ThisAddIn.UTL_make_vcard3_from_outlook_contact(workingID, ref ci, true, true, "item.change");
            }
            else if (item is _DistListItem)
            {
                // SKIP - CONTACT CHANGE no active account or sync contact not enabled or event is ignored
                _DistListItem di = (_DistListItem)item;
                davkey = di.EntryID;
                if (davkey == null || ThisAddIn.prefSyncCard == "FALSE" || ThisAddIn.ItemEntryIdChangedByProgram.ContainsKey(davkey) || ThisAddIn.ItemEntryIdAddedByProgram.ContainsKey(davkey) || ThisAddIn.UTL_getdav_server_url(workingID) == "") { return; }

                if (ThisAddIn.isLIVEapi(ThisAddIn.prefServer[workingID])) { return; }

                logst = string.Format("{0,-20} Profile {1} CHG DistListItem.DLName=\"{2,-20}\" {3}", DateTime.UtcNow.ToString(), (workingID + 1).ToString(), di.DLName, di.EntryID);

                vobjectText = ThisAddIn.UTL_make_vcard3grp_from_outlook_contact(workingID, ref di, true, true, true);
            }
            else if (item is _AppointmentItem)
            {
                // SKIP - APPT CHG no active account or sync cal not enabled or event is ignored
                objtype = 1;
                _AppointmentItem ai = (_AppointmentItem)item;
                // Only the appointment branch guards its first property reads. An exception here
                // is logged with its message and ends the event.
                try
                {
                    davkey = ai.EntryID;
                    strsubject = ai.Subject;
                }
                catch (System.Exception ex)
                {
                    logst = string.Format("{0,-20} Profile {1} CHG AppointmentItem Exception=\"{2}\"", DateTime.UtcNow.ToString(), (workingID + 1).ToString(), ex.Message);
                    ThisAddIn.UTL_save_log(logst, 0);
                    return;
                }
                if (davkey == null || ThisAddIn.prefSyncCal == "FALSE" || ThisAddIn.ItemEntryIdChangedByProgram.ContainsKey(davkey) || ThisAddIn.ItemEntryIdAddedByProgram.ContainsKey(davkey) || ThisAddIn.UTL_getcaldav_server_url(workingID) == "")
                {
                    logst = string.Format("{0,-20} Profile {1} CHG#SKIP-1A AppointmentItem.Subject=\"{2,-20}\" {3}", DateTime.UtcNow.ToString(), (workingID + 1).ToString(), strsubject, davkey);
                    ThisAddIn.UTL_save_log(logst, 0);
                    return;
                }
                // One-shot marker: if a move flagged this EntryID, the marker is removed and this
                // single change is ignored, and later changes are processed normally. This skip
                // and the one above log the same CHG#SKIP-1A tag.
                if (ThisAddIn.ItemEntryIdChangedByProgram2.ContainsKey(davkey))  // SKIP AFTER MOVE
                {
                    ThisAddIn.ItemEntryIdChangedByProgram2.Remove(davkey);
                    logst = string.Format("{0,-20} Profile {1} CHG#SKIP-1A AppointmentItem.Subject=\"{2,-20}\" {3}", DateTime.UtcNow.ToString(), (workingID + 1).ToString(), strsubject, davkey);
                    ThisAddIn.UTL_save_log(logst, 0);
                    return;
                }

                logst = string.Format("{0,-20} Profile {1} CHG AppointmentItem.Subject=\"{2,-20}\" {3}", DateTime.UtcNow.ToString(), (workingID + 1).ToString(), ai.Subject, ai.EntryID);

                vobjectText = ThisAddIn.UTL_make_vcalendar2_from_outlook_appointment(ref ai, true, true, workingID, true, "item.change", false);
            }
            else if (item is _TaskItem)
            {
                // SKIP - TASK CHG no active account or sync task not enabled or event is ignored
                objtype = 2;
                _TaskItem ti = (_TaskItem)item;
                davkey = ti.EntryID;
                if (davkey == null || ThisAddIn.prefSyncCal == "FALSE" || ThisAddIn.ItemEntryIdChangedByProgram.ContainsKey(davkey) || ThisAddIn.ItemEntryIdAddedByProgram.ContainsKey(davkey) || ThisAddIn.UTL_getcaldav_task_server_url(workingID) == "") { return; }

                // Same one-shot marker for tasks, here without a log line. ProcessBeforeItemMove
                // sets it when a task goes to a to-do list folder.
                if (ThisAddIn.ItemEntryIdChangedByProgram2.ContainsKey(davkey))  // SKIP AFTER MOVE
                {
                    ThisAddIn.ItemEntryIdChangedByProgram2.Remove(davkey);
                    return;
                }

                // Subject plus the DueDate string forms the key into taskDupePrevention. A stored
                // tick count less than 100,000 ms old drops the change; for example, 50 s gives
                // 50,000 ms.
                string dupeSubject = "";
                string dupeDue = "";
                if (ti.Subject != null) { dupeSubject = ti.Subject.ToString(); }
                if (ti.DueDate != null) { dupeDue = ti.DueDate.ToString(); }
                if (dupeSubject != "" && ThisAddIn.taskDupePrevention[workingID].ContainsKey(dupeSubject + dupeDue))
                {
                    long timestampNow = DateTime.Now.Ticks;
                    long timestampSave = System.Convert.ToInt64(ThisAddIn.taskDupePrevention[workingID][dupeSubject + dupeDue]);
                    long timestampDiff = ((timestampNow - timestampSave) / TimeSpan.TicksPerMillisecond);
                    if (timestampDiff < 100000)
                    { return; }
                }

                logst = string.Format("{0,-20} Profile {1} CHG TaskItem.Subject=\"{2,-20}\" {3}", DateTime.UtcNow.ToString(), (workingID + 1).ToString(), ti.Subject, ti.EntryID);

                vobjectText = ThisAddIn.UTL_make_vcalendar2_from_outlook_task(ref ti, true, true, workingID, true, true);
            }
            else
            {
                return; // SKIP - TYPE NOOP
            }

            // Empty conversion output ends the event without any log line, unlike the add path.
            if (vobjectText == "")
            {
                return;
            }

            // SKIP IT OUT IF NOTHING IS IN LOCAL
            if (ThisAddIn.SUPP_load_vobjextension_from_localfile(workingID, objtype, davkey, ref objextension, true) == false)
            {
                // A false result means no local record was loaded for this EntryID, and the change
                // is dropped before anything is logged.
                return;
            }

            // The CHG line is written only after the local record check succeeds.
            ThisAddIn.UTL_save_log(logst, 0);

            {
                {
                    CardDav.Card.vCard d = new CardDav.Card.vCard();
                    if (objtype == 0) { d.ParseFromString(vobjectText); }
                    else { d.ParseIcsFromString(vobjectText); }

                    // Without a non-empty UID nothing is queued, yet the sync request at the end
                    // still runs.
                    if (d.ContactItem.ContainsKey("UID") && d.ContactItem["UID"].Length > 0)
                    {
                        string resourceUID = "";
                        if (d.ContactItem.ContainsKey("UID")) resourceUID = d.ContactItem["UID"];

                        // The default resource name is the UID plus .ics, or plus .vcf for objtype
                        // 0. For example, UID abc gives abc.ics for an appointment and abc.vcf for
                        // a contact.
                        resourceNAME = d.ContactItem["UID"] + ".ics";
                        if (objtype == 0) { resourceNAME = d.ContactItem["UID"] + ".vcf"; }

                        // A stored DAVNAME wins, so the update targets the name recorded locally
                        // even when it differs from the UID-based name.
                        if (objextension.ContainsKey("DAVNAME"))
                        {
                            resourceNAME = objextension["DAVNAME"];
                        }

                        // Any pending entry for this resource name is removed and then added
                        // again. Repeated edits before a sync therefore collapse into one entry
                        // holding the latest parsed object, and the Add below never meets a
                        // duplicate key.
                        if (objtype == 0 && ThisAddIn.carddavToBeChanged[workingID].ContainsKey(resourceNAME))
                        { ThisAddIn.carddavToBeChanged[workingID].Remove(resourceNAME); }
                        else if (objtype == 1 && ThisAddIn.caldavToBeChanged[workingID].ContainsKey(resourceNAME))
                        { ThisAddIn.caldavToBeChanged[workingID].Remove(resourceNAME); }
                        else if (objtype == 2 && ThisAddIn.taskToBeChanged[workingID].ContainsKey(resourceNAME))
                        { ThisAddIn.taskToBeChanged[workingID].Remove(resourceNAME); }

                        if (objtype == 0 && ThisAddIn.carddavToBeChanged[workingID].ContainsKey(resourceNAME) == false)
                        {
                            // Change queues hold the parsed vCard object, while add queues hold
                            // the raw text.
                            ThisAddIn.carddavToBeChanged[workingID].Add(resourceNAME, d);
                            ThisAddIn.SUPP_addto_dictionary(ref ThisAddIn.cardUIDtoENTRYID[workingID], resourceUID, davkey, ThisAddIn.noNullEmptyValue);
                        }
                        else if (objtype == 1 && ThisAddIn.caldavToBeChanged[workingID].ContainsKey(resourceNAME) == false)
                        {
                            ThisAddIn.caldavToBeChanged[workingID].Add(resourceNAME, d);
                            ThisAddIn.SUPP_addto_dictionary(ref ThisAddIn.caleUIDtoENTRYID[workingID], resourceUID, davkey, ThisAddIn.noNullEmptyValue);
                        }
                        else if (objtype == 2 && ThisAddIn.taskToBeChanged[workingID].ContainsKey(resourceNAME) == false)
                        {
                            ThisAddIn.taskToBeChanged[workingID].Add(resourceNAME, d);
                            ThisAddIn.SUPP_addto_dictionary(ref ThisAddIn.taskUIDtoENTRYID[workingID], resourceUID, davkey, ThisAddIn.noNullEmptyValue);
                        }
                    }

                    ThisAddIn.sync_specified_profile = workingID;
                    ThisAddIn.UTL_sync_sooner(2000);
                }
            }
            return;
        }

        /// <summary>
        /// Queues a server delete for an item about to leave its folder, unless the destination
        /// keeps it in sync. The cancel argument e is never set, so the move itself always
        /// proceeds.
        /// </summary>
        public override void ProcessBeforeItemMove(object item, object moveTo, ADXCancelEventArgs e)
        {
            if (ThisAddIn.prefEnabled[workingID] == "FALSE") { return; }  // SKIP - TERMINATED

            string logst = "";
            string resourceNAME = "";

            string davkey = "";
            string strsubject = "";

            int objtype = 0;  // 0:CONTACT 1:APPT 2:TASK

            Dictionary<string, string> objextension = new Dictionary<string, string>();


            if (item is _ContactItem)
            {
                _ContactItem ci = (_ContactItem)item;
                davkey = ci.EntryID;
                // EntryIDs recorded in ItemEntryIdDeletedByProgram are skipped here, in the same
                // way the other handlers use the added and changed sets.
                if (davkey == null || ThisAddIn.prefSyncCard == "FALSE" || ThisAddIn.ItemEntryIdDeletedByProgram.ContainsKey(davkey) || ThisAddIn.UTL_getdav_server_url(workingID) == "") { return; }

                if (ThisAddIn.isLIVEapi(ThisAddIn.prefServer[workingID])) { return; }

                logst = string.Format("{0,-20} Profile {1} DEL/MOVE ContactItem.FullName=\"{2,-20}\" {3}", DateTime.UtcNow.ToString(), (workingID + 1).ToString(), ci.FullName, ci.EntryID);
            }
            else if (item is _DistListItem)
            {
                _DistListItem di = (_DistListItem)item;
                davkey = di.EntryID;
                if (davkey == null || ThisAddIn.prefSyncCard == "FALSE" || ThisAddIn.ItemEntryIdDeletedByProgram.ContainsKey(davkey) || ThisAddIn.UTL_getdav_server_url(workingID) == "") { return; }

                if (ThisAddIn.isLIVEapi(ThisAddIn.prefServer[workingID])) { return; }

                logst = string.Format("{0,-20} Profile {1} DEL/MOVE DistListItem.DLName=\"{2,-20}\" {3}", DateTime.UtcNow.ToString(), (workingID + 1).ToString(), di.DLName, di.EntryID);
            }
            else if (item is _AppointmentItem)
            {
                objtype = 1; // CALENDAR
                _AppointmentItem ai = (_AppointmentItem)item;
                davkey = ai.EntryID;
                // strsubject is set only in this branch. It appears in the SKIP log lines and
                // stays empty for other item types.
                strsubject = ai.Subject;

                if (davkey == null || ThisAddIn.prefSyncCal == "FALSE" || ThisAddIn.ItemEntryIdDeletedByProgram.ContainsKey(davkey) || ThisAddIn.UTL_getcaldav_server_url(workingID) == "")
                {
                    logst = string.Format("{0,-20} Profile {1} DEL/MOVE SKIP#A AppointmentItem.Subject=\"{2,-20}\" {3}", DateTime.UtcNow.ToString(), (workingID + 1).ToString(), strsubject, davkey);
                    ThisAddIn.UTL_save_log(logst, 0);
                    return;
                }

                logst = string.Format("{0,-20} Profile {1} DEL/MOVE AppointmentItem.Subject=\"{2,-20}\" {3}", DateTime.UtcNow.ToString(), (workingID + 1).ToString(), strsubject, davkey);
            }
            else if (item is _TaskItem)
            {
                objtype = 2; // TASK
                _TaskItem ti = (_TaskItem)item;
                davkey = ti.EntryID;
                if (davkey == null || ThisAddIn.prefSyncCal == "FALSE" || ThisAddIn.ItemEntryIdDeletedByProgram.ContainsKey(davkey) || ThisAddIn.UTL_getcaldav_task_server_url(workingID) == "") { return; }

                logst = string.Format("{0,-20} Profile {1} DEL/MOVE TaskItem.Subject=\"{2,-20}\" {3}", DateTime.UtcNow.ToString(), (workingID + 1).ToString(), ti.Subject, ti.EntryID);
            }
            else
            {
                return;
            }

            // Logged before the local record is checked, so a DEL/MOVE line can appear even when
            // nothing is queued.
            ThisAddIn.UTL_save_log(logst, 0);

            // SKIP IT OUT IF NOTHING IS IN LOCAL
            if (ThisAddIn.SUPP_load_vobjextension_from_localfile(workingID, objtype, davkey, ref objextension, true) == false)
            {
                logst = string.Format("{0,-20} Profile {1} DEL/MOVE SKIP#B AppointmentItem.Subject=\"{2,-20}\" {3}", DateTime.UtcNow.ToString(), (workingID + 1).ToString(), strsubject, davkey);
                ThisAddIn.UTL_save_log(logst, 0);
                return;
            }

            // The server name comes from DAVNAME, or else from the UID plus .vcf or .ics. With
            // neither, resourceNAME stays empty and the whole block below is skipped, leaving the
            // local record and the queues untouched.
            if (objextension.ContainsKey("DAVNAME"))
            {
                resourceNAME = objextension["DAVNAME"];
            }
            else if (objextension.ContainsKey("UID"))
            {
                if (objtype == 0) { resourceNAME = objextension["UID"] + ".vcf"; }
                else { resourceNAME = objextension["UID"] + ".ics"; }
            }

            if (resourceNAME.Length > 0)
            {
                if (objtype == 0)  // CONTACT
                {
                    _Application AppObj = AddinModule.CurrentInstance.OutlookApp;
                    MAPIFolder tmpFolder = (MAPIFolder)moveTo;
                    if (tmpFolder != null)
                    {
                        MAPIFolder ContactObj = AppObj.ActiveExplorer().Session.GetFolderFromID(ThisAddIn.contactFolderID[workingID]);
                        // A contact moved into the profile's own contact folder, matched by
                        // FolderPath against contactFolderID, is not deleted from the server.
                        if (tmpFolder.FolderPath == ContactObj.FolderPath)
                        {
                            return; // SKIP - contact to contact
                        }
                    }
                }
                else if (objtype == 1)  // APPT
                {
                    _Application AppObj = AddinModule.CurrentInstance.OutlookApp;
                    MAPIFolder tmpFolder = (MAPIFolder)moveTo;
                    if (tmpFolder != null)
                    {
                        MAPIFolder CalendarObj = AppObj.ActiveExplorer().Session.GetFolderFromID(ThisAddIn.calendarFolder1ID[workingID]);
                        // When the destination is the profile's first calendar folder, the item
                        // stays on the server. Its cached ETAG and any pending move marker are
                        // dropped, the ETAG is removed from the stored record, the record is
                        // rewritten, and no delete is queued.
                        if (tmpFolder.FolderPath == CalendarObj.FolderPath) // calendar to calendar
                        {
                            if (ThisAddIn.itemCalendarETAG[workingID].ContainsKey(resourceNAME))
                            { ThisAddIn.itemCalendarETAG[workingID].Remove(resourceNAME); }

                            if (ThisAddIn.ItemEntryIdChangedByProgram2.ContainsKey(davkey))  // SKIP AFTER MOVE
                            { ThisAddIn.ItemEntryIdChangedByProgram2.Remove(davkey); }

                            if (objextension.ContainsKey("ETAG"))
                            {
                                objextension.Remove("ETAG");
                                ThisAddIn.SUPP_dump_vobjextension_to_localfile(workingID, objtype, davkey, ref objextension);
                            }

                            logst = string.Format("{0,-20} Profile {1} DEL/MOVE SKIP#C AppointmentItem.Subject=\"{2,-20}\" {3}", DateTime.UtcNow.ToString(), (workingID + 1).ToString(), strsubject, davkey);
                            ThisAddIn.UTL_save_log(logst, 0);
                            return; // SKIP - no need to delete from DAV server
                        }
                    }
                }
                else if (objtype == 2)  // TASK
                {
                    _Application AppObj = AddinModule.CurrentInstance.OutlookApp;
                    MAPIFolder tmpFolder = (MAPIFolder)moveTo;
                    if (tmpFolder != null)
                    {
                        MAPIFolder TaskObj = AppObj.ActiveExplorer().Session.GetFolderFromID(ThisAddIn.taskFolder1ID[workingID]);

                        // Logs the destination and configured task folder paths before the name
                        // test.
                        string logst2 = string.Format("{0,-20} Profile {1} DELINFO DST=\"{2}\" SRC={3}", DateTime.UtcNow.ToString(), (workingID + 1).ToString(), tmpFolder.FolderPath, TaskObj.FolderPath);
                        ThisAddIn.UTL_save_log(logst2, 0);

                        // The destination is compared by FolderPath against a fixed list of folder
                        // names in several languages, not against taskFolder1ID; TaskObj appears
                        // only in the log line above. On a match the EntryID is flagged in
                        // ItemEntryIdChangedByProgram2, so the change event that follows is
                        // skipped once by ProcessItemChange.
                        if (tmpFolder.FolderPath == "待辦事項清單" || tmpFolder.FolderPath == "To-Do List" || tmpFolder.FolderPath == "To Do バーのタスク リスト" || tmpFolder.FolderPath == "Vorgangsliste" || tmpFolder.FolderPath == "To Do バーのタスク リスト" || tmpFolder.FolderPath == "Liste des tâches" || tmpFolder.FolderPath == "รายการสิ่งที่ต้องทำ" || tmpFolder.FolderPath == "Seznam úkolů" || tmpFolder.FolderPath == "Lista de tareas pendientes" || tmpFolder.FolderPath == "Lista de Ações a Fazer" || tmpFolder.FolderPath == "待办事项列表" || tmpFolder.FolderPath == "Elenco Da fare" || tmpFolder.FolderPath == "할 일 모음 목록" || tmpFolder.FolderPath == "Feladatlista" || tmpFolder.FolderPath == "Takenlijst" || tmpFolder.FolderPath == "Список дел" || tmpFolder.FolderPath == "Danh sách Việc cần làm" || tmpFolder.FolderPath == "Yapılacaklar Listesi" || tmpFolder.FolderPath == "قائمة المهام") // task to todo list
                        {
                            if (ThisAddIn.ItemEntryIdChangedByProgram2.ContainsKey(davkey) == false)
                            { ThisAddIn.ItemEntryIdChangedByProgram2.Add(davkey, ""); }
                            return; // SKIP - no need to delete from DAV server
                        }
                    }
                }

                // The local record is removed before the protected-meeting test, so even the
                // SKIP#D path below forgets the item locally.
                ThisAddIn.SUPP_delete_vobjextension(workingID, objtype, davkey);

                // Items whose stored record is marked PROTECT-CLOUD-MEETING lose their cached
                // ETAG, but no server delete is queued.
                if (objextension.ContainsKey("X-ECO-MEETING-STATUS") && objextension["X-ECO-MEETING-STATUS"] == "PROTECT-CLOUD-MEETING")
                {
                    if (ThisAddIn.itemCalendarETAG[workingID].ContainsKey(resourceNAME))
                    { ThisAddIn.itemCalendarETAG[workingID].Remove(resourceNAME); }
                    logst = string.Format("{0,-20} Profile {1} DEL/MOVE SKIP#D AppointmentItem.Subject=\"{2,-20}\" {3}", DateTime.UtcNow.ToString(), (workingID + 1).ToString(), strsubject, davkey);
                    ThisAddIn.UTL_save_log(logst, 0);
                    return;
                }

                // Key and value are both the resource name. The ContainsKey guard makes repeated
                // moves of the same resource add only one entry.
                if (objtype == 0 && ThisAddIn.carddavToBeDeleted[workingID].ContainsKey(resourceNAME) == false)
                {
                    ThisAddIn.carddavToBeDeleted[workingID].Add(resourceNAME, resourceNAME);
                }
                else if (objtype == 1 && ThisAddIn.caldavToBeDeleted[workingID].ContainsKey(resourceNAME) == false)
                {
                    ThisAddIn.caldavToBeDeleted[workingID].Add(resourceNAME, resourceNAME);
                }
                else if (objtype == 2 && ThisAddIn.taskToBeDeleted[workingID].ContainsKey(resourceNAME) == false)
                {
                    ThisAddIn.taskToBeDeleted[workingID].Add(resourceNAME, resourceNAME);
                }

                ThisAddIn.sync_specified_profile = workingID;
                // Deletions pass 5000, while adds and changes pass 2000.
                ThisAddIn.UTL_sync_sooner(5000);
            }

            return;
        }

        /// <summary>
        /// Left empty, so folder moves queue no server work.
        /// </summary>
        public override void ProcessBeforeFolderMove(object moveTo, ADXCancelEventArgs e)
        {
        }

        /// <summary>
        /// Receives no item and is left empty. Deletes are queued from ProcessBeforeItemMove
        /// instead.
        /// </summary>
        public override void ProcessItemRemove()
        {
        }
    }
}
