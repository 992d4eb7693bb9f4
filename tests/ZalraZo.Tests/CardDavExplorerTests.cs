/*
 * Drives the add-in's server explorer and its local contact and calendar browsers through their
 * ribbon buttons against the Radicale address book and calendar each test instance creates, then
 * checks what reached Outlook or the server. Each test sets up a profile with Apply, puts objects
 * on one side, and opens the form with Open. Open runs a script inside the modal form, and the
 * script reads the form's private controls by reflection through Get. Message boxes are answered
 * by arming AnswerNextMessageBox before the click and calling its returned function afterwards for
 * the text. The script stores values in locals, which are asserted once the form has closed.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AddinExpress.MSO;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace ZalraZo.Tests
{
	/// <summary>
	/// The server explorer and the local browsers as the ribbon's buttons open them (modal, on their
	/// own thread), against the test's Radicale. Background sync is switched off on the ribbon after
	/// the first pass, so only the explorer moves objects.
	/// </summary>
	[Collection("radicale")]
	public class CardDavExplorerTests
	{
		/// <summary>
		/// Profile slot these tests configure; the folder-ID arrays read by Items are indexed by
		/// it.
		/// </summary>
		const int Id = 1;
		readonly RadicaleFixture dav;
		readonly string book, cal;

		public CardDavExplorerTests(RadicaleFixture dav)
		{
			this.dav = dav;
			// xUnit builds a new instance for every test, so each test gets an empty address book
			// and calendar of its own.
			book = dav.NewCollection(false);
			cal = dav.NewCollection(true);
		}

		/// <summary>The Account form's Apply for a new profile with an address book and a calendar that also holds the tasks.</summary>
		void Apply(AddinHarness h)
		{
			// The calendar URL is passed twice, so events and tasks share one collection.
			h.SetUpProfile(Id, dav, book, cal, cal);
			// The browse buttons come on at the end of a sync pass: Synchronize, then sync off.
			ADXRibbonButton sync = h.Control<ADXRibbonButton>("btnCardSync");
			// Synchronize is only clicked once it is enabled, and the browse buttons are only
			// waited for after that pass.
			AddinHarness.WaitFor(() => sync.Enabled, 30);
			sync.PerformClick();
			AddinHarness.WaitFor(() => h.Control<ADXRibbonButton>("btnCardBrow").Enabled && h.Control<ADXRibbonButton>("btnCalBrow").Enabled, 30);
			// Clicking both boxes switches off background contact and calendar sync, so objects
			// put later move only when a test uses the explorer.
			h.Control<ADXRibbonCheckBox>("chkAcctSyncContact").PerformClick();
			h.Control<ADXRibbonCheckBox>("chkAcctSyncCal").PerformClick();
		}

		/// <summary>Clicks the ribbon button; runs script on the explorer once it lists the first profile.</summary>
		static void Open(AddinHarness h, string button, Action<CardDavExplorer> script)
		{
			// Fails at once if Apply left the button off, before any form is waited for.
			Assert.True(h.Control<ADXRibbonButton>(button).Enabled);
			// The predicate holds the script back until profileBox has index 0 selected, that is,
			// until the form has loaded its profile list.
			h.OnModalForm<CardDavExplorer>(button, ex => Get<ComboBox>(ex, "profileBox").SelectedIndex == 0, script);
		}

		/// <summary>Selects the row named name, clicks Upload and picks the first target profile in the menu; returns the result box.</summary>
		static string Upload(CardDavExplorer ex, string name)
		{
			Select(ex, name);
			// Clicking Upload opens targetMenu, the list of profiles an upload can go to.
			Get<Button>(ex, "uploadButton").PerformClick();
			ContextMenuStrip menu = Get<ContextMenuStrip>(ex, "targetMenu");
			// The first menu entry is expected to read exactly "Profile 2 - tester".
			Assert.Equal("Profile 2 - tester", menu.Items[0].Text);
			// The answer is armed before the menu click because that click is what shows the
			// result box.
			Func<string> box = AddinHarness.AnswerNextMessageBox(DialogResult.OK);
			menu.Items[0].PerformClick();
			// The menu is closed by hand after its item has run.
			menu.Close();
			// Gives back the text of the box answered above, such as "Uploaded: 1\nFailed: 0".
			return box();
		}

		static void Select(CardDavExplorer ex, string name)
		{
			// Single throws unless exactly one row carries the name, so a missing or duplicated
			// row fails the test here.
			Get<ListView>(ex, "itemList").Items.Cast<ListViewItem>().Single(i => i.Text == name).Selected = true;
		}

		static T Get<T>(CardDavExplorer ex, string field)
		{
			// GetField returns null for an unknown name, so renaming one of the form's private
			// fields makes this throw NullReferenceException.
			return (T)typeof(CardDavExplorer).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(ex);
		}

		void Put(string name, string body)
		{
			// Writes the card straight to the server, without the add-in, and requires status
			// "200".
			Assert.Equal("200", new CardDav.Client(book, dav.User, dav.Password).Query(book + name, "PUT", body, "text/vcard", null, null)["status"]);
		}

		/// <summary>The sources of the objects in a collection.</summary>
		string[] Server(string coll, bool ics)
		{
			CardDav.Client c = new CardDav.Client(coll, dav.User, dav.Password);
			// Get("") lists the collection, and each entry is fetched again by DavName as
			// iCalendar or vCard; vCardSource is the raw text of each.
			return c.Get("").Cards.Select(e => (ics ? c.GetVCalendar(e.DavName) : c.GetVCard(e.DavName)).vCardSource).ToArray();
		}

		static Outlook.Items Items(AddinHarness h, string[] ids)
		{
			return h.App.Session.GetFolderFromID(ids[Id]).Items;
		}

		static Outlook.ContactItem NewContact(AddinHarness h)
		{
			// The contact is created in the profile's synced folder, not in Outlook's default one.
			Outlook.ContactItem c = (Outlook.ContactItem)Items(h, h.Module.contactFolderID).Add(Outlook.OlItemType.olContactItem);
			c.FirstName = "Cy";
			c.LastName = "Moss";
			c.FullName = "Cy Moss";
			c.Email1Address = "cy@example.org";
			c.Save();
			return c;
		}

		[Fact]
		public void ServerExplorerListsTheBookAndDownloadsTheChosenContact()
		{
			using (AddinHarness h = new AddinHarness())
			{
				Apply(h);
				// The cards are put after Apply, with background sync off, so only the explorer's
				// download can bring them into Outlook.
				Put("ann.vcf", "BEGIN:VCARD\r\nVERSION:3.0\r\nUID:ann\r\nFN:Ann Lee\r\nN:Lee;Ann;;;\r\nEMAIL;TYPE=INTERNET:ann@example.org\r\nEND:VCARD\r\n");
				Put("bob.vcf", "BEGIN:VCARD\r\nVERSION:3.0\r\nUID:bob\r\nFN:Bob Ray\r\nN:Ray;Bob;;;\r\nEND:VCARD\r\n");
				string[] listed = null;
				string result = null;
				Open(h, "btnCardExpl", ex =>
				{
					// Names are sorted, so the assertion does not depend on the list's order.
					listed = Get<ListView>(ex, "itemList").Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(n => n).ToArray();
					Select(ex, "ann.vcf");
					Func<string> box = AddinHarness.AnswerNextMessageBox(DialogResult.OK);
					Get<Button>(ex, "downloadButton").PerformClick();
					result = box();
				});

				Assert.Equal(new[] { "ann.vcf", "bob.vcf" }, listed);
				Assert.Equal("Downloaded: 1\nFailed: 0", result);
				// Single shows that only the selected card was downloaded and that bob.vcf was
				// left on the server.
				Outlook.ContactItem ann = Items(h, h.Module.contactFolderID).OfType<Outlook.ContactItem>().Single();
				Assert.Equal("Ann", ann.FirstName);
				Assert.Equal("ann@example.org", ann.Email1Address);
			}
		}

		[Fact]
		public void ContactBrowserUploadsALocalContact()
		{
			using (AddinHarness h = new AddinHarness())
			{
				// A contact from before sync, in Outlook's default Contacts folder.
				Outlook.ContactItem old = (Outlook.ContactItem)h.App.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts).Items.Add(Outlook.OlItemType.olContactItem);
				old.FullName = "Dee Fern";
				old.Save();
				Apply(h);
				NewContact(h);
				string[] listed = null;
				string oldResult = null, result = null, etag = null;
				Open(h, "btnCardBrow", ex =>
				{
					ComboBox profiles = Get<ComboBox>(ex, "profileBox");
					// Records the name of profile entry 0 followed by the rows it lists.
					listed = new[] { (string)profiles.Items[0] }.Concat(Get<ListView>(ex, "itemList").Items.Cast<ListViewItem>().Select(i => i.Text)).ToArray();
					oldResult = Upload(ex, "Dee Fern");
					// Index 1 switches the browser from the default folder to the profile's
					// folder, which holds Cy Moss.
					profiles.SelectedIndex = 1;
					result = Upload(ex, "Cy Moss");
					// The second column of the first row is read after the upload and must not be
					// empty.
					etag = Get<ListView>(ex, "itemList").Items[0].SubItems[1].Text;
				});

				Assert.Equal(new[] { "Outlook default contacts", "Dee Fern" }, listed);
				Assert.Equal("Uploaded: 1\nFailed: 0", oldResult);
				Assert.Equal("Uploaded: 1\nFailed: 0", result);
				Assert.NotEqual("", etag);
				string[] cards = Server(book, false);
				Assert.Contains(cards, c => c.Contains("FN:Dee Fern"));
				string card = cards.Single(c => c.Contains("FN:Cy Moss"));
				Assert.Contains("cy@example.org", card);
			}
		}

		[Fact]
		public void CalendarBrowserUploadsALocalEvent()
		{
			using (AddinHarness h = new AddinHarness())
			{
				Apply(h);
				// The event goes into the profile's calendar folder, two days ahead at 10:00 for
				// one hour.
				Outlook.AppointmentItem a = (Outlook.AppointmentItem)Items(h, h.Module.calendarFolder1ID).Add(Outlook.OlItemType.olAppointmentItem);
				a.Subject = "Review";
				a.Start = DateTime.Today.AddDays(2).AddHours(10);
				a.End = a.Start.AddHours(1);
				a.Save();
				string result = null;
				Open(h, "btnCalBrow", ex =>
				{
					// Index 1 picks the profile's calendar instead of entry 0.
					Get<ComboBox>(ex, "profileBox").SelectedIndex = 1;
					result = Upload(ex, "Review");
				});

				Assert.Equal("Uploaded: 1\nFailed: 0", result);
				// Single also checks that the upload stored exactly one object.
				string ics = Server(cal, true).Single();
				Assert.Contains("SUMMARY:Review", ics);
				Assert.Contains("DTSTART", ics);
			}
		}

		[Fact]
		public void UploadRefusedByTheServerIsReportedAndNothingIsStored()
		{
			using (AddinHarness h = new AddinHarness())
			{
				Apply(h);
				// The wrong password for this slot makes the server refuse the upload.
				h.Module.prefPassword[Id] = "wrong";
				NewContact(h);
				string result = null;
				Open(h, "btnCardBrow", ex =>
				{
					Get<ComboBox>(ex, "profileBox").SelectedIndex = 1;
					result = Upload(ex, "Cy Moss");
				});

				// The box begins with the counts and goes on to the error text, which must contain
				// 401.
				Assert.StartsWith("Uploaded: 0\nFailed: 1\n", result);
				Assert.Contains("401", result);
				Assert.Empty(Server(book, false));
			}
		}
	}
}
