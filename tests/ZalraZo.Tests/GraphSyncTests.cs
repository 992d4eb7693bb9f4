/*
 * Runs sync for the Office 365 profile against a local RestServices.RestServer. Each test instance
 * starts its own server on a free port and disposes it afterwards. Profile URLs are the server's
 * base URL with the Graph path appended. Call sends JSON to the stub with the token as the
 * client's user, and Server lists one field of a collection. Apply stores the profile and clicks
 * Synchronize once the module reports a profile enabled. Each test first creates objects on the
 * stub and waits for them in Outlook. It then adds, edits and deletes in Outlook and waits for the
 * stub to follow. Last, it deletes on the stub and checks that one Pass removes the objects
 * locally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using AddinExpress.MSO;
using Newtonsoft.Json.Linq;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace ZalraZo.Tests
{
	/// <summary>
	/// The Office 365 profile (slot 13) synced with the Microsoft Graph replacement of stubs/RestServices
	/// through the add-in as the Host loads it, on the profile URLs http://127.0.0.1:PORT/https://graph.microsoft.com/v1.0/me/….
	/// </summary>
	public class GraphSyncTests : IDisposable
	{
		/// <summary>
		/// Profile slot 13, the one the per-profile arrays are indexed by here.
		/// </summary>
		const int Id = 13;
		const string Token = "graph-token";
		readonly RestServices.RestServer server;
		readonly string me;

		public GraphSyncTests()
		{
			server = new RestServices.RestServer(AddinHarness.FreePort(), Token);
			server.Start();
			me = server.BaseUrl + "https://graph.microsoft.com/v1.0/me/";
		}

		public void Dispose() { server.Dispose(); }

		JObject Call(string path, string method, string json = null)
		{
			// The token goes in as the client's user, with an empty password.
			Dictionary<string, string> a = new CardDav.Client(me + path, Token, "").Query(me + path, method, json, "application/json", null, null);
			// Accepts "200" or "NoContent" and otherwise fails with the response body as the
			// message.
			Assert.True(a["status"] == "200" || a["status"] == "NoContent", a["response"]);
			// An empty body, as a DELETE returns, gives null instead of a parse error.
			return a["response"] == "" ? null : JObject.Parse(a["response"]);
		}

		/// <summary>The values of one field of every object of a collection on the server.</summary>
		List<string> Server(string path, string field)
		{
			return Call(path, "GET")["value"].Select(o => (string)o[field]).ToList();
		}

		static string When(int days, int hour)
		{
			// When(-2, 9) gives two days ago at 09:00 UTC as
			// {"dateTime":"…T09:00:00","timeZone":"UTC"}.
			return "{\"dateTime\":\"" + DateTime.UtcNow.Date.AddDays(days).AddHours(hour).ToString("yyyy-MM-dd'T'HH:mm:ss") + "\",\"timeZone\":\"UTC\"}";
		}

		/// <summary>What the Account form's Apply stores for slot 13 typed with the replacement's URLs and token, then its MSG_RUN_THREAD and Synchronize.</summary>
		void Apply(AddinHarness h, string adr, string cal, string task)
		{
			AddinModule m = h.Module;
			typeof(AddinModule).GetField("threadmsgdelay", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(m, 0);
			// An empty URL leaves that kind of object unsynced.
			h.SetUpProfile(Id, Token, "refresh", "https://login.microsoftonline.com/common", adr, cal, task);
			// Synchronize is clicked only once the module reports an enabled profile, within 40
			// seconds.
			AddinHarness.WaitFor(() => m.bAnyEnabled, 40);
			h.Control<ADXRibbonButton>("btnCardSync").PerformClick();
		}

		static void Pass(AddinHarness h)
		{
			ADXRibbonButton sync = h.Control<ADXRibbonButton>("btnCardSync");
			// Same steps as the contact tests' Pass, with longer bounds for the stub.
			AddinHarness.WaitFor(() => sync.Enabled && !h.Module.bIsSyncing, 40);
			sync.PerformClick();
			AddinHarness.WaitFor(() => h.Module.bIsSyncing, 20);
			AddinHarness.WaitFor(() => !h.Module.bIsSyncing, 40);
		}

		static List<T> Items<T>(AddinHarness h, string[] folderIds)
		{
			// An empty folder ID, meaning the folder is not made yet, counts as no items.
			return folderIds[Id] == "" ? new List<T>() : h.App.Session.GetFolderFromID(folderIds[Id]).Items.OfType<T>().ToList();
		}

		[Fact]
		public void Contacts_and_events_go_both_ways_and_server_deletes_arrive_through_the_delta_link()
		{
			// The contact and a daily series of ten occurrences, started two days ago, exist
			// before the add-in starts.
			Call("contacts", "POST", "{\"givenName\":\"Ann\",\"surname\":\"Lee\",\"displayName\":\"Ann Lee\",\"emailAddresses\":[{\"address\":\"ann@example.org\"}],\"mobilePhone\":\"+4912345\"}");
			Call("events", "POST", "{\"subject\":\"Standup\",\"start\":" + When(-2, 9) + ",\"end\":" + When(-2, 10) + ",\"recurrence\":{\"pattern\":{\"type\":\"daily\",\"interval\":1}," +
				"\"range\":{\"type\":\"numbered\",\"startDate\":\"" + DateTime.UtcNow.Date.AddDays(-2).ToString("yyyy-MM-dd") + "\",\"numberOfOccurrences\":10}}}");
			using (AddinHarness h = new AddinHarness())
			{
				Apply(h, me + "contacts", me + "events", "");
				// Apply's single click is the only sync this wait relies on.
				AddinHarness.WaitFor(() => Items<Outlook.ContactItem>(h, h.Module.contactFolderID).Any(c => c.Email1Address == "ann@example.org") &&
					Items<Outlook.AppointmentItem>(h, h.Module.calendarFolder1ID).Any(a => a.Subject == "Standup"), 60);
				Assert.Equal("+4912345", Items<Outlook.ContactItem>(h, h.Module.contactFolderID).Single().MobileTelephoneNumber);
				Outlook.AppointmentItem standup = Items<Outlook.AppointmentItem>(h, h.Module.calendarFolder1ID).Single();
				// The numbered range is kept as ten occurrences.
				Assert.Equal(10, standup.GetRecurrencePattern().Occurrences);

				Outlook.ContactItem bob = (Outlook.ContactItem)h.App.Session.GetFolderFromID(h.Module.contactFolderID[Id]).Items.Add();
				bob.FirstName = "Bob";
				bob.LastName = "Ray";
				bob.Email1Address = "bob@example.org";
				bob.Save();
				Outlook.AppointmentItem lunch = (Outlook.AppointmentItem)h.App.Session.GetFolderFromID(h.Module.calendarFolder1ID[Id]).Items.Add();
				lunch.Subject = "Lunch";
				lunch.Start = DateTime.Today.AddDays(1).AddHours(12);
				lunch.End = lunch.Start.AddHours(1);
				lunch.Save();
				// The pass that sent them renames them to their Graph ids before it ends.
				AddinHarness.WaitFor(() => Server("contacts", "displayName").Contains("Bob Ray") && Server("events", "subject").Contains("Lunch") && !h.Module.bIsSyncing, 60);

				bob.JobTitle = "Pitcher";
				bob.Save();
				lunch.Subject = "Lunch with Ann";
				lunch.Save();
				// The edits must reach the stub under the ids the pass gave them.
				AddinHarness.WaitFor(() => Server("contacts", "jobTitle").Contains("Pitcher") && Server("events", "subject").Contains("Lunch with Ann"), 60);
				// One more pass must leave two of each on both sides, with no echoes or
				// duplicates.
				Pass(h);
				Assert.Equal(2, Server("contacts", "id").Count);
				Assert.Equal(2, Server("events", "id").Count);
				Assert.Equal(2, Items<Outlook.ContactItem>(h, h.Module.contactFolderID).Count);
				Assert.Equal(2, Items<Outlook.AppointmentItem>(h, h.Module.calendarFolder1ID).Count);

				bob.Delete();
				lunch.Delete();
				AddinHarness.WaitFor(() => Server("contacts", "id").Count == 1 && Server("events", "id").Count == 1, 60);

				// After the passes, the stored contact sync token is a Graph delta link.
				Assert.Contains("$deltatoken=", h.Module.prefSyncTokenAdr[Id]);
				Call("contacts/" + Server("contacts", "id").Single(), "DELETE");
				Call("events/" + Server("events", "id").Single(), "DELETE");
				// Deletes made only on the stub reach Outlook through that delta link in one pass.
				Pass(h);
				Assert.Empty(Items<Outlook.ContactItem>(h, h.Module.contactFolderID));
				Assert.Empty(Items<Outlook.AppointmentItem>(h, h.Module.calendarFolder1ID));
			}
		}

		[Fact]
		public void Tasks_go_both_ways_on_the_default_list()
		{
			// Single assumes the stub has exactly one task list and builds its tasks path.
			string tasks = "todo/lists/" + Server("todo/lists", "id").Single() + "/tasks";
			Call(tasks, "POST", "{\"title\":\"Buy milk\",\"importance\":\"high\",\"dueDateTime\":" + When(2, 0) + "}");
			using (AddinHarness h = new AddinHarness())
			{
				// Only the task URL is set; it points at the lists, not at a single list.
				Apply(h, "", "", me + "todo/lists");
				AddinHarness.WaitFor(() => Items<Outlook.TaskItem>(h, h.Module.taskFolder1ID).Any(t => t.Subject == "Buy milk"), 60);
				Outlook.TaskItem milk = Items<Outlook.TaskItem>(h, h.Module.taskFolder1ID).Single();
				// Only the date is compared, two days ahead in UTC.
				Assert.Equal(DateTime.UtcNow.Date.AddDays(2), milk.DueDate.Date);
				Assert.Equal(Outlook.OlImportance.olImportanceHigh, milk.Importance);

				Outlook.TaskItem call = (Outlook.TaskItem)h.App.Session.GetFolderFromID(h.Module.taskFolder1ID[Id]).Items.Add();
				call.Subject = "Call Bob";
				call.Save();
				// Waiting for the pass to end as well lets the edit below go to the renamed task.
				AddinHarness.WaitFor(() => Server(tasks, "title").Contains("Call Bob") && !h.Module.bIsSyncing, 60);
				call.Subject = "Call Bob back";
				call.Save();
				AddinHarness.WaitFor(() => Server(tasks, "title").Contains("Call Bob back"), 60);
				// An extra pass must not duplicate tasks on either side.
				Pass(h);
				Assert.Equal(2, Server(tasks, "id").Count);
				Assert.Equal(2, Items<Outlook.TaskItem>(h, h.Module.taskFolder1ID).Count);

				// A listing without tasks counts as a failed one, so the server's delete comes first.
				Call(tasks + "/" + Call(tasks, "GET")["value"].Single(t => (string)t["title"] == "Buy milk")["id"], "DELETE");
				Pass(h);
				// Only the task still on the server remains in Outlook.
				Assert.Equal("Call Bob back", Items<Outlook.TaskItem>(h, h.Module.taskFolder1ID).Single().Subject);
				call.Delete();
				// Deleting in Outlook empties the stub's list.
				AddinHarness.WaitFor(() => Server(tasks, "id").Count == 0, 60);
			}
		}
	}
}
