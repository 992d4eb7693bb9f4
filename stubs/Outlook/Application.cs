// Stand-in for the Outlook object model (Outlook is the host program; no registry serves it):
// Application, NameSpace, Explorer with its navigation pane, sync objects, accounts and the
// address book objects. One lock (Application.Sync) guards every store change, since the
// add-in's sync thread and the UI thread both use the model.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
	/// <summary>
	/// Builds a single application object whose namespace opens a default store from a file, then
	/// reopens every store path listed in a profile file beside it. The explorer shows the inbox
	/// until a folder is set, and its navigation pane offers contacts, calendar, tasks and mail
	/// modules, each with one group holding one default folder. Entry-ID lookups go through the
	/// open stores in list order under the shared lock, and the first match wins. Recipients
	/// resolve only by the presence of an "@" in their address.
	/// </summary>
	public delegate void ExplorerEvents_10_FolderSwitchEventHandler();
	public delegate void SyncObjectEvents_SyncStartEventHandler();
	public delegate void SyncObjectEvents_SyncEndEventHandler();

	public class _Application
	{
		internal static readonly object Sync = new object();
		internal readonly NameSpace ns;
		readonly Explorer explorer;
		readonly TimeZones timeZones = new TimeZones();

		/// <summary>defaultStorePath: the file that keeps the default store (Outlook's own data
		/// file); null means Personal\OutlookStandIn\default-store.xml.</summary>
		public _Application(string defaultStorePath = null)
		{
			if (string.IsNullOrEmpty(defaultStorePath))
				defaultStorePath = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "OutlookStandIn"), "default-store.xml");
			ns = new NameSpace(this);
			ns.defaultStore = Store.Open(this, defaultStorePath, "Outlook", true);
			ns.stores.Add(ns.defaultStore);
			// Outlook's profile keeps the data files added to it: they are open again at the next start.
			if (File.Exists(ns.ProfileFile))
				foreach (string added in File.ReadAllLines(ns.ProfileFile))
					if (added != "")
						ns.stores.Add(Store.Open(this, added, Path.GetFileNameWithoutExtension(added.Replace('\\', Path.DirectorySeparatorChar)), false));
			explorer = new Explorer(ns);
		}

		/// <summary>
		/// The Type argument is ignored here, whereas Outlook accepts only "MAPI" as the namespace
		/// type.
		/// </summary>
		public NameSpace GetNamespace(string Type) { return ns; }
		public NameSpace Session { get { return ns; } }
		public Explorer ActiveExplorer() { return explorer; }
		public TimeZones TimeZones { get { return timeZones; } }

		public object CreateItem(OlItemType ItemType)
		{
			return ItemBase.Create(this, ItemType, null);
		}
	}

	public class Application : _Application
	{
		public Application(string defaultStorePath = null) : base(defaultStorePath) { }
	}

	public class _NameSpace
	{
		internal readonly _Application app;
		internal readonly List<Store> stores = new List<Store>();
		internal Store defaultStore;
		readonly SyncObjects syncObjects;
		readonly Accounts accounts = new Accounts();

		internal _NameSpace(_Application app)
		{
			this.app = app;
			syncObjects = new SyncObjects((NameSpace)this);
		}

		/// <summary>The data files added to the profile, one a line, beside the default store's file.</summary>
		internal string ProfileFile { get { return defaultStore.fullPath + ".stores"; } }

		public _Application Application { get { return app; } }
		public Stores Stores { get { lock (_Application.Sync) return new Stores(new List<Store>(stores)); } }
		public SyncObjects SyncObjects { get { return syncObjects; } }
		public Accounts Accounts { get { return accounts; } }

		public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType)
		{
			MAPIFolder f = defaultStore.GetDefaultFolder(FolderType);
			if (f == null)
				throw new COMException("The attempted operation failed.  An object could not be found.");
			return f;
		}

		/// <summary>
		/// EntryIDStore is ignored here and every open store is searched in order, whereas Outlook
		/// uses it to name the store that holds the folder.
		/// </summary>
		public MAPIFolder GetFolderFromID(string EntryIDFolder, object EntryIDStore = null)
		{
			return FindInStores(s => s.FindFolder(EntryIDFolder));
		}

		/// <summary>
		/// As with folders, EntryIDStore is ignored and every open store is searched, unlike
		/// Outlook.
		/// </summary>
		public object GetItemFromID(string EntryIDItem, object EntryIDStore = null)
		{
			return FindInStores(s => s.FindItem(EntryIDItem));
		}

		/// <summary>The first thing find gives in the open stores; none found throws, as Outlook does.</summary>
		T FindInStores<T>(Func<Store, T> find) where T : class
		{
			lock (_Application.Sync)
			{
				foreach (Store s in stores)
				{
					T found = find(s);
					if (found != null)
						return found;
				}
			}
			throw new COMException("The attempted operation failed.  An object could not be found.");
		}

		/// <summary>Opens (or creates) a data file as a store; a path already open keeps its store.</summary>
		public void AddStore(object Store)
		{
			string path = Store as string;
			if (string.IsNullOrEmpty(path))
				throw new COMException("The path is not valid.");
			lock (_Application.Sync)
			{
				string full = Path.GetFullPath(path.Replace('\\', Path.DirectorySeparatorChar));
				foreach (Store s in stores)
					if (s.fullPath == full)
						return;
				stores.Add(Microsoft.Office.Interop.Outlook.Store.Open(app, path, Path.GetFileNameWithoutExtension(full), false));
				File.AppendAllText(ProfileFile, path + "\n");
			}
		}

		public Recipient CreateRecipient(string RecipientName)
		{
			return new Recipient(RecipientName);
		}

		/// <summary>The stand-in's address entry IDs are the hex of the address (see PropertyAccessor).</summary>
		public AddressEntry GetAddressEntryFromID(string ID)
		{
			if (string.IsNullOrEmpty(ID) || ID.Length % 2 != 0)
				throw new COMException("The attempted operation failed.  An object could not be found.");
			byte[] b = new byte[ID.Length / 2];
			for (int i = 0; i < b.Length; i++)
				b[i] = Convert.ToByte(ID.Substring(2 * i, 2), 16);
			string address = System.Text.Encoding.UTF8.GetString(b);
			return new AddressEntry(address, address);
		}
	}

	public class NameSpace : _NameSpace
	{
		internal NameSpace(_Application app) : base(app) { }
	}

	public class _Explorer
	{
		readonly NameSpace ns;
		readonly NavigationPane pane;
		MAPIFolder current;

		internal _Explorer(NameSpace ns)
		{
			this.ns = ns;
			pane = new NavigationPane(ns);
		}

		public NameSpace Session { get { return ns; } }
		public NavigationPane NavigationPane { get { return pane; } }

		public event ExplorerEvents_10_FolderSwitchEventHandler FolderSwitch;

		public MAPIFolder CurrentFolder
		{
			get { return current ?? (current = ns.defaultStore.GetDefaultFolder(OlDefaultFolders.olFolderInbox)); }
			set
			{
				current = value;
				if (FolderSwitch != null)
					FolderSwitch();
			}
		}
	}

	public class Explorer : _Explorer
	{
		internal Explorer(NameSpace ns) : base(ns) { }
	}

	public class NavigationPane
	{
		readonly NavigationModules modules;
		internal NavigationPane(NameSpace ns) { modules = new NavigationModules(ns); }
		public NavigationModules Modules { get { return modules; } }
	}

	public class NavigationModules
	{
		readonly Dictionary<OlNavigationModuleType, NavigationModule> modules = new Dictionary<OlNavigationModuleType, NavigationModule>();

		internal NavigationModules(NameSpace ns)
		{
			modules[OlNavigationModuleType.olModuleContacts] = new ContactsModule(new NavigationGroup("My Contacts", ns.GetDefaultFolder(OlDefaultFolders.olFolderContacts)));
			modules[OlNavigationModuleType.olModuleCalendar] = new CalendarModule(new NavigationGroup("My Calendars", ns.GetDefaultFolder(OlDefaultFolders.olFolderCalendar)));
			modules[OlNavigationModuleType.olModuleTasks] = new TasksModule(new NavigationGroup("My Tasks", ns.GetDefaultFolder(OlDefaultFolders.olFolderTasks)));
			// The mail module is a plain NavigationModule in this stub, so a cast to MailModule
			// fails, whereas in Outlook it is a MailModule.
			modules[OlNavigationModuleType.olModuleMail] = new NavigationModule(new NavigationGroup("Mail", ns.GetDefaultFolder(OlDefaultFolders.olFolderInbox)));
		}

		/// <summary>
		/// Only the contacts, calendar, tasks and mail modules exist in this stub, so any other
		/// type gives null, whereas Outlook has a module for each type, such as notes, journal and
		/// the folder list.
		/// </summary>
		public NavigationModule GetNavigationModule(OlNavigationModuleType ModuleType)
		{
			NavigationModule m;
			return modules.TryGetValue(ModuleType, out m) ? m : null;
		}
	}

	public class NavigationModule
	{
		readonly NavigationGroups groups;
		internal NavigationModule(NavigationGroup group) { groups = new NavigationGroups(group); }
		public NavigationGroups NavigationGroups { get { return groups; } }
	}

	public class ContactsModule : NavigationModule { internal ContactsModule(NavigationGroup g) : base(g) { } }
	public class CalendarModule : NavigationModule { internal CalendarModule(NavigationGroup g) : base(g) { } }
	public class TasksModule : NavigationModule { internal TasksModule(NavigationGroup g) : base(g) { } }

	public class NavigationGroups : IEnumerable
	{
		readonly List<NavigationGroup> list = new List<NavigationGroup>();
		internal NavigationGroups(NavigationGroup g) { list.Add(g); }
		public int Count { get { return list.Count; } }
		public NavigationGroup this[object Index] { get { return list[Convert.ToInt32(Index) - 1]; } }
		public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
	}

	public class NavigationGroup
	{
		readonly NavigationFolders folders = new NavigationFolders();
		internal NavigationGroup(string name, MAPIFolder first)
		{
			Name = name;
			folders.Add(first);
		}
		public string Name { get; private set; }
		public NavigationFolders NavigationFolders { get { return folders; } }
	}

	public class NavigationFolders : IEnumerable
	{
		readonly List<NavigationFolder> list = new List<NavigationFolder>();
		public int Count { get { return list.Count; } }
		public NavigationFolder this[object Index] { get { return list[Convert.ToInt32(Index) - 1]; } }
		public IEnumerator GetEnumerator() { return new List<NavigationFolder>(list).GetEnumerator(); }

		public NavigationFolder Add(MAPIFolder Folder)
		{
			NavigationFolder nf = new NavigationFolder(Folder);
			list.Add(nf);
			return nf;
		}
	}

	public class NavigationFolder
	{
		internal NavigationFolder(MAPIFolder f) { Folder = f; }
		public MAPIFolder Folder { get; private set; }
		public string DisplayName { get { return Folder.Name; } }
	}

	public class SyncObjects : IEnumerable
	{
		readonly List<SyncObject> list = new List<SyncObject>();
		readonly SyncObject appFolders;

		internal SyncObjects(NameSpace ns)
		{
			list.Add(new SyncObject("All Accounts", ns));
			appFolders = new SyncObject("Application Folders", ns);
			list.Add(appFolders);
		}

		public int Count { get { return list.Count; } }
		public SyncObject AppFolders { get { return appFolders; } }
		public SyncObject this[object Index] { get { return list[Convert.ToInt32(Index) - 1]; } }
		public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
	}

	/// <summary>A send/receive group. Start raises SyncStart then SyncEnd (there is no server).</summary>
	public class SyncObject
	{
		internal SyncObject(string name, NameSpace ns) { Name = name; Session = ns; }
		public string Name { get; private set; }
		public NameSpace Session { get; private set; }
		public event SyncObjectEvents_SyncStartEventHandler SyncStart;
		public event SyncObjectEvents_SyncEndEventHandler SyncEnd;

		/// <summary>
		/// Both handlers run on the caller's thread before Start returns, whereas Outlook starts
		/// the send/receive and raises SyncEnd later, when it finishes.
		/// </summary>
		public void Start()
		{
			if (SyncStart != null) SyncStart();
			if (SyncEnd != null) SyncEnd();
		}

		/// <summary>
		/// Stop does nothing in this stub, whereas in Outlook it stops a send/receive that is under
		/// way.
		/// </summary>
		public void Stop() { }
	}

	public class Accounts : IEnumerable
	{
		internal readonly List<Account> list = new List<Account>();
		public int Count { get { return list.Count; } }
		public Account this[object Index] { get { return list[Convert.ToInt32(Index) - 1]; } }
		public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
	}

	public class Account
	{
		internal Account(string smtpAddress) { SmtpAddress = smtpAddress; DisplayName = smtpAddress; }
		public string SmtpAddress { get; private set; }
		public string DisplayName { get; private set; }
	}

	public class AddressEntry
	{
		internal AddressEntry(string name, string address) { Name = name; Address = address; }
		public string Name { get; private set; }
		public string Address { get; private set; }
		/// <summary>
		/// ID returns the plain address in this stub, not an opaque MAPI entry ID as in Outlook.
		/// </summary>
		public string ID { get { return Address; } }
	}

	/// <summary>A recipient: of a meeting (Type = OlMeetingRecipientType) or of a distribution list.</summary>
	public class Recipient
	{
		internal Recipient(string name, string address = null, int type = 1)
		{
			Name = name ?? "";
			Address = address ?? (Name.Contains("@") ? Name : null);
			Type = type;
		}

		public string Name { get; internal set; }
		public string Address { get; internal set; }
		public int Type { get; set; }
		public bool Resolved { get; private set; }
		public AddressEntry AddressEntry { get { return new AddressEntry(Name, Address); } }

		/// <summary>Resolves when the name is an SMTP address (there is no address book).</summary>
		public bool Resolve()
		{
			Resolved = Address != null && Address.Contains("@");
			return Resolved;
		}
	}

	public class Recipients : IEnumerable
	{
		internal readonly List<Recipient> list = new List<Recipient>();
		public int Count { get { return list.Count; } }
		public Recipient this[object Index] { get { return list[Convert.ToInt32(Index) - 1]; } }
		public IEnumerator GetEnumerator() { return new List<Recipient>(list).GetEnumerator(); }

		public Recipient Add(string Name)
		{
			Recipient r = new Recipient(Name);
			lock (_Application.Sync) list.Add(r);
			return r;
		}

		public void Remove(int Index) { lock (_Application.Sync) list.RemoveAt(Index - 1); }

		public bool ResolveAll()
		{
			bool all = true;
			foreach (Recipient r in list)
				all &= r.Resolve();
			return all;
		}
	}
}
