using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AddinExpress.MSO;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZalraZo.Tests
{
	/// <summary>
	/// Loads the add-in as stubs/Host does: the Outlook stand-in on a store file in a temporary folder,
	/// ZalraZo.AddinModule with the host's events in their order, and Quit + AddinBeginShutdown on
	/// dispose. The add-in's files go to the same folder through its own base setting file
	/// (FolderSettings.ini, CustomDocumentBase), which is put back afterwards.
	/// </summary>
	public sealed class AddinHarness : IDisposable
	{
		public readonly string Folder;
		public Outlook.Application App;
		public AddinModule Module;
		readonly string iniFile;
		readonly string iniBefore;

		public AddinHarness(string folder = null)
		{
			Folder = folder ?? Path.Combine(Path.GetTempPath(), "zalrazo-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Folder);
			string original = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ZalraZo");
			Directory.CreateDirectory(original);
			iniFile = Path.Combine(original, "FolderSettings.ini");
			iniBefore = File.Exists(iniFile) ? File.ReadAllText(iniFile) : null;
			File.WriteAllText(iniFile, "CustomDocumentBase=" + Folder + "\n");
			Start();
		}

		public string AddinFolder { get { return Path.Combine(Folder, "ZalraZo"); } }

		public void Start()
		{
			App = new Outlook.Application(Path.Combine(Folder, "outlook-store.xml"));
			Module = new AddinModule();
			Module.HostApplication = App;
			Module.HostMajorVersion = 16;
			Module.RaiseAddinInitialize();
			Module.RaiseAddinStartupComplete();
			foreach (ADXOutlookAppEvents ev in AppEvents())
				ev.RaiseStartup();
		}

		/// <summary>Outlook closes and starts again on the same files.</summary>
		public void Restart()
		{
			Stop();
			Start();
		}

		/// <summary>A control of the add-in's ribbon or command bar, by its field name in the designer code.</summary>
		public T Control<T>(string field) where T : class
		{
			return (T)typeof(AddinModule).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Module);
		}

		/// <summary>
		/// Clicks the ribbon button on an STA thread (its handler shows form T modally there), waits
		/// until the form is shown and ready, runs script on the form's thread, then closes the form.
		/// </summary>
		public void OnModalForm<T>(string button, Func<T, bool> ready, Action<T> script) where T : Form
		{
			Thread ui = new Thread(() => Control<ADXRibbonButton>(button).PerformClick());
			ui.SetApartmentState(ApartmentState.STA);
			ui.Start();
			T form = null;
			WaitFor(() => (form = Application.OpenForms.Cast<Form>().ToList().OfType<T>().FirstOrDefault(f => f.IsHandleCreated && f.Visible)) != null && ready(form), 30);
			Exception error = null;
			form.BeginInvoke((MethodInvoker)delegate
			{
				try { script(form); }
				catch (Exception e) { error = e; }
				form.Close();
			});
			Assert.True(ui.Join(120000), "the " + typeof(T).Name + " form did not close");
			if (error != null)
				throw error;
		}

		/// <summary>
		/// Clicks the ribbon button, answers the question it asks with answer and the box with its
		/// result with OK (at most seconds); returns the result's text.
		/// </summary>
		public string ClickAnswering(string button, DialogResult answer, int seconds)
		{
			Func<string> question = AnswerNextMessageBox(answer);
			string result = null;
			ThreadPool.QueueUserWorkItem(delegate { question(); result = AnswerNextMessageBox(DialogResult.OK)(); });
			Control<ADXRibbonButton>(button).PerformClick();
			WaitFor(() => result != null, seconds);
			return result;
		}

		/// <summary>
		/// What the Account form's Apply stores for a new profile of the test's Radicale user (an
		/// unused URL is ""; the folders keep their names, which become the "Original" ones), then
		/// its MSG_RUN_THREAD.
		/// </summary>
		public void SetUpProfile(int id, RadicaleFixture dav, string adrUrl, string calUrl, string taskUrl, bool readOnly = false)
		{
			SetUpProfile(id, dav.User, dav.Password, dav.BaseUrl, adrUrl, calUrl, taskUrl, readOnly);
		}

		/// <summary>The same for any account, password and server.</summary>
		public void SetUpProfile(int id, string account, string password, string server, string adrUrl, string calUrl, string taskUrl, bool readOnly = false)
		{
			AddinModule m = Module;
			m.prefAccount[id] = account;
			m.prefPassword[id] = password;
			m.prefServer[id] = server;
			m.prefEnabled[id] = "TRUE";
			m.prefReadonly[id] = readOnly ? "TRUE" : "FALSE";
			m.prefAdrURL[id] = adrUrl;
			m.prefCalURL[id] = calUrl;
			m.prefTaskURL[id] = taskUrl;
			m.prefCardFolderOriginal[id] = m.prefCardFolder[id];
			m.prefCalFolderOriginal[id] = m.prefCalFolder[id];
			m.prefTaskFolderOriginal[id] = m.prefTaskFolder[id];
			Assert.True(m.UTL_save_user_file(id));
			m.SendMessage(m.MSG_RUN_THREAD, new IntPtr(id), IntPtr.Zero);
		}

		/// <summary>A free TCP port on 127.0.0.1.</summary>
		public static int FreePort()
		{
			System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
			probe.Start();
			int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		/// <summary>Waits (at most seconds) until the condition holds, else fails the test, saying what (read then).</summary>
		public static void WaitFor(Func<bool> condition, int seconds, Func<string> what = null)
		{
			DateTime end = DateTime.UtcNow.AddSeconds(seconds);
			bool held;
			while (!(held = condition()) && DateTime.UtcNow < end)
				Thread.Sleep(50);
			Assert.True(held, "not within " + seconds + " s" + (what == null ? "" : ": " + what()));
		}

		/// <summary>
		/// Answers the next message box the add-in shows (Mono's message box is an open form) with
		/// the given button, from a pool thread, and returns its text.
		/// </summary>
		public static Func<string> AnswerNextMessageBox(DialogResult answer)
		{
			string text = null;
			ManualResetEvent done = new ManualResetEvent(false);
			ThreadPool.QueueUserWorkItem(delegate
			{
				bool posted = false;
				for (int i = 0; i < 600 && text == null; i++)
				{
					Thread.Sleep(100);
					// One answer only: a second one would reach whatever box is open by then.
					if (posted)
						continue;
					foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
					{
						// A box already answered may still be listed until its thread pumps again.
						if (f.GetType().Name != "MessageBoxForm" || !f.IsHandleCreated || f.DialogResult != DialogResult.None)
							continue;
						f.BeginInvoke((MethodInvoker)delegate
						{
							text = (string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
							f.DialogResult = answer;
							f.Close();
						});
						posted = true;
						break;
					}
				}
				done.Set();
			});
			return delegate { done.WaitOne(65000); return text; };
		}

		ADXOutlookAppEvents[] AppEvents()
		{
			return Module.GetContainer().Components.OfType<ADXOutlookAppEvents>().ToArray();
		}

		void Stop()
		{
			foreach (ADXOutlookAppEvents ev in AppEvents())
				ev.RaiseQuit();
			Module.RaiseAddinBeginShutdown();
			foreach (string name in new[] { "syncthread", "pushthread" })
			{
				Thread t = (Thread)typeof(AddinModule).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Module);
				if (t != null)
					t.Join(30000);
			}
		}

		public void Dispose()
		{
			Stop();
			if (iniBefore == null)
				File.Delete(iniFile);
			else
				File.WriteAllText(iniFile, iniBefore);
		}
	}
}
