/*
 * Tests of the Account configuration form, driven through AddinHarness. Each test starts a
 * harness, clicks the ribbon's Configure button and selects profile row Id while the form is open
 * modally. It then works the form's private controls through reflection. Message boxes raised by a
 * click are answered with OK and their text is kept. Results are checked in the profile's .ini
 * file under EvoSettingFile, in the module's pref arrays and in the Outlook folder tree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace ZalraZo.Tests
{
	/// <summary>The Account form as the ribbon's Configure button opens it, against the test's Radicale.</summary>
	public class AccountTests : IClassFixture<RadicaleFixture>
	{
		/// <summary>
		/// This value is the ListView row, the index into the pref arrays and the .ini suffix; the
		/// labels for it read 21.
		/// </summary>
		const int Id = 20;
		readonly RadicaleFixture dav;

		public AccountTests(RadicaleFixture dav)
		{
			this.dav = dav;
		}

		[Fact]
		public void TestFindsTheUrlsAndApplySavesThemAndCreatesTheProfileFolders()
		{
			using (AddinHarness h = new AddinHarness())
			{
				string[] urls = null;
				string applied = null;
				Configure(h, acc =>
				{
					Fill(acc, dav.Password);
					// The test connection fills in the discovered collection URLs; its message
					// text is not checked.
					Answer(() => Get<Button>(acc, "TEST").PerformClick());
					urls = new[] { "AdrURL", "CalURL", "TaskURL" }.Select(n => Get<TextBox>(acc, n).Text).ToArray();
					applied = Answer(() => Get<Button>(acc, "SaveButton").PerformClick());
				});

				// The tasks box is expected to get the calendar's URL.
				Assert.Equal(new[] { dav.AddressBookUrl, dav.CalendarUrl, dav.CalendarUrl }, urls);
				Assert.Equal("Success", applied);
				string ini = File.ReadAllText(h.Module.EvoSettingFile + Id + ".ini");
				Assert.Contains("prefAdrURL=" + dav.AddressBookUrl + "\r\n", ini);
				Assert.Contains("prefCalURL=" + dav.CalendarUrl + "\r\n", ini);
				Assert.Contains("prefEnabled=TRUE\r\n", ini);
				string[] wanted = { "CardDAV contacts 21", "CalDAV calendars 21", "CalDAV tasks 21" };
				// The folders are polled for instead of checked at once; the last argument
				// supplies the names found for the failure message.
				AddinHarness.WaitFor(() => wanted.All(FolderNames(h.App).Contains), 30, () => string.Join(", ", FolderNames(h.App)));
			}
		}

		[Fact]
		public void WrongPasswordIsReportedAndNoUrlIsTaken()
		{
			using (AddinHarness h = new AddinHarness())
			{
				string shown = null;
				string adr = null;
				Configure(h, acc =>
				{
					Fill(acc, "wrong");
					shown = Answer(() => Get<Button>(acc, "TEST").PerformClick());
					adr = Get<TextBox>(acc, "AdrURL").Text;
				});
				Assert.Contains("401", shown);
				// A rejected login leaves the address-book URL empty.
				Assert.Equal("", adr);
			}
		}

		[Fact]
		public void ResetThenApplyClearsTheProfile()
		{
			using (AddinHarness h = new AddinHarness())
			{
				// The profile is saved to disk first, so the reset has a file to delete.
				h.Module.prefServer[Id] = new Uri(dav.BaseUrl).Authority;
				h.Module.prefAdrURL[Id] = dav.AddressBookUrl;
				h.Module.prefEnabled[Id] = "TRUE";
				Assert.True(h.Module.UTL_save_user_file(Id));

				string row = null;
				Configure(h, acc =>
				{
					Get<Button>(acc, "DelButton").PerformClick();
					Answer(() => Get<Button>(acc, "SaveButton").PerformClick());
					row = Get<ListView>(acc, "profileList").Items[Id].Text;
				});

				Assert.Equal("Profile 21 - not configured", row);
				Assert.False(File.Exists(h.Module.EvoSettingFile + Id + ".ini"));
				// Restarting shows that the cleared values hold after the add-in reloads.
				h.Restart();
				Assert.Equal("", h.Module.prefAdrURL[Id]);
				Assert.Equal("FALSE", h.Module.prefEnabled[Id]);
			}
		}

		[Fact]
		public void ACategoryChangeAloneAsksForAnOverwriteSync()
		{
			using (AddinHarness h = new AddinHarness())
			{
				h.Module.prefServer[Id] = new Uri(dav.BaseUrl).Authority;
				// Only the server is saved, so the category checkbox is the sole change Apply
				// sees.
				Assert.True(h.Module.UTL_save_user_file(Id));
				bool overwrite = false;
				Configure(h, acc =>
				{
					Get<CheckBox>(acc, "SetCategory").Checked = true;
					Answer(() => Get<Button>(acc, "SaveButton").PerformClick());
					// The flag is read while the form is still open.
					overwrite = h.Module.enforceOverwriteSync[Id];
				});
				Assert.True(overwrite);
			}
		}

		[Fact]
		public void ApplyThatCannotWriteTheProfileIsNotReportedAsSuccess()
		{
			using (AddinHarness h = new AddinHarness())
			{
				// A directory at the .ini path makes the write fail, so Apply must report
				// "Failed".
				Directory.CreateDirectory(h.Module.EvoSettingFile + Id + ".ini");
				string applied = null;
				Configure(h, acc =>
				{
					Fill(acc, dav.Password);
					applied = Answer(() => Get<Button>(acc, "SaveButton").PerformClick());
				});
				Assert.Equal("Failed", applied);
			}
		}

		/// <summary>Clicks Configure; on the form, picks the profile row and runs script.</summary>
		static void Configure(AddinHarness h, Action<Account> script)
		{
			h.OnModalForm<Account>("btnAcctConf", acc => true, acc =>
			{
				Get<ListView>(acc, "profileList").Items[Id].Selected = true;
				script(acc);
			});
		}

		void Fill(Account acc, string password)
		{
			Get<TextBox>(acc, "serverURL").Text = new Uri(dav.BaseUrl).Authority;
			Get<TextBox>(acc, "eAccount").Text = dav.User;
			Get<TextBox>(acc, "ePassword").Text = password;
		}

		static string Answer(Action click)
		{
			// The answer is set up before the click, because the message box opens during it;
			// text() returns that box's text afterwards.
			Func<string> text = AddinHarness.AnswerNextMessageBox(DialogResult.OK);
			click();
			return text();
		}

		static T Get<T>(Account acc, string field)
		{
			// The controls are private fields of Account; a misspelt name gives a null FieldInfo
			// and a NullReferenceException.
			return (T)typeof(Account).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(acc);
		}

		static List<string> FolderNames(Outlook.Application app)
		{
			List<string> names = new List<string>();
			Action<Outlook.MAPIFolder> walk = null;
			// walk starts as null so that the lambda can call itself. It lists every folder below
			// each store's root, depth first, but not the roots themselves.
			walk = f => { foreach (Outlook.MAPIFolder sub in f.Folders) { names.Add(sub.Name); walk(sub); } };
			foreach (Outlook.Store store in app.Session.Stores)
				walk(store.GetRootFolder());
			return names;
		}
	}
}
