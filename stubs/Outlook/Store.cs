// Stand-in for the Outlook object model (Outlook is the host program; no registry serves it):
// stores, folders and item collections. Each store keeps its folders and items in one file
// (plain XML of this stand-in's own), loaded when the store opens and rewritten after every
// Save, Delete, Move and folder change, as a PST keeps them across runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Outlook
{
	public class Stores : IEnumerable
	{
		readonly List<Store> list;
		internal Stores(List<Store> list) { this.list = list; }
		public int Count { get { return list.Count; } }
		public Store this[object Index]
		{
			get
			{
				if (Index is string)
				{
					foreach (Store s in list)
						if (s.DisplayName == (string)Index)
							return s;
					throw new COMException("The attempted operation failed.  An object could not be found.");
				}
				return list[Convert.ToInt32(Index) - 1];
			}
		}
		public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
	}

	public class Store
	{
		internal readonly _Application app;
		internal readonly string filePath;   // as given
		internal readonly string fullPath;   // as used on disk
		internal Folder root;
		readonly bool isDefault;

		Store(_Application app, string path, string name, bool isDefault)
		{
			this.app = app;
			filePath = path;
			fullPath = Path.GetFullPath(path.Replace('\\', Path.DirectorySeparatorChar));
			DisplayName = name;
			this.isDefault = isDefault;
			StoreID = ItemBase.NewId();
		}

		internal static Store Open(_Application app, string path, string name, bool isDefault)
		{
			Store s = new Store(app, path, name, isDefault);
			lock (_Application.Sync)
			{
				if (File.Exists(s.fullPath))
					s.Load();
				else
				{
					s.root = new Folder(s, null, name, OlItemType.olMailItem, 0);
					if (isDefault)
					{
						s.root.AddChild("Inbox", OlItemType.olMailItem, OlDefaultFolders.olFolderInbox);
						s.root.AddChild("Calendar", OlItemType.olAppointmentItem, OlDefaultFolders.olFolderCalendar);
						s.root.AddChild("Contacts", OlItemType.olContactItem, OlDefaultFolders.olFolderContacts);
						s.root.AddChild("Tasks", OlItemType.olTaskItem, OlDefaultFolders.olFolderTasks);
					}
					s.root.AddChild("Deleted Items", OlItemType.olMailItem, OlDefaultFolders.olFolderDeletedItems);
					s.Flush();
				}
			}
			return s;
		}

		public string DisplayName { get; private set; }
		public string StoreID { get; private set; }
		public string FilePath { get { return filePath; } }
		/// <summary>
		/// Always true in this stub. Outlook returns false for a store that is not kept in a .pst
		/// or .ost data file, such as an Exchange mailbox used online.
		/// </summary>
		public bool IsDataFileStore { get { return true; } }
		public MAPIFolder GetRootFolder() { return root; }

		/// <summary>
		/// Only the root's direct children are searched here, and a kind that is not found gives
		/// null. Outlook raises an error when the store has no such default folder.
		/// </summary>
		public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType)
		{
			lock (_Application.Sync)
				foreach (MAPIFolder f in root.folders.list)
					if (f.defaultKind == (int)FolderType)
						return f;
			return null;
		}

		internal MAPIFolder FindFolder(string id)
		{
			return root.FindFolder(id);
		}

		internal ItemBase FindItem(string id)
		{
			return root.FindItem(id);
		}

		/// <summary>Writes the whole store to its file. Callers hold the lock.</summary>
		internal void Flush()
		{
			XElement x = new XElement("store", new XAttribute("name", DisplayName), new XAttribute("id", StoreID), root.ToXml());
			Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
			string tmp = fullPath + ".tmp";
			// Outlook keeps any text, control characters included, so the file does too.
			using (System.Xml.XmlWriter w = System.Xml.XmlWriter.Create(tmp, new System.Xml.XmlWriterSettings { CheckCharacters = false, Indent = true }))
				x.Save(w);
			if (File.Exists(fullPath))
				File.Delete(fullPath);
			File.Move(tmp, fullPath);
		}

		void Load()
		{
			XElement x;
			using (System.Xml.XmlReader r = System.Xml.XmlReader.Create(fullPath, new System.Xml.XmlReaderSettings { CheckCharacters = false }))
				x = XElement.Load(r);
			DisplayName = (string)x.Attribute("name");
			StoreID = (string)x.Attribute("id");
			root = Folder.FromXml(this, null, x.Element("folder"));
		}
	}

	public class MAPIFolder
	{
		internal readonly Store store;
		internal readonly MAPIFolder parent;
		internal readonly Folders folders;
		internal readonly Items items;
		internal readonly int defaultKind;  // an OlDefaultFolders value, 0 for other folders
		string name;

		internal MAPIFolder(Store store, MAPIFolder parent, string name, OlItemType type, int defaultKind, string id = null)
		{
			this.store = store;
			this.parent = parent;
			this.name = name;
			this.defaultKind = defaultKind;
			DefaultItemType = type;
			EntryID = id ?? ItemBase.NewId();
			folders = new Folders((Folder)this);
			items = new Items((Folder)this);
		}

		public string EntryID { get; private set; }
		public string StoreID { get { return store.StoreID; } }
		public Store Store { get { return store; } }
		public OlItemType DefaultItemType { get; private set; }
		public Folders Folders { get { return folders; } }
		/// <summary>The same Items object every time, so event subscriptions stay.</summary>
		public Items Items { get { return items; } }
		public bool InAppFolderSyncObject { get; set; }
		public object Parent { get { return (object)parent ?? store.app.ns; } }
		public string FolderPath { get { return parent == null ? "\\\\" + name : parent.FolderPath + "\\" + name; } }

		public string Name
		{
			get { return name; }
			set
			{
				lock (_Application.Sync)
				{
					name = value;
					store.Flush();
				}
				if (parent != null)
					parent.folders.RaiseChange(this);
			}
		}

		public event MAPIFolderEvents_12_BeforeItemMoveEventHandler BeforeItemMove;
		public event MAPIFolderEvents_12_BeforeFolderMoveEventHandler BeforeFolderMove;

		internal bool RaiseBeforeItemMove(object item, MAPIFolder moveTo)
		{
			bool cancel = false;
			MAPIFolderEvents_12_BeforeItemMoveEventHandler h = BeforeItemMove;
			if (h != null)
				h(item, moveTo, ref cancel);
			return cancel;
		}

		/// <summary>Moves the folder to Deleted Items (or removes it when it is already there).</summary>
		public void Delete()
		{
			if (parent == null)
				throw new COMException("Cannot delete this folder.");
			MAPIFolder deleted = store.GetDefaultFolder(OlDefaultFolders.olFolderDeletedItems);
			bool hard = deleted == null || IsWithin(deleted);
			bool cancel = false;
			if (BeforeFolderMove != null)
				BeforeFolderMove(hard ? null : deleted, ref cancel);
			if (cancel)
				return;
			MoveTo(hard ? null : deleted);
		}

		/// <summary>
		/// Outlook's MoveTo returns nothing and needs a destination. Here a null destination
		/// removes the folder outright. The returned value is a new Folder rebuilt from XML inside
		/// the destination, so the object MoveTo was called on is no longer in any folder list.
		/// </summary>
		public MAPIFolder MoveTo(MAPIFolder DestinationFolder)
		{
			MAPIFolder oldParent = parent;
			lock (_Application.Sync)
			{
				oldParent.folders.list.Remove((Folder)this);
				if (DestinationFolder != null)
				{
					Folder copy = Folder.FromXml(DestinationFolder.store, DestinationFolder, ((Folder)this).ToXml());
					DestinationFolder.folders.list.Add(copy);
					if (DestinationFolder.store != store)
						DestinationFolder.store.Flush();
				}
				store.Flush();
			}
			oldParent.folders.RaiseRemove();
			if (DestinationFolder != null)
			{
				Folder moved = DestinationFolder.folders.list.Find(f => f.EntryID == EntryID);
				DestinationFolder.folders.RaiseAdd(moved);
				return moved;
			}
			return null;
		}

		bool IsWithin(MAPIFolder f)
		{
			for (MAPIFolder p = this; p != null; p = p.parent)
				if (p == f)
					return true;
			return false;
		}

		internal Folder AddChild(string childName, OlItemType type, OlDefaultFolders kind)
		{
			Folder f = new Folder(store, this, childName, type, (int)kind);
			folders.list.Add(f);
			return f;
		}

		internal MAPIFolder FindFolder(string id)
		{
			if (EntryID == id)
				return this;
			foreach (MAPIFolder f in folders.list)
			{
				MAPIFolder r = f.FindFolder(id);
				if (r != null)
					return r;
			}
			return null;
		}

		internal ItemBase FindItem(string id)
		{
			foreach (ItemBase i in items.list)
				if (i.entryId == id)
					return i;
			foreach (MAPIFolder f in folders.list)
			{
				ItemBase r = f.FindItem(id);
				if (r != null)
					return r;
			}
			return null;
		}

		internal XElement ToXml()
		{
			XElement x = new XElement("folder",
				new XAttribute("id", EntryID), new XAttribute("name", name),
				new XAttribute("type", (int)DefaultItemType), new XAttribute("kind", defaultKind),
				new XAttribute("appsync", InAppFolderSyncObject));
			foreach (ItemBase i in items.list)
				x.Add(i.ToXml());
			foreach (MAPIFolder f in folders.list)
				x.Add(f.ToXml());
			return x;
		}
	}

	public class Folder : MAPIFolder
	{
		internal Folder(Store store, MAPIFolder parent, string name, OlItemType type, int defaultKind, string id = null)
			: base(store, parent, name, type, defaultKind, id) { }

		internal static Folder FromXml(Store store, MAPIFolder parent, XElement x)
		{
			Folder f = new Folder(store, parent, (string)x.Attribute("name"), (OlItemType)(int)x.Attribute("type"), (int)x.Attribute("kind"), (string)x.Attribute("id"));
			f.InAppFolderSyncObject = (bool)x.Attribute("appsync");
			foreach (XElement e in x.Elements("item"))
			{
				ItemBase i = ItemBase.FromXml(store.app, e);
				i.folder = f;
				f.items.list.Add(i);
			}
			foreach (XElement e in x.Elements("folder"))
				f.folders.list.Add(FromXml(store, f, e));
			return f;
		}
	}

	public class Folders : IEnumerable
	{
		readonly Folder owner;
		internal readonly List<Folder> list = new List<Folder>();

		internal Folders(Folder owner) { this.owner = owner; }

		public event FoldersEvents_FolderAddEventHandler FolderAdd;
		public event FoldersEvents_FolderChangeEventHandler FolderChange;
		public event FoldersEvents_FolderRemoveEventHandler FolderRemove;

		public object Parent { get { return owner; } }
		public int Count { get { lock (_Application.Sync) return list.Count; } }

		/// <summary>1-based index, or a folder name.</summary>
		public MAPIFolder this[object Index]
		{
			get
			{
				lock (_Application.Sync)
				{
					if (Index is string)
					{
						foreach (Folder f in list)
							if (string.Equals(f.Name, (string)Index, StringComparison.OrdinalIgnoreCase))
								return f;
						throw new COMException("The attempted operation failed.  An object could not be found.");
					}
					return list[Convert.ToInt32(Index) - 1];
				}
			}
		}

		public IEnumerator GetEnumerator()
		{
			lock (_Application.Sync) return new List<Folder>(list).GetEnumerator();
		}

		/// <summary>Type: an OlDefaultFolders value (olFolderContacts, olFolderCalendar, olFolderTasks...)
		/// or Missing for the parent's item type. A name already in use fails, as in Outlook.</summary>
		public MAPIFolder Add(string Name, object Type = null)
		{
			OlItemType type = owner.DefaultItemType;
			// Here, any OlDefaultFolders value other than contacts, calendar or tasks makes a mail
			// folder. Outlook instead makes a notes folder for olFolderNotes and a journal folder
			// for olFolderJournal.
			if (Type is OlDefaultFolders || Type is int)
			{
				switch ((OlDefaultFolders)Convert.ToInt32(Type))
				{
					case OlDefaultFolders.olFolderContacts: type = OlItemType.olContactItem; break;
					case OlDefaultFolders.olFolderCalendar: type = OlItemType.olAppointmentItem; break;
					case OlDefaultFolders.olFolderTasks: type = OlItemType.olTaskItem; break;
					default: type = OlItemType.olMailItem; break;
				}
			}
			Folder f;
			lock (_Application.Sync)
			{
				foreach (Folder e in list)
					if (string.Equals(e.Name, Name, StringComparison.OrdinalIgnoreCase))
						throw new COMException("Cannot create the folder.");
				f = new Folder(owner.store, owner, Name, type, 0);
				list.Add(f);
				owner.store.Flush();
			}
			RaiseAdd(f);
			return f;
		}

		public void Remove(int Index)
		{
			this[Index].Delete();
		}

		internal void RaiseAdd(Folder f) { if (FolderAdd != null) FolderAdd(f); }
		internal void RaiseChange(MAPIFolder f) { if (FolderChange != null) FolderChange(f); }
		internal void RaiseRemove() { if (FolderRemove != null) FolderRemove(); }
	}

	public class Items : IEnumerable
	{
		readonly Folder owner;
		internal readonly List<ItemBase> list = new List<ItemBase>();

		internal Items(Folder owner) { this.owner = owner; }

		public event ItemsEvents_ItemAddEventHandler ItemAdd;
		public event ItemsEvents_ItemChangeEventHandler ItemChange;
		public event ItemsEvents_ItemRemoveEventHandler ItemRemove;

		public object Parent { get { return owner; } }
		public int Count { get { lock (_Application.Sync) return list.Count; } }

		/// <summary>1-based index, as in Outlook.</summary>
		public object this[object Index]
		{
			get
			{
				lock (_Application.Sync)
				{
					if (Index is string)
						return list.Find(i => i.Subject == (string)Index);
					return list[Convert.ToInt32(Index) - 1];
				}
			}
		}

		public IEnumerator GetEnumerator()
		{
			lock (_Application.Sync) return new List<ItemBase>(list).GetEnumerator();
		}

		/// <summary>A new item of the folder's type (or the given OlItemType); it joins the folder on Save.</summary>
		public object Add(object Type = null)
		{
			OlItemType t = owner.DefaultItemType;
			// Only an OlItemType or int is read here. A message-class string, which Outlook
			// accepts and uses to choose the item's form, is ignored, and the folder's own item
			// type is used instead.
			if (Type is OlItemType || Type is int)
				t = (OlItemType)Convert.ToInt32(Type);
			return ItemBase.Create(owner.store.app, t, owner);
		}

		internal void RaiseAdd(object item) { if (ItemAdd != null) ItemAdd(item); }
		internal void RaiseChange(object item) { if (ItemChange != null) ItemChange(item); }
		internal void RaiseRemove() { if (ItemRemove != null) ItemRemove(); }
	}
}
