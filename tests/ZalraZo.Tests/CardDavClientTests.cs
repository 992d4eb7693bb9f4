/*
 * CardDav.Client against Radicale, each test on a new collection from the fixture. NewClient uses
 * clientMode 1 for calendar collections and 0 for address books. The tests cover adding, listing
 * and fetching, ETag-checked updates, deletes, ctag and sync-token change lists, calendar
 * filtering with two-step multiget, and refused credentials.
 */
using System;
using System.Linq;
using CardDav;
using CardDav.Card;
using Xunit;

namespace ZalraZo.Tests
{
	/// <summary>The DAV client against a real Radicale, called as the add-in's sync loop calls it.</summary>
	[Collection("radicale")]
	public class CardDavClientTests
	{
		readonly RadicaleFixture dav;

		public CardDavClientTests(RadicaleFixture dav)
		{
			this.dav = dav;
		}

		static vCard Contact(string uid, string name)
		{
			vCard c = new vCard();
			// With N "name;Ann;;;" and FN "Ann name", the FullName read back later is "Ann Smith".
			c.ParseFromString("BEGIN:VCARD\r\nVERSION:3.0\r\nPRODID:-//Test//EN\r\nUID:" + uid + "\r\nN:" + name + ";Ann;;;\r\nFN:Ann " + name + "\r\nEND:VCARD\r\n");
			return c;
		}

		static vCard Ics(string uid, string comp)
		{
			vCard c = new vCard();
			c.ParseIcsFromString("BEGIN:VCALENDAR\r\nVERSION:2.0\r\nPRODID:-//Test//EN\r\nBEGIN:" + comp + "\r\nUID:" + uid + "\r\nDTSTAMP:20240101T000000Z\r\n" +
				"DTSTART:20240105T100000Z\r\nSUMMARY:" + comp + "\r\nEND:" + comp + "\r\nEND:VCALENDAR\r\n");
			return c;
		}

		Client NewClient(bool calendar)
		{
			return new Client(dav.NewCollection(calendar), dav.User, dav.Password) { clientMode = calendar ? 1 : 0 };
		}

		[Fact]
		public void Add_then_list_and_get_the_contact()
		{
			Client client = NewClient(false);
			// Add returns the UID and stores the new ETag in addResultEtag. The object is named
			// UID plus ".vcf".
			Assert.Equal("u-1", client.Add(Contact("u-1", "Smith")));
			string etag = client.addResultEtag;
			Assert.NotEqual("", etag);

			var listed = client.Get("").Cards.Single();
			Assert.Equal("u-1.vcf", listed.DavName);
			Assert.Equal("u-1", listed.Id);
			Assert.Equal(etag, listed.eTag);

			vCard fetched = client.GetVCard(listed.DavName);
			Assert.Equal("Ann Smith", fetched.ContactItem["FullName"]);
			Assert.Contains("UID:u-1", fetched.vCardSource);
		}

		[Fact]
		public void Update_needs_the_current_etag()
		{
			Client client = NewClient(false);
			client.Add(Contact("u-2", "Old"));
			string first = client.addResultEtag;

			// An update with the current ETag succeeds and changes it. The first ETag is then
			// stale, and the stale update is refused and leaves the server untouched.
			Assert.True(client.Update(Contact("u-2", "New"), "u-2.vcf", first));
			string second = client.addResultEtag;
			Assert.NotEqual(first, second);
			Assert.False(client.Update(Contact("u-2", "Stale"), "u-2.vcf", first));
			Assert.Equal(second, client.GetRemoteETag("u-2.vcf"));
			Assert.Equal("Ann New", client.GetVCard("u-2.vcf").ContactItem["FullName"]);
		}

		[Fact]
		public void Delete_removes_the_contact()
		{
			Client client = NewClient(false);
			client.Add(Contact("u-3", "Gone"));
			Assert.True(client.Delete("u-3.vcf"));
			Assert.Empty(client.Get("").Cards);
			Assert.Throws<HTTPException>(() => client.GetVCard("u-3.vcf"));
		}

		[Fact]
		public void Ctag_and_sync_token_follow_changes_and_deletes()
		{
			Client client = NewClient(false);
			string token = "";
			// GetCTAG returns the ctag and fills the sync token through ref.
			string ctag = client.GetCTAG(ref token);
			Assert.NotEqual("", token);
			client.Add(Contact("keep", "Keep"));
			client.Add(Contact("drop", "Drop"));
			// A copy is passed, so token keeps the starting point for the listing below.
			string token2 = token;
			Assert.NotEqual(ctag, client.GetCTAG(ref token2));

			// Listing since the starting token returns both adds and sets detectedSyncToken, which
			// is the point for the next change list.
			Assert.Equal(new[] { "drop.vcf", "keep.vcf" }, client.Get(token).Cards.Select(c => c.DavName).OrderBy(n => n));
			string since = client.detectedSyncToken;
			Assert.NotEqual("", since);

			client.Update(Contact("keep", "Changed"), "keep.vcf", "");
			client.Delete("drop.vcf");
			var changes = client.Get(since).Cards;
			// Deleted entries are flagged deletedItem, and their Id is the name without ".vcf":
			// "drop.vcf" gives "drop".
			Assert.False(changes.Single(c => c.DavName == "keep.vcf").deletedItem);
			var dropped = changes.Single(c => c.DavName == "drop.vcf");
			Assert.True(dropped.deletedItem);
			Assert.Equal("drop", dropped.Id);
		}

		[Fact]
		public void Calendar_listing_filters_by_davmode_and_multiget_fills_page_two()
		{
			Client client = NewClient(true);
			Assert.Equal("ev", client.Add(Ics("ev", "VEVENT")));
			client.Add(Ics("td", "VTODO"));
			// davmode 1 lists only VEVENT objects, so the VTODO is left out.
			client.davmode = 1;
			var cards = client.Get("").Cards;
			Assert.Equal("ev.ics", cards.Single().DavName);

			// In TwoStepGetMode 1 a single fetch returns null. GetVCardMulti fetches the listed
			// objects, and mode 2 reads them from that result.
			client.TwoStepGetMode = 1;
			Assert.Null(client.GetVCalendar("ev.ics"));
			client.GetVCardMulti();
			client.TwoStepGetMode = 2;
			vCard ev = client.GetVCalendar("ev.ics");
			Assert.Equal("VEVENT", ev.vObjectType);
			Assert.Equal("ev", ev.ContactItem["UID"]);
			// The VTODO was not listed, so it is not in the multiget result either.
			Assert.Null(client.GetVCalendar("td.ics"));
		}

		[Fact]
		public void Wrong_password_is_refused()
		{
			Client client = new Client(dav.AddressBookUrl, dav.User, "wrong");
			string token = "";
			// A refused login gives an empty ctag, exceptions from Get and Add, false from Update,
			// and status "401" for a raw query.
			Assert.Equal("", client.GetCTAG(ref token));
			Assert.Throws<HTTPException>(() => client.Get(""));
			Assert.Throws<HTTPException>(() => client.Add(Contact("x", "X")));
			Assert.False(client.Update(Contact("x", "X"), "x.vcf", ""));
			Assert.Equal("401", client.Query(dav.AddressBookUrl, "POST", "{}", "application/json", null, null)["status"]);
		}
	}
}
