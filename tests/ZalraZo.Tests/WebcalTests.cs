/*
 * Tests a webcal subscription end to end. An in-process HttpListener serves an iCalendar feed, and
 * the test can swap the feed text between passes. The Account form points profile row Id at the
 * feed and stores it through TEST and Apply. Ribbon sync passes then bring the feed's events into
 * that profile's calendar folder. Helpers build feed text with times relative to today in UTC,
 * reach private Account controls by reflection, and click buttons while answering the message box
 * each click raises.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AddinExpress.MSO;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace ZalraZo.Tests
{
	/// <summary>A webcal:// subscription: an .ics feed served by the test, set up with the Account form's TEST and Apply.</summary>
	public class WebcalTests
	{
		/// <summary>
		/// Row of profileList that is set up, and the index read from calendarFolder1ID.
		/// </summary>
		const int Id = 21;

		/// <summary>
		/// Midnight UTC today plus the given days and hours, in iCalendar UTC form; for example,
		/// days 2 and hour 9 gives 09:00Z two days from now.
		/// </summary>
		static string Time(int days, int hour)
		{
			return DateTime.UtcNow.Date.AddDays(days).AddHours(hour).ToString("yyyyMMdd'T'HHmmss'Z'");
		}

		static string Event(string uid, string summary, int days, string extra = "")
		{
			// extra goes just before END:VEVENT, so it must end with its own CRLF, as the RRULE
			// line does.
			return "BEGIN:VEVENT\r\nUID:" + uid + "\r\nDTSTAMP:20240101T000000Z\r\nDTSTART:" + Time(days, 9) + "\r\nDTEND:" + Time(days, 10) +
				"\r\nSUMMARY:" + summary + "\r\n" + extra + "END:VEVENT\r\n";
		}

		static string Feed(string events)
		{
			return "BEGIN:VCALENDAR\r\nVERSION:2.0\r\nPRODID:-//Test//EN\r\n" + events + "END:VCALENDAR\r\n";
		}

		static Outlook.AppointmentItem Find(Outlook.MAPIFolder f, string subject)
		{
			return f.Items.Cast<object>().OfType<Outlook.AppointmentItem>().FirstOrDefault(i => i.Subject == subject);
		}

		static T Get<T>(Account acc, string field)
		{
			// Reads a private instance field of the form by name; a wrong name makes GetField
			// return null and the call throw.
			return (T)typeof(Account).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(acc);
		}

		static void Click(Account acc, string button)
		{
			// The answer is set up before the click, because a modal message box would keep
			// PerformClick from returning.
			Func<string> text = AddinHarness.AnswerNextMessageBox(DialogResult.OK);
			Get<Button>(acc, button).PerformClick();
			text();
		}

		static void Synchronize(AddinHarness h)
		{
			// A non-empty folder id shows the profile was applied, and waiting for idle lets the
			// click start a new pass.
			AddinHarness.WaitFor(() => h.Module.bAnyEnabled && h.Module.calendarFolder1ID[Id] != "" && !h.Module.bIsSyncing, 40);
			h.Control<ADXRibbonButton>("btnCardSync").PerformClick();
		}

		/// <summary>The feed may list the moved occurrence before its series: the series still leads the object.</summary>
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void Feed_events_arrive_and_follow_the_feed(bool movedFirst)
		{
			// A daily series with its second day moved to the afternoon, and a lunch.
			string head = Event("daily", "Standup", 1, "RRULE:FREQ=DAILY;COUNT=5\r\n"),
				occurrence = "BEGIN:VEVENT\r\nUID:daily\r\nDTSTAMP:20240101T000000Z\r\nRECURRENCE-ID:" + Time(2, 9) + "\r\nDTSTART:" + Time(2, 15) +
				"\r\nDTEND:" + Time(2, 16) + "\r\nSUMMARY:Standup moved\r\nEND:VEVENT\r\n";
			string series = movedFirst ? occurrence + head : head + occurrence;
			string feed = Feed(series + Event("lunch", "Lunch", 3));
			int port = AddinHarness.FreePort();
			HttpListener server = new HttpListener();
			server.Prefixes.Add("http://127.0.0.1:" + port + "/");
			server.Start();
			// Each request gets the current value of the captured feed, so reassigning it later
			// changes what the next pass reads. Closing the listener in finally makes GetContext
			// throw, which ends the loop.
			new Thread(() =>
			{
				try
				{
					while (true)
					{
						HttpListenerContext c = server.GetContext();
						byte[] body = Encoding.UTF8.GetBytes(feed);
						c.Response.ContentType = "text/calendar";
						c.Response.OutputStream.Write(body, 0, body.Length);
						c.Response.Close();
					}
				}
				catch (Exception) { }
			}) { IsBackground = true }.Start();

			try
			{
				using (AddinHarness h = new AddinHarness())
				{
					h.OnModalForm<Account>("btnAcctConf", acc => true, acc =>
					{
						Get<ListView>(acc, "profileList").Items[Id].Selected = true;
						Get<TextBox>(acc, "serverURL").Text = "webcal://127.0.0.1:" + port + "/feed.ics";
						Click(acc, "TEST");
						Click(acc, "SaveButton");
					});
					Synchronize(h);
					Func<Outlook.MAPIFolder> calendar = () => h.Module.calendarFolder1ID[Id] == "" ? null : h.App.Session.GetFolderFromID(h.Module.calendarFolder1ID[Id]);
					AddinHarness.WaitFor(() => calendar() != null && Find(calendar(), "Standup") != null && Find(calendar(), "Lunch") != null, 40);
					AddinHarness.WaitFor(() => !h.Module.bIsSyncing, 40);
					// The series with its moved occurrence counts as one item, plus the lunch.
					Assert.Equal(2, calendar().Items.Count);
					// The occurrence is looked up by its original start, 09:00 UTC on day two,
					// converted to local time.
					Outlook.AppointmentItem moved = Find(calendar(), "Standup").GetRecurrencePattern().GetOccurrence(DateTime.UtcNow.Date.AddDays(2).AddHours(9).ToLocalTime());
					Assert.Equal("Standup moved", moved.Subject);
					// The feed's object is led by the series, wherever the feed lists its moved occurrence.
					Assert.Equal("Standup", new CardDav.Client("webcal://127.0.0.1:" + port + "/feed.ics", "", "").GetVCalendar("daily.ics").ContactItem["Subject"]);

					// A local change cannot be sent to a feed; it does not keep the event once the feed drops it.
					Outlook.AppointmentItem lunch = Find(calendar(), "Lunch");
					lunch.Location = "Canteen";
					lunch.Save();
					// The new feed drops the lunch and renames the series.
					feed = Feed(series.Replace("SUMMARY:Standup\r\n", "SUMMARY:Team standup\r\n"));
					Synchronize(h);
					// Waiting for busy and then idle makes sure the checks run after this pass,
					// not an earlier one.
					AddinHarness.WaitFor(() => h.Module.bIsSyncing, 40);
					AddinHarness.WaitFor(() => !h.Module.bIsSyncing, 40);
					Assert.Equal("Team standup", ((Outlook.AppointmentItem)calendar().Items.Cast<object>().Single()).Subject);
				}
			}
			finally
			{
				server.Close();
			}
		}
	}
}
