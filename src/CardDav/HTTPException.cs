using System;

namespace CardDav
{
	/// <summary>
	/// A failed request of the DAV client: a refused HTTP status or no answer at all. The message
	/// carries the status line or the network error.
	/// </summary>
	public class HTTPException : Exception
	{
		public HTTPException(string message) : base(message)
		{
		}
	}
}
