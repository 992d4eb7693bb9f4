/*
 * Converts between Microsoft Graph JSON and the vCard or iCalendar text the rest of the client
 * parses and writes, for contacts, events or tasks as chosen by GraphKind. GraphGet pages through
 * a listing and keeps each object's text in graphCache, so a GraphFetch right after a listing
 * needs no request. Writes go the other way: GraphBody re-parses the card's source text and turns
 * it into the JSON body for GraphAdd or GraphUpdate. Every request goes through GraphSend, or
 * through Send for DELETE, against URLs built from GraphBase, which resolves the collection once
 * and keeps it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using CardDav.Card;
using CardDav.Response;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CardDav
{
	/// <summary>
	/// Microsoft Graph (Office 365, Exchange Online, Outlook.com): the contacts, events or To Do tasks
	/// of the profile's URL (…/v1.0/me/contacts, …/v1.0/me/events, …/v1.0/me/todo/lists/{id}/tasks,
	/// or …/v1.0/me/todo/lists for the default list). Objects travel as JSON and are turned into
	/// vCard, VEVENT or VTODO text and back, so the parser and the add-in's writer stay the same.
	/// Contacts and events are listed in delta rounds (events through the calendarView of the sync
	/// range); tasks always in full, since the caller deletes every task a listing lacks.
	/// </summary>
	public partial class Client
	{
		/// <summary>
		/// Position matters: RRule writes index 4 ("last") as -1 and any other index i as i+1, and
		/// GraphRecurrence maps 1 to 4 back onto the first four entries.
		/// </summary>
		static readonly string[] graphIndex = { "first", "second", "third", "fourth", "last" };
		/// <summary>
		/// GraphRecurrence matches a BYDAY code's last two letters against each name's first two,
		/// uppercased, so "2TU" becomes "tuesday".
		/// </summary>
		static readonly string[] graphDays = { "sunday", "monday", "tuesday", "wednesday", "thursday", "friday", "saturday" };
		// Graph contact property, vCard line, parser key.
		static readonly string[,] graphContact =
		{
			{ "displayName", "FN", "FullName" }, { "jobTitle", "TITLE", "JobTitle" }, { "nickName", "NICKNAME", "NickName" },
			{ "profession", "EXPERTISE", "Profession" }, { "officeLocation", "X-OFFICELOCATION", "OfficeLocation" },
			{ "manager", "X-MANAGER", "ManagerName" }, { "assistantName", "AGENT", "AssistantName" }, { "spouseName", "X-SPOUSE", "Spouse" },
			{ "businessHomePage", "URL", "WebPage" }, { "personalNotes", "NOTE", "Body" }, { "mobilePhone", "TEL;TYPE=CELL", "MobileTelephoneNumber" },
			{ "yomiGivenName", "X-PHONETIC-FIRST-NAME", "YomiFirstName" }, { "yomiSurname", "X-PHONETIC-LAST-NAME", "YomiLastName" },
			{ "yomiCompanyName", "X-PHONETIC-ORG", "YomiCompanyName" }
		};
		/// <summary>
		/// Triples of Graph address prefix, parser key prefix and vCard TYPE, so the loops step by
		/// 3; "business" gives businessAddress, BusinessAddressStreet and ADR;TYPE=WORK.
		/// </summary>
		static readonly string[] graphAdr = { "business", "Business", "WORK", "home", "Home", "HOME", "other", "Other", "OTHER" };
		/// <summary>
		/// Keyed by the parser's BusyStatus value; EventJson falls back to "busy" for any key not
		/// listed here.
		/// </summary>
		static readonly Dictionary<string, string> graphShowAs = new Dictionary<string, string>
		{
			{ "BUSY", "busy" }, { "OPAQUE", "busy" }, { "FREE", "free" }, { "TRANSPARENT", "free" }, { "TENTATIVE", "tentative" },
			{ "OUT_OF_OFFICE", "oof" }, { "WORKING_ELSEWHERE", "workingElsewhere" }
		};
		/// <summary>
		/// Read forward by TaskText and by value in TaskJson; a value that several keys shared
		/// would map back only to one of them.
		/// </summary>
		static readonly Dictionary<string, string> graphStatus = new Dictionary<string, string>
		{
			{ "notStarted", "NOT-STARTED" }, { "inProgress", "IN-PROCESS" }, { "completed", "COMPLETED" },
			{ "waitingOnOthers", "NEEDS-ACTION" }, { "deferred", "CANCELLED" }
		};

		// The objects of the last listing as text, by id: the fetch that follows needs no request.
		Dictionary<string, string> graphCache = new Dictionary<string, string>();
		/// <summary>
		/// Set by the first GraphBase call and reused afterwards, so the default task list is
		/// looked up at most once per client.
		/// </summary>
		string graphBase;

		// 0 contacts, 1 events, 2 tasks.
		int GraphKind { get { return clientMode == 0 ? 0 : url.ToLowerInvariant().Contains("/todo/") ? 2 : 1; } }

		/// <summary>
		/// Sends an optional JSON body and returns the parsed answer; any non-OK answer throws
		/// HTTPException carrying the answer text.
		/// </summary>
		JObject GraphSend(string target, string method, JObject body)
		{
			// Asks Graph for plain-text bodies, so body.content can go into DESCRIPTION and NOTE
			// without stripping HTML.
			Dictionary<string, string> h = new Dictionary<string, string> { { "Prefer", "outlook.body-content-type=\"text\"" } };
			Answer a = Send(target, method, body == null ? null : body.ToString(Formatting.None), "application/json", null, h);
			if (!a.Ok) throw new HTTPException(a.Text);
			// An empty answer, as after a PATCH without content, becomes an empty object, so
			// callers reading "@odata.etag" get null rather than a parse error.
			return a.Body.Trim() == "" ? new JObject() : (JObject)Json(a.Body);
		}

		// The collection: the profile's URL, or for …/todo/lists the tasks of the default list.
		string GraphBase()
		{
			if (graphBase != null) return graphBase;
			string u = url.TrimEnd('/');
			if (u.EndsWith("/todo/lists", StringComparison.OrdinalIgnoreCase))
			{
				JToken list = GraphSend(u, "GET", null)["value"].FirstOrDefault(l => (string)l["wellknownListName"] == "defaultList");
				if (list == null) throw new HTTPException("no default task list");
				u += "/" + Uri.EscapeDataString((string)list["id"]) + "/tasks";
			}
			return graphBase = u;
		}

		string GraphItem(string id)
		{
			// Unescaping first keeps an id that arrives already escaped from being escaped twice:
			// "a%2Fb" becomes "a/b" and then "a%2Fb" again.
			return GraphBase() + "/" + Uri.EscapeDataString(Uri.UnescapeDataString(id));
		}

		/// <summary>
		/// "" starts a delta round (a full listing for tasks) and leaves its deltaLink in the answer; a
		/// delta link lists the changes since it (removed objects as deleted elements) and leaves the
		/// next one in detectedSyncToken. Occurrences of a series stand for their master.
		/// </summary>
		CardDavResponse GraphGet(string syncToken)
		{
			CardDavResponse res = new CardDavResponse();
			// Tasks ignore the sync token, so every task call is a full listing.
			bool delta = !string.IsNullOrEmpty(syncToken) && GraphKind != 2;
			// The events branch is left null here so that the calendarView URL below is built
			// instead.
			string next = delta ? syncToken : GraphKind == 0 ? GraphBase() + "/delta" : GraphKind == 2 ? GraphBase() : null;
			if (next == null)
			{
				string b = GraphBase();
				// Drops the last segment of the base (…/me/events gives …/me/calendarView/delta)
				// and bounds the view by whole UTC days. With a backward range of 30, the start is
				// midnight UTC thirty days ago.
				next = b.Substring(0, b.LastIndexOf('/')) + "/calendarView/delta?startDateTime="
					+ DateTime.UtcNow.Date.AddDays(-adjustedCalBackwardSyncRange).ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", en)
					+ "&endDateTime=" + DateTime.UtcNow.Date.AddDays(adjustedCalForwardSyncRange).ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", en);
			}
			// Occurrences of one series all carry the same seriesMasterId, so only the first one
			// seen is added. Later pages of the same round are checked against the same set.
			HashSet<string> seen = new HashSet<string>();
			while (!string.IsNullOrEmpty(next))
			{
				JObject page;
				try { page = GraphSend(next, "GET", null); }
				catch (HTTPException) { if (delta) return new CardDavResponse(); throw; }
				foreach (JObject o in GraphArray(page["value"]))
				{
					string master = (string)o["seriesMasterId"];
					CardElement c = new CardElement();
					c.Id = c.DavName = master ?? (string)o["id"] ?? "";
					if (!seen.Add(c.Id)) continue;
					c.deletedItem = o["@removed"] != null;
					// Only a plain object that was not removed gets an ETag, a time and cached
					// text; an occurrence yields just its master's id, which GraphFetch then
					// requests from the server.
					if (master == null && !c.deletedItem)
					{
						c.eTag = (string)o["@odata.etag"] ?? "";
						DateTime m;
						// AssumeUniversal with AdjustToUniversal reads the stamp as UTC and keeps
						// Modified in UTC.
						if (DateTime.TryParse((string)o["lastModifiedDateTime"], en, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out m)) c.Modified = m;
						graphCache[c.Id] = GraphText(o);
					}
					res.Cards.Add(c);
				}
				// The loop follows nextLink until the last page, which carries deltaLink instead;
				// a task listing has no deltaLink.
				next = (string)page["@odata.nextLink"];
				if (page["@odata.deltaLink"] != null) res.deltaLink = (string)page["@odata.deltaLink"];
			}
			// Only a delta round passes its new link on through detectedSyncToken; the first round
			// leaves it in res.deltaLink alone.
			if (delta) detectedSyncToken = res.deltaLink;
			return res;
		}

		vCard GraphFetch(string davName, bool ics)
		{
			string text;
			// Cache entries stay until a later listing overwrites them, so the text from the last
			// listing wins over the server.
			if (!graphCache.TryGetValue(davName, out text)) text = GraphText(GraphSend(GraphItem(davName), "GET", null));
			return Parse(text, ics);
		}

		/// <summary>Creates the object and returns its Graph id; refuses contact groups (Graph has none).</summary>
		string GraphAdd(vCard card)
		{
			JObject o = GraphSend(GraphBase(), "POST", GraphBody(card));
			// The created object's ETag is kept in addResultEtag for the caller; a missing id
			// comes back as "".
			addResultEtag = (string)o["@odata.etag"] ?? "";
			return (string)o["id"] ?? "";
		}

		bool GraphUpdate(vCard card, string davName)
		{
			// The PATCH answer carries the new ETag; a refused update returns false instead of
			// throwing.
			try { addResultEtag = (string)GraphSend(GraphItem(davName), "PATCH", GraphBody(card))["@odata.etag"] ?? ""; }
			catch (HTTPException) { return false; }
			return true;
		}

		bool GraphDelete(string davName)
		{
			try
			{
				Answer a = Send(GraphItem(davName), "DELETE", null, null, null, null);
				// A 404 counts as deleted, since the object is already gone.
				return a.Ok || a.Status == 404;
			}
			catch (HTTPException) { return false; }
		}

		string GraphETag(string davName)
		{
			// "" stands for "unknown" when the object cannot be read.
			try { return (string)GraphSend(GraphItem(davName), "GET", null)["@odata.etag"] ?? ""; }
			catch (HTTPException) { return ""; }
		}

		// ---- JSON to text ------------------------------------------------------------------

		string GraphText(JObject o)
		{
			return GraphKind == 0 ? ContactText(o) : GraphKind == 1 ? EventText(o) : TaskText(o);
		}

		static IEnumerable<JToken> GraphArray(JToken t)
		{
			// A missing or non-array property becomes an empty array, so the foreach loops need no
			// null checks.
			return t as JArray ?? new JArray();
		}

		static string Esc(string v)
		{
			// The backslash is doubled first, so the escapes added afterwards are not doubled
			// again; "a;b" followed by CRLF and "c" becomes "a\;b\nc".
			return (v ?? "").Replace("\\", "\\\\").Replace("\r", "").Replace("\n", "\\n").Replace(";", "\\;").Replace(",", "\\,");
		}

		static void Line(StringBuilder sb, string name, string value)
		{
			// Empty or null values write no line, so absent Graph properties leave no empty vCard
			// lines.
			if (!string.IsNullOrEmpty(value)) sb.Append(name).Append(':').Append(value).Append("\r\n");
		}

		// A Graph time stamp (UTC) in iCalendar form.
		static string GraphStamp(JToken t)
		{
			DateTime d;
			// An unparsable or missing stamp yields "", and Line then drops the line.
			return DateTime.TryParse((string)t, en, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out d) ? d.ToString("yyyyMMdd'T'HHmmss'Z'", en) : "";
		}

		// A dateTimeTimeZone's wall-clock time ("yyyy-MM-ddTHH:mm:ss.fffffff"), or null.
		static DateTime? GraphWall(JToken t)
		{
			string s = t is JObject ? (string)t["dateTime"] : null;
			DateTime d;
			// Only the first 19 characters are read, so fractional seconds are dropped and the
			// timeZone beside dateTime is not applied.
			return s != null && s.Length >= 19 && DateTime.TryParseExact(s.Substring(0, 19), "yyyy-MM-dd'T'HH:mm:ss", en, DateTimeStyles.None, out d) ? d : null;
		}

		static string ContactText(JObject c)
		{
			StringBuilder sb = new StringBuilder("BEGIN:VCARD\r\nVERSION:3.0\r\n");
			Line(sb, "UID", (string)c["id"]);
			Line(sb, "REV", GraphStamp(c["lastModifiedDateTime"]));
			Line(sb, "N", string.Join(";", new[] { "surname", "givenName", "middleName", "title", "generation" }.Select(p => Esc((string)c[p]))));
			for (int i = 0; i < graphContact.GetLength(0); i++) Line(sb, graphContact[i, 1], Esc((string)c[graphContact[i, 0]]));
			string org = Esc((string)c["companyName"]) + ";" + Esc((string)c["department"]);
			// ";" means both company and department are empty.
			Line(sb, "ORG", org == ";" ? "" : org);
			foreach (JToken e in GraphArray(c["emailAddresses"])) Line(sb, "EMAIL;TYPE=INTERNET", (string)e["address"]);
			foreach (JToken p in GraphArray(c["businessPhones"])) Line(sb, "TEL;TYPE=WORK", (string)p);
			foreach (JToken p in GraphArray(c["homePhones"])) Line(sb, "TEL;TYPE=HOME", (string)p);
			for (int i = 0; i < graphAdr.Length; i += 3)
			{
				JObject a = c[graphAdr[i] + "Address"] as JObject;
				if (a == null) continue;
				// The two leading empty components stand for the post office box and extended
				// address; an address with all parts empty gives ";;;;;;" and is skipped.
				string adr = ";;" + string.Join(";", new[] { "street", "city", "state", "postalCode", "countryOrRegion" }.Select(p => Esc((string)a[p])));
				Line(sb, "ADR;TYPE=" + graphAdr[i + 2], adr == ";;;;;;" ? "" : adr);
			}
			string bday = (string)c["birthday"] ?? "";
			// Only the date part of Graph's birthday timestamp is kept.
			Line(sb, "BDAY", bday.Length >= 10 ? bday.Substring(0, 10) : "");
			Line(sb, "X-CHILD", string.Join(",", GraphArray(c["children"]).Select(x => Esc((string)x).Replace("\\,", ","))));
			// Only the first IM address is written.
			Line(sb, "IMPP", (string)GraphArray(c["imAddresses"]).FirstOrDefault());
			Line(sb, "CATEGORIES", string.Join(",", GraphArray(c["categories"]).Select(x => Esc((string)x))));
			return sb.Append("END:VCARD\r\n").ToString();
		}

		static StringBuilder IcsHead(string comp, JObject o, string subject)
		{
			// Opens VCALENDAR and the component and writes the lines events and tasks share; the
			// caller adds its own lines and must close with IcsTail.
			StringBuilder sb = new StringBuilder("BEGIN:VCALENDAR\r\nVERSION:2.0\r\nPRODID:-//Microsoft Graph//EN\r\nBEGIN:" + comp + "\r\n");
			Line(sb, "UID", (string)o["id"]);
			Line(sb, "LAST-MODIFIED", GraphStamp(o["lastModifiedDateTime"]));
			Line(sb, "SUMMARY", Esc(subject));
			Line(sb, "DESCRIPTION", Esc((string)o.SelectToken("body.content")));
			string imp = (string)o["importance"];
			// high becomes 1, low 9, anything else 5; Common maps 1 to 4 back to high and 6 or
			// more to low.
			Line(sb, "PRIORITY", imp == null ? "" : imp == "high" ? "1" : imp == "low" ? "9" : "5");
			Line(sb, "CATEGORIES", string.Join(",", GraphArray(o["categories"]).Select(x => Esc((string)x))));
			// The RRULE goes inside the component, ahead of the caller's own lines.
			return sb.Append(RRule(o["recurrence"]));
		}

		static string IcsTail(StringBuilder sb, string comp)
		{
			return sb.Append("END:" + comp + "\r\nEND:VCALENDAR\r\n").ToString();
		}

		static string EventText(JObject e)
		{
			StringBuilder sb = IcsHead("VEVENT", e, (string)e["subject"]);
			bool allDay = (bool?)e["isAllDay"] == true;
			foreach (string side in new[] { "start", "end" })
			{
				DateTime? d = GraphWall(e[side]);
				if (d == null) continue;
				// UTC times get the Z suffix; other zones go out as TZID with Graph's zone name
				// unchanged.
				string tz = (string)e[side]["timeZone"] ?? "UTC";
				string name = side == "start" ? "DTSTART" : "DTEND";
				// All-day events keep only the date of the wall-clock time.
				if (allDay) Line(sb, name + ";VALUE=DATE", d.Value.ToString("yyyyMMdd", en));
				else if (tz == "UTC") Line(sb, name, d.Value.ToString("yyyyMMdd'T'HHmmss'Z'", en));
				else Line(sb, name + ";TZID=" + tz, d.Value.ToString("yyyyMMdd'T'HHmmss", en));
			}
			Line(sb, "LOCATION", Esc((string)e.SelectToken("location.displayName")));
			string show = ((string)e["showAs"] ?? "").ToUpperInvariant();
			// The uppercased showAs is written as is; "unknown" writes no line.
			Line(sb, "X-MICROSOFT-CDO-BUSYSTATUS", show == "UNKNOWN" ? "" : show);
			string sens = (string)e["sensitivity"];
			// normal gives PUBLIC, confidential CONFIDENTIAL, and any other value such as personal
			// or private gives PRIVATE.
			Line(sb, "CLASS", sens == null ? "" : sens == "normal" ? "PUBLIC" : sens == "confidential" ? "CONFIDENTIAL" : "PRIVATE");
			JArray attendees = e["attendees"] as JArray;
			// An ORGANIZER line is written only when there are attendees.
			if (attendees != null && attendees.Count > 0)
			{
				JToken org = e.SelectToken("organizer.emailAddress");
				if (org != null) Line(sb, "ORGANIZER;CN=\"" + (string)org["name"] + "\"", "mailto:" + (string)org["address"]);
				foreach (JToken a in attendees)
				{
					Line(sb, "ATTENDEE;CN=\"" + (string)a.SelectToken("emailAddress.name") + "\";ROLE=" + ((string)a["type"] == "optional" ? "OPT" : "REQ") + "-PARTICIPANT",
						"mailto:" + (string)a.SelectToken("emailAddress.address"));
				}
			}
			if ((bool?)e["isReminderOn"] == true)
				sb.Append("BEGIN:VALARM\r\nACTION:DISPLAY\r\nDESCRIPTION:Reminder\r\nTRIGGER:-PT" + ((int?)e["reminderMinutesBeforeStart"] ?? 15) + "M\r\nEND:VALARM\r\n");
			return IcsTail(sb, "VEVENT");
		}

		// Task times are wall-clock times both ways.
		static string TaskText(JObject t)
		{
			StringBuilder sb = IcsHead("VTODO", t, (string)t["title"]);
			string status;
			// A status missing from graphStatus writes no STATUS line.
			if (graphStatus.TryGetValue((string)t["status"] ?? "", out status)) Line(sb, "STATUS", status);
			string[,] times = { { "startDateTime", "DTSTART" }, { "dueDateTime", "DUE" }, { "completedDateTime", "COMPLETED" } };
			for (int i = 0; i < 3; i++)
			{
				DateTime? d = GraphWall(t[times[i, 0]]);
				// No Z suffix: task times stay wall-clock times.
				if (d != null) Line(sb, times[i, 1], d.Value.ToString("yyyyMMdd'T'HHmmss", en));
			}
			DateTime? remind = GraphWall(t["reminderDateTime"]);
			if ((bool?)t["isReminderOn"] == true && remind != null)
				sb.Append("BEGIN:VALARM\r\nACTION:DISPLAY\r\nDESCRIPTION:Reminder\r\nTRIGGER;VALUE=DATE-TIME:" + remind.Value.ToString("yyyyMMdd'T'HHmmss'Z'", en) + "\r\nEND:VALARM\r\n");
			return IcsTail(sb, "VTODO");
		}

		// A patternedRecurrence as an RRULE line, or "".
		static string RRule(JToken r)
		{
			JObject p = r is JObject ? r["pattern"] as JObject : null;
			JObject range = r is JObject ? r["range"] as JObject : null;
			if (p == null) return "";
			string type = (string)p["type"] ?? "";
			// The Monthly and Yearly endings cover both the absolute and the relative variants;
			// any other type gives no rule.
			string freq = type == "daily" ? "DAILY" : type == "weekly" ? "WEEKLY" : type.EndsWith("Monthly") ? "MONTHLY" : type.EndsWith("Yearly") ? "YEARLY" : null;
			if (freq == null) return "";
			string rule = "RRULE:FREQ=" + freq + ";INTERVAL=" + ((int?)p["interval"] ?? 1);
			int ix = Array.IndexOf(graphIndex, (string)p["index"] ?? "first");
			// Relative types get an ordinal: "second" (index 1) gives "2", so BYDAY=2TU; "last"
			// gives "-1TU".
			string prefix = type.StartsWith("relative") ? (ix == 4 ? "-1" : (ix + 1).ToString(en)) : "";
			// Weekly and relative patterns get BYDAY; absolute ones use BYMONTHDAY instead.
			if (type == "weekly" || prefix != "")
				rule += ";BYDAY=" + string.Join(",", GraphArray(p["daysOfWeek"]).Select(d => prefix + ((string)d).Substring(0, 2).ToUpperInvariant()));
			if (type.EndsWith("Yearly")) rule += ";BYMONTH=" + (int?)p["month"];
			if (type.StartsWith("absolute")) rule += ";BYMONTHDAY=" + (int?)p["dayOfMonth"];
			string end = range == null ? "" : (string)range["type"];
			// endDate becomes UNTIL with the dashes removed; numbered becomes COUNT; noEnd adds
			// nothing.
			if (end == "endDate") rule += ";UNTIL=" + ((string)range["endDate"]).Replace("-", "");
			else if (end == "numbered") rule += ";COUNT=" + (int?)range["numberOfOccurrences"];
			return rule + "\r\n";
		}

		// ---- text to JSON ------------------------------------------------------------------

		JObject GraphBody(vCard card)
		{
			// A fresh vCard is parsed from the source text so that ContactItem holds the parser
			// keys the JSON builders read.
			vCard v = new vCard();
			if (GraphKind == 0)
			{
				v.ParseFromString(card.vCardSource);
				return ContactJson(v.ContactItem);
			}
			v.ParseIcsFromString(card.vCardSource);
			return GraphKind == 1 ? EventJson(v) : TaskJson(v.ContactItem);
		}

		static string Unesc(string v)
		{
			// Drops the backslash before any character and turns \n or \N into a newline; "a\;b"
			// becomes "a;b".
			return Regex.Replace(v ?? "", @"\\(.)", m => m.Groups[1].Value == "n" || m.Groups[1].Value == "N" ? "\n" : m.Groups[1].Value);
		}

		static string Key(Dictionary<string, string> k, string key)
		{
			return k.ContainsKey(key) ? Unesc(k[key]) : "";
		}

		static JToken Str(string v)
		{
			// An empty field goes out as JSON null rather than "".
			return v == "" ? JValue.CreateNull() : new JValue(v);
		}

		static JArray Keys(Dictionary<string, string> k, params string[] keys)
		{
			return new JArray(keys.Select(x => Key(k, x)).Where(x => x != ""));
		}

		static JArray Split(Dictionary<string, string> k, string key)
		{
			// Splits only on commas not escaped with a backslash, then unescapes, trims and drops
			// empty entries.
			return new JArray(vCard.SplitUnescaped(k.ContainsKey(key) ? k[key] : "", ',').Select(x => Unesc(x).Trim()).Where(x => x != ""));
		}

		static JObject ContactJson(Dictionary<string, string> k)
		{
			// Graph has no contact groups, so a group card throws before any request is made.
			if (Key(k, "X-ADDRESSBOOKSERVER-KIND") == "group") throw new HTTPException("Microsoft Graph keeps no contact groups");
			JObject c = new JObject();
			string[] simple = { "givenName", "FirstName", "surname", "LastName", "middleName", "MiddleName", "title", "Title", "generation", "Suffix",
				"companyName", "CompanyName", "department", "Department" };
			// simple holds pairs of Graph property and parser key, so the loop steps by 2.
			for (int i = 0; i < simple.Length; i += 2) c[simple[i]] = Str(Key(k, simple[i + 1]));
			for (int i = 0; i < graphContact.GetLength(0); i++) c[graphContact[i, 0]] = Str(Key(k, graphContact[i, 2]));
			c["emailAddresses"] = new JArray(Keys(k, "Email1Address", "Email2Address", "Email3Address").Select(a => new JObject { { "address", a } }));
			c["businessPhones"] = Keys(k, "BusinessTelephoneNumber", "Business2TelephoneNumber");
			c["homePhones"] = Keys(k, "HomeTelephoneNumber", "Home2TelephoneNumber");
			for (int i = 0; i < graphAdr.Length; i += 3)
			{
				string p = graphAdr[i + 1] + "Address";
				// Every address kind is always sent, with empty strings when unset.
				c[graphAdr[i] + "Address"] = new JObject { { "street", Key(k, p + "Street") }, { "city", Key(k, p + "City") }, { "state", Key(k, p + "State") },
					{ "postalCode", Key(k, p + "PostalCode") }, { "countryOrRegion", Key(k, p + "Country") } };
			}
			string bday = Key(k, "Birthday");
			// The vCard date gets midnight UTC appended, as Graph's birthday is a timestamp.
			c["birthday"] = Str(bday == "" ? "" : bday + "T00:00:00Z");
			c["children"] = Split(k, "Children");
			c["imAddresses"] = Keys(k, "IMAddress");
			c["categories"] = Split(k, "Categories");
			return c;
		}

		static JObject Common(Dictionary<string, string> k, string subjectName)
		{
			string imp = Key(k, "Importance");
			int prio;
			// An unparsable value leaves prio at 0, which maps to normal, as does 5; "1" gives
			// high and "9" low.
			int.TryParse(imp, out prio);
			return new JObject
			{
				{ subjectName, Key(k, "Subject") }, { "body", new JObject { { "contentType", "text" }, { "content", Key(k, "Body") } } },
				{ "importance", prio >= 1 && prio <= 4 ? "high" : prio >= 6 ? "low" : "normal" }, { "categories", Split(k, "Categories") }
			};
		}

		static JObject EventJson(vCard v)
		{
			Dictionary<string, string> k = v.ContactItem;
			JObject e = Common(k, "subject");
			e["location"] = new JObject { { "displayName", Key(k, "Location") } };
			bool allDay = false, inEvent = false;
			foreach (vCard.Line l in vCard.ReadLines(v.vCardSource))
			{
				// Only lines inside VEVENT count; any other BEGIN, such as VTIMEZONE or VALARM,
				// turns collection off, so their DTSTART lines are ignored.
				if (l.Name == "BEGIN") inEvent = l.Value.Trim().ToUpperInvariant() == "VEVENT";
				// Only the first DTSTART and the first DTEND are used.
				if (!inEvent || (l.Name != "DTSTART" && l.Name != "DTEND") || e[l.Name == "DTSTART" ? "start" : "end"] != null) continue;
				DateTime dt; bool isDate, isUtc;
				if (!vCard.ParseIcsTime(l.Value, out dt, out isDate, out isUtc)) continue;
				// Dates and UTC times are sent as UTC; otherwise X-OLTZ is preferred over TZID.
				string tz = isDate || isUtc ? "UTC" : l.Param("X-OLTZ") != "" ? l.Param("X-OLTZ") : l.Param("TZID");
				// A time with no zone at all is converted by ToUniversalTime and then sent as UTC.
				if (tz == "") { dt = dt.ToUniversalTime(); tz = "UTC"; }
				// allDay follows whichever of DTSTART and DTEND was read last.
				allDay = isDate;
				e[l.Name == "DTSTART" ? "start" : "end"] = new JObject { { "dateTime", dt.ToString("yyyy-MM-dd'T'HH:mm:ss", en) }, { "timeZone", tz } };
			}
			// A missing end reuses the start, so Graph always receives both.
			if (e["end"] == null) e["end"] = e["start"];
			e["isAllDay"] = allDay;
			string show;
			e["showAs"] = graphShowAs.TryGetValue(Key(k, "BusyStatus"), out show) ? show : "busy";
			string sens = Key(k, "Sensitivity").ToUpperInvariant();
			e["sensitivity"] = sens == "PRIVATE" ? "private" : sens == "CONFIDENTIAL" ? "confidential" : "normal";
			e["isReminderOn"] = Key(k, "ReminderSet") == "TRUE";
			int minutes;
			if (int.TryParse(Key(k, "ReminderMinutesBeforeStart"), out minutes)) e["reminderMinutesBeforeStart"] = minutes;
			JArray attendees = new JArray();
			// Attendees are read from index 0 up to the first missing AttendeeData key.
			for (int n = 0; k.ContainsKey("AttendeeData" + n); n++)
			{
				string para = Key(k, "AttendeePara" + n);
				attendees.Add(new JObject
				{
					{ "type", para.ToUpperInvariant().Contains("OPT-PARTICIPANT") ? "optional" : "required" },
					{ "emailAddress", new JObject { { "address", Regex.Replace(Key(k, "AttendeeData" + n), "^mailto:", "", RegexOptions.IgnoreCase) },
						{ "name", Regex.Match(para, "CN=\"?([^;\"]*)").Groups[1].Value } } }
				});
			}
			e["attendees"] = attendees;
			// The recurrence range takes its time zone from the event start.
			e["recurrence"] = GraphRecurrence(k, e["start"], e["start"] == null ? "UTC" : (string)e["start"]["timeZone"]);
			return e;
		}

		static JObject TaskJson(Dictionary<string, string> k)
		{
			JObject t = Common(k, "title");
			// Reverse lookup by iCalendar status; an unknown or missing status becomes notStarted.
			string status = graphStatus.FirstOrDefault(s => s.Value == Key(k, "MeetingStatus")).Key;
			t["status"] = status ?? "notStarted";
			string[,] times = { { "startDateTime", "StartInStartTimeZone" }, { "dueDateTime", "DueDate" }, { "completedDateTime", "CompleteDate" } };
			for (int i = 0; i < 3; i++)
			{
				string v = Key(k, times[i, 1]);
				// Values of at least 19 characters are cut into date (0 to 10) and time (11 to 19)
				// joined by T; shorter values become null and clear the field.
				t[times[i, 0]] = v.Length < 19 ? JValue.CreateNull() : new JObject { { "dateTime", v.Substring(0, 10) + "T" + v.Substring(11, 8) }, { "timeZone", "UTC" } };
			}
			string remind = Key(k, "ReminderTime");
			// The reminder is on only when it is set and a full time is present.
			t["isReminderOn"] = Key(k, "ReminderSet") == "TRUE" && remind.Length >= 19;
			if (remind.Length >= 19) t["reminderDateTime"] = new JObject { { "dateTime", remind.Substring(0, 19) }, { "timeZone", "UTC" } };
			// A task's recurrence is anchored on its due date, since tasks have no event start.
			t["recurrence"] = GraphRecurrence(k, t["dueDateTime"], "UTC");
			return t;
		}

		// The RecurrencePattern.* keys of an RRULE as a patternedRecurrence, or null.
		static JToken GraphRecurrence(Dictionary<string, string> k, JToken start, string tz)
		{
			const string P = "RecurrencePattern.";
			string freq = Key(k, P + "RecurrenceType");
			// No recurrence type, or no start to anchor the range, gives null.
			if (freq == "" || !(start is JObject)) return JValue.CreateNull();
			string[] days = Key(k, P + "DayOfWeekMask").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			// The ordinal comes from the first BYDAY entry: "-1FR" gives "-1", "2TU" gives "2",
			// and "MO" gives "".
			string ix = days.Length > 0 ? Regex.Match(days[0], "^[+-]?[0-9]+").Value : "";
			// Monthly and yearly patterns are relative when an ordinal is present and absolute
			// otherwise.
			string type = freq == "DAILY" ? "daily" : freq == "WEEKLY" ? "weekly" : (ix != "" ? "relative" : "absolute") + (freq == "MONTHLY" ? "Monthly" : "Yearly");
			int interval;
			JObject p = new JObject { { "type", type }, { "interval", int.TryParse(Key(k, P + "RecurrenceInterval"), out interval) ? interval : 1 } };
			if (days.Length > 0)
				p["daysOfWeek"] = new JArray(days.Select(d => graphDays.First(g => g.Substring(0, 2).ToUpperInvariant() == d.Substring(d.Length - 2))));
			// "-1" becomes last; other ordinals are clamped to 1 to 4, so "2" gives second and "5"
			// gives fourth.
			if (ix != "") p["index"] = ix == "-1" ? "last" : graphIndex[Math.Min(Math.Max(int.Parse(ix, en), 1), 4) - 1];
			// Only the first of several BYMONTHDAY values is kept.
			if (Key(k, P + "DayOfMonth") != "") p["dayOfMonth"] = int.Parse(Key(k, P + "DayOfMonth").Split(',')[0], en);
			if (Key(k, P + "MonthOfYear") != "") p["month"] = int.Parse(Key(k, P + "MonthOfYear"), en);
			// The range starts on the date part of the anchor, and noEnd is kept unless a count or
			// end date follows.
			JObject range = new JObject { { "type", "noEnd" }, { "startDate", ((string)start["dateTime"]).Substring(0, 10) }, { "recurrenceTimeZone", tz } };
			string count = Key(k, P + "RecurrenceCount"), until = Key(k, P + "EndTime");
			// A count takes precedence over an end time when both are present.
			if (count != "") { range["type"] = "numbered"; range["numberOfOccurrences"] = int.Parse(count, en); }
			else if (until.Length >= 10) { range["type"] = "endDate"; range["endDate"] = until.Substring(0, 10); }
			return new JObject { { "pattern", p }, { "range", range } };
		}
	}
}
