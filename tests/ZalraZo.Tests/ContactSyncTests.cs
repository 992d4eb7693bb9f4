/*
 * Runs contact and group sync for profile slot 6 against fresh Radicale address books. Each test
 * checks the Outlook folder and the server's cards. Helpers build vCard and group texts, write
 * them to the server directly with Put and read them back with Server. Apply configures the
 * profile and refreshes the ribbon, and Pass clicks Synchronize and waits for bIsSyncing to go on
 * and off again. Most tests start from SyncedBook, which is two contacts and a group already
 * synced once. They then change one side and sync again, sometimes with module fields such as
 * prefPassword, bNetworkUp or prefEnabled changed to force failures. Some call
 * UTL_download_vobject directly instead of using the ribbon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AddinExpress.MSO;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace ZalraZo.Tests
{
	/// <summary>
	/// Contacts and contact groups of a profile synced with the test's Radicale through the add-in
	/// as the Host loads it: profile set up as the Account form's Apply does, Synchronize, folder
	/// events, Download all, the ribbon switches and the profile flags.
	/// </summary>
	[Collection("radicale")]
	public class ContactSyncTests
	{
		/// <summary>
		/// Profile slot used by every test here; prefPassword, contactFolderID and the other
		/// per-profile arrays are indexed by it.
		/// </summary>
		const int Id = 6;
		readonly RadicaleFixture dav;

		public ContactSyncTests(RadicaleFixture dav) { this.dav = dav; }

		/// <summary>The Account form's Apply for a new profile with an address book, then the ribbon's buttons brought up to date.</summary>
		static void Apply(AddinHarness h, string adrUrl, RadicaleFixture dav, bool readOnly = false)
		{
			AddinModule m = h.Module;
			// The pauses that keep each status text readable on the ribbon are not needed here.
			typeof(AddinModule).GetField("threadmsgdelay", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(m, 0);
			// Empty calendar and task URLs leave only contact sync configured.
			h.SetUpProfile(Id, dav, adrUrl, "", "", readOnly);
			// Brings the ribbon buttons in line with the new profile, so Pass can find Synchronize
			// enabled.
			m.AlterRibbonButtonStates();
		}

		static string Card(string uid, string fn, string email, string extra = "")
		{
			// N is built from fn: "Ann Lee" gives "N:Lee;Ann;;;". Extra lines go just before END
			// and must end in CRLF.
			return "BEGIN:VCARD\r\nVERSION:3.0\r\nUID:" + uid + "\r\nFN:" + fn + "\r\nN:" + fn.Split(' ').Last() + ";" + fn.Split(' ')[0] +
				";;;\r\nEMAIL;TYPE=INTERNET:" + email + "\r\n" + extra + "END:VCARD\r\n";
		}

		static string Group(string uid, string name, params string[] memberUids)
		{
			// Each member UID becomes one X-ADDRESSBOOKSERVER-MEMBER line, so ("team", "Team",
			// "ann", "bob") yields two lines and no UIDs yields none.
			return "BEGIN:VCARD\r\nVERSION:3.0\r\nUID:" + uid + "\r\nFN:" + name + "\r\nN:" + name + ";;;;\r\nX-ADDRESSBOOKSERVER-KIND:group\r\n" +
				string.Concat(memberUids.Select(u => "X-ADDRESSBOOKSERVER-MEMBER:urn:uuid:" + u + "\r\n")) + "END:VCARD\r\n";
		}

		static string Event(string uid)
		{
			// The event lies tomorrow in UTC, from 10:00 to 11:00, with the UID as its summary.
			string day = DateTime.UtcNow.AddDays(1).ToString("yyyyMMdd");
			return "BEGIN:VCALENDAR\r\nVERSION:2.0\r\nPRODID:-//test//EN\r\nBEGIN:VEVENT\r\nUID:" + uid + "\r\nDTSTAMP:" + day + "T000000Z\r\nDTSTART:" + day +
				"T100000Z\r\nDTEND:" + day + "T110000Z\r\nSUMMARY:" + uid + "\r\nEND:VEVENT\r\nEND:VCALENDAR\r\n";
		}

		string Put(string url, string body, string type = "text/vcard")
		{
			var answer = new CardDav.Client(url, dav.User, dav.Password).Query(url, "PUT", body, type + "; charset=utf-8", null, null);
			// Any 2xx status passes, so the same helper both creates and overwrites objects.
			Assert.StartsWith("20", answer["status"]);
			return url;
		}

		/// <summary>The server's cards of the address book, by name.</summary>
		Dictionary<string, string> Server(string book)
		{
			CardDav.Client c = new CardDav.Client(book, dav.User, dav.Password);
			// Keys are the DavNames and values the raw GET bodies; ToDictionary throws if a name
			// appears twice.
			return c.Get("").Cards.ToDictionary(e => e.DavName, e => c.Query(book + e.DavName, "GET", null, null, null, null)["response"]);
		}

		static Outlook.Items Folder(AddinHarness h)
		{
			return h.App.Session.GetFolderFromID(h.Module.contactFolderID[Id]).Items;
		}

		static List<Outlook.ContactItem> Contacts(AddinHarness h)
		{
			// An empty folder ID means the add-in has not made the profile's folder yet, which
			// counts as no contacts.
			if (h.Module.contactFolderID[Id] == "") return new List<Outlook.ContactItem>();
			return Folder(h).OfType<Outlook.ContactItem>().ToList();
		}

		static int Events(AddinHarness h)
		{
			return h.App.Session.GetFolderFromID(h.Module.calendarFolder1ID[Id]).Items.OfType<Outlook.AppointmentItem>().Count();
		}

		/// <summary>Synchronize as the user clicks it, once the button is on, and waits (bounded) for the whole pass.</summary>
		static void Pass(AddinHarness h)
		{
			ADXRibbonButton sync = h.Control<ADXRibbonButton>("btnCardSync");
			// Waits until Synchronize is enabled and no pass is running, then clicks it.
			AddinHarness.WaitFor(() => sync.Enabled && !h.Module.bIsSyncing, 10);
			sync.PerformClick();
			// Waiting for the pass to start first keeps the next wait from passing on the idle
			// state before the pass begins.
			AddinHarness.WaitFor(() => h.Module.bIsSyncing, 10);
			// The third argument gives WaitFor the ribbon's infobar caption.
			AddinHarness.WaitFor(() => !h.Module.bIsSyncing, 30, () => h.Control<ADXRibbonLabel>("infobar").Caption);
		}

		/// <summary>A new address book with two contacts and a group of both, set up as the profile's.</summary>
		string AppliedBook(AddinHarness h, bool readOnly = false)
		{
			string book = dav.NewCollection(false);
			// Only Ann has a phone and company, which the download tests check against.
			Put(book + "ann.vcf", Card("ann", "Ann Lee", "ann@example.org", "TEL;TYPE=CELL:+4912345\r\nORG:Acme\r\n"));
			Put(book + "bob.vcf", Card("bob", "Bob Ray", "bob@example.org"));
			Put(book + "team.vcf", Group("team", "Team", "ann", "bob"));
			Apply(h, book, dav, readOnly);
			return book;
		}

		string SyncedBook(AddinHarness h, bool readOnly = false)
		{
			string book = AppliedBook(h, readOnly);
			Pass(h);
			return book;
		}

		[Fact]
		public void ServerContactsAndGroupAppearOnTheirOwnAfterApply()
		{
			using (AddinHarness h = new AddinHarness())
			{
				AppliedBook(h);
				// No Pass is run: the add-in is expected to fill the folder by itself after Apply,
				// within 20 seconds.
				AddinHarness.WaitFor(() => Contacts(h).Count == 2 && Folder(h).OfType<Outlook.DistListItem>().Any(), 20);
				Outlook.ContactItem ann = Contacts(h).Single(c => c.Email1Address == "ann@example.org");
				Assert.Equal(new[] { "Ann", "Lee", "+4912345", "Acme" }, new[] { ann.FirstName, ann.LastName, ann.MobileTelephoneNumber, ann.CompanyName });
				Outlook.DistListItem team = Folder(h).OfType<Outlook.DistListItem>().Single();
				Assert.Equal("Team", team.DLName);
				Assert.Equal(2, team.MemberCount);
			}
		}

		[Fact]
		public void OutlookContactAddChangeDeleteReachTheServerWithoutEcho()
		{
			using (AddinHarness h = new AddinHarness())
			{
				string book = SyncedBook(h);
				Outlook.ContactItem cy = (Outlook.ContactItem)Folder(h).Add();
				cy.FirstName = "Cy";
				cy.LastName = "Young";
				cy.Email1Address = "cy@example.org";
				cy.Save();
				Pass(h);
				// Assert.Single also rules out a second upload of the same contact.
				Assert.Single(Server(book).Values, v => v.Contains("cy@example.org"));

				cy.JobTitle = "Pitcher";
				cy.Save();
				Pass(h);
				Assert.Contains("Pitcher", Server(book).Values.Single(v => v.Contains("cy@example.org")));
				// An extra pass after the upload must not bring the contact back as a new one. The
				// server keeps its 4 cards (ann, bob, team, cy) and Outlook its 3 contacts.
				Pass(h);
				Assert.Equal(4, Server(book).Count);
				Assert.Equal(3, Contacts(h).Count);

				cy.Delete();
				Pass(h);
				Assert.DoesNotContain(Server(book).Values, v => v.Contains("cy@example.org"));
				// Back to the three starting cards.
				Assert.Equal(3, Server(book).Count);
			}
		}

		[Fact]
		public void ServerChangeAndDeleteReachOutlookAtNextSync()
		{
			using (AddinHarness h = new AddinHarness())
			{
				string book = SyncedBook(h);
				// A REV a minute ahead of now marks the server copy as the latest revision.
				Put(book + "ann.vcf", Card("ann", "Ann Lee", "ann@example.org", "TITLE:Chief\r\nREV:" + DateTime.UtcNow.AddMinutes(1).ToString("yyyyMMdd'T'HHmmss'Z'") + "\r\n"));
				new CardDav.Client(book, dav.User, dav.Password).Query(book + "bob.vcf", "DELETE", null, null, null, null);
				Pass(h);
				// Single shows bob's contact was removed and ann's was changed in the same pass.
				Assert.Equal("Chief", Contacts(h).Single().JobTitle);
			}
		}

		[Fact]
		public void ContactAddAndDeleteRefusedByTheServerAreSentAtTheNextSync()
		{
			using (AddinHarness h = new AddinHarness())
			{
				string book = SyncedBook(h);
				// With a wrong password this pass can neither upload Cy nor delete Bob on the
				// server.
				h.Module.prefPassword[Id] = "wrong";
				Outlook.ContactItem cy = (Outlook.ContactItem)Folder(h).Add();
				cy.FirstName = "Cy";
				cy.Email1Address = "cy@example.org";
				cy.Save();
				Contacts(h).Single(c => c.Email1Address == "bob@example.org").Delete();
				Pass(h);
				h.Module.prefPassword[Id] = dav.Password;
				// With the password restored, the next pass must send both the pending add and the
				// pending delete.
				Pass(h);
				Assert.Single(Server(book).Values, v => v.Contains("cy@example.org"));
				Assert.DoesNotContain(Server(book).Values, v => v.Contains("bob@example.org"));
			}
		}

		[Fact]
		public void ServerChangesCutOffByANetworkDropKeepTheirContactsAndArriveAtTheNextSync()
		{
			using (AddinHarness h = new AddinHarness())
			{
				string book = SyncedBook(h);
				string rev = "TITLE:Chief\r\nREV:" + DateTime.UtcNow.AddMinutes(1).ToString("yyyyMMdd'T'HHmmss'Z'") + "\r\n";
				Put(book + "ann.vcf", Card("ann", "Ann Lee", "ann@example.org", rev));
				Put(book + "bob.vcf", Card("bob", "Bob Ray", "bob@example.org", rev));
				// The first contact the pass changes in Outlook takes the network down.
				Outlook.ItemsEvents_ItemChangeEventHandler drop = item => h.Module.bNetworkUp = false;
				Folder(h).ItemChange += drop;
				int added = 0, overwritten = 0, skipped = 0;
				// The download is called directly with counters passed by ref, not through the
				// ribbon.
				h.Module.UTL_download_vobject(0, 2, ref added, ref overwritten, ref skipped, Id);
				Folder(h).ItemChange -= drop;
				h.Module.bNetworkUp = true;
				// Nothing is deleted by the cut-off run: both contacts and the group remain, and
				// only the first has the new title.
				Assert.Equal(2, Contacts(h).Count);
				Assert.Single(Folder(h).OfType<Outlook.DistListItem>());
				Assert.Single(Contacts(h), c => c.JobTitle == "Chief");

				Pass(h);
				// The next normal pass brings the second change.
				Assert.All(Contacts(h), c => Assert.Equal("Chief", c.JobTitle));
			}
		}

		[Fact]
		public void DownloadAllFillsAnEmptyFolderAndOverwritesOnlyWhenAnsweredYes()
		{
			using (AddinHarness h = new AddinHarness())
			{
				// Clicking the box before setup switches contact sync off, so the pass leaves the
				// folder empty.
				h.Control<ADXRibbonCheckBox>("chkAcctSyncContact").PerformClick();
				SyncedBook(h);
				Assert.Empty(Contacts(h));
				// ClickAnswering answers the button's question with No; with an empty folder both
				// contacts are added anyway.
				Assert.Contains("Added: 2", h.ClickAnswering("btnCardDown", DialogResult.No, 10));
				Assert.Equal(2, Contacts(h).Count);

				Outlook.ContactItem ann = Contacts(h).Single(c => c.Email1Address == "ann@example.org");
				ann.CompanyName = "Local";
				ann.Save();
				h.ClickAnswering("btnCardDown", DialogResult.No, 10);
				// Answering No keeps the local edit.
				Assert.Equal("Local", Contacts(h).Single(c => c.Email1Address == "ann@example.org").CompanyName);
				// Answering Yes overwrites both contacts, and the count shows no duplicates.
				Assert.Contains("Overwritten: 2", h.ClickAnswering("btnCardDown", DialogResult.Yes, 10));
				Assert.Equal("Acme", Contacts(h).Single(c => c.Email1Address == "ann@example.org").CompanyName);
				Assert.Equal(2, Contacts(h).Count);
			}
		}

		[Fact]
		public void DownloadAllThatFailsShowsItsCountsInEveryLanguage()
		{
			using (AddinHarness h = new AddinHarness())
			{
				SyncedBook(h);
				// The wrong password makes every download fail, so each language's message must
				// still show its counts.
				h.Module.prefPassword[Id] = "wrong";
				ADXRibbonDropDown selector = h.Control<ADXRibbonDropDown>("UiLangSelector");
				foreach (ADXRibbonItem language in selector.Items)
				{
					selector.PerformAction(selector.Items.IndexOf(language));
					Assert.Contains("0", h.ClickAnswering("btnCardDown", DialogResult.No, 10));
				}
			}
		}

		[Fact]
		public void CheckboxesStopAndResumeTheirKindOfSyncAndIntervalSetsTheCountdown()
		{
			using (AddinHarness h = new AddinHarness())
			{
				string book = SyncedBook(h);
				string cal = dav.NewCollection(true);
				// The calendar URL is set directly on the module, not through Apply.
				h.Module.prefCalURL[Id] = cal;
				ADXRibbonCheckBox contacts = h.Control<ADXRibbonCheckBox>("chkAcctSyncContact");
				ADXRibbonCheckBox calendars = h.Control<ADXRibbonCheckBox>("chkAcctSyncCal");
				// Contact sync off: Dan stays on the server while the new event comes down.
				contacts.PerformClick();
				Put(book + "dan.vcf", Card("dan", "Dan Oak", "dan@example.org"));
				Put(cal + "e1.ics", Event("e1"), "text/calendar");
				Pass(h);
				Assert.Equal(2, Contacts(h).Count);
				Assert.Equal(1, Events(h));

				// Contacts back on and calendars off: Dan arrives, e2 does not.
				contacts.PerformClick();
				calendars.PerformClick();
				Put(cal + "e2.ics", Event("e2"), "text/calendar");
				Pass(h);
				Assert.Equal(3, Contacts(h).Count);
				Assert.Equal(1, Events(h));
				// Calendars back on, so e2 arrives at the next pass.
				calendars.PerformClick();
				Pass(h);
				Assert.Equal(2, Events(h));

				ADXRibbonDropDown interval = h.Control<ADXRibbonDropDown>("intervalSelector");
				// Choosing the "15m" entry starts a countdown that shows in the Synchronize
				// caption.
				interval.PerformAction(interval.Items.FindIndex(i => i.Id == "15m"));
				AddinHarness.WaitFor(() => h.Control<ADXRibbonButton>("btnCardSync").Caption.Contains("(89"), 5);
			}
		}

		[Fact]
		public void GroupAndPhotoContactChangedInOutlookKeepMembersAndLeaveNoTempFile()
		{
			using (AddinHarness h = new AddinHarness())
			{
				string tmp = System.IO.Path.GetTempPath();
				// A snapshot of the existing tmp*.tmp files, so only files left behind during this
				// test count.
				string[] before = System.IO.Directory.GetFiles(tmp, "tmp*.tmp");
				string photo;
				// A 2x2 JPEG encoded as base64 gives a real photo to round-trip.
				using (System.Drawing.Bitmap b = new System.Drawing.Bitmap(2, 2))
				using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
				{
					b.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
					photo = Convert.ToBase64String(ms.ToArray());
				}
				string book = dav.NewCollection(false);
				// The email is mixed case and matches the recipient added to the group below.
				Put(book + "dee.vcf", Card("dee", "Dee Fox", "Dee@Example.org", "PHOTO;ENCODING=b;TYPE=JPEG:" + photo + "\r\n"));
				// The group starts with no members.
				Put(book + "pair.vcf", Group("pair", "Pair"));
				Apply(h, book, dav);
				Pass(h);
				Outlook.ContactItem dee = Contacts(h).Single();
				dee.JobTitle = "Editor";
				dee.Save();
				Outlook.DistListItem pair = Folder(h).OfType<Outlook.DistListItem>().Single();
				pair.DLName = "Pair 2";
				// The member is added by email address, and on the server it must become dee's
				// UID.
				pair.AddMember(h.App.Session.CreateRecipient("Dee@Example.org"));
				pair.Save();
				Pass(h);
				Assert.Contains("Editor", Server(book)["dee.vcf"]);
				Assert.Contains(":Pair 2\r\n", Server(book)["pair.vcf"]);
				Assert.Contains("X-ADDRESSBOOKSERVER-MEMBER:urn:uuid:dee", Server(book)["pair.vcf"]);
				// Handling the photo must leave no new temp file behind.
				Assert.Empty(System.IO.Directory.GetFiles(tmp, "tmp*.tmp").Except(before));
			}
		}

		[Fact]
		public void RestartKeepsProfileFolderAndItemsWithoutDuplicates()
		{
			using (AddinHarness h = new AddinHarness())
			{
				string book = SyncedBook(h);
				string folder = h.Module.contactFolderID[Id];
				// After the restart the profile URL must be read back, and the same folder and
				// items reused without new copies.
				h.Restart();
				Assert.Equal(book, h.Module.prefAdrURL[Id]);
				Pass(h);
				Assert.Equal(folder, h.Module.contactFolderID[Id]);
				Assert.Equal(2, Contacts(h).Count);
				Assert.Single(Folder(h).OfType<Outlook.DistListItem>());
				// The sync after the restart uploads nothing new.
				Assert.Equal(3, Server(book).Count);
			}
		}

		[Fact]
		public void ReadOnlyProfileDownloadsButNeverUploads()
		{
			using (AddinHarness h = new AddinHarness())
			{
				// Read-only profile: the download still fills the folder with the two contacts.
				string book = SyncedBook(h, true);
				Assert.Equal(2, Contacts(h).Count);
				Outlook.ContactItem ann = Contacts(h).Single(c => c.Email1Address == "ann@example.org");
				ann.CompanyName = "Local";
				ann.Save();
				Outlook.ContactItem cy = (Outlook.ContactItem)Folder(h).Add();
				cy.Email1Address = "cy@example.org";
				cy.Save();
				Pass(h);
				// Neither the new contact nor the local edit reaches the server.
				Assert.Equal(3, Server(book).Count);
				Assert.Contains("Acme", Server(book)["ann.vcf"]);
			}
		}

		[Fact]
		public void DisabledProfileDoesNothing()
		{
			using (AddinHarness h = new AddinHarness())
			{
				string book = SyncedBook(h);
				// The disabled flag is saved to the user file as the profile form would.
				h.Module.prefEnabled[Id] = "FALSE";
				h.Module.UTL_save_user_file(Id);
				Put(book + "dan.vcf", Card("dan", "Dan Oak", "dan@example.org"));
				int added = 0, overwritten = 0, skipped = 0;
				// The direct download returns -1 for a disabled profile, and the sync button turns
				// off.
				Assert.Equal(-1, h.Module.UTL_download_vobject(0, 2, ref added, ref overwritten, ref skipped, Id));
				AddinHarness.WaitFor(() => !h.Control<ADXRibbonButton>("btnCardSync").Enabled, 5);
				// Dan, put after the disable, is not downloaded.
				Assert.Equal(2, Contacts(h).Count);
			}
		}
	}
}
