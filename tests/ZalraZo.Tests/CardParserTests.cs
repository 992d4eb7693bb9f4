/*
 * Parses fixed vCard and iCalendar texts with vCard.ParseFromString and ParseIcsFromString. Each
 * test checks the flat key-value map in ContactItem, whose keys are the Outlook property names and
 * extra keys the add-in reads, and checks that vCardSource keeps the input. The samples hold
 * folded lines, escaped separators, grouped item properties, typed phones and addresses, photos,
 * recurrence rules, an exception, alarms and attendees. The event test also splits the calendar
 * with Client.SimplifyResponseMultiVevent and parses a part again, the way the add-in re-reads a
 * master.
 */
using System;
using CardDav;
using CardDav.Card;
using Xunit;

namespace ZalraZo.Tests
{
	/// <summary>The vCard and iCalendar readers, checked against the keys the add-in's consumers read.</summary>
	public class CardParserTests
	{
		/// <summary>
		/// The lines starting with whitespace ("  Rd" and " SkZJRg==") are folded continuations.
		/// "\\;" is an escaped semicolon inside ORG, and each itemN prefix pairs a property with
		/// its X-ABLABEL.
		/// </summary>
		const string Contact = "BEGIN:VCARD\r\nVERSION:3.0\r\nPRODID:-//Test//EN\r\nUID:c-1\r\nN:Doe;John;Q;Dr.;Jr.\r\nFN:John Doe\r\n" +
			"ORG:ACME\\; Inc.;Sales\r\nEMAIL;type=INTERNET;type=pref:john@acme.test\r\nEMAIL;TYPE=HOME:j@home.test\r\n" +
			"TEL;type=WORK;type=VOICE:111\r\nTEL;type=WORK;type=VOICE:112\r\nTEL;type=HOME;type=VOICE:222\r\nTEL;type=CELL:333\r\n" +
			"TEL;type=WORK;type=FAX:444\r\nTEL;type=PREF:555\r\nTEL:666\r\n" +
			"ADR;TYPE=work,postal:;;1 Main St;Springfield;IL;12345;USA\r\nADR;type=HOME:PO 9;;2 Elm\r\n  Rd;Shelbyville;;;USA\r\n" +
			"item1.URL:https\\://acme.test\r\nitem1.X-ABLABEL:Work\r\nitem2.X-ABRELATEDNAMES:Jane\r\nitem2.X-ABLABEL:_$!<Spouse>!$_\r\n" +
			"IMPP;X-SERVICE-TYPE=Skype:skype:johnd\r\nBDAY;value=date:1980-03-07\r\nPHOTO;ENCODING=b;TYPE=JPEG:/9j/4AAQ\r\n SkZJRg==\r\n" +
			"item3.X-CUSTOM:kept\r\nitem3.X-ABLABEL:Other\r\nEND:VCARD\r\n";

		[Fact]
		public void Contact_fills_names_phones_addresses_and_photo()
		{
			vCard c = new vCard();
			c.ParseFromString(Contact);
			var k = c.ContactItem;
			// The five N components go to last, first, middle, title and suffix in that order; FN
			// gives FullName.
			Assert.Equal(new[] { "Doe", "John", "Q", "Dr.", "Jr.", "John Doe" }, new[] { k["LastName"], k["FirstName"], k["MiddleName"], k["Title"], k["Suffix"], k["FullName"] });
			// The escaped semicolon neither splits the company name nor is unescaped; the next ORG
			// component becomes Department.
			Assert.Equal("ACME\\; Inc.", k["CompanyName"]);
			Assert.Equal("Sales", k["Department"]);
			// The emails fill Email1 and Email2 in the order the lines come.
			Assert.Equal("john@acme.test", k["Email1Address"]);
			Assert.Equal("j@home.test", k["Email2Address"]);
			// Two WORK;VOICE lines fill Business and Business2, FAX with WORK is the business fax,
			// PREF gives Primary, and the untyped TEL:666 ends up as CompanyMain.
			Assert.Equal(new[] { "111", "112", "222", "333", "444", "555", "666" }, new[] { k["BusinessTelephoneNumber"], k["Business2TelephoneNumber"],
				k["HomeTelephoneNumber"], k["MobileTelephoneNumber"], k["BusinessFaxNumber"], k["PrimaryTelephoneNumber"], k["CompanyMainTelephoneNumber"] });
			// The ADR components after the two leading empty ones are street, city, region, postal
			// code and country.
			Assert.Equal("1 Main St|Springfield|IL|12345|USA", string.Join("|", k["BusinessAddressStreet"], k["BusinessAddressCity"], k["BusinessAddressState"], k["BusinessAddressPostalCode"], k["BusinessAddressCountry"]));
			// The fold "2 Elm\r\n  Rd" loses the line break and one space, giving "2 Elm Rd"; the
			// first ADR component is the PO box.
			Assert.Equal("PO 9|2 Elm Rd|Shelbyville", string.Join("|", k["HomeAddressPostOfficeBox"], k["HomeAddressStreet"], k["HomeAddressCity"]));
			// The empty region component adds no key at all, rather than an empty one.
			Assert.False(k.ContainsKey("HomeAddressState"));
			// The URL is stored still escaped and, with its Work label, goes to WebPage2.
			Assert.Equal("https\\://acme.test", k["WebPage2"]);
			Assert.Equal("Jane", k["Spouse"]);
			// IMPP's value before the colon and its X-SERVICE-TYPE make the service type; the part
			// after the colon is the address.
			Assert.Equal("skype:Skype", k["IMAddressServiceType"]);
			Assert.Equal("johnd", k["IMAddress"]);
			Assert.Equal("1980-03-07", k["Birthday"]);
			Assert.Equal("PHOTO;ENCODING=b;TYPE=JPEG", k["PHOTOPARA"]);
			// The photo's two folded lines are joined into one base64 string, and its parameters
			// are kept as a header in PHOTOPARA.
			Assert.Equal("/9j/4AAQSkZJRg==", k["PHOTODATA"]);
			// The unrecognised item3 pair is kept as raw lines joined by "\n".
			Assert.Equal("item3.X-CUSTOM:kept\nitem3.X-ABLABEL:Other", k["X-REMAIN-ITEMS"]);
			// The source is kept byte for byte, CRLFs and folds included.
			Assert.Equal(Contact, c.vCardSource);
		}

		[Fact]
		public void VCard4_photo_uri_and_yearless_birthday_take_the_vcard3_forms()
		{
			vCard c = new vCard();
			// vCard 4 forms: a uri TEL with a quoted type list, a yearless BDAY, a data-URI photo
			// and KIND/MEMBER for a group.
			c.ParseFromString("BEGIN:VCARD\r\nVERSION:4.0\r\nUID:c-2\r\nFN:X\r\nTEL;VALUE=uri;TYPE=\"cell,voice\":tel:+1-555\r\nBDAY:--0415\r\n" +
				"PHOTO:data:image/png;base64,iVBORw0K\r\nKIND:group\r\nMEMBER:urn:uuid:m-1\r\nEND:VCARD\r\n");
			// The "tel:" prefix is dropped, and the cell entry in the quoted list picks the mobile
			// number.
			Assert.Equal("+1-555", c.ContactItem["MobileTelephoneNumber"]);
			// "--0415" has no year, so it becomes year 0001: 0001-04-15.
			Assert.Equal("0001-04-15", c.ContactItem["Birthday"]);
			// The data URI's image/png becomes the vCard 3 header "PHOTO;ENCODING=b;TYPE=PNG",
			// with the base64 after the comma as the data.
			Assert.Equal("PHOTO;ENCODING=b;TYPE=PNG", c.ContactItem["PHOTOPARA"]);
			Assert.Equal("iVBORw0K", c.ContactItem["PHOTODATA"]);
			Assert.Equal("group", c.ContactItem["X-ADDRESSBOOKSERVER-KIND"]);
			// MEMBER values are numbered from 0 under AddressBookMember.
			Assert.Equal("urn:uuid:m-1", c.ContactItem["AddressBookMember0"]);
		}

		/// <summary>
		/// One master VEVENT with a time zone, a weekly rule, an EXDATE, attendees and two alarms,
		/// then an exception with the same UID and a RECURRENCE-ID.
		/// </summary>
		const string Event = "BEGIN:VCALENDAR\r\nVERSION:2.0\r\nPRODID:-//Test//EN\r\nMETHOD:PUBLISH\r\n" +
			"BEGIN:VTIMEZONE\r\nTZID:Europe/Berlin\r\nBEGIN:DAYLIGHT\r\nDTSTART:19700329T020000\r\nRRULE:FREQ=YEARLY;BYMONTH=3;BYDAY=-1SU\r\n" +
			"TZOFFSETFROM:+0100\r\nTZOFFSETTO:+0200\r\nEND:DAYLIGHT\r\nEND:VTIMEZONE\r\n" +
			"BEGIN:VEVENT\r\nUID:ev-1\r\nDTSTAMP:20240101T080000Z\r\nDTSTART;TZID=Europe/Berlin:20240108T100000\r\nDTEND;TZID=Europe/Berlin:20240108T110000\r\n" +
			"SUMMARY:Weekly\\, sync\r\nRRULE:FREQ=WEEKLY;INTERVAL=1;BYDAY=MO,WE;UNTIL=20240331T090000Z\r\nEXDATE;TZID=Europe/Berlin:20240110T100000\r\n" +
			"ORGANIZER;CN=Boss:mailto:boss@acme.test\r\nATTENDEE;ROLE=REQ-PARTICIPANT;RSVP=TRUE;CN=\"Doe, John\":mailto:john@acme.test\r\n" +
			"ATTENDEE;ROLE=OPT-PARTICIPANT:mailto:ann@acme.test\r\nTRANSP:OPAQUE\r\nX-CUSTOM:kept\r\n" +
			"BEGIN:VALARM\r\nACTION:DISPLAY\r\nTRIGGER:-PT15M\r\nEND:VALARM\r\nBEGIN:VALARM\r\nACTION:AUDIO\r\nTRIGGER:-P1D\r\nEND:VALARM\r\nEND:VEVENT\r\n" +
			"BEGIN:VEVENT\r\nUID:ev-1\r\nDTSTAMP:20240101T080000Z\r\nRECURRENCE-ID;TZID=Europe/Berlin:20240115T100000\r\n" +
			"DTSTART;TZID=Europe/Berlin:20240115T120000\r\nDTEND;TZID=Europe/Berlin:20240115T130000\r\nSUMMARY:Moved\r\nEND:VEVENT\r\nEND:VCALENDAR\r\n";

		[Fact]
		public void Recurring_event_with_exception_alarms_and_attendees()
		{
			vCard e = new vCard();
			e.ParseIcsFromString(Event);
			var k = e.ContactItem;
			Assert.Equal("VEVENT", e.vObjectType);
			Assert.Equal("-//Test//EN", k["PRODID"]);
			Assert.Equal("Weekly\\, sync", k["Subject"]);
			// Times are wall-clock times in their TZID, formatted "yyyy-MM-dd HH:mm:ss" and not
			// converted.
			Assert.Equal("2024-01-08 10:00:00", k["StartInStartTimeZone"]);
			Assert.Equal("2024-01-08 11:00:00", k["EndInEndTimeZone"]);
			Assert.Equal("Europe/Berlin", k["EVENT.TZID"]);
			Assert.Equal("Europe/Berlin", k["EVENT.OL.TZID.START"]);
			// UNTIL 20240331T090000Z is rewritten as 2024-03-31T09:00:00Z; BYDAY is kept as
			// "MO,WE".
			Assert.Equal("WEEKLY|MO,WE|2024-03-31T09:00:00Z", k["RecurrencePattern.RecurrenceType"] + "|" + k["RecurrencePattern.DayOfWeekMask"] + "|" + k["RecurrencePattern.EndTime"]);
			// The rule has no BYMONTH, so no MonthOfYear key is made.
			Assert.False(k.ContainsKey("RecurrencePattern.MonthOfYear"));
			Assert.Equal("20240110T100000", k["ExDate0"]);
			// Each EXDATE's value and parameters are stored apart under the same index, starting
			// at 0.
			Assert.Equal("TZID=Europe/Berlin", k["ExDatePara0"]);
			Assert.Equal("mailto:boss@acme.test", k["Organizer"]);
			// Attendee parameters are kept raw, quoted CN with its comma included.
			Assert.Equal("ROLE=REQ-PARTICIPANT;RSVP=TRUE;CN=\"Doe, John\"", k["AttendeePara0"]);
			Assert.Equal("mailto:ann@acme.test", k["AttendeeData1"]);
			Assert.Equal("OPAQUE", k["BusyStatus"]);
			// The first alarm's -PT15M gives 15 minutes and ACTION:DISPLAY.
			Assert.Equal("TRUE|15|DISPLAY", k["ReminderSet"] + "|" + k["ReminderMinutesBeforeStart"] + "|" + k["ReminderAction"]);
			// The second alarm is kept as text with literal "\r\n" escapes under index 2.
			Assert.Equal("ACTION:AUDIO\\r\\nTRIGGER:-P1D\\r\\n", k["ReminderExtra2"]);
			Assert.Equal("X-CUSTOM:kept", k["X-REMAIN-ITEMS"]);

			// As the add-in re-reads the master alone, the whole object stays in vCardSource.
			var parts = new Client("http://127.0.0.1/", "none", "none").SimplifyResponseMultiVevent(e.vCardSource);
			// The text splits into two parts: the master, with no RecurrenceId, and the exception.
			Assert.Equal(2, parts.Cards.Count);
			Assert.Equal(default(DateTime), parts.Cards[0].RecurrenceId);
			Assert.Equal("Europe/Berlin", parts.Cards[1].RecurrenceTZID);
			// The exception keeps its own TZID and its moved start of 12:00 local time.
			Assert.Equal(new DateTime(2024, 1, 15, 12, 0, 0), parts.Cards[1].DTSTART);
			Assert.Contains("BEGIN:VTIMEZONE", parts.Cards[1].vcalcontent);
			// The exception part carries the VTIMEZONE but not the master's RRULE and its UNTIL.
			Assert.DoesNotContain("UNTIL", parts.Cards[1].vcalcontent);
			// The map is emptied first, so the checks below see only the second parse.
			e.ContactItem.Clear();
			e.ParseIcsFromString(parts.Cards[0].vcalcontent);
			// Parsing the master part again leaves a source that still holds the exception's
			// RECURRENCE-ID.
			Assert.Contains("RECURRENCE-ID", e.vCardSource);
			Assert.Equal("ev-1", e.ContactItem["UID"]);
		}

		[Fact]
		public void Task_reads_due_status_nth_weekday_and_alarm_time()
		{
			vCard t = new vCard();
			// A VTODO with a date-only due date, status, priority, percent, a "second Tuesday"
			// monthly rule with COUNT, and an alarm tied to the end.
			t.ParseIcsFromString("BEGIN:VCALENDAR\r\nVERSION:2.0\r\nPRODID:-//Test//EN\r\nBEGIN:VTODO\r\nUID:td-1\r\nSUMMARY:Report\r\n" +
				"DUE;VALUE=DATE:20240301\r\nSTATUS:NEEDS-ACTION\r\nPRIORITY:1\r\nPERCENT-COMPLETE:40\r\nRRULE:FREQ=MONTHLY;BYDAY=TU;BYSETPOS=2;COUNT=3\r\n" +
				"BEGIN:VALARM\r\nACTION:DISPLAY\r\nTRIGGER;RELATED=END:-PT1H\r\nEND:VALARM\r\nEND:VTODO\r\nEND:VCALENDAR\r\n");
			var k = t.ContactItem;
			Assert.Equal("VTODO", t.vObjectType);
			// A date-only DUE becomes midnight of that day.
			Assert.Equal("2024-03-01 00:00:00", k["DueDate"]);
			// STATUS is stored under MeetingStatus and PRIORITY under Importance, unconverted.
			Assert.Equal("NEEDS-ACTION|1|40", k["MeetingStatus"] + "|" + k["Importance"] + "|" + k["PercentComplete"]);
			// BYSETPOS=2 with BYDAY=TU gives the mask "2TU", and COUNT=3 gives the count.
			Assert.Equal("MONTHLY|2TU|3", k["RecurrencePattern.RecurrenceType"] + "|" + k["RecurrencePattern.DayOfWeekMask"] + "|" + k["RecurrencePattern.RecurrenceCount"]);
			// RELATED=END with -PT1H counts back from the due date, read as local midnight:
			// 2024-03-01 00:00 minus one hour is 2024-02-29 23:00 local, shown in UTC.
			Assert.Equal(new DateTime(2024, 2, 29, 23, 0, 0).ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ"), k["ReminderTime"]);
		}
	}
}
