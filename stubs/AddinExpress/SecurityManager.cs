// Stand-in for Add-in Express's Outlook Security Manager (AddinExpress.Outlook.SecurityManager),
// which switches off Outlook's object-model security prompts. The Outlook stand-in has no such
// prompts, so the switch is only held.
using System;

namespace AddinExpress.Outlook
{
	public class SecurityManager : IDisposable
	{
		public bool DisableOOMWarnings { get; set; }

		public void Dispose()
		{
		}
	}
}
