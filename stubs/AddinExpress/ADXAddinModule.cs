// Stand-in for Add-in Express (AddinExpress.MSO): the add-in module base class that Outlook's
// add-in loader creates. The framework is not served by any registry; this keeps only what the
// add-in calls, plus the Raise* methods through which the host (stubs/Host) plays Outlook.
using System;
using System.ComponentModel;
using System.Threading;

namespace AddinExpress.MSO
{
	public delegate void ADXEvents_EventHandler(object sender, EventArgs e);
	public delegate void ADXSendMessage_EventHandler(object sender, ADXSendMessageEventArgs e);

	[Flags]
	public enum ADXOfficeHostApp
	{
		ohaNone = 0,
		ohaOutlook = 8
	}

	public class ADXSendMessageEventArgs : EventArgs
	{
		public ADXSendMessageEventArgs(int message, IntPtr wParam, IntPtr lParam)
		{
			Message = message;
			WParam = wParam;
			LParam = lParam;
		}

		public int Message { get; }
		public IntPtr WParam { get; }
		public IntPtr LParam { get; }
	}

	public class ADXCancelEventArgs : EventArgs
	{
		public ADXCancelEventArgs(bool cancel)
		{
			Cancel = cancel;
		}

		public bool Cancel { get; set; }
	}

	/// <summary>
	/// Add-in Express catches an exception that leaves one of the add-in's event handlers and
	/// reports it, and the host application goes on; the stand-in reports it on standard error.
	/// </summary>
	internal static class ADXEventGuard
	{
		internal static void Raise(string eventName, Action raise)
		{
			try
			{
				raise();
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine("Add-in Express: an exception in the " + eventName + " handler: " + ex);
			}
		}
	}

	/// <summary>
	/// The add-in module. The last one constructed is CurrentInstance. SendMessage posts the message
	/// to the thread the module was created on (its SynchronizationContext, the host's UI thread),
	/// so OnSendMessage runs later and on that thread, as the framework's hidden window does; with no
	/// context it runs on a pool thread.
	/// </summary>
	public class ADXAddinModule : Component
	{
		private readonly SynchronizationContext messageContext;

		public ADXAddinModule()
		{
			messageContext = SynchronizationContext.Current;
			CurrentInstance = this;
		}

		public static ADXAddinModule CurrentInstance { get; private set; }

		/// <summary>The host's Application object (Outlook's Application), handed in by the host.</summary>
		public object HostApplication { get; set; }

		/// <summary>Outlook 2016 and later report 16; set by the host.</summary>
		public int HostMajorVersion { get; set; } = 16;

		public string AddinName { get; set; }
		public ADXOfficeHostApp SupportedApps { get; set; }
		public bool RegisterForAllUsers { get; set; }

		public event ADXEvents_EventHandler AddinInitialize;
		public event ADXEvents_EventHandler AddinStartupComplete;
		public event ADXEvents_EventHandler AddinBeginShutdown;
		public event ADXSendMessage_EventHandler OnSendMessage;

		public void SendMessage(int msg, IntPtr wParam, IntPtr lParam)
		{
			ADXSendMessageEventArgs e = new ADXSendMessageEventArgs(msg, wParam, lParam);
			SendOrPostCallback deliver = delegate { ADXEventGuard.Raise("OnSendMessage", () => OnSendMessage?.Invoke(this, e)); };
			if (messageContext != null)
				messageContext.Post(deliver, null);
			else
				ThreadPool.QueueUserWorkItem(delegate { deliver(null); });
		}

		/// <summary>The container the designer code fills with the module's controls and event components.</summary>
		public virtual IContainer GetContainer()
		{
			return null;
		}

		public virtual void UninstallControls()
		{
		}

		public static void ADXRegister(Type t)
		{
		}

		public static void ADXUnregister(Type t)
		{
		}

		// Called by the host, in the order Outlook loads and unloads an add-in.
		public void RaiseAddinInitialize()
		{
			ADXEventGuard.Raise("AddinInitialize", () => AddinInitialize?.Invoke(this, EventArgs.Empty));
		}

		public void RaiseAddinStartupComplete()
		{
			ADXEventGuard.Raise("AddinStartupComplete", () => AddinStartupComplete?.Invoke(this, EventArgs.Empty));
		}

		public void RaiseAddinBeginShutdown()
		{
			ADXEventGuard.Raise("AddinBeginShutdown", () => AddinBeginShutdown?.Invoke(this, EventArgs.Empty));
		}
	}
}
