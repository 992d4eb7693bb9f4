// Stand-in for the Toodledo API v3 (api.toodledo.com/3): part of RestServer (see RestServer.cs). One
// task list in memory. Served: tasks/get.php (comp, fields, start, num), tasks/add.php,
// tasks/edit.php, tasks/delete.php (form field tasks, a JSON array) and account/get.php
// (lastedit_task, lastdelete_task). The token comes as the access_token parameter.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace RestServices
{
	public partial class RestServer
	{
		readonly List<JObject> tdTasks = new List<JObject>();
		int tdNextId = 1000;
		long tdLastEdit, tdLastDelete;

		// Seconds since 1970, rising with every change, so that modified tells every edit apart.
		long TdStamp()
		{
			long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
			return Math.Max(now, Math.Max(tdLastEdit, tdLastDelete) + 1);
		}

		static JObject TdError(int code, string text, JToken reference)
		{
			return new JObject { { "errorCode", code }, { "errorDesc", text }, { "ref", reference } };
		}

		Reply Toodledo(Request r)
		{
			if (!Authorized(r))
				return GtReply(401, TdError(2, "Unauthorized", null));
			string call = r.Path.Substring(r.Path.IndexOf("api.toodledo.com/3/") + "api.toodledo.com/3/".Length);
			if (call == "account/get.php")
				return GtReply(200, new JObject { { "userid", "td0" }, { "alias", "stand-in" }, { "lastedit_task", tdLastEdit }, { "lastdelete_task", tdLastDelete } });
			if (call == "tasks/get.php")
				return TdGet(r);
			JArray list;
			try
			{
				list = JArray.Parse(r.Param("tasks"));
			}
			catch (Exception)
			{
				return GtReply(200, TdError(4, "No tasks were given", null));
			}
			string[] fields = r.Param("fields").Split(',');
			JArray answer = new JArray();
			foreach (JToken given in list)
			{
				if (call == "tasks/delete.php")
				{
					JObject gone = tdTasks.FirstOrDefault(t => (string)t["id"] == (string)given);
					if (gone == null)
					{
						answer.Add(TdError(605, "Invalid task ID number", given));
						continue;
					}
					tdTasks.Remove(gone);
					tdLastDelete = TdStamp();
					answer.Add(new JObject { { "id", gone["id"] } });
					continue;
				}
				JObject task = (JObject)given;
				JObject stored;
				if (call == "tasks/add.php")
				{
					if ((string)task["title"] == null || (string)task["title"] == "")
					{
						answer.Add(TdError(601, "Your task must have a title.", task["ref"]));
						continue;
					}
					stored = new JObject { { "id", tdNextId++ }, { "completed", 0 } };
					tdTasks.Add(stored);
				}
				else if (call == "tasks/edit.php")
				{
					stored = tdTasks.FirstOrDefault(t => (string)t["id"] == (string)task["id"]);
					if (stored == null)
					{
						answer.Add(TdError(605, "Invalid task ID number", task["ref"]));
						continue;
					}
				}
				else
					return new Reply(404, "");
				foreach (JProperty p in task.Properties())
				{
					if (p.Name != "id" && p.Name != "modified" && p.Name != "ref")
						stored[p.Name] = p.Value;
				}
				stored["modified"] = tdLastEdit = TdStamp();
				answer.Add(TdFields(stored, fields));
			}
			return GtReply(200, answer);
		}

		// id, title, modified and completed, plus the fields asked for.
		static JObject TdFields(JObject task, string[] fields)
		{
			JObject o = new JObject();
			foreach (JProperty p in task.Properties())
			{
				if (p.Name == "id" || p.Name == "title" || p.Name == "modified" || p.Name == "completed" || fields.Contains(p.Name))
					o[p.Name] = p.Value;
			}
			return o;
		}

		Reply TdGet(Request r)
		{
			int start, num;
			if (!int.TryParse(r.Param("start"), out start))
				start = 0;
			if (!int.TryParse(r.Param("num"), out num) || num < 1 || num > 1000)
				num = 1000;
			string comp = r.Param("comp");
			List<JObject> chosen = tdTasks.Where(t => comp == "" || comp == "-1" || ((long)t["completed"] > 0) == (comp == "1")).ToList();
			string[] fields = r.Param("fields").Split(',');
			List<JObject> page = chosen.Skip(start).Take(num).Select(t => TdFields(t, fields)).ToList();
			JArray answer = new JArray(new JObject { { "num", page.Count }, { "total", chosen.Count } });
			foreach (JObject t in page)
				answer.Add(t);
			return GtReply(200, answer);
		}
	}
}
