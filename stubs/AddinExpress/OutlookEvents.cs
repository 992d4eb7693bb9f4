// Stand-in for Add-in Express (AddinExpress.MSO): the Outlook event components. ADXOutlookAppEvents
// carries Outlook's application-level events (the host raises them through Raise*);
// ADXOutlookItemsEvents hooks one folder's Items and BeforeItemMove/BeforeFolderMove events of the
// Outlook stand-in and hands them to its virtual Process* methods; ADXOutlookFoldersEvents is the
// base of the add-in's folder event sink.
using System;
using System.ComponentModel;
using Microsoft.Office.Interop.Outlook;

namespace AddinExpress.MSO
{
	public delegate void ADXOlExplorer_EventHandler(object sender, object explorer);
	public delegate void ADXOlInspector_EventHandler(object sender, object inspector, string folderName);
	public delegate void ADXOlReminder_EventHandler(object sender, object reminder);
	public delegate void ADXOlSyncObjectStart_EventHandler(object sender, object syncObject);
	public delegate void ADXOlSyncObjectEnd_EventHandler(object sender, object syncObject);
	public delegate void ADXOlSyncObjectError_EventHandler(object sender, object syncObject, int code, string description);
	public delegate void ADXOlSyncObjectProgress_EventHandler(object sender, object syncObject, ADXOlSyncState state, string description, int value, int max);

	public enum ADXOlSyncState
	{
		olSyncStopped = 0,
		olSyncStarted = 1
	}

	public class ADXOutlookAppEvents : Component
	{
		public ADXOutlookAppEvents(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}

		/// <summary>Which groups of Outlook events the component listens to.</summary>
		public class HandledOutlookEvents
		{
			public HandledOutlookEvents(bool explorerEvents, bool inspectorEvents)
			{
			}
		}

		public HandledOutlookEvents HandleEvents { get; set; }

		public event EventHandler Startup;
		public event EventHandler Quit;
		public event ADXOlExplorer_EventHandler ExplorerFolderSwitch;
		public event ADXOlInspector_EventHandler InspectorClose;
		public event ADXOlReminder_EventHandler ReminderFire;
		public event ADXOlReminder_EventHandler Snooze;
		public event ADXOlSyncObjectStart_EventHandler SyncStart;
		public event ADXOlSyncObjectEnd_EventHandler SyncEnd;
		public event ADXOlSyncObjectError_EventHandler SyncError;
		public event ADXOlSyncObjectProgress_EventHandler SyncProgress;

		// Called by the host where Outlook would raise the event.
		public void RaiseStartup() { ADXEventGuard.Raise("Startup", () => Startup?.Invoke(this, EventArgs.Empty)); }
		public void RaiseQuit() { ADXEventGuard.Raise("Quit", () => Quit?.Invoke(this, EventArgs.Empty)); }
		public void RaiseExplorerFolderSwitch(object explorer) { ADXEventGuard.Raise("ExplorerFolderSwitch", () => ExplorerFolderSwitch?.Invoke(this, explorer)); }
		public void RaiseInspectorClose(object inspector, string folderName) { ADXEventGuard.Raise("InspectorClose", () => InspectorClose?.Invoke(this, inspector, folderName)); }
		public void RaiseReminderFire(object reminder) { ADXEventGuard.Raise("ReminderFire", () => ReminderFire?.Invoke(this, reminder)); }
		public void RaiseSnooze(object reminder) { ADXEventGuard.Raise("Snooze", () => Snooze?.Invoke(this, reminder)); }
		public void RaiseSyncStart(object syncObject) { ADXEventGuard.Raise("SyncStart", () => SyncStart?.Invoke(this, syncObject)); }
		public void RaiseSyncEnd(object syncObject) { ADXEventGuard.Raise("SyncEnd", () => SyncEnd?.Invoke(this, syncObject)); }
		public void RaiseSyncError(object syncObject, int code, string description) { ADXEventGuard.Raise("SyncError", () => SyncError?.Invoke(this, syncObject, code, description)); }
		public void RaiseSyncProgress(object syncObject, ADXOlSyncState state, string description, int value, int max) { ADXEventGuard.Raise("SyncProgress", () => SyncProgress?.Invoke(this, syncObject, state, description, value, max)); }
	}

	/// <summary>
	/// Sink for one folder's item events. ConnectTo(folder, true) hooks the folder's Items
	/// (ItemAdd, ItemChange, ItemRemove) and the folder's BeforeItemMove and BeforeFolderMove;
	/// RemoveConnection unhooks them. A Cancel set in ProcessBeforeItemMove/FolderMove is passed
	/// back to Outlook.
	/// </summary>
	public class ADXOutlookItemsEvents : IDisposable
	{
		private MAPIFolder folderObj;
		private Items itemsObj;

		public ADXOutlookItemsEvents(ADXAddinModule module)
		{
		}

		public void ConnectTo(object folder, bool eventsHandling)
		{
			RemoveConnection();
			if (!eventsHandling || !(folder is MAPIFolder))
				return;
			folderObj = (MAPIFolder)folder;
			itemsObj = folderObj.Items;
			itemsObj.ItemAdd += OnItemAdd;
			itemsObj.ItemChange += OnItemChange;
			itemsObj.ItemRemove += OnItemRemove;
			folderObj.BeforeItemMove += OnBeforeItemMove;
			folderObj.BeforeFolderMove += OnBeforeFolderMove;
		}

		public void RemoveConnection()
		{
			if (itemsObj != null)
			{
				itemsObj.ItemAdd -= OnItemAdd;
				itemsObj.ItemChange -= OnItemChange;
				itemsObj.ItemRemove -= OnItemRemove;
				itemsObj = null;
			}
			if (folderObj != null)
			{
				folderObj.BeforeItemMove -= OnBeforeItemMove;
				folderObj.BeforeFolderMove -= OnBeforeFolderMove;
				folderObj = null;
			}
		}

		public void Dispose()
		{
			RemoveConnection();
		}

		public virtual void ProcessItemAdd(object item) { }
		public virtual void ProcessItemChange(object item) { }
		public virtual void ProcessItemRemove() { }
		public virtual void ProcessBeforeItemMove(object item, object moveTo, ADXCancelEventArgs e) { }
		public virtual void ProcessBeforeFolderMove(object moveTo, ADXCancelEventArgs e) { }

		private void OnItemAdd(object item) { ADXEventGuard.Raise("ItemAdd", () => ProcessItemAdd(item)); }
		private void OnItemChange(object item) { ADXEventGuard.Raise("ItemChange", () => ProcessItemChange(item)); }
		private void OnItemRemove() { ADXEventGuard.Raise("ItemRemove", ProcessItemRemove); }

		private void OnBeforeItemMove(object item, MAPIFolder moveTo, ref bool cancel)
		{
			ADXCancelEventArgs e = new ADXCancelEventArgs(cancel);
			ADXEventGuard.Raise("BeforeItemMove", () => ProcessBeforeItemMove(item, moveTo, e));
			cancel = e.Cancel;
		}

		private void OnBeforeFolderMove(MAPIFolder moveTo, ref bool cancel)
		{
			ADXCancelEventArgs e = new ADXCancelEventArgs(cancel);
			ADXEventGuard.Raise("BeforeFolderMove", () => ProcessBeforeFolderMove(moveTo, e));
			cancel = e.Cancel;
		}
	}

	/// <summary>Base of the add-in's folder event sink (FolderAdd, FolderChange, FolderRemove).</summary>
	public class ADXOutlookFoldersEvents
	{
		public ADXOutlookFoldersEvents(ADXAddinModule module)
		{
		}

		/// <summary>
		/// Nothing in this stub connects to a folder or calls FolderAdd, FolderChange or
		/// FolderRemove, unlike the Add-in Express class, which raises folder events for the folder
		/// it is connected to; an override here runs only if other code calls it.
		/// </summary>
		public virtual void FolderAdd(object folder, object sourceFolder) { }
		public virtual void FolderChange(object folder, object sourceFolder) { }
		public virtual void FolderRemove(object sourceFolder) { }
	}
}
