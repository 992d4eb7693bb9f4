using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using AddinExpress.MSO;
using Newtonsoft.Json;

namespace ZalraZo
{
	public partial class AddinModule : ADXAddinModule
	{
		// The settings files are written from the UI thread and from the sync thread, and so are
		// the per-item side files, so each kind of file is read and written under its own lock.
		private readonly object userFileLock = new object();
		private readonly object vobjextensionLock = new object();

		/// <summary>
		/// Reads the settings file of one profile and overwrites only the keys it finds, so the
		/// defaults set before the call stay for everything else. Slot 100 (profileNoForEnable)
		/// holds the global settings: LANGID, the two sync switches and the sync interval. The
		/// file is EvoSettingFile + id + ".ini", one key=value pair a line. The local folders for
		/// the profile's item copies are set and created here as well, for every id. Returns true
		/// when a stored file was read.
		/// </summary>
		public bool UTL_load_user_file(int id)
		{
			if (id < 0 || id > profileNoForEnable)
				return false;

			// Dates from the server are parsed with en-US rules whatever the user's locale is.
			if (culture_en == null)
				culture_en = CultureInfo.CreateSpecificCulture("en-US");

			// The item copies (<UID>.vcf.outlook, <UID>.ics, <UID>.ics.outlook ...) of each
			// profile live in their own folders under IcsOutlook.
			localVcardFolder[id] = EcoIcsLocalFolder + "\\" + id.ToString() + "\\vcard";
			localVeventFolder[id] = EcoIcsLocalFolder + "\\" + id.ToString() + "\\vevent";
			localVtodoFolder[id] = EcoIcsLocalFolder + "\\" + id.ToString() + "\\vtodo";
			try
			{
				Directory.CreateDirectory(localVcardFolder[id]);
				Directory.CreateDirectory(localVeventFolder[id]);
				Directory.CreateDirectory(localVtodoFolder[id]);
			}
			catch (System.Exception)
			{
			}

			string userFile = EvoSettingFile + id.ToString() + ".ini";
			string data = "";
			lock (userFileLock)
			{
				if (!File.Exists(userFile))
					return false;
				try
				{
					data = File.ReadAllText(userFile, Encoding.UTF8);
				}
				catch (System.Exception)
				{
					return false;
				}
			}

			foreach (string s in data.Split('\n'))
			{
				// Values may hold '=' (passwords, tokens, URLs), so only the first '=' splits.
				int at = s.IndexOf('=');
				if (at <= 0)
					continue;
				string key = s.Substring(0, at).Trim();
				string value = s.Substring(at + 1).TrimEnd('\r');
				// Flags are kept as the exact strings "TRUE" and "FALSE".
				string flag = (value.Trim().ToUpper() == "TRUE") ? "TRUE" : "FALSE";

				if (id == profileNoForEnable)
				{
					if (key == "LANGID")
					{
						if (value.Trim() != "")
							LANGID = value.Trim();
					}
					else if (key == "prefSyncCard")
						prefSyncCard = flag;
					else if (key == "prefSyncCal")
						prefSyncCal = flag;
					else if (key == "prefAdvanced")
						prefAdvanced = flag;
					else if (key == "syncInterval")
					{
						int ms = 0;
						if (int.TryParse(value.Trim(), out ms) && ms > 0)
						{
							syncInterval_default = ms;
							syncInterval = ms;
						}
					}
					continue;
				}

				if (key == "prefAccount") prefAccount[id] = value;
				else if (key == "prefPassword") prefPassword[id] = value;
				else if (key == "prefServer") prefServer[id] = value;
				else if (key == "prefGMAIL") prefGMAIL[id] = value;
				else if (key == "prefEnabled") prefEnabled[id] = flag;
				else if (key == "prefReadonly") prefReadonly[id] = flag;
				else if (key == "prefNoalerts") prefNoalerts[id] = flag;
				else if (key == "prefDisableBirthday") prefDisableBirthday[id] = flag;
				else if (key == "prefPushMail") prefPushMail[id] = flag;
				else if (key == "prefSetCategory") prefSetCategory[id] = flag;
				else if (key == "prefSetCategoryName") prefSetCategoryName[id] = value;
				else if (key == "pushNotifyUrlEvo") pushNotifyUrlEvo[id] = value;
				else if (key == "prefCardFolder") prefCardFolder[id] = value;
				else if (key == "prefCalFolder") prefCalFolder[id] = value;
				else if (key == "prefTaskFolder") prefTaskFolder[id] = value;
				else if (key == "prefCardFolderOriginal") prefCardFolderOriginal[id] = value;
				else if (key == "prefCalFolderOriginal") prefCalFolderOriginal[id] = value;
				else if (key == "prefTaskFolderOriginal") prefTaskFolderOriginal[id] = value;
				else if (key == "prefAdrURL") prefAdrURL[id] = value;
				else if (key == "prefCalURL") prefCalURL[id] = value;
				else if (key == "prefTaskURL") prefTaskURL[id] = value;
				else if (key == "contactFolderID") contactFolderID[id] = value;
				else if (key == "calendarFolder1ID") calendarFolder1ID[id] = value;
				else if (key == "taskFolder1ID") taskFolder1ID[id] = value;
				else if (key == "prefSyncTokenAdr") prefSyncTokenAdr[id] = value;
				else if (key == "prefSyncTokenCal") prefSyncTokenCal[id] = value;
				else if (key == "prefSyncTokenTask") prefSyncTokenTask[id] = value;
				else if (key == "pushNotifyResourceId") pushNotifyResourceId[id] = value;
				else if (key == "pushNotifyChannelId") pushNotifyChannelId[id] = value;
				else if (key == "pushNotifyExpiration") pushNotifyExpiration[id] = value;
				else if (key == "pushMailNotifyExpiration") pushMailNotifyExpiration[id] = value;
			}

			// The Gmail inbox watch follows the push-mail option of the Gmail profile.
			if (id == gmailprofileno)
				bGmailPushNotification = (prefPushMail[id] == "TRUE");

			return true;
		}

		/// <summary>
		/// Writes the settings file of one profile, replacing it. Slot 100 writes the global
		/// settings only. Returns true when the file was written.
		/// </summary>
		public bool UTL_save_user_file(int id)
		{
			if (id < 0 || id > profileNoForEnable)
				return false;

			StringBuilder sb = new StringBuilder();
			if (id == profileNoForEnable)
			{
				sb.AppendFormat("LANGID={0}\r\n", LANGID);
				sb.AppendFormat("prefSyncCard={0}\r\n", prefSyncCard);
				sb.AppendFormat("prefSyncCal={0}\r\n", prefSyncCal);
				sb.AppendFormat("prefAdvanced={0}\r\n", prefAdvanced);
				sb.AppendFormat("syncInterval={0}\r\n", syncInterval_default);
			}
			else
			{
				sb.AppendFormat("prefAccount={0}\r\n", prefAccount[id]);
				sb.AppendFormat("prefPassword={0}\r\n", prefPassword[id]);
				sb.AppendFormat("prefServer={0}\r\n", prefServer[id]);
				sb.AppendFormat("prefGMAIL={0}\r\n", prefGMAIL[id]);
				sb.AppendFormat("prefEnabled={0}\r\n", prefEnabled[id]);
				sb.AppendFormat("prefReadonly={0}\r\n", prefReadonly[id]);
				sb.AppendFormat("prefNoalerts={0}\r\n", prefNoalerts[id]);
				sb.AppendFormat("prefDisableBirthday={0}\r\n", prefDisableBirthday[id]);
				sb.AppendFormat("prefPushMail={0}\r\n", prefPushMail[id]);
				sb.AppendFormat("prefSetCategory={0}\r\n", prefSetCategory[id]);
				sb.AppendFormat("prefSetCategoryName={0}\r\n", prefSetCategoryName[id]);
				sb.AppendFormat("pushNotifyUrlEvo={0}\r\n", pushNotifyUrlEvo[id]);
				sb.AppendFormat("prefCardFolder={0}\r\n", prefCardFolder[id]);
				sb.AppendFormat("prefCalFolder={0}\r\n", prefCalFolder[id]);
				sb.AppendFormat("prefTaskFolder={0}\r\n", prefTaskFolder[id]);
				sb.AppendFormat("prefCardFolderOriginal={0}\r\n", prefCardFolderOriginal[id]);
				sb.AppendFormat("prefCalFolderOriginal={0}\r\n", prefCalFolderOriginal[id]);
				sb.AppendFormat("prefTaskFolderOriginal={0}\r\n", prefTaskFolderOriginal[id]);
				sb.AppendFormat("prefAdrURL={0}\r\n", prefAdrURL[id]);
				sb.AppendFormat("prefCalURL={0}\r\n", prefCalURL[id]);
				sb.AppendFormat("prefTaskURL={0}\r\n", prefTaskURL[id]);
				sb.AppendFormat("contactFolderID={0}\r\n", contactFolderID[id]);
				sb.AppendFormat("calendarFolder1ID={0}\r\n", calendarFolder1ID[id]);
				sb.AppendFormat("taskFolder1ID={0}\r\n", taskFolder1ID[id]);
				sb.AppendFormat("prefSyncTokenAdr={0}\r\n", prefSyncTokenAdr[id]);
				sb.AppendFormat("prefSyncTokenCal={0}\r\n", prefSyncTokenCal[id]);
				sb.AppendFormat("prefSyncTokenTask={0}\r\n", prefSyncTokenTask[id]);
				sb.AppendFormat("pushNotifyResourceId={0}\r\n", pushNotifyResourceId[id]);
				sb.AppendFormat("pushNotifyChannelId={0}\r\n", pushNotifyChannelId[id]);
				sb.AppendFormat("pushNotifyExpiration={0}\r\n", pushNotifyExpiration[id]);
				sb.AppendFormat("pushMailNotifyExpiration={0}\r\n", pushMailNotifyExpiration[id]);
			}

			string userFile = EvoSettingFile + id.ToString() + ".ini";
			lock (userFileLock)
			{
				try
				{
					// EcoFolder is not made anywhere else when a custom document base is set.
					Directory.CreateDirectory(EcoFolder);
					File.WriteAllText(userFile, sb.ToString(), new UTF8Encoding(false));
				}
				catch (System.Exception)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Deletes the settings file of one profile and puts the slot back to the values the
		/// add-in starts with, so the profile shows as not configured and is no longer synced.
		/// </summary>
		public void UTL_delete_user_file(int id)
		{
			if (id < 0 || id > profileNoForEnable)
				return;

			string userFile = EvoSettingFile + id.ToString() + ".ini";
			lock (userFileLock)
			{
				try
				{
					if (File.Exists(userFile))
						File.Delete(userFile);
				}
				catch (System.Exception)
				{
				}
			}

			if (id == profileNoForEnable)
			{
				LANGID = "EN_US";
				prefSyncCard = "TRUE";
				prefSyncCal = "TRUE";
				prefAdvanced = "FALSE";
				syncInterval_default = 5 * 60 * 1000;
				syncInterval = syncInterval_default;
				return;
			}

			// the folder listeners of a reset profile are let go, as at startup
			if (itemsEvents[id] != null)
			{
				itemsEvents[id].RemoveConnection();
				itemsEvents[id].Dispose();
				itemsEvents[id] = null;
			}
			if (caldavEvents[id] != null)
			{
				caldavEvents[id].RemoveConnection();
				caldavEvents[id].Dispose();
				caldavEvents[id] = null;
			}
			if (taskEvents[id] != null)
			{
				taskEvents[id].RemoveConnection();
				taskEvents[id].Dispose();
				taskEvents[id] = null;
			}

			// pending work and cached tags of the profile are dropped
			if (carddavToBeChanged[id] != null) carddavToBeChanged[id].Clear();
			if (caldavToBeChanged[id] != null) caldavToBeChanged[id].Clear();
			if (taskToBeChanged[id] != null) taskToBeChanged[id].Clear();
			if (carddavToBeAdded[id] != null) carddavToBeAdded[id].Clear();
			if (caldavToBeAdded[id] != null) caldavToBeAdded[id].Clear();
			if (taskToBeAdded[id] != null) taskToBeAdded[id].Clear();
			if (carddavToBeDeleted[id] != null) carddavToBeDeleted[id].Clear();
			if (caldavToBeDeleted[id] != null) caldavToBeDeleted[id].Clear();
			if (taskToBeDeleted[id] != null) taskToBeDeleted[id].Clear();
			if (carddavCtag[id] != null) carddavCtag[id].Clear();
			if (caldavCtag[id] != null) caldavCtag[id].Clear();
			if (taskCtag[id] != null) taskCtag[id].Clear();
			if (itemContactETAG[id] != null) itemContactETAG[id].Clear();
			if (itemCalendarETAG[id] != null) itemCalendarETAG[id].Clear();
			if (itemTaskETAG[id] != null) itemTaskETAG[id].Clear();

			// the same defaults as adxOutlookEvents_Startup
			enforceOverwriteSync[id] = false;
			prefAccount[id] = "";
			profileIsExchange[id] = false;
			pushNotifyResourceId[id] = "";
			pushNotifyExpiration[id] = "";
			pushMailNotifyExpiration[id] = "";
			pushNotifyChannelId[id] = "";
			prefServer[id] = "";
			prefPassword[id] = "";
			prefGMAIL[id] = "";
			prefAdrURL[id] = "";
			prefSyncTokenAdr[id] = "";
			prefSyncTokenCal[id] = "";
			prefSyncTokenTask[id] = "";
			prefCalURL[id] = "";
			prefTaskURL[id] = "";
			prefProxyUser[id] = "";
			prefProxyPass[id] = "";
			pushNotifyUrlEvo[id] = "";
			prefEnabled[id] = "FALSE";
			prefReadonly[id] = "FALSE";
			prefNoalerts[id] = "FALSE";
			prefPushMail[id] = "FALSE";
			prefSetCategory[id] = "FALSE";
			prefSetCategoryName[id] = "";
			if (id == 0)
			{
				if (HideLogoButtons == true)
				{
					prefCardFolder[id] = repName + " contacts";
					prefCalFolder[id] = repName + " calendars";
					prefTaskFolder[id] = repName + " tasks";
				}
				else
				{
					prefCardFolder[id] = "EVO contacts";
					prefCalFolder[id] = "EVO calendars";
					prefTaskFolder[id] = "EVO tasks";
				}
			}
			else
			{
				prefCardFolder[id] = "CardDAV contacts " + (id + 1).ToString();
				prefCalFolder[id] = "CalDAV calendars " + (id + 1).ToString();
				prefTaskFolder[id] = "CalDAV tasks " + (id + 1).ToString();
			}
			prefCardFolderOriginal[id] = "";
			prefCalFolderOriginal[id] = "";
			prefTaskFolderOriginal[id] = "";
			foundFolderCardDAV[id] = false;
			foundFolderCalDAV1Event[id] = false;
			foundFolderCalDAV1Task[id] = false;
			prefDisableBirthday[id] = "FALSE";
			contactFolderID[id] = "";
			calendarFolder1ID[id] = "";
			taskFolder1ID[id] = "";
			if (id == gmailprofileno)
				bGmailPushNotification = false;
		}

		/// <summary>
		/// Merges the side data stored for one Outlook item (profile id, objtype 0 contact or
		/// list, 1 event, 2 task, and its EntryID) into dict. Keys already in dict keep their
		/// values unless replaceExisting is true, so a caller can preset fresh values such as a
		/// new ETAG. Returns true when stored data was found.
		/// </summary>
		public bool SUPP_load_vobjextension_from_localfile(int id, int objtype, string entryid, ref Dictionary<string, string> dict, bool replaceExisting = false)
		{
			if (entryid == null || entryid == "")
				return false;
			if (dict == null)
				dict = new Dictionary<string, string>();

			string extfile = SUPP_vobjextension_file(id, objtype, entryid);
			Dictionary<string, string> stored = null;
			lock (vobjextensionLock)
			{
				if (!File.Exists(extfile))
					return false;
				try
				{
					stored = JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(extfile, Encoding.UTF8));
				}
				catch (System.Exception)
				{
					return false;
				}
			}
			if (stored == null)
				return false;

			foreach (KeyValuePair<string, string> pair in stored)
			{
				if (replaceExisting || !dict.ContainsKey(pair.Key))
					dict[pair.Key] = pair.Value;
			}
			return true;
		}

		/// <summary>
		/// Stores the whole dictionary as the side data of one Outlook item, replacing what was
		/// stored before.
		/// </summary>
		public void SUPP_dump_vobjextension_to_localfile(int id, int objtype, string entryid, ref Dictionary<string, string> dict)
		{
			if (entryid == null || entryid == "" || dict == null)
				return;

			string extfile = SUPP_vobjextension_file(id, objtype, entryid);
			lock (vobjextensionLock)
			{
				try
				{
					Directory.CreateDirectory(Path.GetDirectoryName(extfile));
					File.WriteAllText(extfile, JsonConvert.SerializeObject(dict, Formatting.Indented), new UTF8Encoding(false));
				}
				catch (System.Exception)
				{
				}
			}
		}

		/// <summary>
		/// Removes the side data of one Outlook item.
		/// </summary>
		public void SUPP_delete_vobjextension(int id, int objtype, string entryid)
		{
			if (entryid == null || entryid == "")
				return;

			string extfile = SUPP_vobjextension_file(id, objtype, entryid);
			lock (vobjextensionLock)
			{
				try
				{
					if (File.Exists(extfile))
						File.Delete(extfile);
				}
				catch (System.Exception)
				{
				}
			}
		}

		// The side file of an item: IcsCardDAV\<id>\<objtype>\<EntryID>.vobj. An EntryID is a hex
		// string; anything else is named by its MD5 so it is always a valid file name.
		private string SUPP_vobjextension_file(int id, int objtype, string entryid)
		{
			string name = entryid;
			foreach (char c in entryid)
			{
				if (!((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z')))
				{
					using (MD5 md5 = MD5.Create())
					{
						name = SUPP_GET16HASH(md5, entryid);
					}
					break;
				}
			}
			if (name.Length > 200)
			{
				using (MD5 md5 = MD5.Create())
				{
					name = SUPP_GET16HASH(md5, entryid);
				}
			}
			return EcoIcsRemoteFolder + "\\" + id.ToString() + "\\" + objtype.ToString() + "\\" + name + ".vobj";
		}

		/// <summary>
		/// Sets key to value in dict, replacing an existing value. mode noNullValue skips a null
		/// value, noNullEmptyValue skips a null or empty one; 0 always stores.
		/// </summary>
		public void SUPP_addto_dictionary(ref Dictionary<string, string> dict, string key, string value, int mode = 0)
		{
			if (key == null)
				return;
			if (mode == noNullValue && value == null)
				return;
			if (mode == noNullEmptyValue && (value == null || value == ""))
				return;
			if (dict == null)
				dict = new Dictionary<string, string>();

			if (dict.ContainsKey(key))
				dict.Remove(key);
			dict.Add(key, value);
		}

		/// <summary>
		/// Escapes text for an iCalendar or vCard value (RFC 5545 3.3.11): backslash, semicolon,
		/// comma and line breaks. null gives "".
		/// </summary>
		public string SUPP_vcal_escape(string s)
		{
			return SUPP_escape(s, "\\;,");
		}

		/// <summary>
		/// Undoes SUPP_vcal_escape; \n and \N become CRLF, as Outlook keeps its text. Gmail
		/// values may carry escapes of other characters too (\: for one), so with gmail set any
		/// other escaped character loses its backslash. null gives "".
		/// </summary>
		public string SUPP_vcal_unescape(string s, bool gmail = false)
		{
			return SUPP_unescape(s, "\\;,", gmail);
		}

		/// <summary>
		/// Escapes a URL or name for a vCard line. Commas, semicolons and colons stay as they are;
		/// only backslashes and line breaks are escaped, so SUPP_vcal_unescape and
		/// SUPP_url_unescape both read the result back. null gives "".
		/// </summary>
		public string SUPP_url_escape(string s)
		{
			return SUPP_escape(s, "\\");
		}

		/// <summary>
		/// Reads a URL value back: servers escape ':' ',' ';' in URLs (http\://...), and
		/// SUPP_url_escape escapes backslashes and line breaks. null gives "".
		/// </summary>
		public string SUPP_url_unescape(string s)
		{
			return SUPP_unescape(s, "\\:;,", false);
		}

		/// <summary>
		/// Puts a backslash before each character of escaped and turns CRLF, CR and LF into one
		/// \n. null gives "".
		/// </summary>
		private string SUPP_escape(string s, string escaped)
		{
			if (s == null)
				return "";

			StringBuilder sb = new StringBuilder(s.Length + 16);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (escaped.IndexOf(c) >= 0)
				{
					sb.Append('\\');
					sb.Append(c);
				}
				else if (c == '\r')
				{
					// CRLF, CR and LF all become one \n
					sb.Append("\\n");
					if (i + 1 < s.Length && s[i + 1] == '\n')
						i++;
				}
				else if (c == '\n')
					sb.Append("\\n");
				else
					sb.Append(c);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Undoes SUPP_escape: a backslash before a character of escaped goes, \n and \N become
		/// CRLF; before any other character the backslash goes only with dropOtherBackslash.
		/// null gives "".
		/// </summary>
		private string SUPP_unescape(string s, string escaped, bool dropOtherBackslash)
		{
			if (s == null)
				return "";

			StringBuilder sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					char n = s[i + 1];
					if (escaped.IndexOf(n) >= 0)
					{
						sb.Append(n);
						i++;
					}
					else if (n == 'n' || n == 'N')
					{
						sb.Append("\r\n");
						i++;
					}
					else if (dropOtherBackslash)
					{
						sb.Append(n);
						i++;
					}
					else
						sb.Append(c);
				}
				else
					sb.Append(c);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Folds one content line (RFC 5545 3.1): no physical line longer than 75 octets, each
		/// continuation starting with a space. Text that fits comes back unchanged, and there is
		/// no CRLF at the end; the caller adds it.
		/// </summary>
		public string SUPP_line_folding(string s)
		{
			if (s == null)
				return "";

			StringBuilder sb = new StringBuilder(s.Length + s.Length / 70 * 3 + 3);
			int octets = 0;
			for (int i = 0; i < s.Length; i++)
			{
				// a surrogate pair is one character of 4 octets and is never split
				int clen = 1;
				if (char.IsHighSurrogate(s[i]) && i + 1 < s.Length && char.IsLowSurrogate(s[i + 1]))
					clen = 2;
				int size = Encoding.UTF8.GetByteCount(s.ToCharArray(i, clen));
				if (octets + size > 75)
				{
					sb.Append("\r\n ");
					octets = 1;
				}
				sb.Append(s, i, clen);
				octets += size;
				i += clen - 1;
			}
			return sb.ToString();
		}

		/// <summary>
		/// Hash of a parsed card for comparing two versions: the keys are sorted, so line order
		/// does not count, and REV is left out, since every build writes a new one.
		/// </summary>
		public string SUPP_hash_vcard_dictionary(ref Dictionary<string, string> d)
		{
			if (d == null)
				return "";

			List<string> keys = new List<string>(d.Keys);
			keys.Sort(StringComparer.Ordinal);
			StringBuilder sb = new StringBuilder();
			foreach (string key in keys)
			{
				if (key == "REV")
					continue;
				sb.Append(key);
				sb.Append('\u0001');
				sb.Append(d[key]);
				sb.Append('\u0002');
			}
			using (MD5 md5 = MD5.Create())
			{
				return SUPP_GET16HASH(md5, sb.ToString());
			}
		}

		/// <summary>
		/// MD5 (16 bytes) of the UTF-8 text, as 32 lower-case hex digits.
		/// </summary>
		public string SUPP_GET16HASH(MD5 md5, string input)
		{
			byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(input == null ? "" : input));
			StringBuilder sb = new StringBuilder(32);
			foreach (byte b in hash)
				sb.Append(b.ToString("x2"));
			return sb.ToString();
		}

		/// <summary>
		/// Creates or overwrites the file with the text, as UTF-8.
		/// </summary>
		public void UTL_write_string_to_textfile(string text, string path)
		{
			File.WriteAllText(path, text == null ? "" : text, new UTF8Encoding(false));
		}

		/// <summary>
		/// Returns a new image holding the r area of img.
		/// </summary>
		public Image SUPP_crop_image(Image img, Rectangle r)
		{
			Bitmap cropped = new Bitmap(r.Width, r.Height);
			using (Graphics g = Graphics.FromImage(cropped))
			{
				g.DrawImage(img, new Rectangle(0, 0, r.Width, r.Height), r, GraphicsUnit.Pixel);
			}
			return cropped;
		}

		/// <summary>
		/// The image encoder for a MIME type such as "image/jpeg", or null when there is none.
		/// </summary>
		public ImageCodecInfo SUPP_get_encoder_info(string mimeType)
		{
			foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
			{
				if (String.Equals(codec.MimeType, mimeType, StringComparison.OrdinalIgnoreCase))
					return codec;
			}
			return null;
		}
	}
}
