// Stand-in for the Toodledo service: part of RestServer (see RestServer.cs); not written yet.
namespace RestServices
{
	public partial class RestServer
	{
		Reply Toodledo(Request r)
		{
			return new Reply(404, "{\"error\":\"not served\"}");
		}
	}
}
