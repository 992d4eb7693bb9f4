using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using CardDav.Card;
using CardDav.Response;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CardDav
{
	/// <summary>
	/// Google Tasks (a URL with /tasks/v1/users/, e.g. .../tasks/v1/users/@me/lists/LISTID): the list's
	/// tasks are at .../tasks/v1/lists/LISTID/tasks, with the token as Bearer. A task is named by its
	/// id; it travels as a VTODO text, so the caller's parser and writer serve. Also the pieces that
	/// Toodledo shares: JSON reading and the VTODO text both ways.
	/// </summary>
	public partial class Client
	{
		static readonly CultureInfo en = CultureInfo.InvariantCulture;

		// The tasks collection of the list the URL names (@default when it names none).
		string GTasksUrl()
		{
			int v1 = url.IndexOf("/tasks/v1/", StringComparison.OrdinalIgnoreCase);
			Match m = Regex.Match(url.Substring(v1), "/lists/([^/?#]+)");
			return url.Substring(0, v1) + "/tasks/v1/lists/" + (m.Success ? m.Groups[1].Value : "@default") + "/tasks";
		}

		string GTaskUrl(string id)
		{
			return GTasksUrl() + "/" + Uri.EscapeDataString(id ?? "");
		}

		CardDavResponse GTasksGet()
		{
			CardDavResponse res = new CardDavResponse();
			string page = "";
			do
			{
				Answer a = Send(GTasksUrl() + "?showCompleted=true&showHidden=true&maxResults=100" + (page != "" ? "&pageToken=" + Uri.EscapeDataString(page) : ""), "GET", null, null, null, null);
				if (!a.Ok) throw new HTTPException(a.Text);
				JObject list = (JObject)Json(a.Body);
				foreach (JObject t in (list["items"] as JArray) ?? new JArray())
				{
					CardElement c = new CardElement();
					c.DavName = c.Id = Str(t, "id");
					c.eTag = Str(t, "etag");
					c.Modified = JsonTime(Str(t, "updated")).ToLocalTime();
					multiCache[c.DavName] = GTaskIcs(t);
					res.Cards.Add(c);
				}
				page = Str(list, "nextPageToken");
			} while (page != "");
			return res;
		}

		vCard GTaskFetch(string id)
		{
			Answer a = Send(GTaskUrl(id), "GET", null, null, null, null);
			if (!a.Ok) throw new HTTPException(a.Text);
			return Parse(GTaskIcs((JObject)Json(a.Body)), true);
		}

		static string GTaskIcs(JObject t)
		{
			string completed = Str(t, "completed");
			return TodoIcs("UID:" + Str(t, "id"), "LAST-MODIFIED:" + IcsTime(Str(t, "updated")), "SUMMARY:" + Esc(Str(t, "title")),
				"DESCRIPTION:" + Esc(Str(t, "notes")), "DUE:" + IcsTime(Str(t, "due")), "COMPLETED:" + IcsTime(completed),
				"STATUS:" + (Str(t, "status") == "completed" ? "COMPLETED" : "NOT-STARTED"));
		}

		// The task JSON of a VTODO: title, notes, status, due and completed.
		static string GTaskJson(vCard card, string id)
		{
			Dictionary<string, string> f = TodoFields(card);
			JObject t = new JObject();
			if (id != null) t["id"] = id;
			t["title"] = f.ContainsKey("SUMMARY") ? f["SUMMARY"] : "";
			if (f.ContainsKey("DESCRIPTION")) t["notes"] = f["DESCRIPTION"];
			bool done = f.ContainsKey("STATUS") && f["STATUS"] == "COMPLETED";
			t["status"] = done ? "completed" : "needsAction";
			DateTime d;
			if (TodoTime(f, "DUE", out d)) t["due"] = d.ToString("yyyy-MM-dd'T'00:00:00.000'Z'", en);
			if (done) t["completed"] = (TodoTime(f, "COMPLETED", out d) ? d : DateTime.UtcNow).ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", en);
			return t.ToString(Formatting.None);
		}

		string GTasksCtag()
		{
			Answer a = Send(GTasksUrl() + "?showCompleted=true&showHidden=true&maxResults=1", "GET", null, null, null, null);
			if (a.Status == 401) return "google_auth_error:401";
			return a.Ok ? Str((JObject)Json(a.Body), "etag") : "";
		}

		string GTaskETag(string id)
		{
			Answer a = Send(GTaskUrl(id), "GET", null, null, null, null);
			return a.Ok ? Str((JObject)Json(a.Body), "etag") : "";
		}

		// Google gives the task its own id: that is the name returned.
		string GTaskAdd(vCard card)
		{
			Answer a = Send(GTasksUrl(), "POST", GTaskJson(card, null), "application/json; charset=utf-8", null, null);
			if (!a.Ok) throw new HTTPException(a.Text);
			JObject t = (JObject)Json(a.Body);
			addResultEtag = Str(t, "etag");
			return Str(t, "id");
		}

		bool GTaskUpdate(vCard card, string id)
		{
			Answer a = Send(GTaskUrl(id), "PUT", GTaskJson(card, id), "application/json; charset=utf-8", null, null);
			if (!a.Ok) return false;
			addResultEtag = Str((JObject)Json(a.Body), "etag");
			return true;
		}

		bool GTaskDelete(string id)
		{
			Answer a = Send(GTaskUrl(id), "DELETE", null, null, null, null);
			return a.Ok || a.Status == 404;
		}

		// ---- shared by the JSON task services -------------------------------------------

		// Dates stay the strings they are (Newtonsoft would turn them into local DateTimes).
		static JToken Json(string text)
		{
			using (JsonTextReader r = new JsonTextReader(new StringReader(text)) { DateParseHandling = DateParseHandling.None })
				return JToken.ReadFrom(r);
		}

		static string Str(JObject o, string name)
		{
			JToken v = o[name];
			return v == null || v.Type == JTokenType.Null ? "" : (string)v;
		}

		static DateTime JsonTime(string s)
		{
			DateTime dt;
			return DateTime.TryParse(s, en, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out dt) ? dt : new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		}

		// An RFC 3339 time as an iCalendar UTC time; "" for "".
		static string IcsTime(string s)
		{
			return s == "" ? "" : JsonTime(s).ToString("yyyyMMdd'T'HHmmss'Z'", en);
		}

		// A VTODO of "NAME:value" lines; lines with no value are left out.
		static string TodoIcs(params string[] lines)
		{
			StringBuilder sb = new StringBuilder("BEGIN:VCALENDAR\r\nVERSION:2.0\r\nPRODID:-//ZalraZo//CardDav//EN\r\nBEGIN:VTODO\r\n");
			foreach (string l in lines)
			{
				if (l.IndexOf(':') < l.Length - 1) sb.Append(l).Append("\r\n");
			}
			return sb.Append("END:VTODO\r\nEND:VCALENDAR\r\n").ToString();
		}

		// The VTODO's own lines (not its alarms) by name, first one only, text unescaped; DUE,
		// DTSTART and COMPLETED keep their iCalendar form.
		static Dictionary<string, string> TodoFields(vCard card)
		{
			Dictionary<string, string> f = new Dictionary<string, string>();
			int depth = 0;
			bool inTodo = false;
			foreach (vCard.Line l in vCard.ReadLines(card.vCardSource))
			{
				if (l.Name == "BEGIN") { depth++; if (l.Value.Trim().ToUpperInvariant() == "VTODO") inTodo = true; continue; }
				if (l.Name == "END") { depth--; if (l.Value.Trim().ToUpperInvariant() == "VTODO") inTodo = false; continue; }
				if (!inTodo || depth != 2 || f.ContainsKey(l.Name)) continue;
				f[l.Name] = Unesc(l.Value);
			}
			return f;
		}

		// A date or time line of the VTODO: a date as that day (00:00), a time in UTC.
		static bool TodoTime(Dictionary<string, string> f, string name, out DateTime dt)
		{
			bool isDate, isUtc;
			dt = default(DateTime);
			if (!f.ContainsKey(name) || !vCard.ParseIcsTime(f[name], out dt, out isDate, out isUtc)) return false;
			if (!isDate && !isUtc) dt = DateTime.SpecifyKind(dt, DateTimeKind.Local).ToUniversalTime();
			return true;
		}
	}
}
