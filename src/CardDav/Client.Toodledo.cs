using System;
using System.Collections.Generic;
using System.Linq;
using CardDav.Card;
using CardDav.Response;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CardDav
{
	/// <summary>
	/// Toodledo API v3 (a URL with api.toodledo.com, e.g. https://api.toodledo.com/3/tasks/): the
	/// token goes as the access_token parameter. A task keeps the name the caller gives it
	/// ("UID.ics"): the UID is kept in the task's meta field; a task made elsewhere is named by its
	/// id. Its status (1-10) travels as a "☑Name" category, its tags as the other categories.
	/// </summary>
	public partial class Client
	{
		static readonly string[] toodledoStatus = { "", "NextAction", "Active", "Planning", "Delegated", "Waiting", "Hold", "Postponed", "Someday", "Canceled", "Reference" };
		const string toodledoFields = "meta,note,duedate,startdate,status,priority,repeat,tag";

		// The listed tasks by name; null until listed.
		Dictionary<string, JObject> toodledoTasks;

		string TdUrl(string path)
		{
			int i = url.IndexOf("api.toodledo.com", StringComparison.OrdinalIgnoreCase) + "api.toodledo.com".Length;
			return url.Substring(0, i) + "/3/" + path;
		}

		string TdToken { get { return "access_token=" + Uri.EscapeDataString(username); } }

		static string TdName(JObject t)
		{
			return (Str(t, "meta") != "" ? Str(t, "meta") : Str(t, "id")) + ".ics";
		}

		static string UnixIcs(string unix, string format)
		{
			long s;
			return long.TryParse(unix, out s) && s > 0 ? new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(s).ToString(format, en) : "";
		}

		CardDavResponse TdGet()
		{
			CardDavResponse res = new CardDavResponse();
			toodledoTasks = new Dictionary<string, JObject>();
			for (int start = 0, total = 1; start < total; start += 1000)
			{
				Answer a = Send(TdUrl("tasks/get.php?") + TdToken + "&comp=-1&fields=" + toodledoFields + "&start=" + start + "&num=1000", "GET", null, null, null, null);
				JArray list = a.Ok ? Json(a.Body) as JArray : null;
				if (list == null || list.Count == 0) throw new HTTPException(a.Text);
				total = (int)list[0]["total"];
				foreach (JObject t in list.Skip(1))
				{
					CardElement c = new CardElement();
					c.DavName = TdName(t);
					c.Id = StripExtension(c.DavName);
					c.eTag = Str(t, "modified");
					c.Modified = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds((long)t["modified"]).ToLocalTime();
					toodledoTasks[c.DavName] = t;
					multiCache[c.DavName] = TdIcs(t);
					res.Cards.Add(c);
				}
			}
			return res;
		}

		vCard TdFetch(string davName)
		{
			JObject t = TdFind(davName);
			if (t == null) throw new HTTPException("no such task: " + davName);
			return Parse(TdIcs(t), true);
		}

		static string TdIcs(JObject t)
		{
			int status = (int?)t["status"] ?? 0;
			int priority = (int?)t["priority"] ?? 0;
			string done = UnixIcs(Str(t, "completed"), "yyyyMMdd'T'HHmmss'Z'");
			List<string> cats = Str(t, "tag").Split(',').Select(s => Esc(s.Trim())).Where(s => s != "").ToList();
			if (status > 0 && status < toodledoStatus.Length) cats.Add("☑" + toodledoStatus[status]);
			return TodoIcs("UID:" + StripExtension(TdName(t)), "LAST-MODIFIED:" + UnixIcs(Str(t, "modified"), "yyyyMMdd'T'HHmmss'Z'"),
				"SUMMARY:" + Esc(Str(t, "title")), "DESCRIPTION:" + Esc(Str(t, "note")), "DTSTART;VALUE=DATE:" + UnixIcs(Str(t, "startdate"), "yyyyMMdd"),
				"DUE;VALUE=DATE:" + UnixIcs(Str(t, "duedate"), "yyyyMMdd"), "COMPLETED:" + done, "STATUS:" + (done != "" ? "COMPLETED" : "NOT-STARTED"),
				"CATEGORIES:" + string.Join(",", cats), "PRIORITY:" + (priority >= 2 ? "1" : priority == 1 ? "5" : "9"), "RRULE:" + Str(t, "repeat"));
		}

		// The task JSON of a VTODO; dates are Toodledo's GMT noon of the day.
		static JObject TdJson(vCard card)
		{
			Dictionary<string, string> f = TodoFields(card);
			Func<string, long> unix = name =>
			{
				DateTime d;
				return TodoTime(f, name, out d) ? (long)(d.Date.AddHours(12) - new DateTime(1970, 1, 1)).TotalSeconds : 0;
			};
			List<string> cats = f.ContainsKey("CATEGORIES") ? f["CATEGORIES"].Split(',').Select(s => s.Trim()).ToList() : new List<string>();
			string prio = f.ContainsKey("PRIORITY") ? f["PRIORITY"] : "";
			JObject t = new JObject();
			t["title"] = f.ContainsKey("SUMMARY") ? f["SUMMARY"] : "";
			t["note"] = f.ContainsKey("DESCRIPTION") ? f["DESCRIPTION"] : "";
			t["duedate"] = unix("DUE");
			t["startdate"] = unix("DTSTART");
			t["completed"] = f.ContainsKey("STATUS") && f["STATUS"] == "COMPLETED" ? (unix("COMPLETED") > 0 ? unix("COMPLETED") : (long)(DateTime.UtcNow.Date.AddHours(12) - new DateTime(1970, 1, 1)).TotalSeconds) : 0;
			t["status"] = Math.Max(0, Array.FindIndex(toodledoStatus, s => s != "" && cats.Contains("☑" + s)));
			t["tag"] = string.Join(", ", cats.Where(s => s != "" && !s.StartsWith("☑")));
			t["priority"] = prio != "" && prio != "0" && string.Compare(prio, "5") < 0 ? 2 : prio == "9" ? 0 : 1;
			t["repeat"] = f.ContainsKey("RRULE") ? f["RRULE"] : "";
			return t;
		}

		// One write (add.php, edit.php, delete.php) of one task; the task Toodledo answers with, or
		// null when refused.
		JObject TdWrite(string what, JToken task)
		{
			string body = TdToken + "&tasks=" + Uri.EscapeDataString(new JArray(task).ToString(Formatting.None)) + "&fields=" + toodledoFields;
			Answer a = Send(TdUrl("tasks/" + what + ".php"), "POST", body, "application/x-www-form-urlencoded", null, null);
			JArray reply = a.Ok ? Json(a.Body) as JArray : null;
			JObject t = reply != null && reply.Count > 0 ? reply[0] as JObject : null;
			return t != null && t["errorCode"] == null ? t : null;
		}

		// Lists once per client (a write needs the id of a name); false when the listing failed.
		bool TdListed()
		{
			try
			{
				if (toodledoTasks == null) TdGet();
				return true;
			}
			catch (HTTPException)
			{
				return false;
			}
		}

		// The listed task of a name; null when there is none or the listing failed.
		JObject TdFind(string davName)
		{
			JObject t = null;
			return TdListed() && toodledoTasks.TryGetValue(davName ?? "", out t) ? t : null;
		}

		string TdCtag()
		{
			Answer a = Send(TdUrl("account/get.php?") + TdToken, "GET", null, null, null, null);
			if (a.Status == 401) return "google_auth_error:401";
			JObject acc = a.Ok ? Json(a.Body) as JObject : null;
			return acc != null && acc["lastedit_task"] != null ? Str(acc, "lastedit_task") + "/" + Str(acc, "lastdelete_task") : "";
		}

		string TdETag(string davName)
		{
			JObject t = TdFind(davName);
			return t != null ? Str(t, "modified") : "";
		}

		// The name stays UID.ics: the UID goes into meta.
		string TdAdd(vCard card)
		{
			string uid = card.ContactItem.ContainsKey("UID") ? card.ContactItem["UID"] : "";
			if (uid == "") throw new HTTPException("no UID");
			JObject task = TdJson(card);
			task["meta"] = uid;
			JObject t = TdWrite("add", task);
			if (t == null) throw new HTTPException("Toodledo refused the task");
			addResultEtag = Str(t, "modified");
			if (toodledoTasks != null) toodledoTasks[uid + ".ics"] = t;
			return uid;
		}

		bool TdUpdate(vCard card, string davName)
		{
			JObject old = TdFind(davName);
			if (old == null) return false;
			JObject task = TdJson(card);
			task["id"] = old["id"];
			JObject t = TdWrite("edit", task);
			if (t == null) return false;
			addResultEtag = Str(t, "modified");
			return true;
		}

		bool TdDelete(string davName)
		{
			if (!TdListed()) return false;
			JObject old = TdFind(davName);
			return old == null || TdWrite("delete", Str(old, "id")) != null;
		}
	}
}
