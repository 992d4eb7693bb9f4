// Stand-in for the GoogleTasks service: part of RestServer (see RestServer.cs); not written yet.
namespace RestServices
{
	public partial class RestServer
	{
		Reply GoogleTasks(Request r)
		{
			return new Reply(404, "{\"error\":\"not served\"}");
		}
	}
}
