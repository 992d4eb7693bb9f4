using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using CardDav.Card;
using CardDav.Response;

namespace CardDav
{
	/// <summary>
	/// webcal:// and webcals:// subscriptions, read only. The feed is read with a plain GET, over
	/// https first, then over http, and served as a collection of one object per UID (the master
	/// VEVENT with its RECURRENCE-ID exceptions), named UID + ".ics", whose ETag is a hash of its
	/// text. Account TEST makes such a profile read only; writes would reach no server anyway (the
	/// webcal scheme is unknown to WebRequest, so they fail as a refused request does).
	/// </summary>
	public partial class Client
	{
		// The objects of the feed read last, by DavName.
		Dictionary<string, string> feedObjects = new Dictionary<string, string>();

		static bool IsWebcal(string u)
		{
			u = u.ToLowerInvariant();
			return u.StartsWith("webcal://") || u.StartsWith("webcals://");
		}

		Answer ReadFeed()
		{
			string rest = url.Substring(url.IndexOf("://") + 3);
			Answer a = Send("https://" + rest, "GET", null, null, null, null);
			if (!a.Ok) a = Send("http://" + rest, "GET", null, null, null, null);
			if (!a.Ok) throw new HTTPException(a.Text);
			return a;
		}

		static string Hash(string text)
		{
			using (MD5 md5 = MD5.Create())
				return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "").ToLowerInvariant();
		}

		CardDavResponse WebcalGet()
		{
			Answer a = ReadFeed();
			CardDavResponse res = new CardDavResponse();
			DateTime modified;
			DateTime.TryParse(a.Headers["Last-Modified"] ?? "", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out modified);
			feedObjects.Clear();
			const string end = "END:VCALENDAR\r\n";
			foreach (CardElement ev in SimplifyResponseMultiVevent(a.Body).Cards)
			{
				string uid;
				if (!Parse(ev.vcalcontent, true).ContactItem.TryGetValue("UID", out uid) || uid == "") continue;
				string name = uid + ".ics", text;
				if (feedObjects.TryGetValue(name, out text))
				{
					// A further VEVENT of the same UID: its lines go before the object's END, or first when it is the series (no RECURRENCE-ID).
					string part = ev.vcalcontent.Substring(ev.vcalcontent.IndexOf("\r\nBEGIN:VEVENT\r\n", StringComparison.OrdinalIgnoreCase) + 2);
					int at = ev.RecurrenceId == default(DateTime) ? text.IndexOf("\r\nBEGIN:VEVENT\r\n", StringComparison.OrdinalIgnoreCase) + 2 : text.Length - end.Length;
					feedObjects[name] = text.Insert(at, part.Substring(0, part.Length - end.Length));
					continue;
				}
				feedObjects[name] = ev.vcalcontent;
				CardElement c = new CardElement();
				c.DavName = name;
				c.Id = uid;
				c.Modified = modified;
				res.Cards.Add(c);
			}
			foreach (CardElement c in res.Cards) c.eTag = "\"" + Hash(feedObjects[c.DavName]) + "\"";
			return res;
		}

		/// <summary>The object from the feed read last (the feed is read when it does not hold it); throws HTTPException when the feed has no such object.</summary>
		vCard WebcalObject(string davName, bool ics)
		{
			if (!feedObjects.ContainsKey(davName)) WebcalGet();
			string text;
			if (!feedObjects.TryGetValue(davName, out text)) throw new HTTPException("404 " + davName + " is not in the feed");
			return Parse(text, ics);
		}

		// The multiget of a feed: the registered names are taken from the feed read last.
		void WebcalMulti()
		{
			foreach (string name in pendingNames)
			{
				string text;
				if (feedObjects.TryGetValue(name, out text)) multiCache[name] = text;
			}
			pendingNames.Clear();
		}

		// The feed's hash: it changes whenever the feed does. "" when the feed cannot be read.
		string WebcalCTAG()
		{
			try { return Hash(ReadFeed().Body); }
			catch (HTTPException) { return ""; }
		}
	}
}
