/*
 * Imports one parsed iCalendar object into Outlook: a VEVENT becomes an appointment and a VTODO
 * becomes a task. It either updates the item whose entry ID the caller passes, or creates one and
 * saves or moves it into the profile's calendar or task folder. UTL_create_appointment copies
 * fields from the parsed key/value map, clears or resets fields the incoming data lacks, and
 * rebuilds attachments. For events it also applies RECURRENCE-ID overrides and EXDATE deletions
 * after the master is saved. Side values such as ETAG, UID and attachment hashes go into a
 * dictionary written per entry ID, and SUPP_is_same_host decides whether attachment downloads
 * carry credentials.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Net;
using AddinExpress.MSO;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace ZalraZo
{
    public partial class AddinModule : ADXAddinModule
    {
            /// <summary>
            /// Fills one Outlook item from ics. Its ContactItem map holds the parsed properties
            /// under keys such as Subject, StartInStartTimeZone or
            /// RecurrencePattern.RecurrenceType, and its vObjectType picks the appointment or task
            /// path. id indexes the pref, folder and event arrays below. A non-empty
            /// locate_cal_entryid names the Outlook item to update; null or empty creates a new
            /// one. Returns true when the chosen path completes or a protected local meeting is
            /// skipped. Returns false when UID is missing, when vObjectType is neither VEVENT nor
            /// VTODO, or when an exception is caught and logged.
            /// </summary>
            public Boolean UTL_create_appointment(CardDav.Card.vCard ics, int id, String locate_cal_entryid, String davname = "", String etag = "", String callerid = "")
            {
                // Holds the UID with ':' and '/' percent-encoded, so it can name the cached .ics
                // files below; for example a:b/c becomes a%3Ab%2Fc. The same text is stored under
                // UID in extendedProps, and for tasks it is the value recorded in the ItemEntryId
                // maps.
                String lvUID = "";
                // Becomes true only once the task or event path finishes; the catch block leaves
                // it false.
                Boolean lvBoolRet = false;
                // lvExistingApt and lvExistingTask are set only when locate_cal_entryid resolves
                // to an item of the right type. Many task fields below are cleared or reset only
                // on such existing items, so a new item keeps Outlook's defaults when the incoming
                // data lacks a field.
                Boolean lvExistingApt = false;
                Boolean lvExistingTask = false;
                // Side values that are written to the local side-car file rather than to Outlook
                // fields: DAVNAME, ETAG, UID, CREATED, attachment hashes, meeting protection
                // status and others. On existing items the stored set is loaded first, then
                // updated here, then written back through SUPP_dump_vobjextension_to_localfile
                // under the saved item's entry ID.
                Dictionary<String, String> extendedProps = new Dictionary<String, String>();

                // DAVNAME and ETAG are seeded from the arguments before any lookup, so a brand-new
                // item is stored with the server name and ETAG it was fetched with.
                SUPP_addto_dictionary(ref extendedProps, "DAVNAME", davname, noNullEmptyValue);
                SUPP_addto_dictionary(ref extendedProps, "ETAG", etag, noNullEmptyValue);

                // Lookups by ID go through myOutlookApp.ActiveExplorer().Session. If
                // ActiveExplorer() returns null, the resulting exception is caught below and the
                // import returns false.
                Outlook._Application myOutlookApp = CurrentInstance.OutlookApp;
                // These four COM references are released in the finally block whichever path is
                // taken; a null one is skipped there. OutlookAppointment is set to null after a
                // move, so that release does not happen twice.
                Outlook.TaskItem OutlookTask = null;
                Outlook.AppointmentItem OutlookAppointment = null;
                Outlook.RecurrencePattern recurPattern = null;
                Outlook.MAPIFolder OutlookFolder = null;

                try
                {
                    // A missing UID ends the import with false before any Outlook item is opened
                    // or created; the finally block then finds every COM reference still null.
                    if (ics.ContactItem.ContainsKey("UID") == false)
                        return false;

                    lvUID = ics.ContactItem["UID"];
                    // Only these two characters are encoded; everything else reaches the file
                    // names unchanged. The UID checks before each file write skip values
                    // containing '..', '*' or '?'.
                    lvUID = lvUID.Replace(":", "%3A");
                    lvUID = lvUID.Replace("/", "%2F");

                    // Both object types first resolve the target item: the existing one when an
                    // entry ID is given and it opens as the expected type, otherwise a fresh item.
                    // The destination folder is fetched in either case, though only the new-item
                    // save path reads it.
                    if (ics.vObjectType == "VEVENT")
                    {
                        if (locate_cal_entryid != null && locate_cal_entryid != "")
                        {
                            // The 'as' cast gives null when the entry ID opens an item that is not
                            // an appointment, and the next check then creates a new appointment
                            // instead.
                            OutlookAppointment = myOutlookApp.ActiveExplorer().Session.GetItemFromID(locate_cal_entryid, System.Reflection.Missing.Value) as Outlook.AppointmentItem;

                            if (OutlookAppointment == null)
                            {
                                // Clearing locate_cal_entryid sends this item down the new-item
                                // save path at the end. There it is saved or moved into the
                                // calendar folder instead of being saved in place.
                                OutlookAppointment = OutlookApp.CreateItem(Outlook.OlItemType.olAppointmentItem) as Outlook.AppointmentItem;
                                locate_cal_entryid = null;
                            }
                            else
                            {
                                lvExistingApt = true;
                                // Loads the stored side-car for this entry ID into extendedProps.
                                // The second argument is 1 in every appointment call in this
                                // method and 2 in every task call.
                                SUPP_load_vobjextension_from_localfile(id, 1, locate_cal_entryid, ref extendedProps);

                                // On a sync.change of an appointment whose stored status is
                                // PROTECT-LOCAL-MEETING, only the ETAG is refreshed and written
                                // back, and true is returned with the Outlook item left untouched.
                                // The ETAG is added again here so the stored record carries the
                                // incoming etag, whatever the load put into extendedProps.
                                if (callerid == "sync.change" && extendedProps.ContainsKey("X-ECO-MEETING-STATUS") && extendedProps["X-ECO-MEETING-STATUS"] == "PROTECT-LOCAL-MEETING")
                                {
                                    SUPP_addto_dictionary(ref extendedProps, "ETAG", etag, noNullEmptyValue);
                                    SUPP_dump_vobjextension_to_localfile(id, 1, locate_cal_entryid, ref extendedProps);
                                    return true;
                                }
                            }
                        }
                        else
                        {
                            OutlookAppointment = OutlookApp.CreateItem(Outlook.OlItemType.olAppointmentItem) as Outlook.AppointmentItem;
                        }
                        // calendarFolder1ID[id] is the entry ID of the profile's calendar folder.
                        // The folder is only read later, by the new-item path, to choose between
                        // an in-place save and a move.
                        OutlookFolder = myOutlookApp.ActiveExplorer().Session.GetFolderFromID(calendarFolder1ID[id], System.Reflection.Missing.Value);
                    }
                    else if (ics.vObjectType == "VTODO")
                    {
                        if (locate_cal_entryid != null && locate_cal_entryid != "")
                        {
                            // Same resolution as for appointments: a non-task item at that ID
                            // yields null, and a new task is created instead.
                            OutlookTask = myOutlookApp.ActiveExplorer().Session.GetItemFromID(locate_cal_entryid, System.Reflection.Missing.Value) as Outlook.TaskItem;

                            if (OutlookTask == null)
                            {
                                OutlookTask = OutlookApp.CreateItem(Outlook.OlItemType.olTaskItem) as Outlook.TaskItem;
                                locate_cal_entryid = null;
                            }
                            else
                            {
                                lvExistingTask = true;
                                // Unlike appointments, tasks have no PROTECT-LOCAL-MEETING early
                                // exit after the side-car load.
                                SUPP_load_vobjextension_from_localfile(id, 2, locate_cal_entryid, ref extendedProps);
                            }
                        }
                        else
                        {
                            OutlookTask = OutlookApp.CreateItem(Outlook.OlItemType.olTaskItem) as Outlook.TaskItem;
                        }
                        // taskFolder1ID[id] is resolved the same way and is used only by the
                        // new-task path.
                        OutlookFolder = myOutlookApp.ActiveExplorer().Session.GetFolderFromID(taskFolder1ID[id], System.Reflection.Missing.Value);
                    }

                    // process VTODO
                    if (ics.vObjectType == "VTODO")
                    {
                        if (ics.ContactItem.ContainsKey("EVENT.TZID"))
                        {
                            String lvTZID = ics.ContactItem["EVENT.TZID"];
                            Boolean ianaFlag = t2w.ContainsKey(lvTZID);
                            if (ianaFlag == false)
                            {
                                lvTZID = UTL_get_best_olson_tzid_match(lvTZID);
                            }
                            if (t2w.ContainsKey(lvTZID.ToUpper()))
                            {
                                String lvTZstr = t2w[lvTZID.ToUpper()];
                                Outlook.TimeZones lvtimeZones = OutlookApp.TimeZones;
                                Outlook.TimeZone lvtimeZone = lvtimeZones[lvTZstr];
                            }
                        }

                        // Task recurrence starts by mapping FREQ to an Outlook recurrence type.
                        // MONTHLY becomes olRecursMonthNth when a day-of-week mask is present (for
                        // example 2TU) and olRecursMonthly otherwise. Any other FREQ value leaves
                        // RecurrenceType as GetRecurrencePattern returned it, and the steps below
                        // then act on that type.
                        if (ics.ContactItem.ContainsKey("RecurrencePattern.RecurrenceType"))
                        {
                            recurPattern = OutlookTask.GetRecurrencePattern();
                            if (ics.ContactItem["RecurrencePattern.RecurrenceType"] == "WEEKLY")
                                recurPattern.RecurrenceType = Outlook.OlRecurrenceType.olRecursWeekly;
                            else if (ics.ContactItem["RecurrencePattern.RecurrenceType"] == "DAILY")
                                recurPattern.RecurrenceType = Outlook.OlRecurrenceType.olRecursDaily;
                            else if (ics.ContactItem["RecurrencePattern.RecurrenceType"] == "MONTHLY" && ics.ContactItem.ContainsKey("RecurrencePattern.DayOfWeekMask"))
                                recurPattern.RecurrenceType = Outlook.OlRecurrenceType.olRecursMonthNth;
                            else if (ics.ContactItem["RecurrencePattern.RecurrenceType"] == "MONTHLY")
                                recurPattern.RecurrenceType = Outlook.OlRecurrenceType.olRecursMonthly;
                            else if (ics.ContactItem["RecurrencePattern.RecurrenceType"] == "YEARLY")
                                recurPattern.RecurrenceType = Outlook.OlRecurrenceType.olRecursYearly;

                            if (ics.ContactItem.ContainsKey("RecurrencePattern.RecurrenceInterval"))
                            {
                                // Interval is copied except for a YEARLY rule with interval 1:
                                // YEARLY;INTERVAL=1 leaves Interval as it is, while INTERVAL=2
                                // sets 2. A non-numeric value makes Int32.Parse throw, and the
                                // whole import ends in the outer catch.
                                if (recurPattern.RecurrenceType != Outlook.OlRecurrenceType.olRecursYearly || ics.ContactItem["RecurrencePattern.RecurrenceInterval"] != "1")
                                    recurPattern.Interval = Int32.Parse(ics.ContactItem["RecurrencePattern.RecurrenceInterval"]);
                            }
                            if (ics.ContactItem.ContainsKey("RecurrencePattern.RecurrenceCount"))
                            {
                                // COUNT becomes the number of occurrences. As with Interval, a
                                // non-numeric value ends the import through the outer catch.
                                recurPattern.Occurrences = Int32.Parse(ics.ContactItem["RecurrencePattern.RecurrenceCount"]);
                            }

                            if (ics.ContactItem.ContainsKey("RecurrencePattern.DayOfMonth"))
                            {
                                if (recurPattern.RecurrenceType == Outlook.OlRecurrenceType.olRecursMonthly || recurPattern.RecurrenceType == Outlook.OlRecurrenceType.olRecursYearly)
                                {
                                    // -1 marks that nothing was parsed. Only the first entry of a
                                    // list is used, so 15,30 sets day 15. The finally has no
                                    // catch, so a parse failure skips the assignment and then
                                    // still propagates to the outer catch. A literal -1 from the
                                    // data is skipped too, because it equals the marker.
                                    int dayOfMonthInt = -1;
                                    try
                                    {
                                        String dayOfMonthStr = "-1";
                                        if (ics.ContactItem["RecurrencePattern.DayOfMonth"].Contains(","))
                                            dayOfMonthStr = ics.ContactItem["RecurrencePattern.DayOfMonth"].Split(',')[0];
                                        else
                                            dayOfMonthStr = ics.ContactItem["RecurrencePattern.DayOfMonth"];
                                        dayOfMonthInt = Int32.Parse(dayOfMonthStr);
                                    }
                                    finally
                                    {
                                        if (dayOfMonthInt != -1)
                                            recurPattern.DayOfMonth = dayOfMonthInt;
                                    }
                                }
                            }
                            if (ics.ContactItem.ContainsKey("RecurrencePattern.MonthOfYear"))
                            {
                                // Same marker pattern as the day of month: the month is assigned
                                // only when Int32.Parse succeeds, and a failure still ends the
                                // import after the finally.
                                int monthOfYearInt = -1;
                                try
                                {
                                    monthOfYearInt = Int32.Parse(ics.ContactItem["RecurrencePattern.MonthOfYear"]);
                                }
                                finally
                                {
                                    if (monthOfYearInt != -1)
                                        recurPattern.MonthOfYear = monthOfYearInt;
                                }
                            }

                            // A weekly rule without BYDAY takes its weekday from the start, so a
                            // start that parses to a Wednesday sets olWednesday. Without
                            // StartInStartTimeZone, or when it does not parse with culture_en and
                            // dtstyles, the mask stays as GetRecurrencePattern returned it.
                            if (recurPattern.RecurrenceType == Outlook.OlRecurrenceType.olRecursWeekly && !ics.ContactItem.ContainsKey("RecurrencePattern.DayOfWeekMask"))
                            {
                                System.DateTime myDT;
                                if (ics.ContactItem.ContainsKey("StartInStartTimeZone"))
                                {
                                    if (DateTime.TryParse(ics.ContactItem["StartInStartTimeZone"], culture_en, dtstyles, out myDT))
                                    {
                                        if (myDT.DayOfWeek == System.DayOfWeek.Sunday)
                                            recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olSunday;
                                        else if (myDT.DayOfWeek == System.DayOfWeek.Monday)
                                            recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olMonday;
                                        else if (myDT.DayOfWeek == System.DayOfWeek.Tuesday)
                                            recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olTuesday;
                                        else if (myDT.DayOfWeek == System.DayOfWeek.Wednesday)
                                            recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olWednesday;
                                        else if (myDT.DayOfWeek == System.DayOfWeek.Thursday)
                                            recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olThursday;
                                        else if (myDT.DayOfWeek == System.DayOfWeek.Friday)
                                            recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olFriday;
                                        else if (myDT.DayOfWeek == System.DayOfWeek.Saturday)
                                            recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olSaturday;
                                    }
                                }
                            }

                            if (ics.ContactItem.ContainsKey("RecurrencePattern.DayOfWeekMask"))
                            {
                                // Masks shorter than two characters are ignored; every day code
                                // tested below is two letters long.
                                if (ics.ContactItem["RecurrencePattern.DayOfWeekMask"].Length >= 2)
                                {
                                    // firstCycle makes the first matched day replace whatever mask
                                    // the pattern already had, and later matches are OR-ed in. For
                                    // MO,WE,FR the result is olMonday | olWednesday | olFriday.
                                    // Days are tested in SU to SA order, not input order, and each
                                    // code matches as a substring anywhere in the text.
                                    Boolean firstCycle = true;
                                    String dayOfWeekMask = ics.ContactItem["RecurrencePattern.DayOfWeekMask"];
                                    if (recurPattern.RecurrenceType == Outlook.OlRecurrenceType.olRecursWeekly)
                                    {
                                        if (dayOfWeekMask.Contains("SU"))
                                        {
                                            if (firstCycle == true)
                                            {
                                                recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olSunday;
                                                firstCycle = false;
                                            }
                                            else
                                                recurPattern.DayOfWeekMask = recurPattern.DayOfWeekMask | Outlook.OlDaysOfWeek.olSunday;
                                        }
                                        if (dayOfWeekMask.Contains("MO"))
                                        {
                                            if (firstCycle == true)
                                            {
                                                recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olMonday;
                                                firstCycle = false;
                                            }
                                            else
                                                recurPattern.DayOfWeekMask = recurPattern.DayOfWeekMask | Outlook.OlDaysOfWeek.olMonday;
                                        }
                                        if (dayOfWeekMask.Contains("TU"))
                                        {
                                            if (firstCycle == true)
                                            {
                                                recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olTuesday;
                                                firstCycle = false;
                                            }
                                            else
                                                recurPattern.DayOfWeekMask = recurPattern.DayOfWeekMask | Outlook.OlDaysOfWeek.olTuesday;
                                        }
                                        if (dayOfWeekMask.Contains("WE"))
                                        {
                                            if (firstCycle == true)
                                            {
                                                recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olWednesday;
                                                firstCycle = false;
                                            }
                                            else
                                                recurPattern.DayOfWeekMask = recurPattern.DayOfWeekMask | Outlook.OlDaysOfWeek.olWednesday;
                                        }
                                        if (dayOfWeekMask.Contains("TH"))
                                        {
                                            if (firstCycle == true)
                                            {
                                                recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olThursday;
                                                firstCycle = false;
                                            }
                                            else
                                                recurPattern.DayOfWeekMask = recurPattern.DayOfWeekMask | Outlook.OlDaysOfWeek.olThursday;
                                        }
                                        if (dayOfWeekMask.Contains("FR"))
                                        {
                                            if (firstCycle == true)
                                            {
                                                recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olFriday;
                                                firstCycle = false;
                                            }
                                            else
                                                recurPattern.DayOfWeekMask = recurPattern.DayOfWeekMask | Outlook.OlDaysOfWeek.olFriday;
                                        }
                                        if (dayOfWeekMask.Contains("SA"))
                                        {
                                            if (firstCycle == true)
                                            {
                                                recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olSaturday;
                                                firstCycle = false;
                                            }
                                            else
                                                recurPattern.DayOfWeekMask = recurPattern.DayOfWeekMask | Outlook.OlDaysOfWeek.olSaturday;
                                        }
                                    }
                                    else if (recurPattern.RecurrenceType == Outlook.OlRecurrenceType.olRecursMonthNth)
                                    {
                                        // The ordinal comes from the mask's leading characters:
                                        // -1SU gives 5, which Outlook's Instance property treats
                                        // as the last occurrence, and 2TU gives 2. Leading text
                                        // such as -2MO or MO makes Int32.Parse throw. The finally
                                        // then skips the assignment while nthCount is still 0, and
                                        // the exception ends the import in the outer catch.
                                        int nthCount = 0;
                                        try
                                        {
                                            if (ics.ContactItem["RecurrencePattern.DayOfWeekMask"].Substring(0, 2) == "-1")
                                                nthCount = 5;
                                            else
                                                nthCount = Int32.Parse(ics.ContactItem["RecurrencePattern.DayOfWeekMask"].Substring(0, 1));
                                        }
                                        finally
                                        {
                                            if (nthCount != 0)
                                                recurPattern.Instance = nthCount;
                                        }
                                        // Each matching code overwrites the mask rather than
                                        // OR-ing into it, so the last match in SU to SA order
                                        // wins: 1MO,1FR ends as olFriday.
                                        if (dayOfWeekMask.Contains("SU"))
                                            recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olSunday;
                                        if (dayOfWeekMask.Contains("MO"))
                                            recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olMonday;
                                        if (dayOfWeekMask.Contains("TU"))
                                            recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olTuesday;
                                        if (dayOfWeekMask.Contains("WE"))
                                            recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olWednesday;
                                        if (dayOfWeekMask.Contains("TH"))
                                            recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olThursday;
                                        if (dayOfWeekMask.Contains("FR"))
                                            recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olFriday;
                                        if (dayOfWeekMask.Contains("SA"))
                                            recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olSaturday;
                                    }
                                }
                            }
                            // The task pattern start is taken from the first rule that matches.
                            // For an isToodledo task URL without a start, the due date is used,
                            // and it also sets the day of month for monthly and yearly rules. If
                            // that task has no due date either, today is used. Otherwise an
                            // explicit RecurrencePattern.PatternStartDate applies, and failing
                            // that the task start.
                            if (isToodledo(prefTaskURL[id]) && !ics.ContactItem.ContainsKey("StartInStartTimeZone") && ics.ContactItem.ContainsKey("DueDate"))
                            {
                                System.DateTime startDt;
                                if (DateTime.TryParse(ics.ContactItem["DueDate"], culture_en, dtstyles, out startDt))
                                {
                                    // Years of 4500 and above are not written. The same bound
                                    // guards the dates throughout this method, so the year-4501
                                    // value this method itself writes to clear a date is never
                                    // copied in as a real date.
                                    if (startDt.Year < 4500)
                                    {
                                        recurPattern.PatternStartDate = startDt;
                                        if (recurPattern.RecurrenceType == Outlook.OlRecurrenceType.olRecursMonthly || recurPattern.RecurrenceType == Outlook.OlRecurrenceType.olRecursYearly)
                                            recurPattern.DayOfMonth = startDt.Day;
                                    }
                                }
                            }
                            else if (isToodledo(prefTaskURL[id]) && !ics.ContactItem.ContainsKey("StartInStartTimeZone") && !ics.ContactItem.ContainsKey("DueDate"))
                            {
                                System.DateTime today = System.DateTime.Now;
                                recurPattern.PatternStartDate = today;
                                if (recurPattern.RecurrenceType == Outlook.OlRecurrenceType.olRecursMonthly || recurPattern.RecurrenceType == Outlook.OlRecurrenceType.olRecursYearly)
                                    recurPattern.DayOfMonth = today.Day;
                            }
                            else if (ics.ContactItem.ContainsKey("RecurrencePattern.PatternStartDate"))
                            {
                                System.DateTime startDt = new System.DateTime();
                                // UTL_convert_rev_to_datetime reports success through its bool
                                // result and fills startDt by reference; on failure the pattern
                                // keeps its current start date.
                                if (UTL_convert_rev_to_datetime(ics.ContactItem["RecurrencePattern.PatternStartDate"], ref startDt))
                                {
                                    recurPattern.PatternStartDate = startDt;
                                }
                            }
                            else if (ics.ContactItem.ContainsKey("StartInStartTimeZone"))
                            {
                                System.DateTime startDt;
                                if (DateTime.TryParse(ics.ContactItem["StartInStartTimeZone"], culture_en, dtstyles, out startDt))
                                {
                                    if (startDt.Year < 4500)
                                        recurPattern.PatternStartDate = startDt;
                                }
                            }
                            // An explicit RecurrencePattern.PatternEndDate takes precedence over
                            // RecurrencePattern.EndTime; with neither, PatternEndDate is not
                            // touched.
                            if (ics.ContactItem.ContainsKey("RecurrencePattern.PatternEndDate"))
                            {
                                System.DateTime endDt = new System.DateTime();
                                if (UTL_convert_rev_to_datetime(ics.ContactItem["RecurrencePattern.PatternEndDate"], ref endDt))
                                {
                                    recurPattern.PatternEndDate = endDt;
                                }
                            }
                            else if (ics.ContactItem.ContainsKey("RecurrencePattern.EndTime"))
                            {
                                System.DateTime endDt = new System.DateTime();
                                if (UTL_convert_rev_to_datetime(ics.ContactItem["RecurrencePattern.EndTime"], ref endDt))
                                {
                                    recurPattern.PatternEndDate = endDt;
                                }
                            }
                        }
                        else
                        {
                            // An incoming task without recurrence clears an existing recurring
                            // task's pattern. The exception is a UTL_getcaldav_task_server_url(id)
                            // that isGoogleTaskAPI recognises, where the Outlook recurrence is
                            // kept.
                            if (lvExistingTask == true && !isGoogleTaskAPI(UTL_getcaldav_task_server_url(id)) && OutlookTask.IsRecurring)
                            {
                                OutlookTask.ClearRecurrencePattern();
                            }
                        }

                        if (ics.ContactItem.ContainsKey("Subject"))
                        {
                            // Text values pass through SUPP_vcal_unescape before reaching Outlook,
                            // while the cached .ics file keeps the raw source.
                            OutlookTask.Subject = SUPP_vcal_unescape(ics.ContactItem["Subject"]);
                        }
                        // Incoming categories replace Outlook's. When absent, an existing task's
                        // categories are emptied (except for isGoogleTaskAPI servers). After that,
                        // the profile's preferred category name is applied to new and existing
                        // tasks alike when it is enabled and non-empty.
                        if (ics.ContactItem.ContainsKey("Categories"))
                        {
                            OutlookTask.Categories = ics.ContactItem["Categories"];
                        }
                        else
                        {
                            if (lvExistingTask == true && !isGoogleTaskAPI(UTL_getcaldav_task_server_url(id)))
                            {
                                OutlookTask.Categories = "";
                            }
                            if (prefSetCategory[id] == "TRUE" && prefSetCategoryName[id].Length > 0)
                            {
                                OutlookTask.Categories = prefSetCategoryName[id];
                            }
                        }
                        if (ics.ContactItem.ContainsKey("PercentComplete"))
                        {
                            // PercentComplete is parsed with Int32.Parse, so a non-numeric value
                            // ends the import. When absent, it is reset to 0 on existing tasks,
                            // except for servers matched by isGoogleTaskAPI, isToodledo or
                            // is365api.
                            OutlookTask.PercentComplete = Int32.Parse(ics.ContactItem["PercentComplete"]);
                        }
                        else
                        {
                            if (lvExistingTask == true && !isGoogleTaskAPI(UTL_getcaldav_task_server_url(id)) && !isToodledo(prefTaskURL[id]) && !is365api(prefTaskURL[id]))
                            {
                                OutlookTask.PercentComplete = 0;
                            }
                        }
                        // The task body is only written when present; unlike events, a missing
                        // Body leaves the existing text in place.
                        if (ics.ContactItem.ContainsKey("Body"))
                        {
                            OutlookTask.Body = SUPP_vcal_unescape(ics.ContactItem["Body"]);
                        }
                        // These values are kept only in extendedProps. X-REMAIN-ITEMS is stored
                        // escaped through SUPP_vcal_escape, while the timestamps and SEQUENCE are
                        // stored as received.
                        if (ics.ContactItem.ContainsKey("X-REMAIN-ITEMS"))
                        {
                            SUPP_addto_dictionary(ref extendedProps, "X-REMAIN-ITEMS", SUPP_vcal_escape(ics.ContactItem["X-REMAIN-ITEMS"]), noNullEmptyValue);
                        }
                        if (ics.ContactItem.ContainsKey("CREATED"))
                        {
                            SUPP_addto_dictionary(ref extendedProps, "CREATED", ics.ContactItem["CREATED"], noNullEmptyValue);
                        }
                        if (ics.ContactItem.ContainsKey("DTSTAMP"))
                        {
                            SUPP_addto_dictionary(ref extendedProps, "DTSTAMP", ics.ContactItem["DTSTAMP"], noNullEmptyValue);
                        }
                        if (ics.ContactItem.ContainsKey("LAST-MODIFIED"))
                        {
                            SUPP_addto_dictionary(ref extendedProps, "LAST-MODIFIED", ics.ContactItem["LAST-MODIFIED"], noNullEmptyValue);
                        }
                        if (ics.ContactItem.ContainsKey("SEQUENCE"))
                        {
                            SUPP_addto_dictionary(ref extendedProps, "SEQUENCE", ics.ContactItem["SEQUENCE"], noNullEmptyValue);
                        }

                        // The completion date is parsed with culture_en and dtstyles, and a parse
                        // failure leaves DateCompleted as it was. When absent, an existing task
                        // gets the year-4501 value this method uses to clear a date field.
                        if (ics.ContactItem.ContainsKey("CompleteDate"))
                        {
                            System.DateTime completeDt;
                            if (DateTime.TryParse(ics.ContactItem["CompleteDate"], culture_en, dtstyles, out completeDt))
                            {
                                if (completeDt.Year < 4500)
                                    OutlookTask.DateCompleted = completeDt;
                            }
                        }
                        else
                        {
                            if (lvExistingTask == true)
                            {
                                OutlookTask.DateCompleted = new DateTime(4501, 1, 1, 0, 0, 0);
                            }
                        }

                        // Unlike the other numeric fields, a TotalWork value that Convert.ToInt32
                        // rejects is dropped by the empty catch instead of ending the import. When
                        // absent, it is reset to 0 on existing tasks unless the task URL matches
                        // is365api.
                        if (ics.ContactItem.ContainsKey("TotalWork"))
                        {
                            try
                            {
                                OutlookTask.TotalWork = Convert.ToInt32(ics.ContactItem["TotalWork"]);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        else
                        {
                            if (lvExistingTask == true && !is365api(prefTaskURL[id]))
                            {
                                OutlookTask.TotalWork = 0;
                            }
                        }

                        if (ics.ContactItem.ContainsKey("StartInStartTimeZone"))
                        {
                            // The all-zero text is skipped. A start identical to the due date is
                            // not written either, so a task whose start and due strings match
                            // leaves StartDate unchanged.
                            if (ics.ContactItem["StartInStartTimeZone"] != "0000-00-00 00:00:00")
                            {
                                Boolean matchingStartEnd = false;
                                if (ics.ContactItem.ContainsKey("DueDate"))
                                {
                                    if (ics.ContactItem["StartInStartTimeZone"] == ics.ContactItem["DueDate"])
                                        matchingStartEnd = true;
                                }
                                if (matchingStartEnd == false)
                                {
                                    System.DateTime startDt;
                                    // For is365api task URLs, a non-empty
                                    // StartInStartTimeZone.O365 value overwrites
                                    // StartInStartTimeZone inside ics.ContactItem itself, so later
                                    // readers of ics see the replaced text. The recurrence code
                                    // above has already used the original value.
                                    if (is365api(prefTaskURL[id]) && ics.ContactItem.ContainsKey("StartInStartTimeZone.O365") && ics.ContactItem["StartInStartTimeZone.O365"] != "")
                                        ics.ContactItem["StartInStartTimeZone"] = ics.ContactItem["StartInStartTimeZone.O365"];
                                    if (DateTime.TryParse(ics.ContactItem["StartInStartTimeZone"], culture_en, dtstyles, out startDt))
                                    {
                                        if (startDt.Year < 4500)
                                            OutlookTask.StartDate = startDt;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // When an existing task arrives without a start, the year-4501 value
                            // clears StartDate, except for isGoogleTaskAPI servers.
                            if (lvExistingTask == true && !isGoogleTaskAPI(UTL_getcaldav_task_server_url(id)))
                            {
                                OutlookTask.StartDate = new DateTime(4501, 1, 1, 0, 0, 0);
                            }
                        }
                        if (ics.ContactItem.ContainsKey("DueDate"))
                        {
                            System.DateTime dueDt;
                            // DueDate.O365 replaces DueDate in ics.ContactItem the same way the
                            // start was replaced above.
                            if (is365api(prefTaskURL[id]) && ics.ContactItem.ContainsKey("DueDate.O365") && ics.ContactItem["DueDate.O365"] != "")
                                ics.ContactItem["DueDate"] = ics.ContactItem["DueDate.O365"];
                            if (DateTime.TryParse(ics.ContactItem["DueDate"], culture_en, dtstyles, out dueDt))
                            {
                                if (dueDt.Year < 4500)
                                {
                                    // For isGoogleTaskAPI task URLs the due date goes through
                                    // ToUniversalTime first. What that shifts depends on the
                                    // DateTimeKind the parse with dtstyles produced: a Utc value
                                    // is returned unchanged, while a Local or Unspecified one is
                                    // converted from local time.
                                    if (isGoogleTaskAPI(prefTaskURL[id]))
                                    {
                                        dueDt = dueDt.ToUniversalTime();
                                        OutlookTask.DueDate = dueDt;
                                    }
                                    else
                                    {
                                        OutlookTask.DueDate = dueDt;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // An existing task whose due date disappeared gets the year-4501 value
                            // for every server type.
                            if (lvExistingTask == true)
                            {
                                OutlookTask.DueDate = new DateTime(4501, 1, 1, 0, 0, 0);
                            }
                        }

                        // prefNoalerts[id] must be exactly FALSE for task reminders to be
                        // imported; any other value switches the reminder off. A ReminderSet key
                        // holding something other than TRUE leaves the flag as it was, and
                        // ReminderPlaySound is only ever switched on here.
                        if (prefNoalerts[id] == "FALSE")
                        {
                            if (ics.ContactItem.ContainsKey("ReminderSet"))
                            {
                                if (ics.ContactItem["ReminderSet"] == "TRUE")
                                {
                                    OutlookTask.ReminderSet = true;
                                    if (ics.ContactItem.ContainsKey("ReminderPlaySound") && ics.ContactItem["ReminderPlaySound"] == "TRUE")
                                    {
                                        OutlookTask.ReminderPlaySound = true;
                                    }
                                }
                                if (ics.ContactItem.ContainsKey("ReminderTime"))
                                {
                                    System.DateTime reminderDt = new System.DateTime();
                                    // ReminderTime is read through UTL_convert_rev_to_datetime,
                                    // like the pattern dates, rather than through the culture_en
                                    // parse used for start and due.
                                    if (UTL_convert_rev_to_datetime(ics.ContactItem["ReminderTime"], ref reminderDt))
                                    {
                                        if (reminderDt.Year < 4500)
                                        {
                                            OutlookTask.ReminderTime = reminderDt;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A reminder missing from the incoming data turns off an existing
                                // task's reminder, except for isGoogleTaskAPI and isToodledo
                                // servers.
                                if (lvExistingTask == true && !isGoogleTaskAPI(UTL_getcaldav_task_server_url(id)) && !isToodledo(prefTaskURL[id]))
                                {
                                    OutlookTask.ReminderSet = false;
                                }
                            }
                        }
                        else
                        {
                            OutlookTask.ReminderSet = false;
                        }

                        // For isToodledo task URLs, categories carrying a ☑ marker drive the
                        // status, and the first matching group wins in the order waiting, in
                        // progress, deferred. The COMPLETED check that follows the chain runs
                        // regardless, so a COMPLETED MeetingStatus ends as olTaskComplete even
                        // when a category such as ☑Active matched.
                        if (isToodledo(prefTaskURL[id]) && ics.ContactItem.ContainsKey("Categories") && ics.ContactItem["Categories"].Contains("☑"))
                        {
                            String lvCats = ics.ContactItem["Categories"];
                            if (lvCats.Contains("☑NextAction") || lvCats.Contains("☑Delegated") || lvCats.Contains("☑Waiting") || lvCats.Contains("☑Hold") || lvCats.Contains("☑Reference"))
                            {
                                OutlookTask.Status = Outlook.OlTaskStatus.olTaskWaiting;
                            }
                            else if (lvCats.Contains("☑Active") || lvCats.Contains("☑Planning"))
                            {
                                OutlookTask.Status = Outlook.OlTaskStatus.olTaskInProgress;
                            }
                            else if (lvCats.Contains("☑Postponed") || lvCats.Contains("☑Someday") || lvCats.Contains("☑Canceled"))
                            {
                                OutlookTask.Status = Outlook.OlTaskStatus.olTaskDeferred;
                            }
                            else if (ics.ContactItem.ContainsKey("MeetingStatus") && ics.ContactItem["MeetingStatus"] == "COMPLETED")
                            {
                                OutlookTask.Status = Outlook.OlTaskStatus.olTaskComplete;
                            }

                            if (ics.ContactItem.ContainsKey("MeetingStatus") && ics.ContactItem["MeetingStatus"] == "COMPLETED")
                            {
                                OutlookTask.Status = Outlook.OlTaskStatus.olTaskComplete;
                            }
                        }
                        else
                        {
                            // Other servers map the MeetingStatus text: NOT-STARTED, NEEDS-ACTION,
                            // COMPLETED, IN-PROCESS and CANCELLED each pick a status, and any
                            // other value leaves the status as it was. An existing task without
                            // the key becomes olTaskWaiting.
                            if (ics.ContactItem.ContainsKey("MeetingStatus"))
                            {
                                if (ics.ContactItem["MeetingStatus"] == "NOT-STARTED")
                                    OutlookTask.Status = Outlook.OlTaskStatus.olTaskNotStarted;
                                else if (ics.ContactItem["MeetingStatus"] == "NEEDS-ACTION")
                                    OutlookTask.Status = Outlook.OlTaskStatus.olTaskWaiting;
                                else if (ics.ContactItem["MeetingStatus"] == "COMPLETED")
                                    OutlookTask.Status = Outlook.OlTaskStatus.olTaskComplete;
                                else if (ics.ContactItem["MeetingStatus"] == "IN-PROCESS")
                                    OutlookTask.Status = Outlook.OlTaskStatus.olTaskInProgress;
                                else if (ics.ContactItem["MeetingStatus"] == "CANCELLED")
                                    OutlookTask.Status = Outlook.OlTaskStatus.olTaskDeferred;
                            }
                            else
                            {
                                if (lvExistingTask == true)
                                {
                                    OutlookTask.Status = Outlook.OlTaskStatus.olTaskWaiting;
                                }
                            }
                        }

                        // PUBLIC, PRIVATE and CONFIDENTIAL map to Outlook sensitivities, and other
                        // values leave it unchanged. An existing task without the key goes back to
                        // olNormal, except for isGoogleTaskAPI servers.
                        if (ics.ContactItem.ContainsKey("Sensitivity"))
                        {
                            if (ics.ContactItem["Sensitivity"] == "PUBLIC")
                                OutlookTask.Sensitivity = Outlook.OlSensitivity.olNormal;
                            else if (ics.ContactItem["Sensitivity"] == "PRIVATE")
                                OutlookTask.Sensitivity = Outlook.OlSensitivity.olPrivate;
                            else if (ics.ContactItem["Sensitivity"] == "CONFIDENTIAL")
                                OutlookTask.Sensitivity = Outlook.OlSensitivity.olConfidential;
                        }
                        else
                        {
                            if (lvExistingTask == true && !isGoogleTaskAPI(UTL_getcaldav_task_server_url(id)))
                            {
                                OutlookTask.Sensitivity = Outlook.OlSensitivity.olNormal;
                            }
                        }
                        // Importance accepts words or the numeric priority scale: HIGH or 1 to 4
                        // gives high, MEDIUM or 5 to 8 gives normal, and LOW or 9 gives low. A
                        // value of 3 therefore gives olImportanceHigh, while 0 or any other text
                        // leaves importance unchanged.
                        if (ics.ContactItem.ContainsKey("Importance"))
                        {
                            String lvTemp = ics.ContactItem["Importance"];
                            if (lvTemp == "HIGH" || lvTemp == "1" || lvTemp == "2" || lvTemp == "3" || lvTemp == "4")
                                OutlookTask.Importance = Outlook.OlImportance.olImportanceHigh;
                            else if (lvTemp == "MEDIUM" || lvTemp == "5" || lvTemp == "6" || lvTemp == "7" || lvTemp == "8")
                                OutlookTask.Importance = Outlook.OlImportance.olImportanceNormal;
                            else if (lvTemp == "LOW" || lvTemp == "9")
                                OutlookTask.Importance = Outlook.OlImportance.olImportanceLow;
                        }
                        else
                        {
                            if (lvExistingTask == true && !isGoogleTaskAPI(UTL_getcaldav_task_server_url(id)))
                            {
                                OutlookTask.Importance = Outlook.OlImportance.olImportanceNormal;
                            }
                        }
                        OutlookTask.UnRead = false;
                        // The raw source is cached as <UID>.ics in the profile's task folder only
                        // for a non-empty UID without '..', '*' or '?'. When that check fails,
                        // neither the file nor the UID entry in extendedProps is written.
                        if (lvUID.Length > 0 && lvUID.Contains("..") == false && lvUID.Contains("*") == false && lvUID.Contains("?") == false)
                        {
                            String edFilename = localVtodoFolder[id] + "\\" + lvUID + ".ics";
                            StreamWriter edtestfile = new StreamWriter(edFilename);
                            edtestfile.Write(ics.vCardSource);
                            edtestfile.Close();
                            SUPP_addto_dictionary(ref extendedProps, "UID", lvUID, 0);
                        }

                        // Whether the incoming task carries attachments is judged only by the
                        // presence of AttachmentPara0.
                        Boolean existAttachmentIcsFlag = false;
                        int myAttachCount0 = 0;
                        String myAttachmentData0 = "AttachmentPara" + myAttachCount0.ToString();
                        if (ics.ContactItem.ContainsKey(myAttachmentData0))
                            existAttachmentIcsFlag = true;

                        // With incoming attachments, every Outlook attachment is removed first so
                        // the set below is rebuilt from scratch. Removing Attachments[1] until
                        // Count reaches 0 works because the collection is 1-based and shifts down
                        // after each Delete.
                        if (existAttachmentIcsFlag == true)
                        {
                            if (OutlookTask.Attachments != null)
                            {
                                while (OutlookTask.Attachments.Count > 0)
                                {
                                    Outlook.Attachment a = OutlookTask.Attachments[1];
                                    a.Delete();
                                }
                            }
                        }
                        else
                        {
                            // Without incoming attachments, the Outlook ones are kept only for the
                            // task servers recognised here; for any other server they are all
                            // deleted.
                            if (isGoogleAPI(prefTaskURL[id]) || isAolAPI(prefTaskURL[id]) || isNetEase(prefTaskURL[id]) || isYandexAPI(prefTaskURL[id]))
                            {
                                // skip this because it would remove legitimate attachments from Outlook item
                            }
                            else
                            {
                                while (OutlookTask.Attachments.Count > 0)
                                {
                                    Outlook.Attachment a = OutlookTask.Attachments[1];
                                    a.Delete();
                                }
                            }
                        }

                        // Walks AttachmentPara0, AttachmentPara1 and onward until the first
                        // missing index. AttachmentParaN holds the parameters and AttachmentDataN
                        // the payload. A gap in the numbering ends the loop, so entries after the
                        // gap are not read.
                        while (true)
                        {
                            Dictionary<String, String> attachmentProps = new Dictionary<String, String>();

                            int myAttachCount = myAttachCount0;
                            String myAttachmentData = "AttachmentPara" + myAttachCount.ToString();
                            String myAttachmentData2 = "AttachmentData" + myAttachCount.ToString();
                            if (!ics.ContactItem.ContainsKey(myAttachmentData))
                                break;

                            // Parameters are split on ';' and then on '=', keeping only the text
                            // between the first and second '='. Names are upper-cased, so the
                            // lookups below ignore case. Dictionary.Add throws on a repeated
                            // parameter name, which ends the import in the outer catch.
                            foreach (string s in ics.ContactItem[myAttachmentData].Split(';'))
                            {
                                String[] splitPara = s.Split('=');
                                if (splitPara.Length >= 2)
                                {
                                    attachmentProps.Add(splitPara[0].ToUpper(), splitPara[1]);
                                }
                            }
                            // The counter is incremented before use, so the position passed to
                            // Attachments.Add is 1-based: the first attachment goes in at position
                            // 1.
                            myAttachCount0++;

                            // X-APPLE-FILENAME is the name used from here on; when it is absent it
                            // is filled from X-FILENAME, or failing that from FILENAME.
                            if (attachmentProps.ContainsKey("X-APPLE-FILENAME") == false)
                            {
                                if (attachmentProps.ContainsKey("X-FILENAME"))
                                {
                                    attachmentProps.Add("X-APPLE-FILENAME", attachmentProps["X-FILENAME"]);
                                }
                                else if (attachmentProps.ContainsKey("FILENAME"))
                                {
                                    attachmentProps.Add("X-APPLE-FILENAME", attachmentProps["FILENAME"]);
                                }
                            }
                            // Only inline base64 binary attachments that have a file name are
                            // imported for tasks; any other entry is passed over without error.
                            if (attachmentProps.ContainsKey("ENCODING") && attachmentProps.ContainsKey("VALUE") && attachmentProps.ContainsKey("X-APPLE-FILENAME") && attachmentProps["ENCODING"] == "BASE64" && attachmentProps["VALUE"] == "BINARY")
                            {
                                String attachFilename = "";
                                // The name loses quotes and surrounding spaces. It is used in the
                                // temp directory only when it is non-empty and contains no '..',
                                // '/' or backslash; otherwise a new GUID names the temp file. The
                                // Outlook display name comes from the cleaned X-APPLE-FILENAME
                                // either way.
                                attachmentProps["X-APPLE-FILENAME"] = attachmentProps["X-APPLE-FILENAME"].Replace("\"", "").Trim();
                                if (attachmentProps["X-APPLE-FILENAME"].Length > 0 && attachmentProps["X-APPLE-FILENAME"].Contains("..") == false && attachmentProps["X-APPLE-FILENAME"].Contains("/") == false && attachmentProps["X-APPLE-FILENAME"].Contains("\\") == false)
                                {
                                    attachFilename = System.IO.Path.GetTempPath() + attachmentProps["X-APPLE-FILENAME"];
                                }
                                else
                                {
                                    attachFilename = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString());
                                }

                                // Invalid base64 makes FromBase64String throw, which ends the
                                // import in the outer catch.
                                byte[] attachFromBase64 = System.Convert.FromBase64String(ics.ContactItem[myAttachmentData2]);
                                // The preset text stays as the hash when SUPP_GET16HASH throws.
                                // The hash is taken over the base64 text rather than the decoded
                                // bytes, and it is stored as X-ATTACHMENT-HASH-<filename>.
                                String attachHash = "01234567890";

                                try
                                {
                                    using (MD5 md5 = System.Security.Cryptography.MD5.Create())
                                    {
                                        attachHash = SUPP_GET16HASH(md5, ics.ContactItem[myAttachmentData2]);
                                    }
                                }
                                catch (Exception)
                                { }

                                SUPP_addto_dictionary(ref extendedProps, "X-ATTACHMENT-HASH-" + attachmentProps["X-APPLE-FILENAME"], attachHash, 0);

                                // FileMode.Create overwrites a temp file of the same name. The
                                // file is written and closed before Attachments.Add copies it into
                                // the task by value, and it is deleted afterwards.
                                System.IO.FileStream attachFile = new System.IO.FileStream(attachFilename, System.IO.FileMode.Create);
                                attachFile.Write(attachFromBase64, 0, attachFromBase64.Length);
                                attachFile.Close();

                                OutlookTask.Attachments.Add(attachFilename, Outlook.OlAttachmentType.olByValue, myAttachCount0, attachmentProps["X-APPLE-FILENAME"]);

                                if (File.Exists(attachFilename))
                                {
                                    File.Delete(attachFilename);
                                }
                            }
                        }
                        // For an existing task, the entry ID is first recorded in
                        // ItemEntryIdChangedByProgram together with the UID. The side-car is
                        // written and the task saved. The task is then re-exported through
                        // UTL_make_vcalendar2_from_outlook_task into <UID>.ics.outlook, next to
                        // the raw <UID>.ics written above.
                        if (locate_cal_entryid != null && locate_cal_entryid != "")
                        {
                            if (ItemEntryIdChangedByProgram.ContainsKey(OutlookTask.EntryID) == false)
                                ItemEntryIdChangedByProgram.Add(OutlookTask.EntryID, lvUID);
                            SUPP_dump_vobjextension_to_localfile(id, 2, OutlookTask.EntryID, ref extendedProps);
                            OutlookTask.Save();
                            Outlook._TaskItem cachedTask = OutlookTask;
                            String bufferedLocalVtodoIcsContent = UTL_make_vcalendar2_from_outlook_task(ref cachedTask, false, false, id);
                            String vtodoLocalCacheFilename = localVtodoFolder[id] + "\\" + lvUID + ".ics.outlook";
                            UTL_write_string_to_textfile(bufferedLocalVtodoIcsContent, vtodoLocalCacheFilename);
                        }
                        else
                        {
                            // For a new task, a key made of the subject followed by the due date
                            // text is recorded in taskDupePrevention[id] with the current tick
                            // count, replacing any older entry under the same key. The due text
                            // comes from DateTime.ToString in the current culture, so the key
                            // format follows the machine's regional settings.
                            if (OutlookFolder != null)
                            {
                                Outlook.TaskItem MovedTask = null;
                                try
                                {
                                    String tempSubj = "";
                                    String tempDue = "";
                                    if (OutlookTask.Subject != null)
                                    {
                                        tempSubj = OutlookTask.Subject.ToString();
                                    }
                                    if (OutlookTask.DueDate != null)
                                    {
                                        System.DateTime myDueTime = OutlookTask.DueDate;
                                        tempDue = myDueTime.ToString();
                                    }
                                    String hashValue = tempSubj + tempDue;
                                    if (taskDupePrevention[id].ContainsKey(hashValue))
                                        taskDupePrevention[id].Remove(hashValue);
                                    taskDupePrevention[id].Add(hashValue, DateTime.Now.Ticks.ToString());

                                    // bIgnoreEvent is raised for the save or move and lowered
                                    // again in both branches below.
                                    bIgnoreEvent = true;

                                    // if it already in root, no need to move, just need to save to cache
                                    if (OutlookTaskFolder != null && OutlookTaskFolder.FolderPath == OutlookFolder.FolderPath)
                                    {
                                        // When the new task already sits in the target folder, the
                                        // profile's folder event connection is torn down before
                                        // Save. If one existed, it is rebuilt afterwards on
                                        // taskFolder1ID[id], so the save itself runs with no
                                        // handler attached.
                                        Boolean reconnectTaskEvents = false;
                                        if (taskEvents[id] != null)
                                        {
                                            reconnectTaskEvents = true;
                                            taskEvents[id].RemoveConnection();
                                            taskEvents[id].Dispose();
                                            taskEvents[id] = null;
                                        }
                                        // Save gives the new task its EntryID, so only after this
                                        // call can it be recorded in ItemEntryIdAddedByProgram and
                                        // used as the side-car key.
                                        OutlookTask.Save();
                                        if (ItemEntryIdAddedByProgram.ContainsKey(OutlookTask.EntryID) == false)
                                            ItemEntryIdAddedByProgram.Add(OutlookTask.EntryID, lvUID);
                                        if (reconnectTaskEvents)
                                        {
                                            Outlook.MAPIFolder reconnectMapiFolder = myOutlookApp.ActiveExplorer().Session.GetFolderFromID(taskFolder1ID[id], System.Reflection.Missing.Value);
                                            if (reconnectMapiFolder != null)
                                            {
                                                taskEvents[id] = new OutlookItemsEventsClass1(this, id);
                                                taskEvents[id].ConnectTo(reconnectMapiFolder, true);
                                            }
                                        }
                                        SUPP_dump_vobjextension_to_localfile(id, 2, OutlookTask.EntryID, ref extendedProps);
                                        bIgnoreEvent = false;
                                        Outlook._TaskItem cachedTask = OutlookTask;
                                        String bufferedLocalVtodoIcsContent = UTL_make_vcalendar2_from_outlook_task(ref cachedTask, false, false, id);
                                        String vtodoLocalCacheFilename = localVtodoFolder[id] + "\\" + lvUID + ".ics.outlook";
                                        UTL_write_string_to_textfile(bufferedLocalVtodoIcsContent, vtodoLocalCacheFilename);
                                    }
                                    else
                                    {
                                        // Move returns a different item with its own EntryID, so
                                        // the bookkeeping, side-car and export all use MovedTask.
                                        // OutlookTask is still released by the outer finally, and
                                        // MovedTask by the finally just below.
                                        MovedTask = OutlookTask.Move(OutlookFolder) as Outlook.TaskItem;
                                        bIgnoreEvent = false;
                                        if (ItemEntryIdAddedByProgram.ContainsKey(MovedTask.EntryID) == false)
                                            ItemEntryIdAddedByProgram.Add(MovedTask.EntryID, lvUID);
                                        SUPP_dump_vobjextension_to_localfile(id, 2, MovedTask.EntryID, ref extendedProps);
                                        MovedTask.Save();
                                        Outlook._TaskItem cachedTask = MovedTask;
                                        String bufferedLocalVtodoIcsContent = UTL_make_vcalendar2_from_outlook_task(ref cachedTask, false, false, id);
                                        String vtodoLocalCacheFilename = localVtodoFolder[id] + "\\" + lvUID + ".ics.outlook";
                                        UTL_write_string_to_textfile(bufferedLocalVtodoIcsContent, vtodoLocalCacheFilename);
                                    }
                                }
                                finally
                                {
                                    if (MovedTask != null)
                                        Marshal.ReleaseComObject(MovedTask);
                                }
                            }
                        }

                        // Reached only when no exception was thrown in the task path.
                        lvBoolRet = true;

                    } // process VTODO
                    
                    else if (ics.vObjectType == "VEVENT")
                    {
                        // Set when the incoming BusyStatus is applied; when it stays false, the
                        // appointment is forced to free further down.
                        Boolean busyStatusSet = false;


                        // handle VEVENT updates based on RECURRENCE-ID
                        if (ics.vCardSource.Contains("RECURRENCE-ID"))
                        {
                            // The source may hold several VEVENTs, the series plus RECURRENCE-ID
                            // parts. A CardDav.Client is created only to call
                            // SimplifyResponseMultiVevent, which splits that text into one card
                            // per VEVENT.
                            CardDav.Client seriesSplitter = new CardDav.Client("http://127.0.0.1/", "none", "none");
                            CardDav.Response.CardDavResponse seriesParts = seriesSplitter.SimplifyResponseMultiVevent(ics.vCardSource);

                            // The master fields are taken from the first part without
                            // RECURRENCE-ID. If that part is first, ics already holds it and
                            // nothing changes; if it comes later, ics is cleared and re-parsed
                            // from it. For parts [override, master] the import reparses from the
                            // master, and with no such part ics stays as parsed.
                            if (seriesParts.Cards.Count > 1)
                            {
                                // skip the regular event
                                for (int myi = 0; myi < seriesParts.Cards.Count; myi++)
                                {
                                    if (seriesParts.Cards[myi].vcalcontent.Contains("RECURRENCE-ID") == false)
                                    {
                                        if (myi == 0)
                                            break;
                                        ics.ContactItem.Clear();
                                        ics.ParseIcsFromString(seriesParts.Cards[myi].vcalcontent);
                                        break;
                                    }
                                }
                            }
                        }


                        // Attendee addresses collected below, lower-cased and without mailto:. A
                        // non-empty set marks the event as PROTECT-CLOUD-MEETING.
                        Dictionary<String, String> attendeeEmailAddress = new Dictionary<String, String>();
                        Boolean protectCloudMeeting = false;
                        Boolean ownerIsMe = false;
                        String lvOrganizerEMail = "";

                        // Resolves the event's time zone. A raw TZID that is already a t2w key is
                        // kept and, when it contains '/', recorded as X-CLOUD-TZID; otherwise
                        // UTL_get_best_olson_tzid_match supplies a candidate. Time zones are set
                        // only when the upper-cased result is a t2w key, and the t2w value then
                        // indexes OutlookApp.TimeZones.
                        if (ics.ContactItem.ContainsKey("EVENT.TZID"))
                        {
                            String lvTZID = ics.ContactItem["EVENT.TZID"];
                            Boolean ianaFlag = t2w.ContainsKey(lvTZID);
                            if (ianaFlag == false)
                            {
                                lvTZID = UTL_get_best_olson_tzid_match(lvTZID);
                            }
                            else
                            {
                                if (lvTZID.Contains("/"))
                                    SUPP_addto_dictionary(ref extendedProps, "X-CLOUD-TZID", lvTZID, 0);
                            }
                            if (t2w.ContainsKey(lvTZID.ToUpper()))
                            {
                                Boolean matchingStartEnd = false;
                                String lvTZstr = t2w[lvTZID.ToUpper()];
                                Outlook.TimeZones lvtimeZones = OutlookApp.TimeZones;
                                Outlook.TimeZone lvtimeZone = lvtimeZones[lvTZstr];

                                String lvOlTzidStart = "";
                                // EVENT.OL.TZID.START, when present, can override the start zone.
                                // It is upper-cased, and if only its form with underscores turned
                                // into spaces is a t2w key, that form is used. Its raw value
                                // replaces X-CLOUD-TZID.
                                if (ics.ContactItem.ContainsKey("EVENT.OL.TZID.START"))
                                {
                                    lvOlTzidStart = ics.ContactItem["EVENT.OL.TZID.START"].ToUpper();
                                    if (t2w.ContainsKey(lvOlTzidStart) == false && t2w.ContainsKey(lvOlTzidStart.Replace("_", " ")) == true)
                                        lvOlTzidStart = lvOlTzidStart.Replace("_", " ");
                                    SUPP_addto_dictionary(ref extendedProps, "X-CLOUD-TZID", ics.ContactItem["EVENT.OL.TZID.START"], 0);
                                }

                                // Time zones are set here, before StartInStartTimeZone and
                                // EndInEndTimeZone are written further down, so those wall-clock
                                // values are taken in these zones.
                                if (lvOlTzidStart != "" && t2w.ContainsKey(lvOlTzidStart))
                                {
                                    String lvTZstrStart = t2w[lvOlTzidStart];
                                    Outlook.TimeZones lvtimeZonesStart = OutlookApp.TimeZones;
                                    Outlook.TimeZone lvtimeZoneStart = lvtimeZonesStart[lvTZstrStart];
                                    OutlookAppointment.StartTimeZone = lvtimeZoneStart;
                                    // When start and end carry the same EVENT.OL.TZID value, the
                                    // start zone is reused for the end and the separate end lookup
                                    // is skipped. Otherwise the end zone comes from
                                    // EVENT.OL.TZID.END by the same underscore rule, falling back
                                    // to the EVENT.TZID zone.
                                    if (ics.ContactItem.ContainsKey("EVENT.OL.TZID.START") && ics.ContactItem.ContainsKey("EVENT.OL.TZID.END") && ics.ContactItem["EVENT.OL.TZID.START"] == ics.ContactItem["EVENT.OL.TZID.END"])
                                    {
                                        matchingStartEnd = true;
                                        OutlookAppointment.EndTimeZone = lvtimeZoneStart;
                                    }
                                }
                                else
                                {
                                    // Without a usable EVENT.OL.TZID.START, the EVENT.TZID zone
                                    // becomes the start zone.
                                    OutlookAppointment.StartTimeZone = lvtimeZone;
                                }
                                if (matchingStartEnd == false)
                                {
                                    String lvOlTzidEnd = "";
                                    if (ics.ContactItem.ContainsKey("EVENT.OL.TZID.END"))
                                    {
                                        lvOlTzidEnd = ics.ContactItem["EVENT.OL.TZID.END"].ToUpper();
                                        if (t2w.ContainsKey(lvOlTzidEnd) == false && t2w.ContainsKey(lvOlTzidEnd.Replace("_", " ")) == true)
                                            lvOlTzidEnd = lvOlTzidEnd.Replace("_", " ");
                                    }
                                    if (lvOlTzidEnd != "" && t2w.ContainsKey(lvOlTzidEnd))
                                    {
                                        String lvTZstrEnd = t2w[lvOlTzidEnd];
                                        Outlook.TimeZones lvtimeZonesEnd = OutlookApp.TimeZones;
                                        Outlook.TimeZone lvtimeZoneEnd = lvtimeZonesEnd[lvTZstrEnd];
                                        OutlookAppointment.EndTimeZone = lvtimeZoneEnd;
                                    }
                                    else
                                    {
                                        OutlookAppointment.EndTimeZone = lvtimeZone;
                                    }
                                }
                            }
                        }
                        
                        // An existing recurring appointment loses its pattern before the import,
                        // with no per-server exception as tasks have. An incoming event without
                        // RRULE therefore becomes a single appointment, and one with RRULE gets a
                        // freshly built pattern.
                        if (lvExistingApt == true && OutlookAppointment.IsRecurring)
                        {
                            OutlookAppointment.ClearRecurrencePattern();
                        }

                        if (ics.ContactItem.ContainsKey("RecurrencePattern.RecurrenceType"))
                        {
                            // lvTZstr holds the start time text, taken from StartInStartTimeZone
                            // or else StartUTC. It supplies the weekday for weekly rules without
                            // BYDAY and the pattern start date.
                            String lvTZstr = "";
                            if (ics.ContactItem.ContainsKey("StartInStartTimeZone"))
                            {
                                lvTZstr = ics.ContactItem["StartInStartTimeZone"];
                            }
                            else if (ics.ContactItem.ContainsKey("StartUTC"))
                            {
                                lvTZstr = ics.ContactItem["StartUTC"];
                            }

                            // Event FREQ mapping matches the task path: MONTHLY with a day-of-week
                            // mask becomes month-Nth, and an unrecognised FREQ leaves the type
                            // GetRecurrencePattern returned.
                            recurPattern = OutlookAppointment.GetRecurrencePattern();
                            if (ics.ContactItem["RecurrencePattern.RecurrenceType"] == "WEEKLY")
                                recurPattern.RecurrenceType = Outlook.OlRecurrenceType.olRecursWeekly;
                            else if (ics.ContactItem["RecurrencePattern.RecurrenceType"] == "DAILY")
                                recurPattern.RecurrenceType = Outlook.OlRecurrenceType.olRecursDaily;
                            else if (ics.ContactItem["RecurrencePattern.RecurrenceType"] == "MONTHLY" && ics.ContactItem.ContainsKey("RecurrencePattern.DayOfWeekMask"))
                                recurPattern.RecurrenceType = Outlook.OlRecurrenceType.olRecursMonthNth;
                            else if (ics.ContactItem["RecurrencePattern.RecurrenceType"] == "MONTHLY")
                                recurPattern.RecurrenceType = Outlook.OlRecurrenceType.olRecursMonthly;
                            else if (ics.ContactItem["RecurrencePattern.RecurrenceType"] == "YEARLY")
                                recurPattern.RecurrenceType = Outlook.OlRecurrenceType.olRecursYearly;

                            if (ics.ContactItem.ContainsKey("RecurrencePattern.RecurrenceInterval"))
                            {
                                // Same interval rule as for tasks: YEARLY with interval 1 is left
                                // alone, and a non-numeric value ends the import.
                                if (recurPattern.RecurrenceType != Outlook.OlRecurrenceType.olRecursYearly || ics.ContactItem["RecurrencePattern.RecurrenceInterval"] != "1")
                                    recurPattern.Interval = Int32.Parse(ics.ContactItem["RecurrencePattern.RecurrenceInterval"]);
                            }
                            if (ics.ContactItem.ContainsKey("RecurrencePattern.RecurrenceCount"))
                            {
                                // COUNT is parsed with Int32.Parse, so a non-numeric count ends
                                // the import in the outer catch.
                                recurPattern.Occurrences = Int32.Parse(ics.ContactItem["RecurrencePattern.RecurrenceCount"]);
                            }
                            if (ics.ContactItem.ContainsKey("RecurrencePattern.DayOfMonth"))
                            {
                                if (recurPattern.RecurrenceType == Outlook.OlRecurrenceType.olRecursMonthly || recurPattern.RecurrenceType == Outlook.OlRecurrenceType.olRecursYearly)
                                {
                                    // Here -100 marks that nothing was parsed, so -1, the last day
                                    // of the month, can be told apart; it is approximated as day
                                    // 28. BYMONTHDAY=-1 therefore gives 28 and 10,20 gives 10. A
                                    // parse failure skips the assignment and still ends the
                                    // import.
                                    int dayOfMonthInt = -100;
                                    try
                                    {
                                        String dayOfMonthStr = "-100";
                                        if (ics.ContactItem["RecurrencePattern.DayOfMonth"].Contains(","))
                                            dayOfMonthStr = ics.ContactItem["RecurrencePattern.DayOfMonth"].Split(',')[0];
                                        else
                                            dayOfMonthStr = ics.ContactItem["RecurrencePattern.DayOfMonth"];

                                        dayOfMonthInt = Int32.Parse(dayOfMonthStr);
                                    }
                                    finally
                                    {
                                        if (dayOfMonthInt == -1)
                                            recurPattern.DayOfMonth = 28;
                                        else if (dayOfMonthInt != -100)
                                            recurPattern.DayOfMonth = dayOfMonthInt;
                                    }
                                }
                            }

                            // A MONTHLY rule with BYMONTHDAY or BYDAY but no INTERVAL gets
                            // Interval 1 set explicitly instead of keeping whatever the pattern
                            // held.
                            if (ics.ContactItem.ContainsKey("RecurrencePattern.DayOfMonth")
                                && ics.ContactItem["RecurrencePattern.RecurrenceType"] == "MONTHLY"
                                && !ics.ContactItem.ContainsKey("RecurrencePattern.RecurrenceInterval"))
                            {
                                recurPattern.Interval = 1;
                            }
                            else if (ics.ContactItem.ContainsKey("RecurrencePattern.DayOfWeekMask")
                                && ics.ContactItem["RecurrencePattern.RecurrenceType"] == "MONTHLY"
                                && !ics.ContactItem.ContainsKey("RecurrencePattern.RecurrenceInterval"))
                            {
                                recurPattern.Interval = 1;
                            }

                            if (ics.ContactItem.ContainsKey("RecurrencePattern.MonthOfYear"))
                            {
                                // The month of year uses the same -1 marker as in the task path.
                                int monthOfYearInt = -1;
                                try
                                {
                                    monthOfYearInt = Int32.Parse(ics.ContactItem["RecurrencePattern.MonthOfYear"]);
                                }
                                finally
                                {
                                    if (monthOfYearInt != -1)
                                        recurPattern.MonthOfYear = monthOfYearInt;
                                }
                            }

                            // For a weekly rule without BYDAY, the weekday of lvTZstr becomes the
                            // mask, as in the task path. An empty or unparsable start leaves the
                            // mask unchanged.
                            if (recurPattern.RecurrenceType == Outlook.OlRecurrenceType.olRecursWeekly && !ics.ContactItem.ContainsKey("RecurrencePattern.DayOfWeekMask"))
                            {
                                System.DateTime myDT;
                                if (lvTZstr != "")
                                {
                                    if (DateTime.TryParse(lvTZstr, culture_en, dtstyles, out myDT))
                                        if (myDT.DayOfWeek == System.DayOfWeek.Sunday)
                                            recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olSunday;
                                        else if (myDT.DayOfWeek == System.DayOfWeek.Monday)
                                            recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olMonday;
                                        else if (myDT.DayOfWeek == System.DayOfWeek.Tuesday)
                                            recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olTuesday;
                                        else if (myDT.DayOfWeek == System.DayOfWeek.Wednesday)
                                            recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olWednesday;
                                        else if (myDT.DayOfWeek == System.DayOfWeek.Thursday)
                                            recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olThursday;
                                        else if (myDT.DayOfWeek == System.DayOfWeek.Friday)
                                            recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olFriday;
                                        else if (myDT.DayOfWeek == System.DayOfWeek.Saturday)
                                            recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olSaturday;
                                }
                            }

                            // Day codes are parsed as for tasks, but without the two-character
                            // minimum. A weekly mask is the OR of all matched days in SU to SA
                            // order, while a month-Nth mask keeps only the last match.
                            if (ics.ContactItem.ContainsKey("RecurrencePattern.DayOfWeekMask"))
                            {
                                Boolean firstCycle = true;
                                String dayOfWeekMask = ics.ContactItem["RecurrencePattern.DayOfWeekMask"];
                                if (recurPattern.RecurrenceType == Outlook.OlRecurrenceType.olRecursWeekly)
                                {
                                    if (dayOfWeekMask.Contains("SU"))
                                    {
                                        if (firstCycle == true)
                                        {
                                            recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olSunday;
                                            firstCycle = false;
                                        }
                                        else
                                            recurPattern.DayOfWeekMask = recurPattern.DayOfWeekMask | Outlook.OlDaysOfWeek.olSunday;
                                    }
                                    if (dayOfWeekMask.Contains("MO"))
                                    {
                                        if (firstCycle == true)
                                        {
                                            recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olMonday;
                                            firstCycle = false;
                                        }
                                        else
                                            recurPattern.DayOfWeekMask = recurPattern.DayOfWeekMask | Outlook.OlDaysOfWeek.olMonday;
                                    }
                                    if (dayOfWeekMask.Contains("TU"))
                                    {
                                        if (firstCycle == true)
                                        {
                                            recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olTuesday;
                                            firstCycle = false;
                                        }
                                        else
                                            recurPattern.DayOfWeekMask = recurPattern.DayOfWeekMask | Outlook.OlDaysOfWeek.olTuesday;
                                    }
                                    if (dayOfWeekMask.Contains("WE"))
                                    {
                                        if (firstCycle == true)
                                        {
                                            recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olWednesday;
                                            firstCycle = false;
                                        }
                                        else
                                            recurPattern.DayOfWeekMask = recurPattern.DayOfWeekMask | Outlook.OlDaysOfWeek.olWednesday;
                                    }
                                    if (dayOfWeekMask.Contains("TH"))
                                    {
                                        if (firstCycle == true)
                                        {
                                            recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olThursday;
                                            firstCycle = false;
                                        }
                                        else
                                            recurPattern.DayOfWeekMask = recurPattern.DayOfWeekMask | Outlook.OlDaysOfWeek.olThursday;
                                    }
                                    if (dayOfWeekMask.Contains("FR"))
                                    {
                                        if (firstCycle == true)
                                        {
                                            recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olFriday;
                                            firstCycle = false;
                                        }
                                        else
                                            recurPattern.DayOfWeekMask = recurPattern.DayOfWeekMask | Outlook.OlDaysOfWeek.olFriday;
                                    }
                                    if (dayOfWeekMask.Contains("SA"))
                                    {
                                        if (firstCycle == true)
                                        {
                                            recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olSaturday;
                                            firstCycle = false;
                                        }
                                        else
                                            recurPattern.DayOfWeekMask = recurPattern.DayOfWeekMask | Outlook.OlDaysOfWeek.olSaturday;
                                    }
                                }
                                else if (recurPattern.RecurrenceType == Outlook.OlRecurrenceType.olRecursMonthNth)
                                {
                                    // An explicit RecurrencePattern.Instance wins; otherwise the
                                    // leading characters of the mask give the ordinal, with -1
                                    // meaning 5 as in the task path. A parse failure leaves
                                    // nthCount at 0, which skips the assignment, and the import
                                    // then ends.
                                    int nthCount = 0;
                                    try
                                    {
                                        if (ics.ContactItem.ContainsKey("RecurrencePattern.Instance"))
                                        {
                                            nthCount = Int32.Parse(ics.ContactItem["RecurrencePattern.Instance"]);
                                        }
                                        else
                                        {
                                            if (ics.ContactItem["RecurrencePattern.DayOfWeekMask"].Substring(0, 2) == "-1")
                                                nthCount = 5;
                                            else
                                                nthCount = Int32.Parse(ics.ContactItem["RecurrencePattern.DayOfWeekMask"].Substring(0, 1));
                                        }
                                    }
                                    finally
                                    {
                                        if (nthCount != 0)
                                            recurPattern.Instance = nthCount;
                                    }
                                    if (dayOfWeekMask.Contains("SU"))
                                        recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olSunday;
                                    if (dayOfWeekMask.Contains("MO"))
                                        recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olMonday;
                                    if (dayOfWeekMask.Contains("TU"))
                                        recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olTuesday;
                                    if (dayOfWeekMask.Contains("WE"))
                                        recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olWednesday;
                                    if (dayOfWeekMask.Contains("TH"))
                                        recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olThursday;
                                    if (dayOfWeekMask.Contains("FR"))
                                        recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olFriday;
                                    if (dayOfWeekMask.Contains("SA"))
                                        recurPattern.DayOfWeekMask = Outlook.OlDaysOfWeek.olSaturday;
                                }
                            }

                            // The start text becomes the pattern start date, bounded by year 4500
                            // like the other dates; the block below may overwrite it.
                            if (lvTZstr != "")
                            {
                                System.DateTime startDt;
                                if (DateTime.TryParse(lvTZstr, culture_en, dtstyles, out startDt))
                                {
                                    if (startDt.Year < 4500)
                                        recurPattern.PatternStartDate = startDt;
                                }
                            }
                            // The explicit pattern dates are used only when the start, the end and
                            // RecurrencePattern.PatternTimezone are all present, and each is
                            // applied only if its conversion succeeds. Otherwise the UNTIL value
                            // in RecurrencePattern.EndTime sets the end, and a lone PatternEndDate
                            // is not used in this path.
                            if (ics.ContactItem.ContainsKey("RecurrencePattern.PatternStartDate") 
                                && ics.ContactItem.ContainsKey("RecurrencePattern.PatternEndDate")
                                && ics.ContactItem.ContainsKey("RecurrencePattern.PatternTimezone"))
                            {
                                System.DateTime startDt = new System.DateTime();
                                System.DateTime endDt = new System.DateTime();
                                if (UTL_convert_rev_to_datetime(ics.ContactItem["RecurrencePattern.PatternStartDate"], ref startDt))
                                {
                                    recurPattern.PatternStartDate = startDt;
                                }
                                if (UTL_convert_rev_to_datetime(ics.ContactItem["RecurrencePattern.PatternEndDate"], ref endDt))
                                {
                                    recurPattern.PatternEndDate = endDt;
                                }
                            }
                            else if (ics.ContactItem.ContainsKey("RecurrencePattern.EndTime"))
                            {
                                System.DateTime endDt = new System.DateTime();
                                // EndTime values from the PRODID tested here that contain 12:59:59
                                // go through UTL_convert_rev_to_datetime_zimbra instead of the
                                // general converter.
                                if (ics.ContactItem.ContainsKey("PRODID") && ics.ContactItem["PRODID"] == "Zimbra-Calendar-Provider" && ics.ContactItem["RecurrencePattern.EndTime"].Contains("12:59:59"))
                                {
                                    if (UTL_convert_rev_to_datetime_zimbra(ics.ContactItem["RecurrencePattern.EndTime"], ref endDt))
                                    {
                                        recurPattern.PatternEndDate = endDt;
                                    }
                                }
                                else
                                {
                                    if (UTL_convert_rev_to_datetime(ics.ContactItem["RecurrencePattern.EndTime"], ref endDt))
                                    {
                                        recurPattern.PatternEndDate = endDt;
                                    }
                                }
                            }
                        }

                        // Events always overwrite categories: with the incoming ones, else the
                        // preferred category when it is enabled and non-empty, else an empty
                        // string. New and existing appointments are treated alike.
                        if (ics.ContactItem.ContainsKey("Categories"))
                        {
                            String lvTemp = ics.ContactItem["Categories"];
                            OutlookAppointment.Categories = lvTemp;
                        }
                        else
                        {
                            if (prefSetCategory[id] == "TRUE" && prefSetCategoryName[id].Length > 0)
                            {
                                OutlookAppointment.Categories = prefSetCategoryName[id];
                            }
                            else
                            {
                                OutlookAppointment.Categories = "";
                            }
                        }

                        // Location is cleared when missing, so a location removed on the server
                        // disappears in Outlook too.
                        if (ics.ContactItem.ContainsKey("Location"))
                        {
                            OutlookAppointment.Location = SUPP_vcal_unescape(ics.ContactItem["Location"]);
                        }
                        else
                        {
                            OutlookAppointment.Location = "";
                        }

                        // These values are kept only in extendedProps, as in the task path:
                        // X-REMAIN-ITEMS is stored escaped, and the timestamps and SEQUENCE are
                        // stored as received.
                        if (ics.ContactItem.ContainsKey("X-REMAIN-ITEMS"))
                        {
                            SUPP_addto_dictionary(ref extendedProps, "X-REMAIN-ITEMS", SUPP_vcal_escape(ics.ContactItem["X-REMAIN-ITEMS"]), noNullEmptyValue);
                        }
                        if (ics.ContactItem.ContainsKey("CREATED"))
                        {
                            SUPP_addto_dictionary(ref extendedProps, "CREATED", ics.ContactItem["CREATED"], noNullEmptyValue);
                        }
                        if (ics.ContactItem.ContainsKey("DTSTAMP"))
                        {
                            SUPP_addto_dictionary(ref extendedProps, "DTSTAMP", ics.ContactItem["DTSTAMP"], noNullEmptyValue);
                        }
                        if (ics.ContactItem.ContainsKey("LAST-MODIFIED"))
                        {
                            SUPP_addto_dictionary(ref extendedProps, "LAST-MODIFIED", ics.ContactItem["LAST-MODIFIED"], noNullEmptyValue);
                        }
                        if (ics.ContactItem.ContainsKey("SEQUENCE"))
                        {
                            SUPP_addto_dictionary(ref extendedProps, "SEQUENCE", ics.ContactItem["SEQUENCE"], noNullEmptyValue);
                        }



                        // Keys ReminderExtra2 to ReminderExtra5 are copied into extendedProps,
                        // four keys at most. The Outlook reminder itself is set only from
                        // ReminderMinutesBeforeStart below.
                        for (int i = 2; i <= 5; i++)
                        {
                            String aVal = "ReminderExtra" + i.ToString();
                            if (ics.ContactItem.ContainsKey(aVal))
                            {
                                SUPP_addto_dictionary(ref extendedProps, aVal, ics.ContactItem[aVal], noNullEmptyValue);
                            }
                        }



                        // AllDayEvent is set before any start or end is written, because the time
                        // branches below check it. Either .AllDay key turns it on, and the absence
                        // of both turns it off, even on an existing all-day item.
                        if (ics.ContactItem.ContainsKey("EndInEndTimeZone.AllDay") || ics.ContactItem.ContainsKey("StartInStartTimeZone.AllDay"))
                        {
                            OutlookAppointment.AllDayEvent = true;
                        }
                        else
                        {
                            OutlookAppointment.AllDayEvent = false;
                        }
                        // StartInStartTimeZone is preferred over StartUTC. The first is written to
                        // StartInStartTimeZone and so is read in the start zone set above; the
                        // second is written to Start. The recurrence pattern's StartTime gets the
                        // same value whenever a pattern exists.
                        if (ics.ContactItem.ContainsKey("StartInStartTimeZone"))
                        {
                            System.DateTime startDt;
                            if (DateTime.TryParse(ics.ContactItem["StartInStartTimeZone"], culture_en, dtstyles, out startDt))
                            {
                                if (startDt.Year < 4500)
                                {
                                    if (OutlookAppointment.AllDayEvent)
                                    {
                                        if (recurPattern != null)
                                            recurPattern.StartTime = startDt;
                                        OutlookAppointment.StartInStartTimeZone = startDt;
                                    }
                                    else
                                    {
                                        if (recurPattern != null)
                                            recurPattern.StartTime = startDt;
                                        OutlookAppointment.StartInStartTimeZone = startDt;
                                        // Without an explicit end, Duration is taken as minutes
                                        // after the start, so a 09:00 start with Duration 90 ends
                                        // at 10:30. startDt is advanced in place, so from here on
                                        // it holds the end time. An all-day event never uses
                                        // Duration.
                                        if (ics.ContactItem.ContainsKey("Duration"))
                                        {
                                            // if no EndInEndTimeZone, then add Duration to StartInStartTimeZone
                                            if (ics.ContactItem.ContainsKey("EndInEndTimeZone") == false)
                                            {
                                                startDt = startDt.AddMinutes(Int32.Parse(ics.ContactItem["Duration"]));
                                                if (recurPattern != null)
                                                    recurPattern.EndTime = startDt;
                                                OutlookAppointment.EndInEndTimeZone = startDt;
                                            }
                                        }
                                    }

                                    // A YEARLY rule without BYMONTHDAY and BYMONTH takes its day
                                    // and month from startDt, so day 14 of month 3 gives
                                    // DayOfMonth 14 and MonthOfYear 3. startDt holds the end time
                                    // if the Duration step above advanced it.
                                    if (ics.ContactItem.ContainsKey("RecurrencePattern.RecurrenceType")
                                        && ics.ContactItem.ContainsKey("RecurrencePattern.DayOfMonth") == false
                                        && ics.ContactItem.ContainsKey("RecurrencePattern.MonthOfYear") == false
                                        && ics.ContactItem["RecurrencePattern.RecurrenceType"] == "YEARLY")
                                    {
                                        recurPattern.DayOfMonth = startDt.Day;
                                        recurPattern.MonthOfYear = startDt.Month;
                                    }

                                    // A MONTHLY rule with neither BYMONTHDAY nor BYDAY repeats on
                                    // the start's day of month. This step is present only for
                                    // StartInStartTimeZone; the StartUTC branch below has the
                                    // yearly rule but not this one.
                                    if (ics.ContactItem.ContainsKey("RecurrencePattern.RecurrenceType")
                                        && ics.ContactItem.ContainsKey("RecurrencePattern.DayOfMonth") == false
                                        && ics.ContactItem["RecurrencePattern.RecurrenceType"] == "MONTHLY"
                                        && ics.ContactItem.ContainsKey("RecurrencePattern.DayOfWeekMask") == false)
                                    {
                                        recurPattern.DayOfMonth = startDt.Day;
                                    }
                                }
                            }
                        }
                        else if (ics.ContactItem.ContainsKey("StartUTC"))
                        {
                            // UTC start text is written to Start, with the same Duration and
                            // yearly day/month handling as above.
                            System.DateTime startDt;
                            if (DateTime.TryParse(ics.ContactItem["StartUTC"], culture_en, dtstyles, out startDt))
                            {
                                if (startDt.Year < 4500)
                                {
                                    if (OutlookAppointment.AllDayEvent)
                                    {
                                        if (recurPattern != null)
                                            recurPattern.StartTime = startDt;
                                        OutlookAppointment.Start = startDt;
                                    }
                                    else
                                    {
                                        if (recurPattern != null)
                                            recurPattern.StartTime = startDt;
                                        OutlookAppointment.Start = startDt;
                                        if (ics.ContactItem.ContainsKey("Duration"))
                                        {
                                            // if no EndUTC then just add duration
                                            if (ics.ContactItem.ContainsKey("EndUTC") == false)
                                            {
                                                startDt = startDt.AddMinutes(Int32.Parse(ics.ContactItem["Duration"]));
                                                if (recurPattern != null)
                                                    recurPattern.EndTime = startDt;
                                                OutlookAppointment.End = startDt;
                                            }
                                        }
                                    }

                                    if (ics.ContactItem.ContainsKey("RecurrencePattern.RecurrenceType")
                                        && ics.ContactItem.ContainsKey("RecurrencePattern.DayOfMonth") == false
                                        && ics.ContactItem.ContainsKey("RecurrencePattern.MonthOfYear") == false
                                        && ics.ContactItem["RecurrencePattern.RecurrenceType"] == "YEARLY")
                                    {
                                        recurPattern.DayOfMonth = startDt.Day;
                                        recurPattern.MonthOfYear = startDt.Month;
                                    }
                                }
                            }
                        }
                        else if (lvExistingApt == true)
                        {
                            // handle clearing the start and end dates when deleted on other device
                            OutlookAppointment.StartInStartTimeZone = new DateTime(4501, 1, 1, 00, 00, 00);
                            OutlookAppointment.Start = new DateTime(4501, 1, 1, 00, 00, 00);
                        }

                        // EndInEndTimeZone is preferred over EndUTC, mirroring the start, and the
                        // year-4500 bound applies again.
                        if (ics.ContactItem.ContainsKey("EndInEndTimeZone"))
                        {
                            System.DateTime endDt;
                            if (DateTime.TryParse(ics.ContactItem["EndInEndTimeZone"], culture_en, dtstyles, out endDt))
                            {
                                if (endDt.Year < 4500)
                                {
                                    if (OutlookAppointment.AllDayEvent)
                                    {
                                        // For an all-day series, the pattern Duration is set to
                                        // the start-to-end span in minutes, so ends one day apart
                                        // give 1440. A zero or negative span leaves Duration
                                        // unchanged.
                                        if (recurPattern != null)
                                        {
                                            // allday EndInEndTimeZone are supposed to be inclusive
                                            System.DateTime startD;
                                            System.DateTime endD;
                                            if (DateTime.TryParse(ics.ContactItem["StartInStartTimeZone"], culture_en, dtstyles, out startD) && DateTime.TryParse(ics.ContactItem["EndInEndTimeZone"], culture_en, dtstyles, out endD))
                                            {
                                                TimeSpan diffDt = endD.Subtract(startD);
                                                if (diffDt.TotalMinutes > 0)
                                                    recurPattern.Duration = (int)diffDt.TotalMinutes;
                                            }
                                            recurPattern.EndTime = endDt;
                                        }
                                        OutlookAppointment.EndInEndTimeZone = endDt;
                                    }
                                    else
                                    {
                                        if (recurPattern != null)
                                            recurPattern.EndTime = endDt;
                                        OutlookAppointment.EndInEndTimeZone = endDt;
                                    }
                                }
                            }
                        }
                        else if (ics.ContactItem.ContainsKey("EndUTC"))
                        {
                            System.DateTime endDt;
                            if (DateTime.TryParse(ics.ContactItem["EndUTC"], culture_en, dtstyles, out endDt))
                            {
                                if (endDt.Year < 4500)
                                {
                                    if (OutlookAppointment.AllDayEvent)
                                    {
                                        if (recurPattern != null)
                                        {
                                            // allday EndInEndTimeZone are supposed to be inclusive
                                            System.DateTime startD;
                                            System.DateTime endD;
                                            // Same span rule as above, computed from the UTC start
                                            // and end texts.
                                            if (DateTime.TryParse(ics.ContactItem["StartUTC"], culture_en, dtstyles, out startD) && DateTime.TryParse(ics.ContactItem["EndUTC"], culture_en, dtstyles, out endD))
                                            {
                                                TimeSpan diffDt = endD.Subtract(startD);
                                                if (diffDt.TotalMinutes > 0)
                                                    recurPattern.Duration = (int)diffDt.TotalMinutes;
                                            }
                                            recurPattern.EndTime = endDt;
                                        }
                                        OutlookAppointment.End = endDt;
                                    }
                                    else
                                    {
                                        if (recurPattern != null)
                                            recurPattern.EndTime = endDt;
                                        OutlookAppointment.End = endDt;
                                    }
                                }
                            }
                        }
                        else if (lvExistingApt == true)
                        {
                            // handle clearing the start and end dates when deleted on other device
                            OutlookAppointment.EndInEndTimeZone = new DateTime(4501, 1, 1, 00, 00, 00);
                            OutlookAppointment.End = new DateTime(4501, 1, 1, 00, 00, 00);
                        }

                        // Event reminders need prefNoalerts[id] to be FALSE. A TRUE ReminderSet
                        // switches the reminder on only together with ReminderMinutesBeforeStart.
                        // A missing ReminderSet key switches it off, while a present non-TRUE
                        // value leaves it as it was.
                        if (prefNoalerts[id] == "FALSE")
                        {
                            if (ics.ContactItem.ContainsKey("ReminderSet"))
                            {
                                if (ics.ContactItem["ReminderSet"] == "TRUE")
                                {
                                    if (ics.ContactItem.ContainsKey("ReminderPlaySound") && ics.ContactItem["ReminderPlaySound"] == "TRUE")
                                    {
                                        OutlookAppointment.ReminderPlaySound = true;
                                    }
                                    if (ics.ContactItem.ContainsKey("ReminderMinutesBeforeStart"))
                                    {
                                        OutlookAppointment.ReminderMinutesBeforeStart = Int32.Parse(ics.ContactItem["ReminderMinutesBeforeStart"]);
                                        OutlookAppointment.ReminderSet = true;
                                    }
                                }
                                // ReminderUID, ReminderAttendee and ReminderAction are kept only
                                // in extendedProps, under REMINDER_UID, REMINDER_ATTENDEE and
                                // REMINDER_ACTION.
                                if (ics.ContactItem.ContainsKey("ReminderUID"))
                                {
                                    SUPP_addto_dictionary(ref extendedProps, "REMINDER_UID", ics.ContactItem["ReminderUID"], 0);
                                }
                                if (ics.ContactItem.ContainsKey("ReminderAttendee"))
                                {
                                    SUPP_addto_dictionary(ref extendedProps, "REMINDER_ATTENDEE", ics.ContactItem["ReminderAttendee"], 0);
                                }
                                if (ics.ContactItem.ContainsKey("ReminderAction"))
                                {
                                    SUPP_addto_dictionary(ref extendedProps, "REMINDER_ACTION", ics.ContactItem["ReminderAction"], 0);
                                }
                            }
                            else
                            {
                                OutlookAppointment.ReminderSet = false;
                            }
                        }
                        else
                        {
                            OutlookAppointment.ReminderSet = false;
                        }

                        // isOrganizer records only whether an Organizer key exists, whoever the
                        // organizer is.
                        Boolean isOrganizer = false;
                        if (ics.ContactItem.ContainsKey("Organizer"))
                            isOrganizer = true;
                        else
                            isOrganizer = false;

                        // Only sync.add and sync.change callers collect attendees and check
                        // ownership. The organizer and attendee addresses are lower-cased and
                        // stripped of a leading mailto:, and attendees without that prefix are not
                        // collected. A single collected attendee is enough to store
                        // PROTECT-CLOUD-MEETING and protect the event.
                        if (ics.ContactItem.ContainsKey("Organizer") && (callerid == "sync.add" || callerid == "sync.change"))
                        {
                            String lcAccount = prefAccount[id].ToLower();
                            lvOrganizerEMail = ics.ContactItem["Organizer"].ToLower();
                            if (lvOrganizerEMail.StartsWith("mailto:"))
                                lvOrganizerEMail = lvOrganizerEMail.Substring(7);

                            int lvCount = 0;
                            String lvCheckAttendee = "AttendeeData" + lvCount.ToString();
                            while (ics.ContactItem.ContainsKey(lvCheckAttendee))
                            {
                                String lvEMail = ics.ContactItem[lvCheckAttendee].ToLower();
                                if (lvEMail.StartsWith("mailto:"))
                                {
                                    lvEMail = lvEMail.Substring(7);
                                    SUPP_addto_dictionary(ref attendeeEmailAddress, lvEMail, "", 0);
                                }
                                lvCount++;
                                lvCheckAttendee = "AttendeeData" + lvCount.ToString();
                            }
                            // ownerIsMe becomes true when the organizer equals any key of
                            // myEmailAddresses. The comparison is exact against the lower-cased
                            // organizer, so a key with upper-case letters never matches.
                            foreach (KeyValuePair<String, String> myEA in myEmailAddresses)
                            {
                                if (lvOrganizerEMail == myEA.Key)
                                    ownerIsMe = true;
                            }
                            if (attendeeEmailAddress.Count > 0)
                            {
                                protectCloudMeeting = true;
                                SUPP_addto_dictionary(ref extendedProps, "X-ECO-MEETING-STATUS", "PROTECT-CLOUD-MEETING", 0);
                            }
                        }
                        if (ics.ContactItem.ContainsKey("BusyStatus"))
                        {
                            // The incoming BusyStatus applies when there is no organizer, the
                            // organizer is in myEmailAddresses, or no attendee was collected.
                            // Callers other than sync.add and sync.change never collect attendees,
                            // so it always applies for them. OUT_OF_OFFICE and WORKING_ELSEWHERE
                            // both become olOutOfOffice, and an unrecognised value leaves the
                            // status unchanged.
                            if (isOrganizer == false || ownerIsMe != false || (isOrganizer == true && attendeeEmailAddress.Count == 0))
                            {
                                busyStatusSet = true;

                                if (ics.ContactItem["BusyStatus"] == "OPAQUE" || ics.ContactItem["BusyStatus"] == "BUSY")
                                    OutlookAppointment.BusyStatus = Outlook.OlBusyStatus.olBusy;
                                else if (ics.ContactItem["BusyStatus"] == "TRANSPARENT" || ics.ContactItem["BusyStatus"] == "FREE")
                                    OutlookAppointment.BusyStatus = Outlook.OlBusyStatus.olFree;
                                else if (ics.ContactItem["BusyStatus"] == "TENTATIVE")
                                    OutlookAppointment.BusyStatus = Outlook.OlBusyStatus.olTentative;
                                else if (ics.ContactItem["BusyStatus"] == "OUT_OF_OFFICE")
                                    OutlookAppointment.BusyStatus = Outlook.OlBusyStatus.olOutOfOffice;
                                else if (ics.ContactItem["BusyStatus"] == "WORKING_ELSEWHERE")
                                    OutlookAppointment.BusyStatus = Outlook.OlBusyStatus.olOutOfOffice;
                            }
                        }
                        if (busyStatusSet == false)
                        {
                            OutlookAppointment.BusyStatus = Outlook.OlBusyStatus.olFree;
                        }

                        // A PROTECT-LOCAL-MEETING status loaded from the side-car also counts as
                        // protected, so the meeting status and recipient steps below are skipped
                        // for such meetings.
                        if (extendedProps.ContainsKey("X-ECO-MEETING-STATUS"))
                        {
                            if (extendedProps["X-ECO-MEETING-STATUS"] == "PROTECT-LOCAL-MEETING")
                                protectCloudMeeting = true;
                        }
                        if (protectCloudMeeting == false)
                        {
                            // An unprotected event becomes a non-meeting when it has no organizer,
                            // no collected attendees or no MeetingStatus; the STATUS mapping
                            // applies only to the remaining case.
                            if (isOrganizer == false || (isOrganizer == true && attendeeEmailAddress.Count == 0) || ics.ContactItem.ContainsKey("MeetingStatus") == false)
                            {
                                OutlookAppointment.MeetingStatus = Outlook.OlMeetingStatus.olNonMeeting;
                            }
                            else if (ics.ContactItem.ContainsKey("MeetingStatus"))
                            {
                                if (ics.ContactItem["MeetingStatus"] == "TENTATIVE")
                                    OutlookAppointment.MeetingStatus = Outlook.OlMeetingStatus.olMeetingReceived;
                                else if (ics.ContactItem["MeetingStatus"] == "CONFIRMED")
                                    OutlookAppointment.MeetingStatus = Outlook.OlMeetingStatus.olMeeting;
                                else if (ics.ContactItem["MeetingStatus"] == "CANCELLED")
                                    OutlookAppointment.MeetingStatus = Outlook.OlMeetingStatus.olMeetingCanceled;
                                else if (ics.ContactItem["MeetingStatus"] == "X-RECEIVEDANDCANCELED")
                                    OutlookAppointment.MeetingStatus = Outlook.OlMeetingStatus.olMeetingReceivedAndCanceled;
                                else
                                    OutlookAppointment.MeetingStatus = Outlook.OlMeetingStatus.olNonMeeting;
                            }
                        }

                        Outlook.Recipient organizerRecipient;
                        int myCount = 0;
                        Boolean foundRecipient = false;
                        // Recipients are added only to unprotected events, and all added
                        // recipients are resolved in one call after the loop.
                        if (protectCloudMeeting == false)
                        {
                            if (isOrganizer == true && attendeeEmailAddress.Count > 0)
                            {
                                organizerRecipient = OutlookAppointment.Recipients.Add(lvOrganizerEMail);
                                organizerRecipient.Type = (int)Outlook.OlMeetingRecipientType.olOrganizer;
                                foundRecipient = true;

                                // Maps the GlobalAppointmentID to the UID in AptGAIDtoUID when the
                                // ID exists, is not yet mapped and the UID is non-empty.
                                if (OutlookAppointment.GlobalAppointmentID != null && AptGAIDtoUID.ContainsKey(OutlookAppointment.GlobalAppointmentID) == false && lvUID != "")
                                    AptGAIDtoUID.Add(OutlookAppointment.GlobalAppointmentID, lvUID);
                            }

                            // Walks AttendeePara0, AttendeePara1 and onward, stopping at the first
                            // missing AttendeeParaN; the address comes from AttendeeDataN. Unlike
                            // the attachment loop, a repeated parameter name keeps its first value
                            // instead of throwing.
                            while (true)
                            {
                                Dictionary<String, String> attendeePara = new Dictionary<String, String>();

                                String myAttendeeData0 = "AttendeePara" + myCount.ToString();
                                String myAttendeeData = "AttendeeData" + myCount.ToString();
                                if (!ics.ContactItem.ContainsKey(myAttendeeData0))
                                    break;

                                foreach (string s in ics.ContactItem[myAttendeeData0].Split(';'))
                                {
                                    String[] splitPara = s.Split('=');
                                    if (splitPara.Length >= 2)
                                    {
                                        if (attendeePara.ContainsKey(splitPara[0].ToUpper()) == false)
                                            attendeePara.Add(splitPara[0].ToUpper(), splitPara[1]);
                                    }
                                }
                                myCount++;
                                // A mailto: prefix is detected case-insensitively and the first
                                // seven characters are dropped, so the rest of the address keeps
                                // its original case. An empty address adds no recipient.
                                String lvMyEmail = ics.ContactItem[myAttendeeData];
                                if (ics.ContactItem[myAttendeeData].ToLower().StartsWith("mailto:"))
                                    lvMyEmail = ics.ContactItem[myAttendeeData].Substring(7);

                                if (lvMyEmail == "")
                                {
                                    // skip
                                }
                                else
                                {
                                    Outlook.Recipient insertRecipient = OutlookAppointment.Recipients.Add(lvMyEmail);

                                    // REQ-, OPT- and NON-PARTICIPANT, written with a hyphen or an
                                    // underscore, map to required, optional and resource. Any
                                    // other ROLE, or no ROLE at all, makes the attendee optional.
                                    if (attendeePara.ContainsKey("ROLE"))
                                    {
                                        if (attendeePara["ROLE"] == "REQ-PARTICIPANT" || attendeePara["ROLE"] == "REQ_PARTICIPANT")
                                            insertRecipient.Type = (int)Outlook.OlMeetingRecipientType.olRequired;
                                        else if (attendeePara["ROLE"] == "OPT-PARTICIPANT" || attendeePara["ROLE"] == "OPT_PARTICIPANT")
                                            insertRecipient.Type = (int)Outlook.OlMeetingRecipientType.olOptional;
                                        else if (attendeePara["ROLE"] == "NON-PARTICIPANT" || attendeePara["ROLE"] == "NON_PARTICIPANT")
                                            insertRecipient.Type = (int)Outlook.OlMeetingRecipientType.olResource;
                                        else
                                            insertRecipient.Type = (int)Outlook.OlMeetingRecipientType.olOptional;
                                    }
                                    else
                                    {
                                        insertRecipient.Type = (int)Outlook.OlMeetingRecipientType.olOptional;
                                    }

                                    // RSVP sets ResponseRequested only from an entry whose
                                    // lower-cased address is a key of myEmailAddresses; when
                                    // several such entries exist, the last one wins.
                                    if (attendeePara.ContainsKey("RSVP") && myEmailAddresses.ContainsKey(lvMyEmail.ToLower()))
                                    {
                                        if (attendeePara["RSVP"] == "TRUE")
                                            OutlookAppointment.ResponseRequested = true;
                                        else
                                            OutlookAppointment.ResponseRequested = false;
                                    }
                                    foundRecipient = true;

                                }
                            }
                            if (foundRecipient == true)
                            {
                                OutlookAppointment.Recipients.ResolveAll();
                            }
                        }

                        // Subject and body are cleared when missing. A PROTECT-CLOUD-MEETING
                        // status in extendedProps, whether set above or loaded from the side-car,
                        // puts a read-only notice in front of the body on each import.
                        if (ics.ContactItem.ContainsKey("Subject"))
                        {
                            OutlookAppointment.Subject = SUPP_vcal_unescape(ics.ContactItem["Subject"]);
                        }
                        else
                        {
                            OutlookAppointment.Subject = "";
                        }

                        if (ics.ContactItem.ContainsKey("Body"))
                        {
                            if (extendedProps.ContainsKey("X-ECO-MEETING-STATUS") && extendedProps["X-ECO-MEETING-STATUS"] == "PROTECT-CLOUD-MEETING")
                            {
                                OutlookAppointment.Body = "*** TO MAINTAIN CLOUD DATA INTEGRITY, THIS MEETING WILL BE READ-ONLY UNDER OUTLOOK ***\n" + SUPP_vcal_unescape(ics.ContactItem["Body"]);
                            }
                            else
                            {
                                OutlookAppointment.Body = SUPP_vcal_unescape(ics.ContactItem["Body"]);
                            }
                        }
                        else
                        {
                            OutlookAppointment.Body = "";
                        }

                        // C2oVisibility can override the incoming value because each test also
                        // checks it, in order. ALL_PUBLIC wins first, so PRIVATE with ALL_PUBLIC
                        // becomes olNormal. ALL_PRIVATE turns anything but PUBLIC into olPrivate,
                        // CONFIDENTIAL included. Without the key, PUBLIC or ALL_PUBLIC gives
                        // olNormal and every other setting gives olPrivate.
                        if (ics.ContactItem.ContainsKey("Sensitivity"))
                        {
                            if (ics.ContactItem["Sensitivity"] == "PUBLIC" || C2oVisibility == "ALL_PUBLIC")
                                OutlookAppointment.Sensitivity = Outlook.OlSensitivity.olNormal;
                            else if (ics.ContactItem["Sensitivity"] == "PRIVATE" || C2oVisibility == "ALL_PRIVATE")
                                OutlookAppointment.Sensitivity = Outlook.OlSensitivity.olPrivate;
                            else if (ics.ContactItem["Sensitivity"] == "CONFIDENTIAL")
                                OutlookAppointment.Sensitivity = Outlook.OlSensitivity.olConfidential;
                        }
                        else
                        {
                            if (C2oVisibility == "PUBLIC" || C2oVisibility == "ALL_PUBLIC")
                                OutlookAppointment.Sensitivity = Outlook.OlSensitivity.olNormal;
                            else
                                OutlookAppointment.Sensitivity = Outlook.OlSensitivity.olPrivate;
                        }
                        // Uses the same word-or-number scale as tasks, but a missing value resets
                        // importance to normal on every appointment.
                        if (ics.ContactItem.ContainsKey("Importance"))
                        {
                            if (ics.ContactItem["Importance"] == "HIGH" || ics.ContactItem["Importance"] == "1" || ics.ContactItem["Importance"] == "2" || ics.ContactItem["Importance"] == "3" || ics.ContactItem["Importance"] == "4")
                                OutlookAppointment.Importance = Outlook.OlImportance.olImportanceHigh;
                            else if (ics.ContactItem["Importance"] == "MEDIUM" || ics.ContactItem["Importance"] == "5" || ics.ContactItem["Importance"] == "6" || ics.ContactItem["Importance"] == "7" || ics.ContactItem["Importance"] == "8")
                                OutlookAppointment.Importance = Outlook.OlImportance.olImportanceNormal;
                            else if (ics.ContactItem["Importance"] == "LOW" || ics.ContactItem["Importance"] == "9")
                                OutlookAppointment.Importance = Outlook.OlImportance.olImportanceLow;
                        }
                        else
                        {
                            OutlookAppointment.Importance = Outlook.OlImportance.olImportanceNormal;
                        }
                        // The raw source, which may hold several VEVENTs, is cached as <UID>.ics
                        // in the profile's event folder under the same UID filter as tasks.
                        if (lvUID.Length > 0 && lvUID.Contains("..") == false && lvUID.Contains("*") == false && lvUID.Contains("?") == false)
                        {
                            String edFilename = localVeventFolder[id] + "\\" + lvUID + ".ics";
                            StreamWriter writetestfile = new StreamWriter(edFilename);
                            writetestfile.Write(ics.vCardSource);
                            writetestfile.Close();
                            SUPP_addto_dictionary(ref extendedProps, "UID", lvUID, noNullEmptyValue);
                        }

                        // Attachments follow the task rules, checked against prefCalURL[id].
                        // AttachmentPara0 decides whether Outlook's attachments are wiped and
                        // rebuilt; otherwise they are kept only for the calendar servers
                        // recognised here, with isMailRu added to the list.
                        Boolean existAttachmentIcsFlag = false;
                        int myAttachCount0 = 0;
                        String myAttachmentData0 = "AttachmentPara" + myAttachCount0.ToString();
                        if (ics.ContactItem.ContainsKey(myAttachmentData0))
                            existAttachmentIcsFlag = true;

                        if (existAttachmentIcsFlag)
                        {
                            while (OutlookAppointment.Attachments.Count > 0)
                            {
                                Outlook.Attachment a = OutlookAppointment.Attachments[1];
                                a.Delete();
                            }
                        }
                        else
                        {
                            if (isGoogleAPI(prefCalURL[id]) || isAolAPI(prefCalURL[id]) || isNetEase(prefCalURL[id]) || isYandexAPI(prefCalURL[id]) || isMailRu(prefCalURL[id]))
                            {
                                // skip this because it would remove legitimate attachments from Outlook item
                            }
                            else
                            {
                                while (OutlookAppointment.Attachments.Count > 0)
                                {
                                    Outlook.Attachment a = OutlookAppointment.Attachments[1];
                                    a.Delete();
                                }
                            }
                        }

                        // Same AttachmentParaN walk as for tasks, with one extra case: a named
                        // attachment whose data is an http or https URL is downloaded instead of
                        // decoded.
                        while (true)
                        {
                            Dictionary<String, String> attachmentProps = new Dictionary<String, String>();

                            int myAttachCount = myAttachCount0;
                            String myAttachmentData = "AttachmentPara" + myAttachCount.ToString();
                            String myAttachmentData2 = "AttachmentData" + myAttachCount.ToString();
                            if (!ics.ContactItem.ContainsKey(myAttachmentData))
                                break;

                            foreach (string s in ics.ContactItem[myAttachmentData].Split(';'))
                            {
                                String[] splitPara = s.Split('=');
                                if (splitPara.Length >= 2)
                                {
                                    attachmentProps.Add(splitPara[0].ToUpper(), splitPara[1]);
                                }
                            }
                            myAttachCount0++;

                            if (attachmentProps.ContainsKey("X-APPLE-FILENAME") == false)
                            {
                                if (attachmentProps.ContainsKey("X-FILENAME"))
                                {
                                    attachmentProps.Add("X-APPLE-FILENAME", attachmentProps["X-FILENAME"]);
                                }
                                else if (attachmentProps.ContainsKey("FILENAME"))
                                {
                                    attachmentProps.Add("X-APPLE-FILENAME", attachmentProps["FILENAME"]);
                                }
                            }

                            if (attachmentProps.ContainsKey("ENCODING") && attachmentProps.ContainsKey("VALUE") && attachmentProps.ContainsKey("X-APPLE-FILENAME") && attachmentProps["ENCODING"] == "BASE64" && attachmentProps["VALUE"] == "BINARY")
                            {
                                String attachFilename = "";
                                attachmentProps["X-APPLE-FILENAME"] = attachmentProps["X-APPLE-FILENAME"].Replace("\"", "").Trim();
                                if (attachmentProps["X-APPLE-FILENAME"].Length > 0 && attachmentProps["X-APPLE-FILENAME"].Contains("..") == false && attachmentProps["X-APPLE-FILENAME"].Contains("/") == false && attachmentProps["X-APPLE-FILENAME"].Contains("\\") == false)
                                {
                                    attachFilename = System.IO.Path.GetTempPath() + attachmentProps["X-APPLE-FILENAME"];
                                }
                                else
                                {
                                    attachFilename = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString());
                                }

                                byte[] attachFromBase64 = System.Convert.FromBase64String(ics.ContactItem[myAttachmentData2]);
                                String attachHash = "01234567890";

                                try
                                {
                                    using (MD5 md5 = System.Security.Cryptography.MD5.Create())
                                    {
                                        attachHash = SUPP_GET16HASH(md5, ics.ContactItem[myAttachmentData2]);
                                    }
                                }
                                catch (Exception)
                                { }

                                // Only inline attachments get an X-ATTACHMENT-HASH- entry;
                                // downloaded ones store no hash.
                                SUPP_addto_dictionary(ref extendedProps, "X-ATTACHMENT-HASH-" + attachmentProps["X-APPLE-FILENAME"], attachHash, 0);

                                System.IO.FileStream attachFile = new System.IO.FileStream(attachFilename, System.IO.FileMode.Create);
                                attachFile.Write(attachFromBase64, 0, attachFromBase64.Length);
                                attachFile.Close();

                                OutlookAppointment.Attachments.Add(attachFilename, Outlook.OlAttachmentType.olByValue, myAttachCount0, attachmentProps["X-APPLE-FILENAME"]);

                                if (File.Exists(attachFilename))
                                {
                                    File.Delete(attachFilename);
                                }
                            }
                            else if (attachmentProps.ContainsKey("X-APPLE-FILENAME")) // remote attachment url, such as Zimbra attachment
                            {
                                // Downloads happen only for http and https values and not for
                                // isGoogleAPI calendar URLs; other remote forms are skipped. The
                                // file name gets the same cleaning and GUID fallback as inline
                                // attachments.
                                if (ics.ContactItem[myAttachmentData2].StartsWith("http://") || ics.ContactItem[myAttachmentData2].StartsWith("https://"))
                                {
                                    if (isGoogleAPI(prefCalURL[id]) == false)
                                    {
                                        String attachURL2 = ics.ContactItem[myAttachmentData2];
                                        String attachFilename = "";
                                        attachmentProps["X-APPLE-FILENAME"] = attachmentProps["X-APPLE-FILENAME"].Replace("\"", "").Trim();
                                        if (attachmentProps["X-APPLE-FILENAME"].Length > 0 && attachmentProps["X-APPLE-FILENAME"].Contains("..") == false && attachmentProps["X-APPLE-FILENAME"].Contains("/") == false && attachmentProps["X-APPLE-FILENAME"].Contains("\\") == false)
                                        {
                                            attachFilename = System.IO.Path.GetTempPath() + attachmentProps["X-APPLE-FILENAME"];
                                        }
                                        else
                                        {
                                            attachFilename = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString());
                                        }

                                        // Create a request for the URL.   
                                        HttpWebRequest WebRequestObject = (HttpWebRequest)WebRequest.Create(attachURL2);
                                        // Account credentials are attached only when
                                        // SUPP_is_same_host finds the attachment host equal to the
                                        // calendar server host, so the profile password is not
                                        // sent to other hosts.
                                        if (SUPP_is_same_host(attachURL2, prefCalURL[id]))
                                        {
                                            WebRequestObject.PreAuthenticate = true;
                                            WebRequestObject.Credentials = new NetworkCredential(prefAccount[id], prefPassword[id]);
                                        }

                                        // Get the server's response.    
                                        byte[] bytes;
                                        // The whole response body is buffered in memory before the
                                        // temp file is written. A failed request, or an error
                                        // status that GetResponse raises as a WebException, ends
                                        // the import in the outer catch.
                                        using (WebResponse Response = WebRequestObject.GetResponse())
                                        using (Stream ResponseStream = Response.GetResponseStream())
                                        using (MemoryStream whole = new MemoryStream())
                                        {
                                            ResponseStream.CopyTo(whole);
                                            bytes = whole.ToArray();
                                        }

                                        // The downloaded bytes are written to the temp file,
                                        // attached by value at the 1-based position and then
                                        // deleted, as for inline data.
                                        using (FileStream fs = new FileStream(attachFilename, FileMode.Create))
                                        using (BinaryWriter bw = new BinaryWriter(fs))
                                        {
                                            bw.Write(bytes);
                                        }
                                        OutlookAppointment.Attachments.Add(attachFilename, Outlook.OlAttachmentType.olByValue, myAttachCount0, attachmentProps["X-APPLE-FILENAME"]);

                                        if (File.Exists(attachFilename))
                                        {
                                            File.Delete(attachFilename);
                                        }
                                    }
                                }
                            }
                        }

                        // newApt receives the moved item when a new appointment is moved into the
                        // calendar folder; the RECURRENCE-ID and EXDATE steps below use it when
                        // set and OutlookAppointment otherwise. edFilename2 receives Outlook's own
                        // iCalendar export of the saved item.
                        Outlook.AppointmentItem newApt = null;
                        OutlookAppointment.UnRead = false;
                        String edFilename2 = localVeventFolder[id] + "\\" + lvUID + ".ics.outlook";

                        if (locate_cal_entryid != null && locate_cal_entryid != "")
                        {
                            // A protected cloud meeting gets a 'Copy: ' subject prefix. The
                            // StartsWith test keeps it from stacking, so Team sync becomes Copy:
                            // Team sync on the first import and stays that way afterwards.
                            if (extendedProps.ContainsKey("X-ECO-MEETING-STATUS") && extendedProps["X-ECO-MEETING-STATUS"] == "PROTECT-CLOUD-MEETING" && OutlookAppointment.Subject.StartsWith("Copy: ") == false)
                            {
                                OutlookAppointment.Subject = "Copy: " + OutlookAppointment.Subject;
                            }

                            // Appointments are recorded with an empty value, while tasks store the
                            // UID. The side-car is written before Save, and SaveAs then exports
                            // the saved state to <UID>.ics.outlook.
                            if (ItemEntryIdChangedByProgram.ContainsKey(OutlookAppointment.EntryID) == false)
                                ItemEntryIdChangedByProgram.Add(OutlookAppointment.EntryID, "");
                            SUPP_dump_vobjextension_to_localfile(id, 1, OutlookAppointment.EntryID, ref extendedProps);
                            OutlookAppointment.Save();
                            OutlookAppointment.SaveAs(edFilename2, Outlook.OlSaveAsType.olICal);
                        }
                        else
                        {
                            if (OutlookFolder != null)
                            {
                                // For a new appointment, bIgnoreEvent is raised around the save or
                                // move and cleared in both branches. The current folder path
                                // defaults to OutlookAppointmentFolder and is replaced by the
                                // item's Parent folder when Parent is set.
                                bIgnoreEvent = true;

                                String outlookItemFolderPath = "";

                                if (OutlookAppointmentFolder != null)
                                    outlookItemFolderPath = OutlookAppointmentFolder.FolderPath;

                                if (OutlookAppointment.Parent != null)
                                {
                                    Outlook.MAPIFolder itemParent = OutlookAppointment.Parent as Outlook.MAPIFolder;
                                    outlookItemFolderPath = itemParent.FolderPath;
                                }

                                // if it already in root, no need to move, just need to save to cache
                                if (outlookItemFolderPath == OutlookFolder.FolderPath)
                                {
                                    // When the item already sits in the calendar folder, the
                                    // profile's caldavEvents connection is dropped before Save
                                    // and, if one existed, rebuilt afterwards on
                                    // calendarFolder1ID[id]. Save comes before
                                    // ItemEntryIdAddedByProgram because saving a new item assigns
                                    // its EntryID.
                                    Boolean reconnectCaldavEvents = false;
                                    if (caldavEvents[id] != null)
                                    {
                                        reconnectCaldavEvents = true;
                                        caldavEvents[id].RemoveConnection();
                                        caldavEvents[id].Dispose();
                                        caldavEvents[id] = null;
                                    }
                                    OutlookAppointment.UnRead = false;
                                    if (extendedProps.ContainsKey("X-ECO-MEETING-STATUS") && extendedProps["X-ECO-MEETING-STATUS"] == "PROTECT-CLOUD-MEETING" && OutlookAppointment.Subject.StartsWith("Copy: ") == false)
                                    {
                                        OutlookAppointment.Subject = "Copy: " + OutlookAppointment.Subject;
                                    }
                                    OutlookAppointment.Save();
                                    OutlookAppointment.SaveAs(edFilename2, Outlook.OlSaveAsType.olICal);
                                    if (ItemEntryIdAddedByProgram.ContainsKey(OutlookAppointment.EntryID) == false)
                                        ItemEntryIdAddedByProgram.Add(OutlookAppointment.EntryID, "");
                                    if (reconnectCaldavEvents)
                                    {
                                        Outlook.MAPIFolder reconnectMapiFolderA = myOutlookApp.ActiveExplorer().Session.GetFolderFromID(calendarFolder1ID[id], System.Reflection.Missing.Value);
                                        if (reconnectMapiFolderA != null)
                                        {
                                            caldavEvents[id] = new OutlookItemsEventsClass1(this, id);
                                            caldavEvents[id].ConnectTo(reconnectMapiFolderA, true);
                                        }
                                    }
                                    SUPP_dump_vobjextension_to_localfile(id, 1, OutlookAppointment.EntryID, ref extendedProps);
                                    bIgnoreEvent = false;
                                }
                                else
                                {
                                    // Move returns the item in the calendar folder with its own
                                    // EntryID. OutlookAppointment is released and nulled so that
                                    // the override and EXDATE steps fall through to newApt and the
                                    // finally block does not release it again.
                                    newApt = OutlookAppointment.Move(OutlookFolder) as Outlook.AppointmentItem;
                                    bIgnoreEvent = false;
                                    if (ItemEntryIdAddedByProgram.ContainsKey(newApt.EntryID) == false)
                                        ItemEntryIdAddedByProgram.Add(newApt.EntryID, "");
                                    SUPP_dump_vobjextension_to_localfile(id, 1, newApt.EntryID, ref extendedProps);
                                    newApt.UnRead = false;
                                    if (extendedProps.ContainsKey("X-ECO-MEETING-STATUS") && extendedProps["X-ECO-MEETING-STATUS"] == "PROTECT-CLOUD-MEETING" && newApt.Subject.StartsWith("Copy: ") == false)
                                    {
                                        newApt.Subject = "Copy: " + newApt.Subject;
                                    }
                                    newApt.Save();
                                    newApt.SaveAs(edFilename2, Outlook.OlSaveAsType.olICal);

                                    if (OutlookAppointment != null)
                                    {
                                        Marshal.ReleaseComObject(OutlookAppointment);
                                        OutlookAppointment = null;
                                    }
                                }
                            }
                        }


                        // handle VEVENT updates based on RECURRENCE-ID
                        if (ics.vCardSource.Contains("RECURRENCE-ID"))
                        {
                            // Overrides are applied after the master has been saved or moved,
                            // against newApt or OutlookAppointment, by splitting the source again
                            // and reading each part's RecurrenceId.
                            CardDav.Client overrideSplitter = new CardDav.Client("http://127.0.0.1/", "none", "none");
                            CardDav.Response.CardDavResponse overrideParts = overrideSplitter.SimplifyResponseMultiVevent(ics.vCardSource);

                            for (int myi = 0; myi < overrideParts.Cards.Count; myi++)
                            {
                                // Parts whose RecurrenceId has year, month and day all equal to 1,
                                // the date part of default(DateTime), are skipped.
                                if (overrideParts.Cards[myi].RecurrenceId.Year == 1 && overrideParts.Cards[myi].RecurrenceId.Month == 1 && overrideParts.Cards[myi].RecurrenceId.Day == 1)
                                    continue;

                                // Each override has its own try with an empty catch, so an
                                // override whose occurrence lookup or field writes throw is
                                // dropped alone and the remaining overrides still run.
                                try
                                {
                                    CardDav.Card.vCard ics2 = new CardDav.Card.vCard();
                                    ics2.ParseIcsFromString(overrideParts.Cards[myi].vcalcontent);
                                    ics2.vCardSourceDL = overrideParts.Cards[myi].vcalcontent;

                                    Outlook.AppointmentItem itemOverride = null;
                                    if (overrideParts.Cards[myi].RecurrenceTZID != null && overrideParts.Cards[myi].RecurrenceTZID != "")
                                    {
                                        if (newApt != null)
                                            itemOverride = newApt.GetRecurrencePattern().GetOccurrence(overrideParts.Cards[myi].RecurrenceId);
                                        else if (OutlookAppointment != null)
                                            itemOverride = OutlookAppointment.GetRecurrencePattern().GetOccurrence(overrideParts.Cards[myi].RecurrenceId);
                                    }
                                    else
                                    {
                                        if (newApt != null)
                                            itemOverride = newApt.GetRecurrencePattern().GetOccurrence(overrideParts.Cards[myi].RecurrenceId);
                                        else if (OutlookAppointment != null)
                                            itemOverride = OutlookAppointment.GetRecurrencePattern().GetOccurrence(overrideParts.Cards[myi].RecurrenceId);
                                    }

                                    if (itemOverride != null)
                                    {
                                        // The override's times come from the split part's DTSTART
                                        // and DTEND; subject, location and body replace the
                                        // occurrence's values only when present. BusyStatus falls
                                        // back to free. The reminder is switched off when
                                        // ReminderSet is not TRUE or alerts are disabled.
                                        if (ics2.ContactItem.ContainsKey("EndInEndTimeZone.AllDay") || ics2.ContactItem.ContainsKey("StartInStartTimeZone.AllDay"))
                                            itemOverride.AllDayEvent = true;
                                        else
                                            itemOverride.AllDayEvent = false;
                                        itemOverride.StartInStartTimeZone = overrideParts.Cards[myi].DTSTART;
                                        itemOverride.EndInEndTimeZone = overrideParts.Cards[myi].DTEND;
                                        if (ics2.ContactItem.ContainsKey("Subject"))
                                            itemOverride.Subject = SUPP_vcal_unescape(ics2.ContactItem["Subject"]);
                                        if (ics2.ContactItem.ContainsKey("Location"))
                                            itemOverride.Location = SUPP_vcal_unescape(ics2.ContactItem["Location"]);
                                        if (ics2.ContactItem.ContainsKey("Body"))
                                            itemOverride.Body = SUPP_vcal_unescape(ics2.ContactItem["Body"]);
                                        if (ics2.ContactItem.ContainsKey("BusyStatus"))
                                        {
                                            if (ics2.ContactItem["BusyStatus"] == "OPAQUE" || ics2.ContactItem["BusyStatus"] == "BUSY")
                                                itemOverride.BusyStatus = Outlook.OlBusyStatus.olBusy;
                                            else if (ics2.ContactItem["BusyStatus"] == "TRANSPARENT" || ics2.ContactItem["BusyStatus"] == "FREE")
                                                itemOverride.BusyStatus = Outlook.OlBusyStatus.olFree;
                                            else if (ics2.ContactItem["BusyStatus"] == "TENTATIVE")
                                                itemOverride.BusyStatus = Outlook.OlBusyStatus.olTentative;
                                            else if (ics2.ContactItem["BusyStatus"] == "OUT_OF_OFFICE")
                                                itemOverride.BusyStatus = Outlook.OlBusyStatus.olOutOfOffice;
                                            else if (ics2.ContactItem["BusyStatus"] == "WORKING_ELSEWHERE")
                                                itemOverride.BusyStatus = Outlook.OlBusyStatus.olOutOfOffice;
                                        }
                                        else
                                        {
                                            itemOverride.BusyStatus = Outlook.OlBusyStatus.olFree;
                                        }

                                        if (ics2.ContactItem.ContainsKey("ReminderSet") && ics2.ContactItem["ReminderSet"] == "TRUE" && prefNoalerts[id] == "FALSE")
                                        {
                                            if (ics2.ContactItem.ContainsKey("ReminderPlaySound") && ics2.ContactItem["ReminderPlaySound"] == "TRUE")
                                            {
                                                itemOverride.ReminderPlaySound = true;
                                            }
                                            if (ics2.ContactItem.ContainsKey("ReminderMinutesBeforeStart"))
                                            {
                                                itemOverride.ReminderMinutesBeforeStart = Int32.Parse(ics2.ContactItem["ReminderMinutesBeforeStart"]);
                                                itemOverride.ReminderSet = true;
                                            }
                                        }
                                        else
                                        {
                                            itemOverride.ReminderSet = false;
                                        }

                                        // The occurrence is recorded as added by the program
                                        // before Save, and its COM reference is released
                                        // afterwards.
                                        if (ItemEntryIdAddedByProgram.ContainsKey(itemOverride.EntryID) == false)
                                            ItemEntryIdAddedByProgram.Add(itemOverride.EntryID, "");
                                        itemOverride.Save();

                                        Marshal.ReleaseComObject(itemOverride);
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }


                        // handle VEVENT updates based on EXDATE
                        myCount = 0;
                        // EXDATE handling walks ExDate0, ExDate1 and onward until the first
                        // missing ExDateN; an optional ExDateParaN carries its parameters, such as
                        // TZID. Each ExDateN may list several comma-separated values, and each
                        // value deletes one occurrence.
                        while (true)
                        {
                            Dictionary<String, String> exdatePara = new Dictionary<String, String>();

                            String myExdateData0 = "ExDatePara" + myCount.ToString();
                            String myExdateData = "ExDate" + myCount.ToString();
                            if (!ics.ContactItem.ContainsKey(myExdateData))
                                break;

                            if (ics.ContactItem.ContainsKey(myExdateData0))
                            {
                                foreach (string s in ics.ContactItem[myExdateData0].Split(';'))
                                {
                                    String[] splitPara = s.Split('=');
                                    // A repeated parameter name makes Add throw here. This sits
                                    // outside the per-date try, so it ends the import in the outer
                                    // catch even though the appointment is already saved.
                                    if (splitPara.Length >= 2)
                                        exdatePara.Add(splitPara[0].ToUpper(), splitPara[1]);
                                }
                            }
                            myCount++;
                            String queryDT = ics.ContactItem[myExdateData];
                            foreach (string s in queryDT.Split(','))
                            {
                                try
                                {
                                    String queryDT2 = s;
                                    Outlook.AppointmentItem itemOccurence = null;

                                    Boolean allDayEvent = false;
                                    // allDayEvent is read from whichever item is still held,
                                    // OutlookAppointment first.
                                    if (OutlookAppointment != null && OutlookAppointment.AllDayEvent == true)
                                        allDayEvent = true;
                                    else if (newApt != null && newApt.AllDayEvent == true)
                                        allDayEvent = true;
                                    // Date-only values (8 characters, YYYYMMDD) get a time so they
                                    // can match an occurrence start. All-day events get T000000Z;
                                    // otherwise the saved item's start time of day is used, so
                                    // YYYYMMDD becomes YYYYMMDDT093000 for an appointment starting
                                    // at 09:30.
                                    if (s.Length == 8)
                                    {
                                        if (allDayEvent)
                                            queryDT2 = s + "T000000Z";
                                        else if (OutlookAppointment != null)
                                            queryDT2 = s + "T" + String.Format("{0:HHmmss}", OutlookAppointment.StartInStartTimeZone);
                                        else if (newApt != null)
                                            queryDT2 = s + "T" + String.Format("{0:HHmmss}", newApt.StartInStartTimeZone);
                                    }

                                    System.DateTime datetimeValue = new System.DateTime();
                                    UTL_convert_rev_to_datetime(queryDT2, ref datetimeValue);
                                    if (allDayEvent)
                                    {
                                        // All-day dates go through ToUniversalTime before the
                                        // lookup, while timed dates are shifted only when a TZID
                                        // parameter is given.
                                        datetimeValue = datetimeValue.ToUniversalTime();
                                    }
                                    else
                                    {
                                        // With a TZID, the date is converted from that zone to
                                        // local time. Quotes are stripped, an upper-cased t2w key
                                        // maps to its value, and anything else goes through
                                        // UTL_get_best_olson_tzid_match. FindSystemTimeZoneById
                                        // throws for an ID the system does not know, and the empty
                                        // catch then skips just this date.
                                        if (exdatePara.ContainsKey("TZID"))
                                        {
                                            String exdateTzid = exdatePara["TZID"];
                                            exdateTzid = exdateTzid.Replace("\"", "");
                                            Boolean ianaFlag = t2w.ContainsKey(exdateTzid.ToUpper());
                                            if (ianaFlag)
                                            {
                                                exdateTzid = t2w[exdateTzid.ToUpper()];
                                            }
                                            else
                                            {
                                                exdateTzid = UTL_get_best_olson_tzid_match(exdateTzid.ToUpper()); // E.g., TZID=US-Arizona
                                            }
                                            var destinationTimeZone = TimeZoneInfo.FindSystemTimeZoneById(exdateTzid);
                                            datetimeValue = TimeZoneInfo.ConvertTime(datetimeValue, destinationTimeZone, TimeZoneInfo.Local);
                                        }
                                    }


                                    // Deleting the occurrence at the converted time removes that
                                    // date from the series; OutlookAppointment is used while still
                                    // held, otherwise the moved newApt.
                                    if (OutlookAppointment != null)
                                        itemOccurence = OutlookAppointment.GetRecurrencePattern().GetOccurrence(datetimeValue);
                                    else if (newApt != null)
                                        itemOccurence = newApt.GetRecurrencePattern().GetOccurrence(datetimeValue);

                                    if (itemOccurence != null)
                                    {
                                        itemOccurence.Delete();
                                        Marshal.ReleaseComObject(itemOccurence);
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }


                        // newApt is released here; the finally block below covers only the four
                        // references declared at the top.
                        if (newApt != null)
                        {
                            Marshal.ReleaseComObject(newApt);
                        }
                        lvBoolRet = true;

                    } // process VEVENT
                }
                catch (Exception e) 
                {
                    // Errors are logged only when the exception has a message and the item has a
                    // Subject, and lvBoolRet stays false. The profile is shown 1-based, so id 0
                    // logs as Profile 1, and {0,-20} left-aligns the UTC timestamp in 20
                    // characters.
                    if (e.Message != "" && ics.ContactItem.ContainsKey("Subject"))
                    {
                        String errMsg = string.Format("{0,-20} Profile {1} CreateAppointment Appointment.Subject=\"{2,-20}\" Error=\"{3}\"",
                            DateTime.UtcNow.ToString(), (id + 1).ToString(), SUPP_vcal_unescape(ics.ContactItem["Subject"]), e.Message);
                        UTL_save_log(errMsg);
                    }
                }
                finally
                {
                    // Runs in every outcome, including the two early returns above; after a move
                    // OutlookAppointment is already null here.
                    if (recurPattern != null)
                        Marshal.ReleaseComObject(recurPattern);
                    if (OutlookAppointment != null)
                        Marshal.ReleaseComObject(OutlookAppointment);
                    if (OutlookTask != null)
                        Marshal.ReleaseComObject(OutlookTask);
                    if (OutlookFolder != null)
                        Marshal.ReleaseComObject(OutlookFolder);
                }
                return lvBoolRet;
        }

        /// <summary>
        /// Compares only the host names of two absolute URLs, ignoring letter case. Scheme, port
        /// and path are not compared, so the same host over http and https, or on another port,
        /// still matches. A null, empty, relative or unparsable argument gives false.
        /// </summary>
        private static Boolean SUPP_is_same_host(String url, String serverUrl)
        {
            Uri target;
            Uri server;
            if (String.IsNullOrEmpty(url) || String.IsNullOrEmpty(serverUrl))
                return false;
            if (!Uri.TryCreate(url, UriKind.Absolute, out target) || !Uri.TryCreate(serverUrl, UriKind.Absolute, out server))
                return false;
            return String.Equals(target.Host, server.Host, StringComparison.OrdinalIgnoreCase);
        }
    }
}
