// Stand-in for the Outlook object model (Outlook is the host program; no registry serves it):
// the items (contacts, distribution lists, tasks; appointments are in Appointment.cs), their
// attachments and property accessor. An item keeps its fields in a property bag that the
// store file saves; Save, Delete and Move raise the folder's Items events and BeforeItemMove.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Outlook
{
	/// <summary>What every Outlook item has; the item classes derive from it.</summary>
	public abstract class ItemBase
	{
		/// <summary>Outlook's "no date" value.</summary>
		internal static readonly DateTime None = new DateTime(4501, 1, 1);

		internal readonly _Application app;
		internal Folder folder;          // null until the first Save or Move
		internal MAPIFolder home;        // where Save puts a new item (Items.Add); null: the default folder
		internal string entryId = "";
		internal readonly Dictionary<string, object> P = new Dictionary<string, object>();
		internal readonly Attachments attachments = new Attachments();
		internal readonly Recipients recipients = new Recipients();
		internal RecurrencePattern pattern;

		protected ItemBase(_Application app) { this.app = app; }

		internal abstract OlItemType Kind { get; }

		internal static string NewId()
		{
			return "00000000" + Guid.NewGuid().ToString("N").ToUpperInvariant() + Guid.NewGuid().ToString("N").Substring(0, 16).ToUpperInvariant();
		}

		internal static ItemBase Create(_Application app, OlItemType type, MAPIFolder home)
		{
			ItemBase i;
			switch (type)
			{
				case OlItemType.olContactItem: i = new ContactItem(app); break;
				case OlItemType.olDistributionListItem: i = new DistListItem(app); break;
				case OlItemType.olTaskItem: i = new TaskItem(app); break;
				case OlItemType.olAppointmentItem: i = new AppointmentItem(app); ((AppointmentItem)i).InitNew(); break;
				// In this stub, mail, journal, note and post items throw here. Outlook creates
				// those item types as well.
				default: throw new COMException("This item type is not supported by the stand-in.");
			}
			i.home = home;
			return i;
		}

		// ---- property bag ----
		internal string Str(string n) { lock (_Application.Sync) { object v; return P.TryGetValue(n, out v) ? (string)v : ""; } }
		internal int Int(string n, int def = 0) { lock (_Application.Sync) { object v; return P.TryGetValue(n, out v) ? (int)v : def; } }
		internal bool Bool(string n, bool def = false) { lock (_Application.Sync) { object v; return P.TryGetValue(n, out v) ? (bool)v : def; } }
		internal double Dbl(string n) { lock (_Application.Sync) { object v; return P.TryGetValue(n, out v) ? (double)v : 0; } }
		internal DateTime Date(string n) { lock (_Application.Sync) { object v; return P.TryGetValue(n, out v) ? (DateTime)v : None; } }
		internal bool Has(string n) { lock (_Application.Sync) return P.ContainsKey(n); }
		internal void Set(string n, object v)
		{
			lock (_Application.Sync)
			{
				if (v == null) P.Remove(n);
				else P[n] = v is Enum ? Convert.ToInt32(v) : v;
			}
		}

		// ---- members every item has ----
		public string EntryID { get { return entryId; } }
		public _Application Application { get { return app; } }
		public NameSpace Session { get { return app.ns; } }
		/// <summary>The folder; for an item not saved yet, the folder Save will put it in.</summary>
		public object Parent { get { return (object)folder ?? home ?? DefaultFolder(); } }
		public string Subject { get { return Str("Subject"); } set { Set("Subject", value); } }
		public string Body { get { return Str("Body"); } set { Set("Body", value); } }
		public string Categories { get { return Str("Categories"); } set { Set("Categories", value); } }
		public DateTime CreationTime { get { return Date("CreationTime"); } }
		public DateTime LastModificationTime { get { return Date("LastModificationTime"); } }
		public bool UnRead { get { return Bool("UnRead"); } set { Set("UnRead", value); } }
		public OlSensitivity Sensitivity { get { return (OlSensitivity)Int("Sensitivity"); } set { Set("Sensitivity", value); } }
		public OlImportance Importance { get { return (OlImportance)Int("Importance", 1); } set { Set("Importance", value); } }
		public Attachments Attachments { get { return attachments; } }
		public PropertyAccessor PropertyAccessor { get { return new PropertyAccessor(this); } }

		MAPIFolder DefaultFolder()
		{
			switch (Kind)
			{
				case OlItemType.olAppointmentItem: return app.ns.GetDefaultFolder(OlDefaultFolders.olFolderCalendar);
				case OlItemType.olTaskItem: return app.ns.GetDefaultFolder(OlDefaultFolders.olFolderTasks);
				default: return app.ns.GetDefaultFolder(OlDefaultFolders.olFolderContacts);
			}
		}

		/// <summary>Writes the item to its folder (the first Save adds it: ItemAdd; later ones: ItemChange).</summary>
		public virtual void Save()
		{
			bool added;
			Folder f;
			lock (_Application.Sync)
			{
				DateTime now = DateTime.Now;
				if (!P.ContainsKey("CreationTime"))
					P["CreationTime"] = now;
				P["LastModificationTime"] = now;
				added = folder == null;
				if (added)
				{
					folder = (Folder)(home ?? DefaultFolder());
					entryId = NewId();
					folder.items.list.Add(this);
				}
				f = folder;
				f.store.Flush();
			}
			if (added) f.items.RaiseAdd(this);
			else f.items.RaiseChange(this);
		}

		/// <summary>Moves the item to Deleted Items of its store (removes it when it is there
		/// already), after the source folder's BeforeItemMove; Cancel keeps it.</summary>
		public virtual void Delete()
		{
			Folder src = folder;
			if (src == null)
				return;
			Folder deleted = (Folder)src.store.GetDefaultFolder(OlDefaultFolders.olFolderDeletedItems);
			bool hard = deleted == null || deleted == src;
			if (src.RaiseBeforeItemMove(this, hard ? null : deleted))
				return;
			lock (_Application.Sync)
			{
				src.items.list.Remove(this);
				if (hard)
					folder = null;
				else
				{
					folder = deleted;
					entryId = NewId();
					deleted.items.list.Add(this);
				}
				src.store.Flush();
			}
			src.items.RaiseRemove();
			if (!hard)
				deleted.items.RaiseAdd(this);
		}

		/// <summary>Moves the item (a new item is put there) and returns it; it gets a new EntryID, as in a PST.</summary>
		public object Move(MAPIFolder DestFldr)
		{
			Folder dest = (Folder)DestFldr;
			Folder src = folder;
			if (src == dest)
				return this;
			if (src != null && src.RaiseBeforeItemMove(this, dest))
				return this;
			lock (_Application.Sync)
			{
				if (src != null)
					src.items.list.Remove(this);
				DateTime now = DateTime.Now;
				if (!P.ContainsKey("CreationTime"))
					P["CreationTime"] = now;
				if (!P.ContainsKey("LastModificationTime"))
					P["LastModificationTime"] = now;
				folder = dest;
				entryId = NewId();
				dest.items.list.Add(this);
				if (src != null && src.store != dest.store)
					src.store.Flush();
				dest.store.Flush();
			}
			if (src != null)
				src.items.RaiseRemove();
			dest.items.RaiseAdd(this);
			// The stub returns this same object, now with its new EntryID. Outlook returns the
			// moved item as another object, distinct from the one Move was called on.
			return this;
		}

		/// <summary>
		/// Close does nothing in this stub: SaveMode is ignored, and no change is saved or
		/// discarded. In Outlook, olSave saves the item and olDiscard drops its unsaved changes.
		/// </summary>
		public void Close(object SaveMode) { }

		// ---- store file ----
		internal XElement ToXml()
		{
			XElement x = new XElement("item", new XAttribute("kind", (int)Kind), new XAttribute("id", entryId));
			BagToXml(P, x);
			foreach (Attachment a in attachments.list)
				x.Add(new XElement("att", new XAttribute("name", a.FileName), new XAttribute("type", (int)a.Type), Convert.ToBase64String(a.data)));
			foreach (Recipient r in recipients.list)
				x.Add(new XElement("rcp", new XAttribute("name", r.Name), new XAttribute("addr", r.Address ?? ""), new XAttribute("type", r.Type)));
			if (pattern != null)
				x.Add(pattern.ToXml());
			return x;
		}

		internal static ItemBase FromXml(_Application app, XElement x)
		{
			OlItemType kind = (OlItemType)(int)x.Attribute("kind");
			ItemBase i = Create(app, kind, null);
			i.P.Clear();
			i.entryId = (string)x.Attribute("id");
			BagFromXml(x, i.P);
			foreach (XElement a in x.Elements("att"))
				i.attachments.list.Add(new Attachment(i.attachments, (string)a.Attribute("name"), Convert.FromBase64String(a.Value), (OlAttachmentType)(int)a.Attribute("type")));
			foreach (XElement r in x.Elements("rcp"))
			{
				string addr = (string)r.Attribute("addr");
				i.recipients.list.Add(new Recipient((string)r.Attribute("name"), addr == "" ? null : addr, (int)r.Attribute("type")));
			}
			XElement rec = x.Element("rec");
			if (rec != null)
				i.pattern = RecurrencePattern.FromXml(i, rec);
			return i;
		}

		internal static void BagToXml(Dictionary<string, object> bag, XElement x)
		{
			foreach (KeyValuePair<string, object> kv in bag)
			{
				string t, v;
				if (kv.Value is string) { t = "s"; v = (string)kv.Value; }
				else if (kv.Value is int) { t = "i"; v = ((int)kv.Value).ToString(CultureInfo.InvariantCulture); }
				else if (kv.Value is bool) { t = "b"; v = (bool)kv.Value ? "1" : "0"; }
				else if (kv.Value is DateTime) { t = "d"; v = ((DateTime)kv.Value).ToString("o", CultureInfo.InvariantCulture); }
				else if (kv.Value is double) { t = "f"; v = ((double)kv.Value).ToString("R", CultureInfo.InvariantCulture); }
				else if (kv.Value is byte[]) { t = "x"; v = Convert.ToBase64String((byte[])kv.Value); }
				else continue;
				x.Add(new XElement("p", new XAttribute("n", kv.Key), new XAttribute("t", t), v));
			}
		}

		internal static void BagFromXml(XElement x, Dictionary<string, object> bag)
		{
			foreach (XElement p in x.Elements("p"))
			{
				string v = p.Value;
				object o;
				switch ((string)p.Attribute("t"))
				{
					case "i": o = int.Parse(v, CultureInfo.InvariantCulture); break;
					case "b": o = v == "1"; break;
					case "d": o = DateTime.Parse(v, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind); break;
					case "f": o = double.Parse(v, CultureInfo.InvariantCulture); break;
					case "x": o = Convert.FromBase64String(v); break;
					default: o = v; break;
				}
				bag[(string)p.Attribute("n")] = o;
			}
		}
	}

	public class _ContactItem : ItemBase
	{
		internal _ContactItem(_Application app) : base(app) { }
		internal override OlItemType Kind { get { return OlItemType.olContactItem; } }

		public string AssistantName { get { return Str("AssistantName"); } set { Set("AssistantName", value); } }
		public string Business2TelephoneNumber { get { return Str("Business2TelephoneNumber"); } set { Set("Business2TelephoneNumber", value); } }
		public string BusinessAddressCity { get { return Str("BusinessAddressCity"); } set { Set("BusinessAddressCity", value); } }
		public string BusinessAddressCountry { get { return Str("BusinessAddressCountry"); } set { Set("BusinessAddressCountry", value); } }
		public string BusinessAddressPostOfficeBox { get { return Str("BusinessAddressPostOfficeBox"); } set { Set("BusinessAddressPostOfficeBox", value); } }
		public string BusinessAddressPostalCode { get { return Str("BusinessAddressPostalCode"); } set { Set("BusinessAddressPostalCode", value); } }
		public string BusinessAddressState { get { return Str("BusinessAddressState"); } set { Set("BusinessAddressState", value); } }
		public string BusinessAddressStreet { get { return Str("BusinessAddressStreet"); } set { Set("BusinessAddressStreet", value); } }
		public string BusinessFaxNumber { get { return Str("BusinessFaxNumber"); } set { Set("BusinessFaxNumber", value); } }
		public string BusinessHomePage { get { return Str("BusinessHomePage"); } set { Set("BusinessHomePage", value); } }
		public string BusinessTelephoneNumber { get { return Str("BusinessTelephoneNumber"); } set { Set("BusinessTelephoneNumber", value); } }
		public string Children { get { return Str("Children"); } set { Set("Children", value); } }
		public string CompanyMainTelephoneNumber { get { return Str("CompanyMainTelephoneNumber"); } set { Set("CompanyMainTelephoneNumber", value); } }
		public string CompanyName { get { return Str("CompanyName"); } set { Set("CompanyName", value); } }
		public string Department { get { return Str("Department"); } set { Set("Department", value); } }
		public string Email1Address { get { return Str("Email1Address"); } set { Set("Email1Address", value); } }
		public string Email1AddressType { get { return Str("Email1AddressType"); } set { Set("Email1AddressType", value); } }
		public string Email2Address { get { return Str("Email2Address"); } set { Set("Email2Address", value); } }
		public string Email2AddressType { get { return Str("Email2AddressType"); } set { Set("Email2AddressType", value); } }
		public string Email3Address { get { return Str("Email3Address"); } set { Set("Email3Address", value); } }
		public string Email3AddressType { get { return Str("Email3AddressType"); } set { Set("Email3AddressType", value); } }
		public string FirstName { get { return Str("FirstName"); } set { Set("FirstName", value); } }
		public string Hobby { get { return Str("Hobby"); } set { Set("Hobby", value); } }
		public string Home2TelephoneNumber { get { return Str("Home2TelephoneNumber"); } set { Set("Home2TelephoneNumber", value); } }
		public string HomeAddressCity { get { return Str("HomeAddressCity"); } set { Set("HomeAddressCity", value); } }
		public string HomeAddressCountry { get { return Str("HomeAddressCountry"); } set { Set("HomeAddressCountry", value); } }
		public string HomeAddressPostOfficeBox { get { return Str("HomeAddressPostOfficeBox"); } set { Set("HomeAddressPostOfficeBox", value); } }
		public string HomeAddressPostalCode { get { return Str("HomeAddressPostalCode"); } set { Set("HomeAddressPostalCode", value); } }
		public string HomeAddressState { get { return Str("HomeAddressState"); } set { Set("HomeAddressState", value); } }
		public string HomeAddressStreet { get { return Str("HomeAddressStreet"); } set { Set("HomeAddressStreet", value); } }
		public string HomeFaxNumber { get { return Str("HomeFaxNumber"); } set { Set("HomeFaxNumber", value); } }
		public string HomeTelephoneNumber { get { return Str("HomeTelephoneNumber"); } set { Set("HomeTelephoneNumber", value); } }
		public string IMAddress { get { return Str("IMAddress"); } set { Set("IMAddress", value); } }
		public string JobTitle { get { return Str("JobTitle"); } set { Set("JobTitle", value); } }
		public string Language { get { return Str("Language"); } set { Set("Language", value); } }
		public string LastName { get { return Str("LastName"); } set { Set("LastName", value); } }
		public string ManagerName { get { return Str("ManagerName"); } set { Set("ManagerName", value); } }
		public string MiddleName { get { return Str("MiddleName"); } set { Set("MiddleName", value); } }
		public string MobileTelephoneNumber { get { return Str("MobileTelephoneNumber"); } set { Set("MobileTelephoneNumber", value); } }
		public string NickName { get { return Str("NickName"); } set { Set("NickName", value); } }
		public string OfficeLocation { get { return Str("OfficeLocation"); } set { Set("OfficeLocation", value); } }
		public string OtherAddressCity { get { return Str("OtherAddressCity"); } set { Set("OtherAddressCity", value); } }
		public string OtherAddressCountry { get { return Str("OtherAddressCountry"); } set { Set("OtherAddressCountry", value); } }
		public string OtherAddressPostOfficeBox { get { return Str("OtherAddressPostOfficeBox"); } set { Set("OtherAddressPostOfficeBox", value); } }
		public string OtherAddressPostalCode { get { return Str("OtherAddressPostalCode"); } set { Set("OtherAddressPostalCode", value); } }
		public string OtherAddressState { get { return Str("OtherAddressState"); } set { Set("OtherAddressState", value); } }
		public string OtherAddressStreet { get { return Str("OtherAddressStreet"); } set { Set("OtherAddressStreet", value); } }
		public string OtherFaxNumber { get { return Str("OtherFaxNumber"); } set { Set("OtherFaxNumber", value); } }
		public string OtherTelephoneNumber { get { return Str("OtherTelephoneNumber"); } set { Set("OtherTelephoneNumber", value); } }
		public string PagerNumber { get { return Str("PagerNumber"); } set { Set("PagerNumber", value); } }
		public string PersonalHomePage { get { return Str("PersonalHomePage"); } set { Set("PersonalHomePage", value); } }
		public string PrimaryTelephoneNumber { get { return Str("PrimaryTelephoneNumber"); } set { Set("PrimaryTelephoneNumber", value); } }
		public string Profession { get { return Str("Profession"); } set { Set("Profession", value); } }
		public string RadioTelephoneNumber { get { return Str("RadioTelephoneNumber"); } set { Set("RadioTelephoneNumber", value); } }
		public string Spouse { get { return Str("Spouse"); } set { Set("Spouse", value); } }
		public string Suffix { get { return Str("Suffix"); } set { Set("Suffix", value); } }
		public string TTYTDDTelephoneNumber { get { return Str("TTYTDDTelephoneNumber"); } set { Set("TTYTDDTelephoneNumber", value); } }
		public string TelexNumber { get { return Str("TelexNumber"); } set { Set("TelexNumber", value); } }
		public string Title { get { return Str("Title"); } set { Set("Title", value); } }
		public string User1 { get { return Str("User1"); } set { Set("User1", value); } }
		public string User2 { get { return Str("User2"); } set { Set("User2", value); } }
		public string User3 { get { return Str("User3"); } set { Set("User3", value); } }
		public string User4 { get { return Str("User4"); } set { Set("User4", value); } }
		public string WebPage { get { return Str("WebPage"); } set { Set("WebPage", value); } }
		public string YomiCompanyName { get { return Str("YomiCompanyName"); } set { Set("YomiCompanyName", value); } }
		public string YomiFirstName { get { return Str("YomiFirstName"); } set { Set("YomiFirstName", value); } }
		public string YomiLastName { get { return Str("YomiLastName"); } set { Set("YomiLastName", value); } }

		public DateTime Anniversary { get { return Date("Anniversary"); } set { Set("Anniversary", value); } }
		public DateTime Birthday { get { return Date("Birthday"); } set { Set("Birthday", value); } }
		public OlGender Gender { get { return (OlGender)Int("Gender"); } set { Set("Gender", value); } }

		/// <summary>Set explicitly, or composed from the name parts, as Outlook does.</summary>
		public string FullName
		{
			get
			{
				string f = Str("FullName");
				if (f.Length > 0)
					return f;
				StringBuilder sb = new StringBuilder();
				foreach (string p in new[] { Title, FirstName, MiddleName, LastName, Suffix })
					if (p.Length > 0)
						sb.Append(sb.Length > 0 ? " " : "").Append(p);
				return sb.ToString();
			}
			set
			{
				Set("FullName", value);
				// This stub fills the name parts only when first and last name are both empty, and
				// it splits on spaces only. For example, "Ann B Cole" gives first name "Ann",
				// middle name "B" and last name "Cole". Outlook parses a set full name into its
				// parts, recognizing titles and suffixes too.
				if (!string.IsNullOrEmpty(value) && FirstName.Length == 0 && LastName.Length == 0)
				{
					string[] w = value.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					if (w.Length == 1)
						FirstName = w[0];
					else if (w.Length > 1)
					{
						FirstName = w[0];
						LastName = w[w.Length - 1];
						if (w.Length > 2)
							MiddleName = string.Join(" ", w, 1, w.Length - 2);
					}
				}
			}
		}

		/// <summary>
		/// Setting a full address here only stores it, and the getter returns it only while every
		/// part of that address is empty. Outlook splits a set address into street, city, state,
		/// postal code and country.
		/// </summary>
		public string BusinessAddress { get { return Address("Business"); } set { Set("BusinessAddress", value); } }
		public string HomeAddress { get { return Address("Home"); } set { Set("HomeAddress", value); } }
		public string OtherAddress { get { return Address("Other"); } set { Set("OtherAddress", value); } }

		/// <summary>The full address: composed from its parts when any is set, as Outlook shows it.</summary>
		string Address(string kind)
		{
			string street = Str(kind + "AddressStreet"), city = Str(kind + "AddressCity"), state = Str(kind + "AddressState"),
				zip = Str(kind + "AddressPostalCode"), country = Str(kind + "AddressCountry"), box = Str(kind + "AddressPostOfficeBox");
			if ((street + city + state + zip + country + box).Length == 0)
				return Str(kind + "Address");
			List<string> lines = new List<string>();
			if (street.Length > 0) lines.Add(street);
			if (box.Length > 0) lines.Add(box);
			string l2 = (city + (city.Length > 0 && state.Length > 0 ? ", " : "") + state + (zip.Length > 0 ? "  " + zip : "")).Trim();
			if (l2.Length > 0) lines.Add(l2);
			if (country.Length > 0) lines.Add(country);
			return string.Join("\r\n", lines.ToArray());
		}

		/// <summary>The picture is the attachment ContactPicture.jpg, as in Outlook.</summary>
		public bool HasPicture { get { lock (_Application.Sync) return attachments.list.Exists(a => a.FileName == "ContactPicture.jpg"); } }

		public void AddPicture(string Path)
		{
			RemovePicture();
			byte[] data = File.ReadAllBytes(Path);
			lock (_Application.Sync)
				attachments.list.Add(new Attachment(attachments, "ContactPicture.jpg", data, OlAttachmentType.olByValue));
		}

		public void RemovePicture()
		{
			lock (_Application.Sync)
				attachments.list.RemoveAll(a => a.FileName == "ContactPicture.jpg");
		}

		/// <summary>olVCard writes a vCard 2.1 of the contact (with PHOTO when it has a picture).</summary>
		public void SaveAs(string Path, object Type = null)
		{
			// Only olVCard is accepted in this stub, and an omitted Type throws. Outlook also
			// saves a contact in formats such as text, RTF or MSG, and uses olMSG when Type is
			// omitted.
			if (!(Type is OlSaveAsType) || (OlSaveAsType)Type != OlSaveAsType.olVCard)
				throw new COMException("The stand-in saves contacts only as vCard.");
			StringBuilder sb = new StringBuilder();
			sb.Append("BEGIN:VCARD\r\nVERSION:2.1\r\n");
			sb.Append("N:" + LastName + ";" + FirstName + ";" + MiddleName + ";" + Title + ";" + Suffix + "\r\n");
			sb.Append("FN:" + FullName + "\r\n");
			if (CompanyName.Length + Department.Length > 0) sb.Append("ORG:" + CompanyName + ";" + Department + "\r\n");
			if (JobTitle.Length > 0) sb.Append("TITLE:" + JobTitle + "\r\n");
			if (Body.Length > 0) sb.Append("NOTE;ENCODING=QUOTED-PRINTABLE:" + Body.Replace("=", "=3D").Replace("\r\n", "\n").Replace("\n", "=0D=0A") + "\r\n");
			if (BusinessTelephoneNumber.Length > 0) sb.Append("TEL;WORK;VOICE:" + BusinessTelephoneNumber + "\r\n");
			if (HomeTelephoneNumber.Length > 0) sb.Append("TEL;HOME;VOICE:" + HomeTelephoneNumber + "\r\n");
			if (MobileTelephoneNumber.Length > 0) sb.Append("TEL;CELL;VOICE:" + MobileTelephoneNumber + "\r\n");
			if (BusinessFaxNumber.Length > 0) sb.Append("TEL;WORK;FAX:" + BusinessFaxNumber + "\r\n");
			if (HomeFaxNumber.Length > 0) sb.Append("TEL;HOME;FAX:" + HomeFaxNumber + "\r\n");
			if (BusinessAddress.Length > 0)
				sb.Append("ADR;WORK:;" + BusinessAddressPostOfficeBox + ";" + BusinessAddressStreet + ";" + BusinessAddressCity + ";" + BusinessAddressState + ";" + BusinessAddressPostalCode + ";" + BusinessAddressCountry + "\r\n");
			if (HomeAddress.Length > 0)
				sb.Append("ADR;HOME:;" + HomeAddressPostOfficeBox + ";" + HomeAddressStreet + ";" + HomeAddressCity + ";" + HomeAddressState + ";" + HomeAddressPostalCode + ";" + HomeAddressCountry + "\r\n");
			if (WebPage.Length > 0) sb.Append("URL;WORK:" + WebPage + "\r\n");
			if (Birthday != None) sb.Append("BDAY:" + Birthday.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "\r\n");
			if (Email1Address.Length > 0) sb.Append("EMAIL;PREF;INTERNET:" + Email1Address + "\r\n");
			if (Email2Address.Length > 0) sb.Append("EMAIL;INTERNET:" + Email2Address + "\r\n");
			if (Email3Address.Length > 0) sb.Append("EMAIL;INTERNET:" + Email3Address + "\r\n");
			Attachment pic;
			lock (_Application.Sync)
				pic = attachments.list.Find(a => a.FileName == "ContactPicture.jpg");
			if (pic != null)
			{
				// Outlook folds the base64 data on lines that start with a space, ended by an empty line.
				string b64 = Convert.ToBase64String(pic.data);
				sb.Append("PHOTO;TYPE=JPEG;ENCODING=BASE64:\r\n");
				for (int i = 0; i < b64.Length; i += 72)
					sb.Append(" " + b64.Substring(i, Math.Min(72, b64.Length - i)) + "\r\n");
				sb.Append("\r\n");
			}
			sb.Append("REV:" + LastModificationTime.ToUniversalTime().ToString("yyyyMMdd'T'HHmmss'Z'", CultureInfo.InvariantCulture) + "\r\n");
			sb.Append("END:VCARD\r\n");
			File.WriteAllText(Path, sb.ToString());
		}
	}

	public class ContactItem : _ContactItem
	{
		internal ContactItem(_Application app) : base(app) { }
	}

	/// <summary>A contact group; its members are recipients.</summary>
	public class _DistListItem : ItemBase
	{
		internal _DistListItem(_Application app) : base(app) { }
		internal override OlItemType Kind { get { return OlItemType.olDistributionListItem; } }

		public string DLName { get { return Str("Subject"); } set { Set("Subject", value); } }
		public int MemberCount { get { lock (_Application.Sync) return recipients.list.Count; } }

		/// <summary>1-based, as in Outlook.</summary>
		public Recipient GetMember(int Index)
		{
			lock (_Application.Sync) return recipients.list[Index - 1];
		}

		public void AddMember(Recipient Recipient)
		{
			lock (_Application.Sync)
			{
				if (!recipients.list.Exists(r => r.Address == Recipient.Address && r.Name == Recipient.Name))
					recipients.list.Add(new Recipient(Recipient.Name, Recipient.Address));
			}
		}

		public void RemoveMember(Recipient Recipient)
		{
			lock (_Application.Sync)
				recipients.list.RemoveAll(r => r.Address == Recipient.Address && r.Name == Recipient.Name);
		}
	}

	public class DistListItem : _DistListItem
	{
		internal DistListItem(_Application app) : base(app) { }
	}

	public class _TaskItem : ItemBase
	{
		internal _TaskItem(_Application app) : base(app) { }
		internal override OlItemType Kind { get { return OlItemType.olTaskItem; } }

		public DateTime DueDate { get { return Date("DueDate"); } set { Set("DueDate", value); } }
		public DateTime StartDate { get { return Date("StartDate"); } set { Set("StartDate", value); } }
		public DateTime DateCompleted { get { return Date("DateCompleted"); } set { Set("DateCompleted", value); } }
		public DateTime ReminderTime { get { return Date("ReminderTime"); } set { Set("ReminderTime", value); } }
		public bool ReminderSet { get { return Bool("ReminderSet"); } set { Set("ReminderSet", value); } }
		public bool ReminderPlaySound { get { return Bool("ReminderPlaySound"); } set { Set("ReminderPlaySound", value); } }
		public int TotalWork { get { return Int("TotalWork"); } set { Set("TotalWork", value); } }
		public int PercentComplete { get { return Int("PercentComplete"); } set { Set("PercentComplete", value); } }
		public bool Complete { get { return Status == OlTaskStatus.olTaskComplete; } }

		/// <summary>Complete also sets 100 % and the completion date, as Outlook does.</summary>
		public OlTaskStatus Status
		{
			get { return (OlTaskStatus)Int("Status"); }
			set
			{
				Set("Status", value);
				if (value == OlTaskStatus.olTaskComplete)
				{
					PercentComplete = 100;
					if (DateCompleted == None)
						DateCompleted = DateTime.Today;
				}
			}
		}

		public bool IsRecurring { get { return pattern != null; } }

		public RecurrencePattern GetRecurrencePattern()
		{
			lock (_Application.Sync)
			{
				if (pattern == null)
				{
					DateTime s = StartDate != None ? StartDate : (DueDate != None ? DueDate : DateTime.Today);
					pattern = new RecurrencePattern(this, s);
				}
				return pattern;
			}
		}

		public void ClearRecurrencePattern() { lock (_Application.Sync) pattern = null; }
	}

	public class TaskItem : _TaskItem
	{
		internal TaskItem(_Application app) : base(app) { }
	}

	public class Attachments : IEnumerable
	{
		internal readonly List<Attachment> list = new List<Attachment>();
		public int Count { get { lock (_Application.Sync) return list.Count; } }
		public Attachment this[object Index] { get { lock (_Application.Sync) return list[Convert.ToInt32(Index) - 1]; } }
		public IEnumerator GetEnumerator() { lock (_Application.Sync) return new List<Attachment>(list).GetEnumerator(); }

		/// <summary>Source: a file path; the file is copied into the item (kept on its next Save).</summary>
		public Attachment Add(object Source, object Type = null, object Position = null, object DisplayName = null)
		{
			// This stub takes only a file path, ignores Type and Position, and always attaches by
			// value. Outlook also accepts an Outlook item as Source and honours the Type argument.
			string path = (string)Source;
			Attachment a = new Attachment(this, System.IO.Path.GetFileName(path.Replace('\\', System.IO.Path.DirectorySeparatorChar)), File.ReadAllBytes(path), OlAttachmentType.olByValue);
			if (DisplayName is string)
				a.DisplayName = (string)DisplayName;
			lock (_Application.Sync) list.Add(a);
			return a;
		}

		public void Remove(int Index) { lock (_Application.Sync) list.RemoveAt(Index - 1); }
	}

	public class Attachment
	{
		readonly Attachments owner;
		internal readonly byte[] data;

		internal Attachment(Attachments owner, string fileName, byte[] data, OlAttachmentType type)
		{
			this.owner = owner;
			this.data = data;
			FileName = fileName;
			DisplayName = fileName;
			Type = type;
		}

		public string FileName { get; private set; }
		public string DisplayName { get; set; }
		public OlAttachmentType Type { get; private set; }
		public int Size { get { return data.Length; } }
		public int Index { get { lock (_Application.Sync) return owner.list.IndexOf(this) + 1; } }
		public void SaveAsFile(string Path) { File.WriteAllBytes(Path, data); }
		public void Delete() { lock (_Application.Sync) owner.list.Remove(this); }
	}

	/// <summary>MAPI properties by schema name. Values set here are kept with the item; of
	/// Outlook's own properties only the sent-representing entry ID (the organizer) is known.</summary>
	public class PropertyAccessor
	{
		readonly ItemBase item;
		internal PropertyAccessor(ItemBase item) { this.item = item; }

		public object GetProperty(string SchemaName)
		{
			lock (_Application.Sync)
			{
				object v;
				if (item.P.TryGetValue("prop:" + SchemaName, out v))
					return v;
			}
			// Apart from values set through SetProperty, this stub knows only the
			// sent-representing entry ID of an appointment's organizer. It returns that ID as the
			// UTF-8 bytes of the organizer's address or name, not as a MAPI entry ID as Outlook
			// does.
			if (SchemaName.EndsWith("/0x00410102", StringComparison.OrdinalIgnoreCase))
			{
				AppointmentItem a = item as AppointmentItem;
				Recipient org = a == null ? null : a.OrganizerRecipient();
				if (org != null)
					return Encoding.UTF8.GetBytes(org.Address ?? org.Name);
			}
			// Any other schema name throws in this stub, whereas Outlook returns the values of the
			// item's own MAPI properties that exist.
			throw new COMException("The property \"" + SchemaName + "\" is unknown or cannot be found.");
		}

		public void SetProperty(string SchemaName, object Value) { item.Set("prop:" + SchemaName, Value); }

		public string BinaryToString(object Value)
		{
			StringBuilder sb = new StringBuilder();
			foreach (byte b in (byte[])Value)
				sb.Append(b.ToString("X2"));
			return sb.ToString();
		}
	}
}
