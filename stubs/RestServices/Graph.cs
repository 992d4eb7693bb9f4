// Stand-in for Microsoft Graph v1.0 (contacts, calendar events, To Do tasks of "me"): part of RestServer
// (see RestServer.cs). Reached at http://127.0.0.1:PORT/https://graph.microsoft.com/v1.0/me/...; in
// memory, with ids, etags, lastModifiedDateTime and delta rounds (the deltaLink's token counts changes).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RestServices
{
	public partial class RestServer
	{
		/// <summary>One collection: its objects by id and, per id, the number of its last change or removal.</summary>
		class GraphCollection
		{
			public readonly Dictionary<string, JObject> Items = new Dictionary<string, JObject>();
			public readonly Dictionary<string, int> Changed = new Dictionary<string, int>();
			public int Counter;

			/// <summary>Creates or patches (top-level properties replaced) and returns a copy.</summary>
			public JObject Put(string id, JObject patch)
			{
				JObject item;
				if (!Items.TryGetValue(id, out item))
					Items[id] = item = new JObject { { "id", id }, { "createdDateTime", Now() } };
				foreach (JProperty p in patch.Properties())
				{
					if (p.Name != "id" && !p.Name.StartsWith("@"))
						item[p.Name] = p.Value;
				}
				Changed[id] = ++Counter;
				item["@odata.etag"] = "W/\"" + Counter + "\"";
				item["lastModifiedDateTime"] = Now();
				if (item["start"] != null)
					item["type"] = item["recurrence"] is JObject ? "seriesMaster" : "singleInstance";
				return (JObject)item.DeepClone();
			}

			public void Remove(string id)
			{
				Items.Remove(id);
				Changed[id] = ++Counter;
			}

			static string Now()
			{
				return DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture);
			}
		}

		readonly GraphCollection graphContacts = new GraphCollection(), graphEvents = new GraphCollection();
		// To Do: the default list only.
		readonly string graphListId = "AAMk" + Guid.NewGuid().ToString("N") + "AAA=";
		readonly GraphCollection graphTasks = new GraphCollection();

		Reply Graph(Request r)
		{
			if (!Authorized(r))
				return GraphError(401, "InvalidAuthenticationToken");
			int v = r.Path.IndexOf("/v1.0/me/");
			if (v < 0)
				return GraphError(404, "ResourceNotFound");
			string[] seg = r.Path.Substring(v + 9).Trim('/').Split('/');
			// Links are given in the form the request came in.
			string link = BaseUrl.TrimEnd('/') + r.Path;
			GraphCollection c;
			int at;
			if (seg[0] == "contacts") { c = graphContacts; at = 1; }
			else if (seg[0] == "events") { c = graphEvents; at = 1; }
			else if (seg.Length == 2 && seg[0] == "calendarView" && seg[1] == "delta" && r.Method == "GET")
				return GraphDelta(graphEvents, r, link, true);
			else if (seg.Length == 2 && seg[0] == "todo" && seg[1] == "lists" && r.Method == "GET")
				return GraphJson(200, new JObject { { "value", new JArray(new JObject { { "id", graphListId }, { "displayName", "Tasks" }, { "wellknownListName", "defaultList" } }) } });
			else if (seg.Length >= 4 && seg[0] == "todo" && seg[1] == "lists" && seg[2] == graphListId && seg[3] == "tasks") { c = graphTasks; at = 4; }
			else
				return GraphError(404, "ResourceNotFound");

			string id = seg.Length > at ? seg[at] : null;
			if (id == "delta" && r.Method == "GET")
				return GraphDelta(c, r, link, false);
			if (id == null && r.Method == "GET")
				return GraphJson(200, new JObject { { "value", new JArray(c.Items.Values) } });
			if (id == null && r.Method == "POST")
				return GraphJson(201, c.Put("AAMk" + Guid.NewGuid().ToString("N") + "AAA=", GraphBody(r)));
			if (id == null || !c.Items.ContainsKey(id))
				return GraphError(404, "ErrorItemNotFound");
			if (r.Method == "GET")
				return GraphJson(200, c.Items[id]);
			if (r.Method == "PATCH")
				return GraphJson(200, c.Put(id, GraphBody(r)));
			if (r.Method == "DELETE")
			{
				c.Remove(id);
				return new Reply(204, "");
			}
			return GraphError(405, "ErrorInvalidRequest");
		}

		/// <summary>
		/// A delta round: without $deltatoken every object (events: those of the window), else what
		/// changed after it, removals as {"id", "@removed"}; one page, ending in the next deltaLink.
		/// </summary>
		Reply GraphDelta(GraphCollection c, Request r, string link, bool window)
		{
			int since;
			bool first = !int.TryParse(r.Param("$deltatoken"), out since);
			DateTime from = DateTime.MinValue, to = DateTime.MaxValue;
			if (window && !(DateTime.TryParse(r.Param("startDateTime"), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out from)
				&& DateTime.TryParse(r.Param("endDateTime"), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out to)))
				return GraphError(400, "ErrorInvalidParameter");
			JArray value = new JArray();
			foreach (KeyValuePair<string, int> ch in c.Changed)
			{
				if (!first && ch.Value <= since)
					continue;
				JObject item;
				if (c.Items.TryGetValue(ch.Key, out item))
				{
					if (!window || GraphOverlaps(item, from, to))
						value.Add(item);
				}
				else if (!first)
					value.Add(new JObject { { "id", ch.Key }, { "@removed", new JObject { { "reason", "deleted" } } } });
			}
			string query = window ? "startDateTime=" + Uri.EscapeDataString(r.Param("startDateTime")) + "&endDateTime=" + Uri.EscapeDataString(r.Param("endDateTime")) + "&" : "";
			return GraphJson(200, new JObject { { "value", value }, { "@odata.deltaLink", link + "?" + query + "$deltatoken=" + c.Counter } });
		}

		/// <summary>An event, or for a series its whole range, meets the window (zone names other than UTC are read as UTC).</summary>
		static bool GraphOverlaps(JObject e, DateTime from, DateTime to)
		{
			DateTime start, end;
			if (!DateTime.TryParse((string)e.SelectToken("start.dateTime"), CultureInfo.InvariantCulture, DateTimeStyles.None, out start))
				return false;
			if (!DateTime.TryParse((string)e.SelectToken("end.dateTime"), CultureInfo.InvariantCulture, DateTimeStyles.None, out end))
				end = start;
			JObject range = e.SelectToken("recurrence.range") as JObject;
			if (range != null)
				end = (string)range["type"] == "endDate" ? DateTime.Parse((string)range["endDate"], CultureInfo.InvariantCulture).AddDays(1) : DateTime.MaxValue;
			return start < to && end > from;
		}

		static JObject GraphBody(Request r)
		{
			return JsonConvert.DeserializeObject<JObject>(r.Body, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None }) ?? new JObject();
		}

		static Reply GraphJson(int status, JObject o)
		{
			return new Reply(status, o.ToString(Formatting.None));
		}

		static Reply GraphError(int status, string code)
		{
			return GraphJson(status, new JObject { { "error", new JObject { { "code", code }, { "message", code } } } });
		}
	}
}
