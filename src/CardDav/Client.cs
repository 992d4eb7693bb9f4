/*
 * Sends HTTP requests for one collection URL and hands each public call (Get, Fetch,
 * GetVCardMulti, GetCTAG, GetRemoteETag, Add, Update, Delete) to the handler that matches the URL.
 * Webcal feeds, Graph, Google Tasks and Toodledo go to their own methods. Any other REST URL is
 * refused, and the rest is plain WebDAV, built as XML and read back from multistatus replies.
 * Every request goes through Send, which never throws and reports failures as Status 0 or as a
 * non-2xx status. A two-step fetch has a set order: calls in TwoStepGetMode 1 fill pendingNames,
 * GetVCardMulti fills multiCache, and calls in mode 2 read from it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using CardDav.Card;
using CardDav.Response;

namespace CardDav
{
	/// <summary>
	/// WebDAV client (CardDAV, CalDAV) for one collection URL. Every request carries the current
	/// username/password: Basic authentication, or the username as a Bearer token for the OAuth
	/// services (Google, Microsoft). Microsoft Graph, Google Tasks and Toodledo are spoken in
	/// Client.Graph.cs, Client.GoogleTasks.cs and Client.Toodledo.cs, webcal:// feeds in Client.Webcal.cs.
	/// Live and Google Calendar v3 are not spoken: their listings and writes fail as a failed
	/// request does, and GetCTAG only probes the sign-in.
	/// </summary>
	public partial class Client
	{
		/// <summary>
		/// Also serves as the Bearer token for OAuth URLs and as Toodledo's access_token (see
		/// AuthHeader).
		/// </summary>
		public string username = "";
		string password = "";
		/// <summary>
		/// Fixed at construction; every dispatch below tests this value, so one Client serves one
		/// service kind.
		/// </summary>
		string url = "";

		// 0 = CardDAV (.vcf, vCard), 1 = CalDAV (.ics, iCalendar).
		public int clientMode = 0;
		// Listing filter for CalDAV: 1 = VEVENT, 2 = VTODO, 0 = none.
		public int davmode = 0;
		public int profileid = 0;
		public Dictionary<string, string> emailAccountsInOutlook = new Dictionary<string, string>();
		public int adjustedCalBackwardSyncRange = 20;
		public int adjustedCalForwardSyncRange = 180;
		public bool fullFetch = false;
		// The sync token returned by the last Get(token); "" when there is none.
		public string detectedSyncToken = "";
		// The ETag returned by the last Add or Update; "" when the server sent none.
		public string addResultEtag = "";
		// 0 = GetVCard/GetVCalendar fetch at once; 1 = they only register the name for
		// GetVCardMulti; 2 = they return what GetVCardMulti fetched, or null.
		public int TwoStepGetMode = 0;
		public bool tooManyGoogleAppointments = false;

		/// <summary>
		/// Names registered by Fetch in TwoStepGetMode 1, with no duplicates; GetVCardMulti drains
		/// it.
		/// </summary>
		List<string> pendingNames = new List<string>();
		/// <summary>
		/// Object text by DavName, read by Fetch in TwoStepGetMode 2; filled by GetVCardMulti,
		/// WebcalMulti and the Google Tasks and Toodledo listings.
		/// </summary>
		Dictionary<string, string> multiCache = new Dictionary<string, string>();

		/// <summary>
		/// D carries the WebDAV properties, CS the getctag property, CAL and CARD the query and
		/// multiget reports.
		/// </summary>
		static readonly XNamespace D = "DAV:";
		static readonly XNamespace CS = "http://calendarserver.org/ns/";
		static readonly XNamespace CAL = "urn:ietf:params:xml:ns:caldav";
		static readonly XNamespace CARD = "urn:ietf:params:xml:ns:carddav";
		const string xmlType = "application/xml; charset=utf-8";

		public Client(string url, string username, string password)
		{
			// Null arguments become "" so the later ToLowerInvariant, EndsWith and IndexOf calls
			// on these fields cannot throw.
			this.url = url ?? "";
			this.username = username ?? "";
			this.password = password ?? "";
		}

		// ---- server kinds --------------------------------------------------------------

		public bool isGMX(string url)
		{
			string u = (url ?? "").ToLowerInvariant();
			return u.Contains("caldav.gmx.") || u.Contains("carddav.gmx.");
		}

		public bool isGoogleTaskAPI(string url)
		{
			string u = (url ?? "").ToLowerInvariant();
			return (u.Contains(".googleapis.com") || u.Contains(".google.com")) && u.Contains("/tasks/v1/users/");
		}

		public bool isToodledo(string url)
		{
			return (url ?? "").ToLowerInvariant().Contains("api.toodledo.com");
		}

		public bool isKerio(string url)
		{
			return (url ?? "").ToLowerInvariant().Contains("kerio");
		}

		public bool isMultiGetAllowed(string url)
		{
			string u = (url ?? "").ToLowerInvariant();
			// Graph and Live URLs answer false; every other URL answers true.
			return !(IsGraph(u) || u.Contains("apis.live.net"));
		}

		static bool IsGraph(string u)
		{
			u = u.ToLowerInvariant();
			// Lowercases itself because static callers such as IsRest pass the URL unchanged.
			return u.Contains("graph.microsoft.") || u.Contains("microsoftgraph.chinacloudapi.cn") || u.Contains("login.microsoftonline.com/common");
		}

		static bool IsGoogle(string u)
		{
			u = u.ToLowerInvariant();
			return u.Contains(".google.com") || u.Contains(".googleapis.com") || u.Contains("googleusercontent.com");
		}

		bool IsOAuth(string u)
		{
			// Toodledo counts as OAuth here, but AuthHeader handles it before the Bearer rule.
			return IsGoogle(u) || IsGraph(u) || u.ToLowerInvariant().Contains("apis.live.net") || isToodledo(u);
		}

		// Services that speak JSON instead of WebDAV.
		bool IsRest(string u)
		{
			// Also matches Live and Google Calendar v3 ("/calendar/v3/"), for which this class has
			// no handler; RefuseRest turns those into HTTPException.
			return IsGraph(u) || u.ToLowerInvariant().Contains("apis.live.net") || isGoogleTaskAPI(u) || isToodledo(u) || u.ToLowerInvariant().Contains("/calendar/v3/");
		}

		void RefuseRest()
		{
			// Each caller places this after its own dispatches, so only REST URLs without a
			// handler reach the throw.
			if (IsRest(url)) throw new HTTPException("REST service not supported by this client: " + url);
		}

		// ---- HTTP ----------------------------------------------------------------------

		class Answer
		{
			/// <summary>
			/// 0 means no HTTP answer at all (network failure, unknown scheme, bad URI); Error then
			/// holds the message.
			/// </summary>
			public int Status;
			public string Body = "";
			public WebHeaderCollection Headers = new WebHeaderCollection();
			public string Error = "";
			/// <summary>
			/// A 412 whose body starts "Precondition Failed\n..." gives "412 Precondition Failed".
			/// </summary>
			public string Text { get { return Status == 0 ? Error : Status + " " + Body.Split('\n')[0]; } }
			/// <summary>
			/// 207 Multi-Status counts as Ok too, which is why the DAV callers test for 207
			/// explicitly.
			/// </summary>
			public bool Ok { get { return Status >= 200 && Status < 300; } }
		}

		string AuthHeader(string target)
		{
			// Toodledo takes its token as the access_token parameter; its token endpoint wants Basic.
			if (isToodledo(target) && !target.Contains("/account/token.php")) return "";
			// An OAuth URL with an empty username sends no header at all rather than an empty
			// Bearer.
			if (IsOAuth(target) && !isToodledo(target)) return username != "" ? "Bearer " + username : "";
			if (username == "" && password == "") return "";
			// Username "a" and password "b" give "Basic YTpi", the Base64 of "a:b" in UTF-8.
			return "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(username + ":" + password));
		}

		Answer Send(string target, string method, string body, string contentType, string depth, Dictionary<string, string> headers)
		{
			Answer a = new Answer();
			try
			{
				HttpWebRequest req = (HttpWebRequest)WebRequest.Create(target);
				req.Method = method;
				// Only GET follows redirects; for PUT, REPORT and the others, a redirect reaches
				// the caller as a non-2xx status.
				req.AllowAutoRedirect = method == "GET";
				// Sends the body at once instead of waiting for a 100 Continue reply.
				req.ServicePoint.Expect100Continue = false;
				req.UserAgent = "ZalraZo CardDav";
				string auth = AuthHeader(target);
				if (auth != "") req.Headers[HttpRequestHeader.Authorization] = auth;
				if (depth != null) req.Headers["Depth"] = depth;
				if (headers != null)
				{
					foreach (KeyValuePair<string, string> h in headers)
					{
						// Accept must go through the property because the Headers indexer rejects
						// that restricted header; a Content-Type entry replaces the contentType
						// argument.
						if (h.Key.Equals("Accept", StringComparison.OrdinalIgnoreCase)) req.Accept = h.Value;
						else if (h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) contentType = h.Value;
						else req.Headers[h.Key] = h.Value;
					}
				}
				if (body != null)
				{
					// No byte-order mark, and ContentLength counts bytes, not characters (an "ä"
					// counts 2).
					byte[] data = new UTF8Encoding(false).GetBytes(body);
					if (contentType != null) req.ContentType = contentType;
					req.ContentLength = data.Length;
					using (Stream s = req.GetRequestStream()) s.Write(data, 0, data.Length);
				}
				using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse()) Read(resp, a);
			}
			catch (WebException ex)
			{
				// HttpWebRequest throws WebException for 4xx and 5xx with the response attached.
				// Reading it fills Status and Body as a success would, so callers test Status and
				// never catch.
				HttpWebResponse resp = ex.Response as HttpWebResponse;
				if (resp != null) { using (resp) Read(resp, a); }
				else { a.Error = ex.Message; }
			}
			catch (Exception ex)
			{
				// Any other exception (malformed URI, unsupported scheme) also ends as Status 0,
				// so Send itself never throws.
				a.Error = ex.Message;
			}
			return a;
		}

		static void Read(HttpWebResponse resp, Answer a)
		{
			a.Status = (int)resp.StatusCode;
			a.Headers = resp.Headers;
			// The body is always decoded as UTF-8, whatever charset the response declares.
			using (StreamReader r = new StreamReader(resp.GetResponseStream(), Encoding.UTF8)) a.Body = r.ReadToEnd();
		}

		string CollectionUrl()
		{
			// Without the trailing slash, a name would replace the collection's last segment
			// instead of being appended.
			return url.EndsWith("/") ? url : url + "/";
		}

		// The name is decoded first, so both "a:b.vcf" and "a%3Ab.vcf" address the same resource.
		string ResourceUrl(string davName)
		{
			// Example: "a%3Ab.vcf" unescapes to "a:b.vcf" and escapes back to "a%3Ab.vcf"; a "/"
			// inside a name becomes %2F and stays one segment.
			return CollectionUrl() + Uri.EscapeDataString(Uri.UnescapeDataString(davName ?? ""));
		}

		string Extension { get { return clientMode == 1 ? ".ics" : ".vcf"; } }

		string ObjectType { get { return clientMode == 1 ? "text/calendar; charset=utf-8" : "text/vcard; charset=utf-8"; } }

		static string NameOf(string href)
		{
			string h = href.Trim().TrimEnd('/');
			// An href "/dav/cal/ev%201.ics/" loses its trailing slash and yields "ev 1.ics".
			return Uri.UnescapeDataString(h.Substring(h.LastIndexOf('/') + 1));
		}

		static string StripExtension(string name)
		{
			string n = name.ToLowerInvariant();
			// Compares case-insensitively but keeps the original case: "Abc.ICS" gives "Abc".
			// Other names, such as "x.txt", come back unchanged.
			return n.EndsWith(".vcf") || n.EndsWith(".ics") ? name.Substring(0, name.Length - 4) : name;
		}

		// ---- multistatus ---------------------------------------------------------------

		class DavEntry
		{
			public string Href = "";
			/// <summary>
			/// Stays 200 when the response has no status element, as a normal propstat response
			/// does not.
			/// </summary>
			public int Status = 200;
			public bool IsCollection;
			public Dictionary<string, string> Props = new Dictionary<string, string>();
			public string Prop(string name) { return Props.ContainsKey(name) ? Props[name] : ""; }
		}

		static int StatusOf(XElement status)
		{
			if (status == null) return 200;
			// "HTTP/1.1 404 Not Found" splits into three parts and yields 404; a missing or
			// unparsable line counts as 200.
			string[] parts = status.Value.Trim().Split(' ');
			int code;
			return parts.Length > 1 && int.TryParse(parts[1], out code) ? code : 200;
		}

		static List<DavEntry> ParseMultistatus(string xml, out string syncToken)
		{
			List<DavEntry> list = new List<DavEntry>();
			// Malformed XML makes XDocument.Parse throw XmlException, which no caller here
			// catches.
			XDocument doc = XDocument.Parse(xml);
			// Only sync-collection replies put a sync-token at the root; otherwise the token is
			// "".
			XElement token = doc.Root.Element(D + "sync-token");
			syncToken = token != null ? token.Value.Trim() : "";
			foreach (XElement resp in doc.Root.Elements(D + "response"))
			{
				DavEntry e = new DavEntry();
				XElement href = resp.Element(D + "href");
				if (href == null) continue;
				e.Href = href.Value.Trim();
				e.Status = StatusOf(resp.Element(D + "status"));
				foreach (XElement ps in resp.Elements(D + "propstat"))
				{
					// Non-2xx propstats are skipped, so a property the server lacks reads as ""
					// through Prop.
					if (StatusOf(ps.Element(D + "status")) / 100 != 2) continue;
					XElement prop = ps.Element(D + "prop");
					if (prop == null) continue;
					foreach (XElement p in prop.Elements())
					{
						// Keyed by local name only, so getctag from CS and getetag from D are both
						// found by bare name; a later propstat with the same name overwrites an
						// earlier one.
						e.Props[p.Name.LocalName] = p.Value;
						if (p.Name == D + "resourcetype" && p.Element(D + "collection") != null) e.IsCollection = true;
					}
				}
				list.Add(e);
			}
			return list;
		}

		static string PropfindBody(params XName[] props)
		{
			// Properties in other namespaces (CS getctag) get their own namespace declaration when
			// serialized.
			return new XDocument(new XElement(D + "propfind", new XAttribute(XNamespace.Xmlns + "d", D.NamespaceName),
				new XElement(D + "prop", props.Select(p => new XElement(p))))).ToString();
		}

		static CardElement ElementOf(DavEntry e)
		{
			CardElement c = new CardElement();
			c.DavName = NameOf(e.Href);
			c.Id = StripExtension(c.DavName);
			c.eTag = e.Prop("getetag");
			DateTime m;
			// Modified keeps its default when getlastmodified is missing or unparsable.
			if (DateTime.TryParse(e.Prop("getlastmodified"), System.Globalization.CultureInfo.InvariantCulture,
				System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal, out m)) c.Modified = m;
			// A member removed since a sync token comes back with status 404 and is passed on as
			// deleted.
			c.deletedItem = e.Status == 404;
			return c;
		}

		// ---- DAV operations ------------------------------------------------------------

		/// <summary>
		/// "" lists the collection (PROPFIND, or a calendar-query filtered by davmode); a token asks
		/// for the changes since it (sync-collection) and leaves the new token in detectedSyncToken.
		/// A refused token gives an empty answer and detectedSyncToken "" (error_msg
		/// "google_error" for Google); a refused listing throws HTTPException.
		/// </summary>
		public CardDavResponse Get(string syncToken)
		{
			CardDavResponse res = new CardDavResponse();
			// Cleared first, so a failed or non-token listing never leaves an old token behind.
			detectedSyncToken = "";
			// Webcal is tested before the REST checks; a feed URL matches none of them anyway.
			if (IsWebcal(url)) return WebcalGet();
			if (IsGraph(url)) return GraphGet(syncToken);
			if (isGoogleTaskAPI(url)) return GTasksGet();
			if (isToodledo(url)) return TdGet();
			RefuseRest();
			string token;
			if (!string.IsNullOrEmpty(syncToken))
			{
				string body = new XDocument(new XElement(D + "sync-collection", new XAttribute(XNamespace.Xmlns + "d", D.NamespaceName),
					new XElement(D + "sync-token", syncToken), new XElement(D + "sync-level", "1"),
					new XElement(D + "prop", new XElement(D + "getetag"), new XElement(D + "getlastmodified")))).ToString();
				// A sync-collection REPORT with no Depth header.
				Answer s = Send(CollectionUrl(), "REPORT", body, xmlType, null, null);
				if (s.Status != 207)
				{
					// Any non-207 (a stale token usually gives 403 or 410) returns an empty answer
					// instead of throwing; only Google gets the marker.
					if (IsGoogle(url) && (s.Status == 403 || s.Status == 410)) res.error_msg = "google_error";
					return res;
				}
				foreach (DavEntry e in ParseMultistatus(s.Body, out token))
				{
					// Unlike the full listing below, non-2xx entries are kept here, so deletions
					// reach the caller.
					if (!e.IsCollection && !e.Href.EndsWith("/")) res.Cards.Add(ElementOf(e));
				}
				detectedSyncToken = token;
				return res;
			}

			Answer a;
			if (clientMode == 1)
			{
				XElement filter = new XElement(CAL + "comp-filter", new XAttribute("name", "VCALENDAR"));
				// davmode 2 nests a VTODO filter inside VCALENDAR; davmode 0 filters on VCALENDAR
				// alone and lists everything.
				if (davmode == 1 || davmode == 2) filter.Add(new XElement(CAL + "comp-filter", new XAttribute("name", davmode == 1 ? "VEVENT" : "VTODO")));
				string body = new XDocument(new XElement(CAL + "calendar-query", new XAttribute(XNamespace.Xmlns + "d", D.NamespaceName),
					new XAttribute(XNamespace.Xmlns + "c", CAL.NamespaceName),
					new XElement(D + "prop", new XElement(D + "getetag"), new XElement(D + "getlastmodified")),
					new XElement(CAL + "filter", filter))).ToString();
				a = Send(CollectionUrl(), "REPORT", body, xmlType, "1", null);
			}
			else
			{
				// resourcetype is requested so the collection's own entry can be recognised and
				// dropped.
				a = Send(CollectionUrl(), "PROPFIND", PropfindBody(D + "getetag", D + "getlastmodified", D + "resourcetype"), xmlType, "1", null);
			}
			if (a.Status != 207) throw new HTTPException(a.Text);
			foreach (DavEntry e in ParseMultistatus(a.Body, out token))
			{
				// The full listing keeps only 2xx members that are not collections.
				if (!e.IsCollection && !e.Href.EndsWith("/") && e.Status / 100 == 2) res.Cards.Add(ElementOf(e));
			}
			return res;
		}

		public vCard GetVCard(string davName)
		{
			return Fetch(davName, false);
		}

		public vCard GetVCalendar(string davName)
		{
			return Fetch(davName, true);
		}

		vCard Fetch(string davName, bool ics)
		{
			if (TwoStepGetMode == 1)
			{
				// Returns null on purpose: the object only arrives after GetVCardMulti and a
				// second call in mode 2.
				if (!pendingNames.Contains(davName)) pendingNames.Add(davName);
				return null;
			}
			if (TwoStepGetMode == 2)
			{
				string cached;
				// A name the multiget did not return gives null, not an exception.
				return multiCache.TryGetValue(davName, out cached) ? Parse(cached, ics) : null;
			}
			if (IsWebcal(url)) return WebcalObject(davName, ics);
			if (IsGraph(url)) return GraphFetch(davName, ics);
			if (isGoogleTaskAPI(url)) return GTaskFetch(davName);
			if (isToodledo(url)) return TdFetch(davName);
			// Reached only by WebDAV URLs; the unhandled REST kinds throw here.
			RefuseRest();
			Answer a = Send(ResourceUrl(davName), "GET", null, null, null, null);
			if (!a.Ok) throw new HTTPException(a.Text);
			return Parse(a.Body, ics);
		}

		static vCard Parse(string text, bool ics)
		{
			vCard card = new vCard();
			if (ics) card.ParseIcsFromString(text);
			else card.ParseFromString(text);
			return card;
		}

		/// <summary>Fetches the names registered in TwoStepGetMode 1 with addressbook-multiget or calendar-multiget.</summary>
		public void GetVCardMulti()
		{
			// Google Tasks and Toodledo listings fill multiCache themselves, so their pending
			// names are just dropped.
			if (IsRest(url)) { pendingNames.Clear(); return; }
			if (IsWebcal(url)) { WebcalMulti(); return; }
			string basePath = new Uri(CollectionUrl()).AbsolutePath;
			// Batches of 100: 250 names make three REPORTs, covering 0-99, 100-199 and 200-249.
			for (int i = 0; i < pendingNames.Count; i += 100)
			{
				XNamespace ns = clientMode == 1 ? CAL : CARD;
				XElement report = new XElement(ns + (clientMode == 1 ? "calendar-multiget" : "addressbook-multiget"),
					new XAttribute(XNamespace.Xmlns + "d", D.NamespaceName), new XAttribute(XNamespace.Xmlns + "c", ns.NamespaceName),
					new XElement(D + "prop", new XElement(D + "getetag"), new XElement(ns + (clientMode == 1 ? "calendar-data" : "address-data"))));
				foreach (string name in pendingNames.Skip(i).Take(100))
				{
					report.Add(new XElement(D + "href", basePath + Uri.EscapeDataString(Uri.UnescapeDataString(name))));
				}
				Answer a = Send(CollectionUrl(), "REPORT", new XDocument(report).ToString(), xmlType, "1", null);
				// A refused batch is skipped silently; its names get no cache entry, so mode 2
				// returns null for them.
				if (a.Status != 207) continue;
				string token;
				foreach (DavEntry e in ParseMultistatus(a.Body, out token))
				{
					string data = e.Prop(clientMode == 1 ? "calendar-data" : "address-data");
					// Keyed by the decoded last path segment, the same form NameOf gives the
					// listing.
					if (data != "") multiCache[NameOf(e.Href)] = data;
				}
			}
			// Cleared even after failed batches, so nothing is retried.
			pendingNames.Clear();
		}

		/// <summary>
		/// The collection's CTAG (the sync token where there is no CTAG), "" on failure, or
		/// "google_auth_error:401" when an OAuth service refuses the token. The sync token goes to
		/// syncToken when the server has one.
		/// </summary>
		public string GetCTAG(ref string syncToken)
		{
			if (IsWebcal(url)) return WebcalCTAG();
			if (isGoogleTaskAPI(url)) return GTasksCtag();
			if (isToodledo(url)) return TdCtag();
			if (IsRest(url))
			{
				// For the other REST kinds, the GET only detects a refused token; any other result
				// gives "".
				Answer probe = Send(url, "GET", null, null, null, null);
				return probe.Status == 401 ? "google_auth_error:401" : "";
			}
			// Depth 0 asks about the collection itself, not its members.
			Answer a = Send(CollectionUrl(), "PROPFIND", PropfindBody(CS + "getctag", D + "sync-token"), xmlType, "0", null);
			// A 401 is reported specially only for OAuth URLs; for Basic authentication it is just
			// "".
			if (a.Status == 401 && IsOAuth(url)) return "google_auth_error:401";
			if (a.Status != 207) return "";
			string token;
			DavEntry e = ParseMultistatus(a.Body, out token).FirstOrDefault();
			if (e == null) return "";
			string st = e.Prop("sync-token");
			if (st != "") syncToken = st;
			// A server with sync-token "abc" and no getctag returns "abc" and also sets syncToken
			// to "abc".
			return e.Prop("getctag") != "" ? e.Prop("getctag") : st;
		}

		public string GetRemoteETag(string davName)
		{
			if (IsGraph(url)) return GraphETag(davName);
			if (isGoogleTaskAPI(url)) return GTaskETag(davName);
			if (isToodledo(url)) return TdETag(davName);
			// Live and Calendar v3 have no ETag lookup.
			if (IsRest(url)) return "";
			Answer a = Send(ResourceUrl(davName), "PROPFIND", PropfindBody(D + "getetag"), xmlType, "0", null);
			if (a.Status != 207) return "";
			string token;
			DavEntry e = ParseMultistatus(a.Body, out token).FirstOrDefault();
			return e != null ? e.Prop("getetag") : "";
		}

		/// <summary>
		/// PUTs vCardSource as UID + .vcf/.ics (If-None-Match: *) and returns the name without its
		/// extension: the UID, or the name the server gave in a Location header. Throws
		/// HTTPException when refused.
		/// </summary>
		public string Add(vCard card)
		{
			// Reset first, so a failed Add never leaves the previous ETag.
			addResultEtag = "";
			if (IsGraph(url)) return GraphAdd(card);
			if (isGoogleTaskAPI(url)) return GTaskAdd(card);
			if (isToodledo(url)) return TdAdd(card);
			RefuseRest();
			string uid = card.ContactItem.ContainsKey("UID") ? card.ContactItem["UID"] : "";
			if (uid == "") throw new HTTPException("no UID");
			Dictionary<string, string> h = new Dictionary<string, string> { { "If-None-Match", "*" } };
			// In CalDAV mode, UID "abc" is PUT as "abc.ics"; If-None-Match: * makes the server
			// refuse (typically 412) when that resource already exists, so Add never overwrites.
			Answer a = Send(ResourceUrl(uid + Extension), "PUT", card.vCardSource, ObjectType, null, h);
			if (!a.Ok) throw new HTTPException(a.Text);
			// Some servers send no ETag on PUT; then the caller gets "".
			addResultEtag = a.Headers["ETag"] ?? "";
			string location = a.Headers["Location"];
			// A Location ending in "/xyz.vcf" returns "xyz".
			return string.IsNullOrEmpty(location) ? uid : StripExtension(NameOf(location));
		}

		/// <summary>PUTs vCardSource over davName, with If-Match when an ETag is given; false when refused.</summary>
		public bool Update(vCard card, string davName, string etag)
		{
			addResultEtag = "";
			if (IsGraph(url)) return GraphUpdate(card, davName);
			if (isGoogleTaskAPI(url)) return GTaskUpdate(card, davName);
			if (isToodledo(url)) return TdUpdate(card, davName);
			if (IsRest(url)) return false;
			Dictionary<string, string> h = new Dictionary<string, string>();
			// Without an ETag the PUT overwrites unconditionally; with one, a server-side change
			// makes the PUT fail and Update return false.
			if (!string.IsNullOrEmpty(etag)) h["If-Match"] = etag;
			Answer a = Send(ResourceUrl(davName), "PUT", card.vCardSource, ObjectType, null, h);
			if (!a.Ok) return false;
			addResultEtag = a.Headers["ETag"] ?? "";
			return true;
		}

		/// <summary>DELETE; true when the resource is gone (2xx or 404).</summary>
		public bool Delete(string davName)
		{
			if (IsGraph(url)) return GraphDelete(davName);
			if (isGoogleTaskAPI(url)) return GTaskDelete(davName);
			if (isToodledo(url)) return TdDelete(davName);
			// Live and Calendar v3 cannot delete here.
			if (IsRest(url)) return false;
			Answer a = Send(ResourceUrl(davName), "DELETE", null, null, null, null);
			// A 404 counts as success, so deleting the same name twice succeeds both times.
			return a.Ok || a.Status == 404;
		}

		/// <summary>
		/// A plain request. Returns "status" ("200" for 200 and 201, "NoContent" for 204, else the
		/// number; "0" when there was no answer) and "response" (the body, or the network error).
		/// Never throws for HTTP errors.
		/// </summary>
		public Dictionary<string, string> Query(string url, string method, string body, string contentType, Dictionary<string, string> headers, string accept)
		{
			if (accept != null)
			{
				// Copies the dictionary, so the caller's headers are not changed; Send moves
				// Accept onto the request property.
				headers = headers != null ? new Dictionary<string, string>(headers) : new Dictionary<string, string>();
				headers["Accept"] = accept;
			}
			Answer a = Send(url, method, body, contentType, null, headers);
			// 201 maps to "200", 204 to "NoContent", 404 to "404", and no answer to "0".
			string status = a.Status == 200 || a.Status == 201 ? "200" : a.Status == 204 ? "NoContent" : a.Status.ToString();
			return new Dictionary<string, string> { { "status", status }, { "response", a.Status == 0 ? a.Error : a.Body } };
		}

		/// <summary>
		/// Splits a VCALENDAR into one element per VEVENT; each vcalcontent is a whole VCALENDAR
		/// (the calendar's own lines and VTIMEZONEs repeated) holding that VEVENT alone.
		/// </summary>
		public CardDavResponse SimplifyResponseMultiVevent(string ics)
		{
			// Walks the lines once while tracking nesting depth. head collects the VCALENDAR's own
			// property lines plus whole VTIMEZONE blocks. Each VEVENT, with any nested components,
			// becomes its own line list. Other top-level components such as VTODO are dropped.
			CardDavResponse res = new CardDavResponse();
			StringBuilder head = new StringBuilder();
			List<List<vCard.Line>> events = new List<List<vCard.Line>>();
			List<vCard.Line> current = null;
			int depth = 0;
			bool inTimezone = false;
			foreach (vCard.Line l in vCard.ReadLines(ics))
			{
				bool begin = l.Name == "BEGIN", end = l.Name == "END";
				string comp = l.Value.Trim().ToUpperInvariant();
				if (begin) depth++;
				// Depth is already 2 after this BEGIN is counted, so only top-level VEVENTs start
				// a new list.
				if (depth == 2 && begin && comp == "VEVENT") { current = new List<vCard.Line>(); events.Add(current); }
				if (depth == 2 && begin && comp == "VTIMEZONE") inTimezone = true;
				if (current != null) current.Add(l);
				else if (depth >= 1 && !(depth == 1 && (begin || end)) && (depth == 1 || inTimezone)) head.Append(l.Raw).Append("\r\n");
				if (end)
				{
					// Runs after the line was stored, so END:VEVENT and END:VTIMEZONE are kept in
					// their blocks.
					if (depth == 2) { current = null; inTimezone = false; }
					depth--;
				}
			}
			foreach (List<vCard.Line> ev in events)
			{
				CardElement c = new CardElement();
				StringBuilder sb = new StringBuilder("BEGIN:VCALENDAR\r\n").Append(head);
				foreach (vCard.Line l in ev) sb.Append(l.Raw).Append("\r\n");
				c.vcalcontent = sb.Append("END:VCALENDAR\r\n").ToString();
				TimeSpan? duration = null;
				bool hasEnd = false;
				int level = 0;
				foreach (vCard.Line l in ev)
				{
					if (l.Name == "BEGIN") level++;
					if (l.Name == "END") level--;
					// Level 1 is the VEVENT's own lines, so a VALARM's lines cannot set the
					// event's times.
					if (level != 1) continue;
					if (l.Name == "RECURRENCE-ID")
					{
						c.RecurrenceTZID = l.Param("TZID");
						// Only RECURRENCE-ID is converted from its TZID; DTSTART and DTEND keep
						// wall-clock time.
						c.RecurrenceId = LocalTimeOf(l, true);
					}
					else if (l.Name == "DTSTART") c.DTSTART = LocalTimeOf(l, false);
					else if (l.Name == "DTEND") { c.DTEND = LocalTimeOf(l, false); hasEnd = true; }
					else if (l.Name == "DURATION") duration = vCard.ParseDuration(l.Value);
				}
				// DTSTART 10:00 with DURATION PT1H30M gives DTEND 11:30; with neither DTEND nor
				// DURATION, DTEND equals DTSTART.
				if (!hasEnd) c.DTEND = duration.HasValue ? c.DTSTART.Add(duration.Value) : c.DTSTART;
				res.Cards.Add(c);
			}
			return res;
		}

		// UTC times become local time; a TZID time is converted to local time only when asked
		// (RECURRENCE-ID) and the zone is known, else it stays wall-clock time.
		static DateTime LocalTimeOf(vCard.Line l, bool convertZone)
		{
			DateTime dt; bool isDate, isUtc;
			// An unparsable value gives default(DateTime), which the webcal grouping treats as "no
			// RECURRENCE-ID".
			if (!vCard.ParseIcsTime(l.Value, out dt, out isDate, out isUtc)) return default(DateTime);
			// A UTC value ("Z") always becomes local time, for either caller.
			if (isUtc) return dt.ToLocalTime();
			if (convertZone && !isDate && l.Param("TZID") != "")
			{
				try
				{
					// A TZID the system does not know makes FindSystemTimeZoneById throw; the
					// empty catch then falls through to the wall-clock value.
					TimeZoneInfo zone = TimeZoneInfo.FindSystemTimeZoneById(l.Param("TZID"));
					return TimeZoneInfo.ConvertTime(DateTime.SpecifyKind(dt, DateTimeKind.Unspecified), zone, TimeZoneInfo.Local);
				}
				catch (Exception)
				{
				}
			}
			return dt;
		}
	}
}
