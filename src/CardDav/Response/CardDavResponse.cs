using System;
using System.Collections.Generic;

namespace CardDav.Response
{
	/// <summary>The answer of Client.Get and Client.SimplifyResponseMultiVevent: one element per remote object.</summary>
	public class CardDavResponse
	{
		public List<CardElement> Cards = new List<CardElement>();
		// Microsoft Graph @odata.deltaLink; "" when there is none.
		public string deltaLink = "";
		// "google_error" when Google refused the sync token; "" otherwise.
		public string error_msg = "";
	}

	/// <summary>One remote object of a listing, or one VEVENT of a split VCALENDAR.</summary>
	public class CardElement
	{
		// Last segment of the href with its extension ("abc.vcf"), URL-decoded.
		public string DavName = "";
		// DavName without the extension.
		public string Id = "";
		public string eTag = "";
		public DateTime Modified;
		// Reported as removed by a sync-collection report (status 404).
		public bool deletedItem = false;
		// Set by the caller on page 1 of a two-step download and read on page 2.
		public bool contentNotChanged = false;

		// Filled by SimplifyResponseMultiVevent only.
		public string vcalcontent = "";
		// Local time of the overridden occurrence; default(DateTime) for the master event.
		public DateTime RecurrenceId;
		public string RecurrenceTZID = "";
		// Start and end of the VEVENT as wall-clock times (UTC values converted to local time).
		public DateTime DTSTART;
		public DateTime DTEND;
	}
}
