/*
 * Calendar and task sync of profile 2 against Radicale, each test on its own harness and two new
 * calendar collections from the shared fixture. The server is filled by PUTs through
 * CardDav.Client, and the profile is stored before any sync runs. Syncs are started with the
 * ribbon button. The Outlook folders are found through the folder IDs the module keeps for each
 * profile, and the server is read back with the same client. Waits poll the module's bAnyEnabled
 * and bIsSyncing flags.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AddinExpress.MSO;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace ZalraZo.Tests
{
	/// <summary>
	/// Events and tasks of a profile synced with the test's Radicale through the add-in as the Host
	/// loads it: profile stored as the Account form's Apply does, Synchronize, folder events and
	/// Download all.
	/// </summary>
	[Collection("radicale")]
	public class CalendarSyncTests
	{
		/// <summary>
		/// Index into the module's per-profile arrays, such as calendarFolder1ID and
		/// itemCalendarETAG.
		/// </summary>
		const int Id = 2;
		readonly RadicaleFixture dav;
		string cal, tasks;

		public CalendarSyncTests(RadicaleFixture dav)
		{
			this.dav = dav;
			// xUnit builds a new instance for each test, so each test gets collections of its own
			// and sees no objects from other tests.
			cal = dav.NewCollection(true);
			tasks = dav.NewCollection(true);
		}

		/// <summary>A day from today (UTC) in iCalendar form: "" for a date, else the time part.</summary>
		static string Day(int days, string time = "")
		{
			// For example, Day(-7, "T090000") is the UTC date seven days back in yyyyMMdd form
			// followed by T090000.
			return DateTime.UtcNow.Date.AddDays(days).ToString("yyyyMMdd") + time;
		}

		/// <summary>
		/// The object's name is the UID plus ".ics", appended directly to the collection URL.
		/// </summary>
		string Url(string coll, string uid) { return coll + uid + ".ics"; }

		void Put(string coll, string uid, string body)
		{
			var a = new CardDav.Client(coll, dav.User, dav.Password).Query(Url(coll, uid), "PUT",
				"BEGIN:VCALENDAR\r\nVERSION:2.0\r\nPRODID:-//Test//EN\r\n" + body + "END:VCALENDAR\r\n", "text/calendar", null, null);
			// The test fails unless the client reports status "200" for the PUT.
			Assert.Equal("200", a["status"]);
		}

		/// <summary>The object's text on the server, or null when it is gone.</summary>
		string Get(string coll, string uid)
		{
			var a = new CardDav.Client(coll, dav.User, dav.Password).Query(Url(coll, uid), "GET", null, null, null, null);
			// Any other status, such as one after Delete, gives null.
			return a["status"] == "200" ? a["response"] : null;
		}

		void Delete(string coll, string uid)
		{
			// The status is not checked, so deleting an object that is already gone does not fail
			// the test.
			new CardDav.Client(coll, dav.User, dav.Password).Query(Url(coll, uid), "DELETE", null, null, null, null);
		}

		static string Event(string uid, string summary, string dates, string extra = "")
		{
			// DTSTAMP is the current UTC time. dates and extra must each end in CRLF, because the
			// lines are joined as they are.
			return "BEGIN:VEVENT\r\nUID:" + uid + "\r\nDTSTAMP:" + DateTime.UtcNow.ToString("yyyyMMdd'T'HHmmss'Z'") + "\r\n" + dates +
				"SUMMARY:" + summary + "\r\n" + extra + "END:VEVENT\r\n";
		}

		/// <summary>The objects made for the test: a recurring event (Berlin time, one day cut out, one moved), an all-day one, one with an alarm, a task.</summary>
		void FillServer()
		{
			// The series runs daily for COUNT=10 from day -7 at 09:00 Berlin time. Day -5 is cut
			// out by EXDATE, and the occurrence of day -4 is overridden to 14:00 by a second
			// VEVENT with the same UID in the same object.
			string berlin = ";TZID=Europe/Berlin:";
			Put(cal, "weekly", Event("weekly", "Standup", "DTSTART" + berlin + Day(-7, "T090000") + "\r\nDTEND" + berlin + Day(-7, "T093000") + "\r\n",
					"RRULE:FREQ=DAILY;COUNT=10\r\nEXDATE" + berlin + Day(-5, "T090000") + "\r\n") +
				Event("weekly", "Standup moved", "RECURRENCE-ID" + berlin + Day(-4, "T090000") + "\r\nDTSTART" + berlin + Day(-4, "T140000") +
					"\r\nDTEND" + berlin + Day(-4, "T143000") + "\r\n"));
			// An all-day event. In iCalendar a DATE DTEND is exclusive, so day 4 means the event
			// covers day 3 only.
			Put(cal, "allday", Event("allday", "Holiday", "DTSTART;VALUE=DATE:" + Day(3) + "\r\nDTEND;VALUE=DATE:" + Day(4) + "\r\n"));
			// TRIGGER -PT30M is expected to become a 30-minute Outlook reminder.
			Put(cal, "alarm", Event("alarm", "Dentist", "DTSTART:" + Day(5, "T100000Z") + "\r\nDTEND:" + Day(5, "T110000Z") + "\r\n",
				"LOCATION:Town\r\nBEGIN:VALARM\r\nACTION:DISPLAY\r\nTRIGGER:-PT30M\r\nDESCRIPTION:Dentist\r\nEND:VALARM\r\n"));
			// PRIORITY:1 is expected to become high importance in Outlook.
			Put(tasks, "todo", "BEGIN:VTODO\r\nUID:todo\r\nDTSTAMP:20240101T000000Z\r\nDUE;VALUE=DATE:" + Day(2) + "\r\nSUMMARY:Buy milk\r\nPRIORITY:1\r\nEND:VTODO\r\n");
		}

		/// <summary>The server's Dentist event moved to noon.</summary>
		void DentistMovesToNoonOnTheServer()
		{
			// Same UID "alarm" with a new summary, new times and no VALARM, so the server object
			// is replaced in place.
			Put(cal, "alarm", Event("alarm", "Dentist at noon", "DTSTART:" + Day(5, "T120000Z") + "\r\nDTEND:" + Day(5, "T130000Z") + "\r\n"));
		}

		/// <summary>The Account form's Apply for a new profile with a calendar and a task list in folders of their own names.</summary>
		void Apply(AddinHarness h)
		{
			// Folder names are set before SetUpProfile, because it copies them into the "Original"
			// folder names. The empty address book URL leaves contacts out.
			h.Module.prefCalFolder[Id] = "Team calendar";
			h.Module.prefTaskFolder[Id] = "Team tasks";
			h.SetUpProfile(Id, dav, "", cal, tasks);
		}

		/// <summary>The Synchronize button, once the sync thread has seen an enabled profile (before that it says so in a message box).</summary>
		static void Synchronize(AddinHarness h)
		{
			AddinHarness.WaitFor(() => h.Module.bAnyEnabled, 40);
			h.Control<ADXRibbonButton>("btnCardSync").PerformClick();
		}

		static Outlook.MAPIFolder Folder(AddinHarness h, string[] ids)
		{
			// An empty ID means the profile's folder does not exist yet. Find returns null for a
			// null folder, so a WaitFor on it keeps polling.
			return ids[Id] == "" ? null : h.App.Session.GetFolderFromID(ids[Id]);
		}

		static T Find<T>(Outlook.MAPIFolder f, string subject) where T : class
		{
			// Subject is read through dynamic, so the same lookup serves appointments and tasks.
			return f == null ? null : f.Items.Cast<object>().OfType<T>().FirstOrDefault(i => (string)((dynamic)i).Subject == subject);
		}

		/// <summary>Apply, Synchronize, and wait until the server's events and the task are in the profile's folders.</summary>
		void SyncedProfile(AddinHarness h, out Outlook.MAPIFolder calendar, out Outlook.MAPIFolder taskList)
		{
			FillServer();
			Apply(h);
			Synchronize(h);
			// The folder IDs are read again on every poll, since they are filled only once the
			// add-in has made the folders.
			AddinHarness.WaitFor(() => Find<Outlook.AppointmentItem>(Folder(h, h.Module.calendarFolder1ID), "Dentist") != null &&
				Find<Outlook.TaskItem>(Folder(h, h.Module.taskFolder1ID), "Buy milk") != null, 40);
			// Waiting for the pass to end keeps later item counts from changing underneath the
			// asserts.
			AddinHarness.WaitFor(() => !h.Module.bIsSyncing, 40);
			calendar = Folder(h, h.Module.calendarFolder1ID);
			taskList = Folder(h, h.Module.taskFolder1ID);
		}

		/// <summary>Every object's text in a collection, as the server has it now (one the add-in deletes meanwhile counts as gone).</summary>
		string ServerText(string coll)
		{
			// clientMode 1 is the calendar mode. An object deleted between the listing and the
			// fetch throws HTTPException and counts as "".
			CardDav.Client c = new CardDav.Client(coll, dav.User, dav.Password) { clientMode = 1 };
			return string.Concat(c.Get("").Cards.Select(e => { try { return c.GetVCalendar(e.DavName).vCardSource; } catch (CardDav.HTTPException) { return ""; } }));
		}

		/// <summary>Synchronize, and wait for the pass it starts to end.</summary>
		static void Pass(AddinHarness h)
		{
			Synchronize(h);
			// Waiting first for bIsSyncing to become true keeps a pass that has not begun yet from
			// being taken as finished.
			AddinHarness.WaitFor(() => h.Module.bIsSyncing, 40);
			AddinHarness.WaitFor(() => !h.Module.bIsSyncing, 40);
		}

		[Fact]
		public void Server_events_and_tasks_appear_after_apply()
		{
			using (AddinHarness h = new AddinHarness())
			{
				Outlook.MAPIFolder calendar, taskList;
				SyncedProfile(h, out calendar, out taskList);
				// Three items: the series with its override counts as one, plus the all-day event
				// and the alarm event.
				Assert.Equal(3, calendar.Items.Count);

				Outlook.AppointmentItem series = Find<Outlook.AppointmentItem>(calendar, "Standup");
				Outlook.RecurrencePattern rp = series.GetRecurrencePattern();
				var berlin = System.TimeZoneInfo.FindSystemTimeZoneById("Europe/Berlin");
				// local(d, hour) takes the wall time hour on UTC today + d as Berlin time and
				// converts it to the machine's zone. Rebuilding the value from Ticks drops the Utc
				// Kind, which ConvertTime would refuse with a Berlin source zone.
				Func<int, int, DateTime> local = (d, hour) => System.TimeZoneInfo.ConvertTime(new DateTime(DateTime.UtcNow.Date.AddDays(d).AddHours(hour).Ticks), berlin, System.TimeZoneInfo.Local);
				Assert.Equal("Standup", rp.GetOccurrence(local(-6, 9)).Subject);
				// Day -5 was removed by EXDATE, so asking for that occurrence throws.
				Assert.ThrowsAny<Exception>(() => rp.GetOccurrence(local(-5, 9)));
				// The occurrence is found by its original 09:00 start but carries the override's
				// subject and its 14:00 start.
				Outlook.AppointmentItem moved = rp.GetOccurrence(local(-4, 9));
				Assert.Equal("Standup moved", moved.Subject);
				Assert.Equal(local(-4, 14), moved.Start);

				Outlook.AppointmentItem allDay = Find<Outlook.AppointmentItem>(calendar, "Holiday");
				Assert.True(allDay.AllDayEvent);
				Assert.Equal(DateTime.UtcNow.Date.AddDays(3), allDay.Start);

				Outlook.AppointmentItem alarm = Find<Outlook.AppointmentItem>(calendar, "Dentist");
				Assert.True(alarm.ReminderSet);
				Assert.Equal(30, alarm.ReminderMinutesBeforeStart);
				Assert.Equal("Town", alarm.Location);

				Outlook.TaskItem todo = Find<Outlook.TaskItem>(taskList, "Buy milk");
				// Only the date part is compared, since the VTODO has a DATE-valued DUE.
				Assert.Equal(DateTime.UtcNow.Date.AddDays(2), todo.DueDate.Date);
				Assert.Equal(Outlook.OlImportance.olImportanceHigh, todo.Importance);
			}
		}

		[Fact]
		public void Outlook_adds_changes_and_deletes_reach_the_server_once()
		{
			using (AddinHarness h = new AddinHarness())
			{
				Outlook.MAPIFolder calendar, taskList;
				SyncedProfile(h, out calendar, out taskList);
				// Items.Add() on a calendar folder gives an appointment and on a task folder a
				// task, as the casts expect.
				Outlook.AppointmentItem lunch = (Outlook.AppointmentItem)calendar.Items.Add();
				lunch.Subject = "Lunch";
				lunch.Start = DateTime.Today.AddDays(1).AddHours(12);
				lunch.End = lunch.Start.AddHours(1);
				lunch.Save();
				Outlook.TaskItem call = (Outlook.TaskItem)taskList.Items.Add();
				call.Subject = "Call Bob";
				call.Save();
				// No Synchronize is clicked, so the saves reach the server through the add-in's
				// folder item events.
				AddinHarness.WaitFor(() => ServerText(cal).Contains("SUMMARY:Lunch") && ServerText(tasks).Contains("SUMMARY:Call Bob"), 40);

				lunch.Subject = "Lunch with Ann";
				lunch.Save();
				call.Subject = "Call Bob back";
				call.Save();
				AddinHarness.WaitFor(() => ServerText(cal).Contains("SUMMARY:Lunch with Ann") && ServerText(tasks).Contains("SUMMARY:Call Bob back"), 40);

				// After a full pass the counts show no duplicates: 3 + 1 events and 1 + 1 tasks in
				// Outlook, and 4 objects on the server.
				Pass(h);
				Assert.Equal(4, calendar.Items.Count);
				Assert.Equal(2, taskList.Items.Count);
				Assert.Equal(4, new CardDav.Client(cal, dav.User, dav.Password) { clientMode = 1 }.Get("").Cards.Count);

				lunch.Delete();
				call.Delete();
				// Both substrings must be gone, so the deletes propagate as well as the edits.
				AddinHarness.WaitFor(() => !ServerText(cal).Contains("Lunch") && !ServerText(tasks).Contains("Call Bob"), 40);
			}
		}

		[Fact]
		public void Server_changes_and_deletes_reach_outlook_at_the_next_sync()
		{
			using (AddinHarness h = new AddinHarness())
			{
				Outlook.MAPIFolder calendar, taskList;
				SyncedProfile(h, out calendar, out taskList);
				// Server-side changes made between passes: one event replaced, one deleted, one
				// task added and one deleted, plus new events with three alarms and an attachment.
				DentistMovesToNoonOnTheServer();
				Delete(cal, "allday");
				Put(tasks, "rent", "BEGIN:VTODO\r\nUID:rent\r\nDTSTAMP:20240101T000000Z\r\nSUMMARY:Pay rent\r\nEND:VTODO\r\n");
				Delete(tasks, "todo");
				string alarm = "BEGIN:VALARM\r\nACTION:DISPLAY\r\nDESCRIPTION:Review\r\nTRIGGER:-PT{0}M\r\nEND:VALARM\r\n";
				Put(cal, "berlin", Event("berlin", "Review", "DTSTART;TZID=Europe/Berlin:" + Day(6, "T150000") + "\r\nDTEND;TZID=Europe/Berlin:" + Day(6, "T160000") + "\r\n",
					string.Format(alarm, 10) + string.Format(alarm, 20) + string.Format(alarm, 30)));
				// An attachment whose name is taken in the temp folder.
				System.IO.File.WriteAllText(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "zalrazo-notes.txt"), "old");
				Put(cal, "call", Event("call", "Call", "DTSTART:" + Day(7, "T100000Z") + "\r\nDTEND:" + Day(7, "T110000Z") + "\r\n",
					"ATTACH;ENCODING=BASE64;VALUE=BINARY;X-APPLE-FILENAME=zalrazo-notes.txt:bmV3\r\n"));
				// One pass has to bring in all of these changes at once.
				Pass(h);
				Outlook.AppointmentItem call = Find<Outlook.AppointmentItem>(calendar, "Call");
				// A file with the attachment's name already exists in the temp folder, yet the
				// item ends up with exactly one attachment.
				Assert.Equal(1, call.Attachments.Count);
				Assert.NotNull(Find<Outlook.AppointmentItem>(calendar, "Dentist at noon"));
				// The old subject is gone, so the Dentist item was replaced and not duplicated.
				Assert.Null(Find<Outlook.AppointmentItem>(calendar, "Dentist"));
				Assert.Null(Find<Outlook.AppointmentItem>(calendar, "Holiday"));
				Assert.Equal("Pay rent", ((Outlook.TaskItem)taskList.Items.Cast<object>().Single()).Subject);

				// A Berlin event keeps its hour while the machine's zone is another, there and back.
				var berlin = System.TimeZoneInfo.FindSystemTimeZoneById("Europe/Berlin");
				Outlook.AppointmentItem review = Find<Outlook.AppointmentItem>(calendar, "Review");
				// 15:00 Berlin time on day 6, converted to the machine's zone the same way as
				// local in the first test.
				Assert.Equal(System.TimeZoneInfo.ConvertTime(new DateTime(DateTime.UtcNow.Date.AddDays(6).AddHours(15).Ticks), berlin, System.TimeZoneInfo.Local), review.Start);
				Assert.Equal(review.Start.AddHours(1), review.End);
				review.Location = "Room 2";
				review.Save();
				AddinHarness.WaitFor(() => Get(cal, "berlin").Contains("LOCATION:Room 2"), 40);
				// After the Outlook edit is uploaded, DTEND keeps the Berlin TZID with its 16:00
				// wall time and is not rewritten in the machine's zone.
				Assert.Contains("\nDTEND;TZID=Europe/Berlin:" + Day(6, "T160000") + "\r\n", Get(cal, "berlin"));
				// All three VALARMs stay on the server after the upload.
				Assert.Equal(3, System.Text.RegularExpressions.Regex.Matches(Get(cal, "berlin"), "BEGIN:VALARM").Count);
			}
		}

		[Fact]
		public void Download_all_fills_an_empty_folder_and_overwrites_only_when_answered_yes()
		{
			using (AddinHarness h = new AddinHarness())
			{
				FillServer();
				// Calendar sync is switched off so that the automatic pass does not fill the
				// folders first.
				h.Control<ADXRibbonCheckBox>("chkAcctSyncCal").PerformClick();
				Apply(h);
				// The wait ensures more than 8 s remain before the sync thread's sleep reaches
				// syncInterval, so no pass starts during the download.
				AddinHarness.WaitFor(() => h.Module.bAnyEnabled && !h.Module.bIsSyncing && h.Module.sleptTime < h.Module.syncInterval - 8000, 40);
				// The result counts 4 objects, the 3 events and the task. The folders were empty,
				// so answering No still adds them all.
				Assert.Contains("4", h.ClickAnswering("btnCalDown", DialogResult.No, 40));
				Outlook.MAPIFolder calendar = Folder(h, h.Module.calendarFolder1ID);
				Assert.Equal(3, calendar.Items.Count);
				Assert.Equal(1, Folder(h, h.Module.taskFolder1ID).Items.Count);

				DentistMovesToNoonOnTheServer();
				// Answering No keeps the Outlook copy, and answering Yes overwrites it. The count
				// stays at 3 either way.
				h.ClickAnswering("btnCalDown", DialogResult.No, 40);
				Assert.NotNull(Find<Outlook.AppointmentItem>(calendar, "Dentist"));
				h.ClickAnswering("btnCalDown", DialogResult.Yes, 40);
				Assert.NotNull(Find<Outlook.AppointmentItem>(calendar, "Dentist at noon"));
				Assert.Equal(3, calendar.Items.Count);
			}
		}

		[Fact]
		public void Download_modes_skip_overwrite_when_newer_or_always()
		{
			using (AddinHarness h = new AddinHarness())
			{
				Outlook.MAPIFolder calendar, taskList;
				SyncedProfile(h, out calendar, out taskList);
				DentistMovesToNoonOnTheServer();
				// Events whose ETag is the one synced last are passed over in modes 0 and 2.
				int added = 0, overwritten = 0, skipped = 0;
				// The first argument 1 is passed as the other callers pass it, and the last
				// argument is the profile. Only the changed Dentist event is counted, as skipped;
				// the unchanged objects appear in none of the three counters.
				h.Module.UTL_download_vobject(1, 0, ref added, ref overwritten, ref skipped, Id);
				Assert.Equal(new[] { 0, 0, 1 }, new[] { added, overwritten, skipped });
				Assert.NotNull(Find<Outlook.AppointmentItem>(calendar, "Dentist"));

				// Mode 0 took the new ETag as seen; Apply forgets the seen ETags.
				skipped = 0;
				h.Module.itemCalendarETAG[Id].Clear();
				// With the seen ETags cleared, mode 2 overwrites only the object whose server copy
				// changed.
				h.Module.UTL_download_vobject(1, 2, ref added, ref overwritten, ref skipped, Id);
				Assert.Equal(new[] { 0, 1, 0 }, new[] { added, overwritten, skipped });
				Assert.NotNull(Find<Outlook.AppointmentItem>(calendar, "Dentist at noon"));

				overwritten = skipped = 0;
				// Mode 1 overwrites all three events. added is not reset and stays 0.
				h.Module.UTL_download_vobject(1, 1, ref added, ref overwritten, ref skipped, Id);
				Assert.Equal(new[] { 0, 3, 0 }, new[] { added, overwritten, skipped });
				Assert.Equal(3, calendar.Items.Count);
			}
		}

		[Fact]
		public void A_full_comparison_after_apply_adds_no_duplicates()
		{
			using (AddinHarness h = new AddinHarness())
			{
				Outlook.MAPIFolder calendar, taskList;
				SyncedProfile(h, out calendar, out taskList);
				// Applying again and clearing the ctags and ETags makes the next pass compare
				// every object in full. The unchanged counts show it matched the existing items.
				Apply(h);
				h.Module.caldavCtag[Id].Clear();
				h.Module.taskCtag[Id].Clear();
				h.Module.itemCalendarETAG[Id].Clear();
				h.Module.itemTaskETAG[Id].Clear();
				Pass(h);
				Assert.Equal(3, calendar.Items.Count);
				Assert.Equal(1, taskList.Items.Count);
			}
		}
	}
}
