// Stand-in for the Google Tasks API v1 (www.googleapis.com/tasks/v1): part of RestServer (see
// RestServer.cs). Task lists in memory; any list id names a list, empty on first use. Served:
// GET users/@me/lists/LIST (the list), GET lists/LIST/tasks (maxResults, pageToken, showCompleted),
// POST lists/LIST/tasks, GET/PUT/PATCH/DELETE lists/LIST/tasks/ID. Every change gives the task and
// its list a new etag.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RestServices
{
	public partial class RestServer
	{
		class GtList
		{
			public int Version;
			public string Updated = GtNow();
			public List<JObject> Tasks = new List<JObject>();
			public string ETag { get { return "\"list-" + Version + "\""; } }
		}

		readonly Dictionary<string, GtList> gtLists = new Dictionary<string, GtList>();
		int gtCounter;

		static string GtNow()
		{
			return DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'");
		}

		static Reply GtReply(int status, JToken body)
		{
			return new Reply(status, body.ToString(Formatting.None));
		}

		static JObject GtRead(string body)
		{
			using (JsonTextReader r = new JsonTextReader(new System.IO.StringReader(body)) { DateParseHandling = DateParseHandling.None })
				return JObject.Load(r);
		}

		Reply GoogleTasks(Request r)
		{
			if (!Authorized(r))
				return new Reply(401, "{\"error\":{\"code\":401,\"message\":\"Invalid Credentials\"}}");
			string rest = r.Path.Substring(r.Path.IndexOf("/tasks/v1/") + "/tasks/v1/".Length).TrimEnd('/');
			Match m = Regex.Match(rest, "^users/@me/lists/([^/]+)$");
			if (m.Success && r.Method == "GET")
			{
				GtList l = GtListOf(m.Groups[1].Value);
				// Here the list's title is its id; in Google Tasks, the title is the one the list
				// was given.
				return GtReply(200, new JObject { { "kind", "tasks#taskList" }, { "id", m.Groups[1].Value }, { "etag", l.ETag }, { "title", m.Groups[1].Value }, { "updated", l.Updated } });
			}
			m = Regex.Match(rest, "^lists/([^/]+)/tasks(?:/([^/]+))?$");
			if (!m.Success)
				return new Reply(404, "{\"error\":{\"code\":404,\"message\":\"Not Found\"}}");
			GtList list = GtListOf(m.Groups[1].Value);
			if (!m.Groups[2].Success)
			{
				if (r.Method == "GET")
					return GtPage(list, r);
				if (r.Method != "POST")
					return new Reply(405, "");
				JObject task = GtRead(r.Body);
				task["kind"] = "tasks#task";
				task["id"] = "T" + (++gtCounter) + Guid.NewGuid().ToString("N").Substring(0, 8);
				list.Tasks.Add(task);
				GtTouch(list, task);
				return GtReply(200, task);
			}
			JObject found = list.Tasks.FirstOrDefault(t => (string)t["id"] == m.Groups[2].Value);
			if (found == null)
				return new Reply(404, "{\"error\":{\"code\":404,\"message\":\"Not Found\"}}");
			if (r.Method == "GET")
				return GtReply(200, found);
			if (r.Method == "DELETE")
			{
				// A deleted task is removed for good here; Google Tasks marks it deleted, and
				// showDeleted can still list it.
				list.Tasks.Remove(found);
				GtTouch(list, null);
				return new Reply(204, "");
			}
			if (r.Method != "PUT" && r.Method != "PATCH")
				return new Reply(405, "");
			JObject changes = GtRead(r.Body);
			// PUT replaces the task's fields, PATCH changes the ones it names.
			if (r.Method == "PUT")
			{
				foreach (string name in found.Properties().Select(p => p.Name).ToList())
				{
					if (name != "id" && name != "kind")
						found.Remove(name);
				}
			}
			foreach (JProperty p in changes.Properties())
			{
				if (p.Name != "id" && p.Name != "etag" && p.Name != "updated")
					found[p.Name] = p.Value;
			}
			GtTouch(list, found);
			return GtReply(200, found);
		}

		GtList GtListOf(string id)
		{
			GtList l;
			if (!gtLists.TryGetValue(id, out l))
				gtLists[id] = l = new GtList();
			return l;
		}

		// A change: new etags, the time, and completed set or cleared with the status.
		void GtTouch(GtList list, JObject task)
		{
			list.Version++;
			list.Updated = GtNow();
			if (task == null)
				return;
			task["etag"] = "\"task-" + list.Version + "\"";
			task["updated"] = list.Updated;
			if ((string)task["status"] != "completed")
			{
				task["status"] = "needsAction";
				task.Remove("completed");
			}
			else if (task["completed"] == null)
				task["completed"] = list.Updated;
		}

		Reply GtPage(GtList list, Request r)
		{
			int start, size;
			if (!int.TryParse(r.Param("pageToken"), out start))
				start = 0;
			if (!int.TryParse(r.Param("maxResults"), out size) || size < 1 || size > 100)
				size = 20;
			List<JObject> shown = list.Tasks.Where(t => r.Param("showCompleted") != "false" || (string)t["status"] != "completed").ToList();
			JObject page = new JObject { { "kind", "tasks#tasks" }, { "etag", list.ETag }, { "items", new JArray(shown.Skip(start).Take(size)) } };
			if (start + size < shown.Count)
				page["nextPageToken"] = (start + size).ToString();
			return GtReply(200, page);
		}
	}
}
