using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using AddinExpress.MSO;
using Newtonsoft.Json.Linq;
using RestServices;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace ZalraZo.Tests
{
	/// <summary>
	/// The task list of a Google Tasks (Gmail slot) or Toodledo profile synced through the add-in as
	/// the Host loads it, against stubs/RestServices started here; the profile's task URL carries the
	/// service's host name in its path.
	/// </summary>
	public class TaskServiceSyncTests : IDisposable
	{
		const string Token = "good-token";
		readonly RestServer server;

		public TaskServiceSyncTests()
		{
			server = new RestServer(AddinHarness.FreePort(), Token);
			server.Start();
		}

		public void Dispose()
		{
			server.Dispose();
		}

		static int Slot(string service) { return service == "google" ? 5 : 11; }

		string TaskUrl(string service)
		{
			return server.BaseUrl + (service == "google" ? "www.googleapis.com/tasks/v1/users/@me/lists/work" : "api.toodledo.com/3/tasks/");
		}

		/// <summary>A task made on the service (not by the add-in): due in two days, with a note.</summary>
		void PutOnServer(string service, string title, string note = "2 litres")
		{
			CardDav.Client c = new CardDav.Client(server.BaseUrl, Token, "");
			DateTime due = DateTime.UtcNow.Date.AddDays(2);
			Dictionary<string, string> a = service == "google"
				? c.Query(server.BaseUrl + "www.googleapis.com/tasks/v1/lists/work/tasks", "POST",
					new JObject { { "title", title }, { "notes", note }, { "due", due.ToString("yyyy-MM-dd'T'00:00:00.000'Z'") } }.ToString(), "application/json", null, null)
				: c.Query(server.BaseUrl + "api.toodledo.com/3/tasks/add.php", "POST", "access_token=" + Token + "&tasks=" + Uri.EscapeDataString(
					new JArray(new JObject { { "title", title }, { "note", note }, { "duedate", (long)(due.AddHours(12) - new DateTime(1970, 1, 1)).TotalSeconds } }).ToString()),
					"application/x-www-form-urlencoded", null, null);
			Assert.Equal("200", a["status"]);
		}

		/// <summary>The service's tasks.</summary>
		IEnumerable<JToken> Tasks(string service)
		{
			CardDav.Client c = new CardDav.Client(server.BaseUrl, Token, "");
			return service == "google"
				? JObject.Parse(c.Query(server.BaseUrl + "www.googleapis.com/tasks/v1/lists/work/tasks?maxResults=100", "GET", null, null, null, null)["response"])["items"]
				: JArray.Parse(c.Query(server.BaseUrl + "api.toodledo.com/3/tasks/get.php?access_token=" + Token, "GET", null, null, null, null)["response"]).Skip(1);
		}

		/// <summary>The titles of the service's tasks, sorted, joined with "|".</summary>
		string Titles(string service)
		{
			return string.Join("|", Tasks(service).Select(t => (string)t["title"]).OrderBy(t => t));
		}

		/// <summary>A task's title changed on the service (not by the add-in).</summary>
		void RenameOnServer(string service, string from, string to)
		{
			CardDav.Client c = new CardDav.Client(server.BaseUrl, Token, "");
			JToken id = Tasks(service).First(t => (string)t["title"] == from)["id"];
			Dictionary<string, string> a = service == "google"
				? c.Query(server.BaseUrl + "www.googleapis.com/tasks/v1/lists/work/tasks/" + id, "PATCH", new JObject { { "title", to } }.ToString(), "application/json", null, null)
				: c.Query(server.BaseUrl + "api.toodledo.com/3/tasks/edit.php", "POST", "access_token=" + Token + "&tasks=" + Uri.EscapeDataString(
					new JArray(new JObject { { "id", id }, { "title", to } }).ToString()), "application/x-www-form-urlencoded", null, null);
			Assert.Equal("200", a["status"]);
		}

		/// <summary>
		/// What the Account form's Apply stores for the profile (the access token as account, the
		/// refresh token as password, the task URL alone), Synchronize, and the profile's task folder
		/// once the server's task has arrived in it.
		/// </summary>
		Outlook.MAPIFolder Synced(AddinHarness h, string service)
		{
			int id = Slot(service);
			AddinModule m = h.Module;
			h.SetUpProfile(id, Token, "refresh-token", service == "google" ? "https://www.googleapis.com/.well-known/carddav" : "api.toodledo.com", "", "", TaskUrl(service));
			AddinHarness.WaitFor(() => m.bAnyEnabled, 40);
			h.Control<ADXRibbonButton>("btnCardSync").PerformClick();
			Func<Outlook.MAPIFolder> folder = () => m.taskFolder1ID[id] == "" ? null : h.App.Session.GetFolderFromID(m.taskFolder1ID[id]);
			AddinHarness.WaitFor(() => Find(folder(), "Buy milk") != null, 40);
			AddinHarness.WaitFor(() => !m.bIsSyncing, 40);
			return folder();
		}

		static Outlook.TaskItem Find(Outlook.MAPIFolder f, string subject)
		{
			return f == null ? null : f.Items.Cast<object>().OfType<Outlook.TaskItem>().FirstOrDefault(t => t.Subject == subject);
		}

		static Outlook.TaskItem AddTask(Outlook.MAPIFolder f, string subject)
		{
			Outlook.TaskItem t = (Outlook.TaskItem)f.Items.Add();
			t.Subject = subject;
			t.Save();
			return t;
		}

		[Theory]
		[InlineData("google")]
		[InlineData("toodledo")]
		public void Server_task_arrives_and_outlook_add_change_delete_reach_the_service_once(string service)
		{
			PutOnServer(service, "Buy milk");
			using (AddinHarness h = new AddinHarness())
			{
				Outlook.MAPIFolder tasks = Synced(h, service);
				Outlook.TaskItem milk = Find(tasks, "Buy milk");
				Assert.Equal("2 litres", milk.Body);
				Assert.Equal(DateTime.UtcNow.Date.AddDays(2), milk.DueDate.Date);

				Outlook.TaskItem call = AddTask(tasks, "Call Bob");
				AddinHarness.WaitFor(() => Titles(service) == "Buy milk|Call Bob", 40, () => Titles(service));
				// Google's own id becomes the task's name once the pass ends.
				AddinHarness.WaitFor(() => !h.Module.bIsSyncing, 40);
				call.Subject = "Call Bob back";
				call.Save();
				AddinHarness.WaitFor(() => Titles(service) == "Buy milk|Call Bob back", 40, () => Titles(service));

				// A pass after that neither uploads the task again nor brings it back twice.
				AddinHarness.WaitFor(() => !h.Module.bIsSyncing, 40);
				h.Control<ADXRibbonButton>("btnCardSync").PerformClick();
				AddinHarness.WaitFor(() => h.Module.bIsSyncing, 40);
				AddinHarness.WaitFor(() => !h.Module.bIsSyncing, 40);
				Assert.Equal(2, tasks.Items.Count);
				Assert.Equal("Buy milk|Call Bob back", Titles(service));

				call.Delete();
				AddinHarness.WaitFor(() => Titles(service) == "Buy milk", 40, () => Titles(service));
			}
		}

		/// <summary>A title and a note that end in ':' arrive whole (a line is left out only when its value is empty).</summary>
		[Theory]
		[InlineData("google")]
		[InlineData("toodledo")]
		public void A_title_and_note_ending_in_a_colon_arrive_whole(string service)
		{
			PutOnServer(service, "Buy milk");
			PutOnServer(service, "Agenda:", "Bring:");
			using (AddinHarness h = new AddinHarness())
			{
				Outlook.TaskItem agenda = Find(Synced(h, service), "Agenda:");
				Assert.NotNull(agenda);
				Assert.Equal("Bring:", agenda.Body);
			}
		}

		/// <summary>An open task comes from the service as Not started, not Waiting: one made in Outlook keeps its status after a server edit.</summary>
		[Theory]
		[InlineData("google")]
		[InlineData("toodledo")]
		public void An_open_task_stays_not_started_after_a_server_edit(string service)
		{
			PutOnServer(service, "Buy milk");
			using (AddinHarness h = new AddinHarness())
			{
				Outlook.MAPIFolder tasks = Synced(h, service);
				AddTask(tasks, "Call Bob");
				AddinHarness.WaitFor(() => Titles(service) == "Buy milk|Call Bob", 40, () => Titles(service));
				AddinHarness.WaitFor(() => !h.Module.bIsSyncing, 40);
				RenameOnServer(service, "Call Bob", "Call Bob back");
				h.Control<ADXRibbonButton>("btnCardSync").PerformClick();
				AddinHarness.WaitFor(() => Find(tasks, "Call Bob back") != null, 40);
				Assert.Equal(Outlook.OlTaskStatus.olTaskNotStarted, Find(tasks, "Call Bob back").Status);
			}
		}

		/// <summary>
		/// The token expires after the first sync; an Outlook task added then makes the pass ask the
		/// service's own token endpoint for a new token (seen at a proxy that answers nothing), and
		/// the pass ends with the task kept in Outlook and nothing on the service.
		/// </summary>
		[Theory]
		[InlineData("google", "accounts.google.com")]
		[InlineData("toodledo", "api.toodledo.com")]
		public void An_expired_token_makes_the_pass_call_the_services_refresh_and_fail_cleanly(string service, string tokenHost)
		{
			PutOnServer(service, "Buy milk");
			using (AddinHarness h = new AddinHarness())
			using (ProxyWatch proxy = new ProxyWatch())
			{
				Outlook.MAPIFolder tasks = Synced(h, service);
				server.Token = "renewed";
				AddTask(tasks, "Call Bob");
				AddinHarness.WaitFor(() => proxy.Hosts.Count > 0, 40);
				AddinHarness.WaitFor(() => !h.Module.bIsSyncing, 40);
				Assert.Equal(new[] { tokenHost }, proxy.Hosts.Distinct().ToArray());
				Assert.Equal(Token, h.Module.prefAccount[Slot(service)]);
				Assert.Equal(2, tasks.Items.Count);
				server.Token = Token;
				Assert.Equal("Buy milk", Titles(service));
			}
		}

		/// <summary>
		/// The process's web proxy for the test: it notes the host of each request (an https request
		/// comes as CONNECT host:443) and closes the connection unanswered. 127.0.0.1 goes direct.
		/// </summary>
		sealed class ProxyWatch : IDisposable
		{
			public readonly List<string> Hosts = new List<string>();
			readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			readonly IWebProxy before = WebRequest.DefaultWebProxy;

			public ProxyWatch()
			{
				listener.Start();
				new Thread(() =>
				{
					try
					{
						while (true)
						{
							using (TcpClient c = listener.AcceptTcpClient())
							{
								string line = new StreamReader(c.GetStream()).ReadLine() ?? "";
								lock (Hosts)
									Hosts.Add(line.Split(' ').Length > 1 ? new Uri("http://" + line.Split(' ')[1].Replace("http://", "").Replace("https://", "")).Host : line);
							}
						}
					}
					catch (Exception)
					{
					}
				}) { IsBackground = true }.Start();
				WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/", true);
			}

			public void Dispose()
			{
				WebRequest.DefaultWebProxy = before;
				listener.Stop();
			}
		}
	}
}
