/*
 * Turns vCard or iCalendar text into a flat string dictionary, ContactItem. ReadLines unfolds the
 * text and splits each content line into a Line with group, name, parameters and value.
 * ParseFromString sends every line through MapVCardLine. ParseIcsFromString follows the BEGIN/END
 * nesting, maps the lines of the first VEVENT or VTODO with MapIcsLine and hands each of its
 * VALARM blocks to MapAlarm. Both parse methods start with Reset, which clears the dictionary, the
 * counters and the alarm state, so one instance can be parsed again. A line that its mapper
 * declines by returning false is kept raw in X-REMAIN-ITEMS, and PutFirst makes the first of
 * several competing lines win.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace CardDav.Card
{
	/// <summary>
	/// One vCard (3.0/4.0) or iCalendar object. The parse methods fill ContactItem with the key
	/// names the add-in reads (Outlook property names, "RecurrencePattern.*", counters such as
	/// AttendeePara0/AttendeeData0). Values stay unfolded but escaped; lines that map to no key are
	/// kept whole in X-REMAIN-ITEMS, joined with "\n".
	/// </summary>
	public class vCard
	{
		/// <summary>
		/// The output of the last parse, cleared by Reset at the start of each one; numbered
		/// families such as Email1Address or AttendeeData0 come from the counters below.
		/// </summary>
		public Dictionary<string, string> ContactItem = new Dictionary<string, string>();
		// The raw object text. The parse methods set it only while it is empty, so a re-parse of
		// one part (the master VEVENT) keeps the whole object.
		public string vCardSource = "";
		public string vCardSourceDL = "";
		// "VEVENT" or "VTODO" after ParseIcsFromString, "VCARD" after ParseFromString.
		public string vObjectType = "";

		/// <summary>
		/// Every date is parsed and formatted with the invariant culture, so the results do not
		/// depend on the machine's locale settings.
		/// </summary>
		static readonly CultureInfo inv = CultureInfo.InvariantCulture;

		/// <summary>
		/// Per-parse counters that number repeated keys, all zeroed by Reset: nEmail stops mapping
		/// at 3, and nAlarm keeps counting past the fifth VALARM even though those alarms are no
		/// longer stored.
		/// </summary>
		int nEmail, nMember, nAttach, nAttendee, nExdate, nAlarm;
		/// <summary>
		/// The address prefixes (Business, Home, Other) already filled, so only the first ADR of
		/// each kind is mapped and later ones stay raw.
		/// </summary>
		HashSet<string> usedAdr = new HashSet<string>();
		/// <summary>
		/// The relative TRIGGER of the first alarm; after the parse it lets a VTODO turn that
		/// offset into an absolute ReminderTime.
		/// </summary>
		TimeSpan? alarmOffset;
		/// <summary>
		/// The upper-cased RELATED parameter of that trigger; "END" makes the task reminder count
		/// from DueDate.
		/// </summary>
		string alarmRelated = "";

		/// <summary>One unfolded content line: [group.]NAME[;params]:value.</summary>
		internal class Line
		{
			public string Group = "";
			public string Name = "";
			/// <summary>
			/// The untouched parameter text between the name and the colon, quotes included;
			/// attendee, attachment and EXDATE keys store this form.
			/// </summary>
			public string Params = "";
			public string Value = "";
			/// <summary>
			/// The whole line trimmed, as written to X-REMAIN-ITEMS and ReminderExtraN.
			/// </summary>
			public string Raw = "";
			/// <summary>
			/// Keys are upper-cased and values are trimmed and stripped of surrounding quotes;
			/// duplicate keys stay in their order.
			/// </summary>
			public List<KeyValuePair<string, string>> ParamList = new List<KeyValuePair<string, string>>();

			/// <summary>
			/// Returns the value of the first parameter with this key, or "" when there is none, so
			/// an absent parameter and an empty one look the same; the key must be upper-case to
			/// match.
			/// </summary>
			public string Param(string key)
			{
				foreach (KeyValuePair<string, string> p in ParamList)
				{
					if (p.Key == key) return p.Value;
				}
				return "";
			}

			/// <summary>
			/// Looks through every TYPE parameter and each of its comma-separated items,
			/// upper-casing the item, so "TYPE=work,voice" matches HasType("WORK"); the argument
			/// itself must be upper-case.
			/// </summary>
			public bool HasType(string type)
			{
				foreach (KeyValuePair<string, string> p in ParamList)
				{
					if (p.Key != "TYPE") continue;
					foreach (string t in p.Value.Split(','))
					{
						if (t.Trim().ToUpperInvariant() == type) return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Line endings are normalised to \n first, so CRLF, CR and LF input unfold alike; blank
		/// lines are dropped.
		/// </summary>
		internal static List<Line> ReadLines(string text)
		{
			List<string> raw = new List<string>();
			foreach (string s in (text ?? "").Replace("\r\n", "\n").Replace("\r", "\n").Split('\n'))
			{
				// A line that starts with a space or tab continues the previous one without its
				// first character: "NOTE:ab" followed by " cd" becomes "NOTE:abcd". Such a line at
				// the very start has nothing to join and is kept as a line of its own.
				if ((s.StartsWith(" ") || s.StartsWith("\t")) && raw.Count > 0) { raw[raw.Count - 1] += s.Substring(1); }
				else if (s.Trim().Length > 0) { raw.Add(s); }
			}
			List<Line> lines = new List<Line>();
			foreach (string s in raw) { lines.Add(ParseLine(s)); }
			return lines;
		}

		/// <summary>
		/// The head ends at the first colon outside double quotes, so a quoted parameter value such
		/// as a URL keeps its colons. Without a colon the whole line is the head and Value is "".
		/// </summary>
		static Line ParseLine(string raw)
		{
			Line l = new Line();
			l.Raw = raw.Trim();
			bool quoted = false;
			int colon = -1;
			List<string> parts = new List<string>();
			int start = 0;
			for (int i = 0; i < raw.Length; i++)
			{
				char c = raw[i];
				if (c == '"') { quoted = !quoted; }
				else if (c == ';' && !quoted) { parts.Add(raw.Substring(start, i - start)); start = i + 1; }
				else if (c == ':' && !quoted) { colon = i; break; }
			}
			int headEnd = colon < 0 ? raw.Length : colon;
			parts.Add(raw.Substring(start, headEnd - start));
			l.Value = colon < 0 ? "" : raw.Substring(colon + 1);

			// "item1.EMAIL" gives Group "item1" and Name "EMAIL"; the group keeps its case, so
			// callers upper-case it before lookups, and a leading dot does not count as a group.
			string name = parts[0].Trim();
			int dot = name.IndexOf('.');
			if (dot > 0) { l.Group = name.Substring(0, dot); name = name.Substring(dot + 1); }
			l.Name = name.ToUpperInvariant();
			// Params is cut from the raw text rather than rebuilt from parts: "TEL;TYPE=CELL:123"
			// gives "TYPE=CELL".
			if (headEnd > parts[0].Length) { l.Params = raw.Substring(parts[0].Length + 1, headEnd - parts[0].Length - 1); }
			for (int i = 1; i < parts.Count; i++)
			{
				string p = parts[i];
				int eq = p.IndexOf('=');
				// vCard 2.1 style bare parameters ("TEL;WORK;VOICE") are types.
				string key = eq < 0 ? "TYPE" : p.Substring(0, eq).Trim().ToUpperInvariant();
				string val = eq < 0 ? p : p.Substring(eq + 1);
				// "TYPE=\"a,b\"" is stored as TYPE with the value a,b, which HasType then splits
				// on the comma.
				l.ParamList.Add(new KeyValuePair<string, string>(key, val.Trim().Trim('"')));
			}
			return l;
		}

		/// <summary>Splits on separators that are not escaped with a backslash; escapes are kept.</summary>
		internal static List<string> SplitUnescaped(string value, char sep)
		{
			// Always returns at least one element, so callers may read parts[0]: "Doe\;Jr;John"
			// with ';' gives "Doe\;Jr" and "John". A backslash at the very end is kept as an
			// ordinary character.
			List<string> parts = new List<string>();
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < value.Length; i++)
			{
				char c = value[i];
				if (c == '\\' && i + 1 < value.Length) { sb.Append(c).Append(value[i + 1]); i++; }
				else if (c == sep) { parts.Add(sb.ToString()); sb.Length = 0; }
				else { sb.Append(c); }
			}
			parts.Add(sb.ToString());
			return parts;
		}

		void Put(string key, string value)
		{
			ContactItem[key] = value;
		}

		/// <summary>
		/// The first value for a key wins; the false result on a later duplicate lets the caller
		/// leave that line unmapped, so it ends up in X-REMAIN-ITEMS.
		/// </summary>
		bool PutFirst(string key, string value)
		{
			if (ContactItem.ContainsKey(key)) return false;
			ContactItem[key] = value;
			return true;
		}

		void Reset(string text)
		{
			ContactItem.Clear();
			// vCardSource is set only while empty, so an instance that already holds a source
			// keeps it even when it is given different text.
			if (vCardSource == null || vCardSource == "") vCardSource = text ?? "";
			nEmail = nMember = nAttach = nAttendee = nExdate = nAlarm = 0;
			usedAdr.Clear();
			alarmOffset = null;
			alarmRelated = "";
		}

		/// <summary>
		/// Properties copied unchanged to one key with PutFirst; X-PHONETIC-ORG and
		/// X-PHONETIC-COMPANY-NAME share YomiCompanyName, so the second of them stays raw.
		/// </summary>
		static readonly Dictionary<string, string> vcardSimple = new Dictionary<string, string>
		{
			{ "PRODID", "PRODID" }, { "UID", "UID" }, { "REV", "REV" }, { "FN", "FullName" },
			{ "TITLE", "JobTitle" }, { "NOTE", "Body" }, { "AGENT", "AssistantName" }, { "HOBBY", "Hobby" },
			{ "LANG", "Language" }, { "NICKNAME", "NickName" }, { "EXPERTISE", "Profession" },
			{ "X-OFFICELOCATION", "OfficeLocation" }, { "X-MANAGER", "ManagerName" }, { "X-SPOUSE", "Spouse" },
			{ "X-CHILD", "Children" }, { "X-PHONETIC-FIRST-NAME", "YomiFirstName" },
			{ "X-PHONETIC-LAST-NAME", "YomiLastName" }, { "X-PHONETIC-ORG", "YomiCompanyName" },
			{ "X-PHONETIC-COMPANY-NAME", "YomiCompanyName" }, { "CLASS", "Sensitivity" },
			{ "X-EVO-VCARD-SOURCE", "X-EVO-VCARD-SOURCE" }
		};

		/// <summary>Reads a vCard 3.0/4.0 into ContactItem.</summary>
		public void ParseFromString(string text)
		{
			Reset(text);
			vObjectType = "VCARD";
			List<Line> lines = ReadLines(text);
			// A first pass gathers the labels by group, so a label line that follows its property
			// is still known. The marker text is removed and the rest lower-cased:
			// "_$!<HomePage>!$_" gives "homepage".
			Dictionary<string, string> labels = new Dictionary<string, string>();
			foreach (Line l in lines)
			{
				if (l.Name == "X-ABLABEL" && l.Group != "") labels[l.Group.ToUpperInvariant()] = l.Value.Replace("_$!<", "").Replace(">!$_", "").Trim().ToLowerInvariant();
			}
			HashSet<string> usedGroups = new HashSet<string>();
			List<Line> unmapped = new List<Line>();
			foreach (Line l in lines)
			{
				string label = "";
				if (l.Group != "" && labels.ContainsKey(l.Group.ToUpperInvariant())) label = labels[l.Group.ToUpperInvariant()];
				// Groups of mapped lines are recorded so that their label lines can be dropped
				// below rather than kept raw.
				if (MapVCardLine(l, label)) { if (l.Group != "") usedGroups.Add(l.Group.ToUpperInvariant()); }
				else { unmapped.Add(l); }
			}
			List<string> remain = new List<string>();
			foreach (Line l in unmapped)
			{
				// The label of a line that was mapped is dropped with it.
				if (l.Name == "X-ABLABEL" && usedGroups.Contains(l.Group.ToUpperInvariant())) continue;
				remain.Add(l.Raw);
			}
			if (remain.Count > 0) Put("X-REMAIN-ITEMS", string.Join("\n", remain));
		}

		/// <summary>
		/// Returns true when the line has been consumed into ContactItem; false sends it to
		/// X-REMAIN-ITEMS.
		/// </summary>
		bool MapVCardLine(Line l, string label)
		{
			string v = l.Value;
			switch (l.Name)
			{
				case "BEGIN":
				case "END":
				case "VERSION":
					return true;
				case "N":
				{
					// The N components map in order and blank ones are skipped: "Doe;John;;Dr.;"
					// gives LastName Doe, FirstName John and Title Dr.
					string[] keys = { "LastName", "FirstName", "MiddleName", "Title", "Suffix" };
					List<string> parts = SplitUnescaped(v, ';');
					for (int i = 0; i < parts.Count && i < keys.Length; i++)
					{
						if (parts[i].Trim() != "") Put(keys[i], parts[i].Trim());
					}
					return true;
				}
				case "ORG":
				{
					List<string> parts = SplitUnescaped(v, ';');
					// Only the first two ORG components are read; any further units are dropped,
					// yet the line still counts as mapped.
					if (parts[0].Trim() != "") Put("CompanyName", parts[0].Trim());
					if (parts.Count > 1 && parts[1].Trim() != "") Put("Department", parts[1].Trim());
					return true;
				}
				case "GENDER":
					// Only the first component is kept: "M;male" gives "M".
					return PutFirst("Gender", v.Split(';')[0].Trim());
				case "CATEGORIES":
					// Several CATEGORIES lines add up, joined by commas.
					Put("Categories", ContactItem.ContainsKey("Categories") ? ContactItem["Categories"] + "," + v : v);
					return true;
				case "EMAIL":
					// Only three addresses have keys: the fourth EMAIL line onward stays raw.
					if (nEmail >= 3) return false;
					nEmail++;
					Put("Email" + nEmail + "Address", Regex.Replace(v.Trim(), "^mailto:", "", RegexOptions.IgnoreCase));
					return true;
				case "ADR":
					return MapAddress(l);
				case "TEL":
					return MapPhone(l);
				case "URL":
				{
					string key = "WebPage";
					// With a group label, the label decides: "work" gives WebPage2, "profile" or
					// "home" gives WebPage3, "homepage" keeps WebPage, and any other label leaves
					// the line unmapped. Without a label, the TYPE parameter decides.
					if (l.Group != "" && label != "")
					{
						if (label == "work") key = "WebPage2";
						else if (label == "profile" || label == "home") key = "WebPage3";
						else if (label != "homepage") return false;
					}
					else if (l.HasType("WORK")) key = "WebPage2";
					else if (l.HasType("HOME")) key = "WebPage3";
					return PutFirst(key, v.Trim());
				}
				case "IMPP":
				{
					// Only the first IMPP is mapped. "xmpp:a@b" with X-SERVICE-TYPE=Jabber gives
					// IMAddressServiceType "xmpp:Jabber" and IMAddress "a@b"; without that
					// parameter the scheme is simply removed.
					if (ContactItem.ContainsKey("IMAddress")) return false;
					string addr = v.Trim();
					int c = addr.IndexOf(':');
					string service = l.Param("X-SERVICE-TYPE");
					if (c > 0)
					{
						if (service != "") Put("IMAddressServiceType", addr.Substring(0, c) + ":" + service);
						addr = addr.Substring(c + 1);
					}
					Put("IMAddress", addr);
					return true;
				}
				case "BDAY":
				{
					string d = NormDate(v, l);
					return d != null && PutFirst("Birthday", d);
				}
				case "ANNIVERSARY":
				case "X-ANNIVERSARY":
				{
					string d = NormDate(v, l);
					// A repeat of the date already stored, as when both ANNIVERSARY and
					// X-ANNIVERSARY carry it, still counts as mapped; a different date stays raw.
					return d != null && (PutFirst("Anniversary", d) || ContactItem["Anniversary"] == d);
				}
				case "X-ABDATE":
				{
					string d = NormDate(v, l);
					// A labelled date is read only when its label is "anniversary", and then only
					// while no anniversary has been stored.
					return label == "anniversary" && d != null && PutFirst("Anniversary", d);
				}
				case "X-ABRELATEDNAMES":
					// Related names map by label; an unknown label leaves the line unmapped, while
					// children add up comma-joined.
					if (label == "spouse") return PutFirst("Spouse", v);
					if (label == "manager") return PutFirst("ManagerName", v);
					if (label == "child")
					{
						Put("Children", ContactItem.ContainsKey("Children") ? ContactItem["Children"] + "," + v : v);
						return true;
					}
					return false;
				case "PHOTO":
					return MapPhoto(l);
				case "X-ATTACH":
				case "ATTACH":
					// Attachments are numbered from 0, keeping the raw parameter text and the
					// trimmed value.
					Put("AttachmentPara" + nAttach, l.Params);
					Put("AttachmentData" + nAttach, v.Trim());
					nAttach++;
					return true;
				case "X-ADDRESSBOOKSERVER-KIND":
				case "KIND":
					// Both property names write one lower-cased key, so the last of them wins.
					Put("X-ADDRESSBOOKSERVER-KIND", v.Trim().ToLowerInvariant());
					return true;
				case "X-ADDRESSBOOKSERVER-MEMBER":
				case "MEMBER":
					// Members are numbered from 0, in the order they appear.
					Put("AddressBookMember" + nMember, v.Trim());
					nMember++;
					return true;
			}
			// Any other name is looked up in the simple table; names not in it stay unmapped.
			if (vcardSimple.ContainsKey(l.Name)) return PutFirst(vcardSimple[l.Name], v);
			return false;
		}

		bool MapAddress(Line l)
		{
			// WORK is checked before HOME, and a line with neither type becomes Other.
			string prefix = l.HasType("WORK") ? "Business" : l.HasType("HOME") ? "Home" : "Other";
			if (usedAdr.Contains(prefix)) return false;
			usedAdr.Add(prefix);
			List<string> parts = SplitUnescaped(l.Value, ';');
			while (parts.Count < 7) parts.Add("");
			string street = parts[2].Trim();
			// The extended address has no Outlook field of its own; it becomes a second street line.
			if (parts[1].Trim() != "") street = street == "" ? parts[1].Trim() : street + "\\n" + parts[1].Trim();
			// The empty key at index 1 skips the extended address, which the street line above
			// already holds.
			string[] keys = { "PostOfficeBox", "", "Street", "City", "State", "PostalCode", "Country" };
			for (int i = 0; i < 7; i++)
			{
				string val = i == 2 ? street : parts[i].Trim();
				if (keys[i] != "" && val != "") Put(prefix + "Address" + keys[i], val);
			}
			return true;
		}

		bool MapPhone(Line l)
		{
			// A vCard 4 "tel:" scheme is removed, so "tel:+1555" is stored as "+1555".
			string v = Regex.Replace(l.Value.Trim(), "^tel:", "", RegexOptions.IgnoreCase);
			bool work = l.HasType("WORK"), home = l.HasType("HOME"), other = l.HasType("OTHER");
			string[] keys;
			// FAX is checked before every other type, so "CELL,FAX" is a fax number; a fax with no
			// WORK, HOME or OTHER tries the three fax keys in turn.
			if (l.HasType("FAX"))
			{
				keys = work ? new[] { "BusinessFaxNumber" } : home ? new[] { "HomeFaxNumber" } : other ? new[] { "OtherFaxNumber" }
					: new[] { "BusinessFaxNumber", "HomeFaxNumber", "OtherFaxNumber" };
			}
			else if (l.HasType("PAGER")) keys = new[] { "PagerNumber" };
			else if (l.HasType("CELL") || l.HasType("IPHONE") || l.HasType("MOBILE")) keys = new[] { "MobileTelephoneNumber" };
			else if (l.HasType("RADIO")) keys = new[] { "RadioTelephoneNumber" };
			else if (l.HasType("TEXTPHONE") || l.HasType("TTY")) keys = new[] { "TTYTDDTelephoneNumber" };
			else if (work) keys = new[] { "BusinessTelephoneNumber", "Business2TelephoneNumber" };
			else if (home) keys = new[] { "HomeTelephoneNumber", "Home2TelephoneNumber" };
			else if (other) keys = new[] { "OtherTelephoneNumber" };
			else if (l.HasType("PREF") || l.Param("PREF") != "") keys = new[] { "PrimaryTelephoneNumber" };
			else keys = new[] { "CompanyMainTelephoneNumber" };
			// Each candidate key is tried in order and the first free one is used: two TYPE=WORK
			// lines fill BusinessTelephoneNumber, then Business2TelephoneNumber, and a third stays
			// raw.
			foreach (string k in keys)
			{
				if (PutFirst(k, v)) return true;
			}
			return false;
		}

		bool MapPhoto(Line l)
		{
			// Only the first PHOTO is mapped.
			if (ContactItem.ContainsKey("PHOTODATA")) return false;
			string para = "PHOTO" + (l.Params != "" ? ";" + l.Params : "");
			string data = l.Value.Trim();
			if (data.StartsWith("data:", StringComparison.OrdinalIgnoreCase) && data.IndexOf(',') > 0)
			{
				// vCard 4 data URI, e.g. "data:image/jpeg;base64,...": made into the vCard 3 form.
				string media = data.Substring(5, data.IndexOf(',') - 5).Split(';')[0];
				// "data:image/jpeg;base64,XYZ" gives the media type "image/jpeg", then TYPE=JPEG
				// and the data XYZ; a media type with no slash is used whole.
				para = "PHOTO;ENCODING=b;TYPE=" + media.Substring(media.IndexOf('/') + 1).ToUpperInvariant();
				data = data.Substring(data.IndexOf(',') + 1);
			}
			else if (data.StartsWith("http", StringComparison.OrdinalIgnoreCase) && l.Param("VALUE").ToUpperInvariant() != "URI")
			{
				// A URL value without VALUE=URI gets that parameter added, so the stored
				// parameters show that the data is a link.
				para += ";VALUE=URI";
			}
			Put("PHOTOPARA", para);
			// Whitespace left from folded base64 is removed.
			Put("PHOTODATA", Regex.Replace(data, "\\s", ""));
			return true;
		}

		/// <summary>A vCard date as yyyy-MM-dd; a date without a year gets the year 0001.</summary>
		static string NormDate(string value, Line l)
		{
			// The writer's "X-ABDATE;type=pref::2001-05-10" leaves a colon in front of the date.
			string v = value.Trim().TrimStart(':');
			// A date without a year: both "--0510" and "--05-10" become "0001-05-10".
			if (v.StartsWith("--"))
			{
				string md = v.Substring(2).Replace("-", "");
				if (md.Length >= 4 && Regex.IsMatch(md.Substring(0, 4), "^[0-9]{4}$")) return "0001-" + md.Substring(0, 2) + "-" + md.Substring(2, 2);
				return null;
			}
			int t = v.IndexOf('T');
			// The time part is dropped: "19800510T000000Z" keeps "19800510".
			if (t > 0) v = v.Substring(0, t);
			// Separators are removed before the eight-digit check, so "1980-05-10" and
			// "1980/05/10" are read alike.
			v = v.Replace("-", "").Replace("/", "");
			if (!Regex.IsMatch(v, "^[0-9]{8}$")) return null;
			string year = v.Substring(0, 4);
			// When X-APPLE-OMIT-YEAR equals the year given, the year is treated as unknown:
			// "1604-05-10" with that parameter set to 1604 gives "0001-05-10".
			if (l.Param("X-APPLE-OMIT-YEAR") == year) year = "0001";
			return year + "-" + v.Substring(4, 2) + "-" + v.Substring(6, 2);
		}

		/// <summary>
		/// Reads the first VEVENT or VTODO of an iCalendar object into ContactItem and sets
		/// vObjectType. VTIMEZONE blocks are skipped; the first VALARM fills the Reminder* keys
		/// and the 2nd to 5th are kept in ReminderExtra2..5.
		/// </summary>
		public void ParseIcsFromString(string text)
		{
			Reset(text);
			vObjectType = "";
			List<Line> lines = ReadLines(text);
			// The stack holds the open component names; target is the stack depth of the chosen
			// component, and done prevents a second one from being chosen.
			Stack<string> stack = new Stack<string>();
			int target = -1;
			bool done = false;
			List<Line> alarm = null;
			List<string> remain = new List<string>();
			foreach (Line l in lines)
			{
				if (l.Name == "BEGIN")
				{
					string comp = l.Value.Trim().ToUpperInvariant();
					stack.Push(comp);
					// Only the first VEVENT or VTODO, at any depth, is read; every later one is
					// skipped entirely, not kept raw.
					if (target < 0 && !done && (comp == "VEVENT" || comp == "VTODO")) { target = stack.Count; vObjectType = comp; }
					else if (target > 0 && comp == "VALARM" && stack.Count == target + 1) { alarm = new List<Line>(); }
					continue;
				}
				if (l.Name == "END")
				{
					// A stray END with nothing open is ignored.
					if (stack.Count == 0) continue;
					// The END at the alarm depth flushes the collected alarm; the name after END
					// is not compared with the one opened.
					if (alarm != null && stack.Count == target + 1) { MapAlarm(alarm); alarm = null; }
					if (stack.Count == target) { target = -1; done = true; }
					stack.Pop();
					continue;
				}
				if (target > 0)
				{
					// Alarm lines are collected for MapAlarm; lines of other components nested
					// inside the target are neither mapped nor kept.
					if (alarm != null) alarm.Add(l);
					else if (stack.Count == target && !MapIcsLine(l)) remain.Add(l.Raw);
					continue;
				}
				// Outside the target, only a calendar-level PRODID is read.
				if (stack.Count == 1 && l.Name == "PRODID") Put("PRODID", l.Value);
			}
			// An absolute TRIGGER already gave ReminderTime, and it takes precedence over a
			// relative offset.
			if (vObjectType == "VTODO" && alarmOffset.HasValue && !ContactItem.ContainsKey("ReminderTime"))
			{
				// A relative task alarm is turned into the absolute time that tasks use.
				string baseKey = alarmRelated == "END" || !ContactItem.ContainsKey("StartInStartTimeZone") ? "DueDate" : "StartInStartTimeZone";
				DateTime b;
				// The base key holds a local wall-clock time written by MapTime or the DUE case;
				// if it is missing or unreadable, no reminder time is set.
				if (ContactItem.ContainsKey(baseKey) && DateTime.TryParseExact(ContactItem[baseKey], "yyyy-MM-dd HH:mm:ss", inv, DateTimeStyles.AssumeLocal, out b))
				{
					// An offset of -PT15M related to END gives DueDate minus 15 minutes, written
					// in UTC with Z.
					Put("ReminderTime", b.Add(alarmOffset.Value).ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", inv));
				}
			}
			if (remain.Count > 0) Put("X-REMAIN-ITEMS", string.Join("\n", remain));
		}

		/// <summary>
		/// Properties copied unchanged to one key with PutFirst; a repeated one stays raw.
		/// </summary>
		static readonly Dictionary<string, string> icsSimple = new Dictionary<string, string>
		{
			{ "UID", "UID" }, { "CREATED", "CREATED" }, { "SEQUENCE", "SEQUENCE" }, { "DTSTAMP", "DTSTAMP" },
			{ "LAST-MODIFIED", "LAST-MODIFIED" }, { "SUMMARY", "Subject" }, { "DESCRIPTION", "Body" },
			{ "LOCATION", "Location" }, { "CLASS", "Sensitivity" }, { "PRIORITY", "Importance" },
			{ "STATUS", "MeetingStatus" }, { "ORGANIZER", "Organizer" }, { "PERCENT-COMPLETE", "PercentComplete" }
		};

		bool MapIcsLine(Line l)
		{
			string v = l.Value;
			switch (l.Name)
			{
				case "TRANSP":
					// TRANSP only fills BusyStatus while it is empty, yet the line counts as
					// mapped, and the CDO status below overwrites it, so the CDO value wins in
					// either order.
					PutFirst("BusyStatus", v.Trim().ToUpperInvariant());
					return true;
				case "X-MICROSOFT-CDO-BUSYSTATUS":
				{
					string b = v.Trim().ToUpperInvariant();
					// Two values are renamed: OOF becomes OUT_OF_OFFICE and WORKINGELSEWHERE
					// becomes WORKING_ELSEWHERE; others pass upper-cased.
					Put("BusyStatus", b == "OOF" ? "OUT_OF_OFFICE" : b == "WORKINGELSEWHERE" ? "WORKING_ELSEWHERE" : b);
					return true;
				}
				case "CATEGORIES":
					Put("Categories", ContactItem.ContainsKey("Categories") ? ContactItem["Categories"] + "," + v : v);
					return true;
				case "ATTENDEE":
					// Attendees are numbered from 0, keeping the raw parameters and the trimmed
					// value.
					Put("AttendeePara" + nAttendee, l.Params);
					Put("AttendeeData" + nAttendee, v.Trim());
					nAttendee++;
					return true;
				case "DTSTART":
					return MapTime(l, "StartInStartTimeZone", "StartUTC", "START");
				case "DTEND":
					return MapTime(l, "EndInEndTimeZone", "EndUTC", "END");
				case "DUE":
				case "COMPLETED":
				{
					DateTime dt; bool isDate, isUtc;
					if (!ParseIcsTime(v, out dt, out isDate, out isUtc)) return false;
					// A UTC time becomes local wall-clock time, while a floating or TZID time is
					// kept as written; the TZID is only recorded, never applied.
					Put(l.Name == "DUE" ? "DueDate" : "CompleteDate", (isUtc ? dt.ToLocalTime() : dt).ToString("yyyy-MM-dd HH:mm:ss", inv));
					if (l.Name == "DUE" && l.Param("TZID") != "") PutFirst("EVENT.TZID", l.Param("TZID"));
					return true;
				}
				case "DURATION":
				{
					TimeSpan? d = ParseDuration(v);
					if (!d.HasValue) return false;
					// Whole minutes, truncated: PT1H30M gives 90 and -PT15M gives -15.
					Put("Duration", ((int)d.Value.TotalMinutes).ToString(inv));
					return true;
				}
				case "RRULE":
					// Only the first RRULE is mapped; later ones and rules without FREQ stay raw.
					return !ContactItem.ContainsKey("RecurrencePattern.RecurrenceType") && MapRRule(v);
				case "EXDATE":
					// The value is stored as it is, so a comma list of dates stays one entry.
					Put("ExDate" + nExdate, v.Trim());
					if (l.Params != "") Put("ExDatePara" + nExdate, l.Params);
					nExdate++;
					return true;
				case "ATTACH":
					Put("AttachmentPara" + nAttach, l.Params);
					Put("AttachmentData" + nAttach, v.Trim());
					nAttach++;
					return true;
			}
			if (icsSimple.ContainsKey(l.Name)) return PutFirst(icsSimple[l.Name], v);
			return false;
		}

		bool MapTime(Line l, string localKey, string utcKey, string side)
		{
			DateTime dt; bool isDate, isUtc;
			if (!ParseIcsTime(l.Value, out dt, out isDate, out isUtc)) return false;
			// A date-only value is stored at midnight with an .AllDay flag.
			if (isDate)
			{
				Put(localKey, dt.ToString("yyyy-MM-dd HH:mm:ss", inv));
				Put(localKey + ".AllDay", "TRUE");
			}
			else if (isUtc)
			{
				// Events read UTC times through StartUTC/EndUTC; tasks only know wall-clock keys.
				if (vObjectType == "VTODO") Put(localKey, dt.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss", inv));
				else Put(utcKey, dt.ToString("yyyy-MM-ddTHH:mm:ssZ", inv));
			}
			else
			{
				// A floating or TZID time stays as wall-clock time. The start's zone always sets
				// EVENT.TZID, the end's only when it is still empty, and each side also keeps its
				// own EVENT.OL.TZID key.
				Put(localKey, dt.ToString("yyyy-MM-dd HH:mm:ss", inv));
				string tzid = l.Param("TZID");
				if (tzid != "")
				{
					Put("EVENT.OL.TZID." + side, tzid);
					if (side == "START") Put("EVENT.TZID", tzid);
					else PutFirst("EVENT.TZID", tzid);
				}
			}
			return true;
		}

		/// <summary>
		/// Parts are split on ';' and upper-cased: "FREQ=WEEKLY;INTERVAL=2;BYDAY=MO,WE" gives
		/// RecurrenceType WEEKLY, RecurrenceInterval 2 and DayOfWeekMask MO,WE. Without FREQ
		/// nothing is written and the line stays raw.
		/// </summary>
		bool MapRRule(string rule)
		{
			Dictionary<string, string> r = new Dictionary<string, string>();
			foreach (string part in rule.Trim().Split(';'))
			{
				int eq = part.IndexOf('=');
				if (eq > 0) r[part.Substring(0, eq).Trim().ToUpperInvariant()] = part.Substring(eq + 1).Trim().ToUpperInvariant();
			}
			if (!r.ContainsKey("FREQ")) return false;
			const string p = "RecurrencePattern.";
			Put(p + "RecurrenceType", r["FREQ"]);
			if (r.ContainsKey("INTERVAL")) Put(p + "RecurrenceInterval", r["INTERVAL"]);
			if (r.ContainsKey("COUNT")) Put(p + "RecurrenceCount", r["COUNT"]);
			if (r.ContainsKey("BYMONTHDAY")) Put(p + "DayOfMonth", r["BYMONTHDAY"]);
			// Only the first month of a BYMONTH list is kept.
			if (r.ContainsKey("BYMONTH")) Put(p + "MonthOfYear", r["BYMONTH"].Split(',')[0]);
			if (r.ContainsKey("BYDAY"))
			{
				string mask = r["BYDAY"];
				if (r.ContainsKey("BYSETPOS"))
				{
					// "BYDAY=TU;BYSETPOS=2" is read as "2TU", the form the consumer understands.
					string pos = r["BYSETPOS"].Split(',')[0];
					List<string> days = new List<string>();
					// Only bare two-letter days get the position, and only the first BYSETPOS is
					// used: "MO,1TU" with BYSETPOS=-1 gives "-1MO,1TU".
					foreach (string d in mask.Split(',')) days.Add(Regex.IsMatch(d, "^[A-Z]{2}$") ? pos + d : d);
					mask = string.Join(",", days);
				}
				Put(p + "DayOfWeekMask", mask);
			}
			if (r.ContainsKey("UNTIL"))
			{
				DateTime dt; bool isDate, isUtc;
				if (ParseIcsTime(r["UNTIL"], out dt, out isDate, out isUtc))
				{
					// A date-only UNTIL becomes that day followed by T23:59:59; a UTC time keeps
					// its Z, and a floating time is written without one.
					Put(p + "EndTime", isDate ? dt.ToString("yyyy-MM-dd", inv) + "T23:59:59" : dt.ToString(isUtc ? "yyyy-MM-ddTHH:mm:ssZ" : "yyyy-MM-ddTHH:mm:ss", inv));
				}
			}
			return true;
		}

		/// <summary>
		/// The first alarm fills the Reminder* keys; the second to fifth are stored whole as
		/// ReminderExtra2 to ReminderExtra5, named by their alarm number, and any later ones are
		/// dropped.
		/// </summary>
		void MapAlarm(List<Line> alarm)
		{
			nAlarm++;
			if (nAlarm > 5) return;
			if (nAlarm > 1)
			{
				// Kept whole, each line followed by the literal text \r\n, as the writer expects.
				StringBuilder sb = new StringBuilder();
				foreach (Line l in alarm) sb.Append(l.Raw).Append("\\r\\n");
				Put("ReminderExtra" + nAlarm, sb.ToString());
				return;
			}
			Put("ReminderSet", "TRUE");
			foreach (Line l in alarm)
			{
				switch (l.Name)
				{
					case "TRIGGER":
					{
						// A duration trigger is relative; anything else is tried as an absolute
						// time.
						TimeSpan? d = ParseDuration(l.Value);
						DateTime dt; bool isDate, isUtc;
						if (d.HasValue)
						{
							alarmOffset = d;
							alarmRelated = l.Param("RELATED").ToUpperInvariant();
							// The sign is flipped and clamped: -PT15M gives 15, and a trigger
							// after the start gives 0. The offset is stored here whatever RELATED
							// says.
							Put("ReminderMinutesBeforeStart", Math.Max(0, (int)(-d.Value.TotalMinutes)).ToString(inv));
						}
						else if (ParseIcsTime(l.Value, out dt, out isDate, out isUtc))
						{
							// A floating absolute trigger is taken as local time and converted to
							// UTC.
							Put("ReminderTime", (isUtc ? dt : dt.ToUniversalTime()).ToString("yyyy-MM-ddTHH:mm:ssZ", inv));
						}
						break;
					}
					case "ACTION":
						Put("ReminderAction", l.Value.Trim());
						if (l.Value.Trim().ToUpperInvariant() == "AUDIO") Put("ReminderPlaySound", "TRUE");
						break;
					case "ATTENDEE":
						Put("ReminderAttendee", l.Value.Trim());
						break;
					case "UID":
					case "X-WR-ALARMUID":
						// The first alarm UID wins.
						PutFirst("ReminderUID", l.Value.Trim());
						break;
				}
			}
		}

		/// <summary>Reads yyyyMMdd, yyyyMMddTHHmmss and yyyyMMddTHHmmssZ (the last as a UTC DateTime).</summary>
		internal static bool ParseIcsTime(string value, out DateTime dt, out bool isDate, out bool isUtc)
		{
			// Eight characters mean a date and a trailing Z means UTC; any other form fails, and a
			// floating time comes back with an unspecified DateTime kind.
			string v = value.Trim().ToUpperInvariant();
			isDate = v.Length == 8;
			isUtc = v.EndsWith("Z");
			if (isDate) return DateTime.TryParseExact(v, "yyyyMMdd", inv, DateTimeStyles.None, out dt);
			if (isUtc) return DateTime.TryParseExact(v, "yyyyMMdd'T'HHmmss'Z'", inv, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out dt);
			return DateTime.TryParseExact(v, "yyyyMMdd'T'HHmmss", inv, DateTimeStyles.None, out dt);
		}

		/// <summary>An iCalendar duration (-PT15M, P1DT2H, P1W) as a TimeSpan, or null.</summary>
		internal static TimeSpan? ParseDuration(string value)
		{
			// "P1DT2H" gives 1 day 2 hours and "-PT15M" gives minus 15 minutes; a bare "P" matches
			// and gives zero.
			Match m = Regex.Match(value.Trim().ToUpperInvariant(), "^([+-])?P(?:([0-9]+)W)?(?:([0-9]+)D)?(?:T(?:([0-9]+)H)?(?:([0-9]+)M)?(?:([0-9]+)S)?)?$");
			if (!m.Success) return null;
			Func<int, int> g = i => m.Groups[i].Success ? int.Parse(m.Groups[i].Value, inv) : 0;
			// Weeks count as seven days each and are added to the days.
			TimeSpan t = new TimeSpan(g(2) * 7 + g(3), g(4), g(5), g(6));
			return m.Groups[1].Value == "-" ? t.Negate() : t;
		}
	}
}
