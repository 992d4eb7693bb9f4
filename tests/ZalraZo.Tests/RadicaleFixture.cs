/*
 * Runs a private Radicale server for the tests. The constructor writes a users file and a config
 * into a fresh temporary folder, starts the server on a free loopback port, polls until the port
 * accepts a connection, and then creates one address book and one calendar through CardDav.Client.
 * NewCollection can add more collections for the same user later. Dispose kills the process and
 * deletes the folder, and the xUnit collection definition lets the classes in the "radicale"
 * collection share one instance.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace ZalraZo.Tests
{
	/// <summary>
	/// A Radicale server on 127.0.0.1 (free port, temporary folder, plain htpasswd user, owner-only
	/// rights) with one address book and one calendar of the test user. Killed on dispose.
	/// </summary>
	public class RadicaleFixture : IDisposable
	{
		public string BaseUrl, AddressBookUrl, CalendarUrl;
		public string User = "tester";
		public string Password = "secret";
		readonly string folder;
		readonly Process server;

		public RadicaleFixture()
		{
			folder = Path.Combine(Path.GetTempPath(), "radicale-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			// The password is stored in plain text, which matches htpasswd_encryption = plain in
			// the config.
			File.WriteAllText(Path.Combine(folder, "users"), User + ":" + Password + "\n");
			int port = AddinHarness.FreePort();
			// A config file of our own (no system config): the option names are stable across 3.x.
			string config = Path.Combine(folder, "config");
			// Storage lives inside the same temporary folder, so Dispose's delete removes every
			// collection. The owner_only rights let a user reach only paths under their own name,
			// which is why NewCollection builds its URLs under User.
			File.WriteAllText(config, "[server]\nhosts = 127.0.0.1:" + port + "\n[auth]\ntype = htpasswd\nhtpasswd_filename = " + folder + "/users\n" +
				"htpasswd_encryption = plain\ndelay = 0\n[rights]\ntype = owner_only\n[storage]\nfilesystem_folder = " + folder + "/collections\n" +
				"[web]\ntype = none\n[logging]\nlevel = error\n");
			bool packaged = File.Exists("/usr/bin/radicale");
			ProcessStartInfo psi = new ProcessStartInfo(packaged ? "/usr/bin/radicale" : "python3", (packaged ? "" : "-m radicale ") + "-C " + config);
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;
			psi.RedirectStandardError = true;
			server = Process.Start(psi);
			// Both redirected streams are read and thrown away so the server cannot block on a
			// full pipe.
			server.OutputDataReceived += (s, e) => { };
			server.ErrorDataReceived += (s, e) => { };
			server.BeginOutputReadLine();
			server.BeginErrorReadLine();
			// Polls with 200 ms pauses and throws after about 100 failed connects (roughly 20 s),
			// or as soon as the process has exited.
			for (int i = 0; ; i++)
			{
				try { using (TcpClient c = new TcpClient("127.0.0.1", port)) break; }
				catch (SocketException) { if (i > 100 || server.HasExited) throw new InvalidOperationException("radicale did not start"); Thread.Sleep(200); }
			}
			BaseUrl = "http://127.0.0.1:" + port + "/";
			// BaseUrl is set first because NewCollection builds its URLs from it.
			AddressBookUrl = NewCollection(false);
			CalendarUrl = NewCollection(true);
		}

		/// <summary>Creates a fresh calendar (MKCALENDAR) or address book (extended MKCOL) and returns its URL.</summary>
		public string NewCollection(bool calendar)
		{
			// A new GUID on each call keeps the collections of different tests apart.
			string url = BaseUrl + User + "/" + Guid.NewGuid().ToString("N") + "/";
			string body = calendar ? null : "<?xml version=\"1.0\"?><mkcol xmlns=\"DAV:\" xmlns:C=\"urn:ietf:params:xml:ns:carddav\"><set><prop>" +
				"<resourcetype><collection/><C:addressbook/></resourcetype></prop></set></mkcol>";
			var answer = new CardDav.Client(url, User, Password).Query(url, calendar ? "MKCALENDAR" : "MKCOL", body, "application/xml", null, null);
			// Any status other than "200" throws, with the server's response text in the message.
			if (answer["status"] != "200") throw new InvalidOperationException("cannot create " + url + ": " + answer["status"] + " " + answer["response"]);
			return url;
		}

		public void Dispose()
		{
			// Errors are swallowed, so a process that has already exited or a folder that cannot
			// be deleted does not fail disposal.
			try { if (!server.HasExited) { server.Kill(); server.WaitForExit(5000); } } catch (Exception) { }
			try { Directory.Delete(folder, true); } catch (Exception) { }
		}
	}

	[CollectionDefinition("radicale")]
	public class RadicaleCollection : ICollectionFixture<RadicaleFixture>
	{
	}
}
