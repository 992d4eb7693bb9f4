// Stand-in for the Graph service: part of RestServer (see RestServer.cs); not written yet.
namespace RestServices
{
	public partial class RestServer
	{
		Reply Graph(Request r)
		{
			return new Reply(404, "{\"error\":\"not served\"}");
		}
	}
}
