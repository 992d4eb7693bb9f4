// Stand-in for the JSON services the add-in's CardDav.Client speaks (Google Tasks, Toodledo, Microsoft
// Graph): one HttpListener on 127.0.0.1 keeping its data in memory. It is not part of the add-in; the
// add-in reaches it through profile URLs that carry the service's marker in their path, e.g.
// http://127.0.0.1:PORT/www.googleapis.com/tasks/v1/users/@me/lists/LISTID
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace RestServices
{
	/// <summary>The server: every request is answered under one lock by the service its path names.</summary>
	public partial class RestServer : IDisposable
	{
		public readonly string BaseUrl;
		// The one access token the services accept; any other gets 401.
		public string Token;
		readonly HttpListener listener = new HttpListener();
		readonly object gate = new object();

		public RestServer(int port, string token)
		{
			Token = token;
			BaseUrl = "http://127.0.0.1:" + port + "/";
			listener.Prefixes.Add(BaseUrl);
		}

		public void Start()
		{
			listener.Start();
			new Thread(Loop) { IsBackground = true }.Start();
		}

		void Loop()
		{
			while (listener.IsListening)
			{
				HttpListenerContext ctx;
				try { ctx = listener.GetContext(); }
				catch (Exception) { return; }
				ThreadPool.QueueUserWorkItem(delegate { Answer(ctx); });
			}
		}

		void Answer(HttpListenerContext ctx)
		{
			Reply reply;
			try
			{
				Request r = new Request(ctx.Request);
				lock (gate)
				{
					if (r.Path.Contains("/tasks/v1/")) reply = GoogleTasks(r);
					else if (r.Path.Contains("api.toodledo.com")) reply = Toodledo(r);
					else if (r.Path.Contains("graph.microsoft.")) reply = Graph(r);
					else reply = new Reply(404, "{\"error\":\"no such service\"}");
				}
			}
			catch (Exception e)
			{
				reply = new Reply(500, "{\"error\":" + Newtonsoft.Json.JsonConvert.ToString(e.Message) + "}");
			}
			try
			{
				ctx.Response.StatusCode = reply.Status;
				foreach (string h in reply.Headers.AllKeys) ctx.Response.Headers[h] = reply.Headers[h];
				byte[] data = Encoding.UTF8.GetBytes(reply.Body ?? "");
				if (data.Length > 0) ctx.Response.ContentType = "application/json; charset=utf-8";
				ctx.Response.ContentLength64 = data.Length;
				ctx.Response.OutputStream.Write(data, 0, data.Length);
				ctx.Response.Close();
			}
			catch (Exception) { }
		}

		/// <summary>True when the request carries the token as a Bearer header or as the access_token parameter.</summary>
		bool Authorized(Request r)
		{
			return r.Authorization == "Bearer " + Token || r.Param("access_token") == Token;
		}

		public void Dispose()
		{
			try { listener.Stop(); listener.Close(); }
			catch (Exception) { }
		}

		/// <summary>A request as read: the path of the raw URL (not normalised), query and form parameters, the body.</summary>
		public class Request
		{
			public string Method, Path, Body, Authorization;
			public NameValueCollection Query, Form;

			public Request(HttpListenerRequest req)
			{
				Method = req.HttpMethod;
				string raw = req.RawUrl;
				int q = raw.IndexOf('?');
				Path = Uri.UnescapeDataString(q < 0 ? raw : raw.Substring(0, q));
				Query = HttpUtility.ParseQueryString(q < 0 ? "" : raw.Substring(q + 1));
				Authorization = req.Headers["Authorization"] ?? "";
				using (StreamReader sr = new StreamReader(req.InputStream, Encoding.UTF8)) Body = sr.ReadToEnd();
				Form = (req.ContentType ?? "").StartsWith("application/x-www-form-urlencoded") ? HttpUtility.ParseQueryString(Body) : new NameValueCollection();
			}

			/// <summary>A query or form parameter, or "".</summary>
			public string Param(string name)
			{
				return Query[name] ?? Form[name] ?? "";
			}
		}

		public class Reply
		{
			public int Status;
			public string Body;
			public WebHeaderCollection Headers = new WebHeaderCollection();

			public Reply(int status, string body)
			{
				Status = status;
				Body = body;
			}
		}
	}
}
