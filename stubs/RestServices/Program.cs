// Stand-in for the JSON services (Google Tasks, Toodledo, Microsoft Graph): starts RestServer by hand.
using System;
using System.Threading;

namespace RestServices
{
	static class Program
	{
		// RestServices.exe [port] [token]
		static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 8765;
			string token = args.Length > 1 ? args[1] : "token";
			RestServer server = new RestServer(port, token);
			server.Start();
			Console.WriteLine("listening on " + server.BaseUrl + ", token " + token);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
