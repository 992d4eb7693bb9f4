// Stand-in for the COM release that the Outlook object model needs on Windows. The Outlook stand-in's
// objects are plain .NET objects, and Mono's Marshal.ReleaseComObject refuses those with an exception,
// so the add-in's calls (in namespace ZalraZo) find this class first: it releases real COM objects
// as before and leaves the stand-in's objects to the garbage collector.
namespace ZalraZo
{
	public static class Marshal
	{
		public static int ReleaseComObject(object o)
		{
			return System.Runtime.InteropServices.Marshal.IsComObject(o) ? System.Runtime.InteropServices.Marshal.ReleaseComObject(o) : 0;
		}
	}
}
