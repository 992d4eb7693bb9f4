/*
 * Lists either the objects on a profile's DAV server or the items in Outlook folders, and runs
 * actions on the selected rows. Load builds kinds from mode and fills profileIds and profileBox in
 * step. Shown selects the first entry, which triggers FillList through SelectedIndexChanged.
 * FillList calls FillServer or FillLocal, and each of those adds Row objects stored in
 * ListViewItem.Tag. The view-source, download, delete and upload handlers read those Tags back,
 * open one CardDav.Client per kind through ClientFor, and report counts through ShowResult.
 * Download and Upload also read and write the add-in's side files, so the next sync agrees with
 * what was done here.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace ZalraZo
{
    /// <summary>
    /// Server explorer and local browser, opened modal from the ribbon while sync pauses.
    /// The constructor's flag picks the side: false lists the objects on a profile's server
    /// (source, download, delete), true lists the items of the profile's Outlook folder (or, as
    /// the first entry, of Outlook's default folders) and uploads the selected ones to a chosen
    /// profile ("O2C"). mode is set by the caller after
    /// construction: 0 and 1 work on contacts, 2 and 3 on calendars and tasks.
    /// </summary>
    public partial class CardDavExplorer : Form
    {
        /// <summary>
        /// Read only by CardDavExplorer_Load, so changing it after the form has loaded changes
        /// neither kinds nor the title.
        /// </summary>
        public int mode = 0;

        /// <summary>
        /// Holds the profile settings as arrays indexed by profile id, plus the conversion,
        /// side-file and create routines that every action calls.
        /// </summary>
        AddinModule ThisAddIn;
        /// <summary>
        /// Fixed at construction; it decides which buttons are shown and whether FillList scans
        /// Outlook or queries the server.
        /// </summary>
        bool localMode;
        // Object kinds as the side files number them: 0 contact or group, 1 event, 2 task.
        int[] kinds;
        /// <summary>
        /// Runs parallel to profileBox.Items: entry n of the combo box is profile profileIds[n], so
        /// both lists must always be inserted into at the same positions.
        /// </summary>
        List<int> profileIds = new List<int>();
        // The id of the local browsers' first entry: Outlook's default folders of the kinds.
        const int DefaultFolders = -2;
        /// <summary>
        /// Installed as the list's sorter in the constructor; itemList_ColumnClick changes its
        /// column and order.
        /// </summary>
        ListViewColumnSorter sorter = new ListViewColumnSorter();

        /// <summary>
        /// One list row: a server object (name = DAV name) or a local item (synced = it has a side
        /// file for the listed profile).
        /// </summary>
        class Row
        {
            /// <summary>
            /// 0, 1 or 2 as in kinds; it picks the server URL, the client's davmode, the Outlook
            /// folder and the parser used for the row.
            /// </summary>
            public int kind;
            /// <summary>
            /// First column: the full name, group name or subject for local rows, or the DAV name
            /// for server rows; never null once ScanFolder has set it.
            /// </summary>
            public string name = "";
            /// <summary>
            /// For server rows, the name from the listing; for local rows, the DAVNAME from the
            /// side file, or empty when there is none.
            /// </summary>
            public string davname = "";
            public string etag = "";
            /// <summary>
            /// Left at default(DateTime) when unknown, which AddRow shows as an empty Modified
            /// cell.
            /// </summary>
            public DateTime modified;
            /// <summary>
            /// Set only for local rows; it is the key that selects the item's side file.
            /// </summary>
            public string entryid = "";
            /// <summary>
            /// The Outlook object of a local row; Upload tests its type to choose a converter.
            /// </summary>
            public object item;
            public bool synced;
            /// <summary>
            /// Side-file values of a local row; stays empty when no side file was loaded.
            /// </summary>
            public Dictionary<string, string> ext = new Dictionary<string, string>();
        }

        public CardDavExplorer(bool localMode)
        {
            ThisAddIn = AddinModule.CurrentInstance;
            this.localMode = localMode;
            InitializeComponent();
            // Assigned before any row exists, so every later Sort uses the column and order held
            // in sorter.
            itemList.ListViewItemSorter = sorter;
        }

        private void CardDavExplorer_Load(object sender, EventArgs e)
        {
            // mode is only known now: the callers set it between the constructor and ShowDialog.
            bool calendars = (mode == 2 || mode == 3);
            // In calendar mode, events and tasks share one list; each Row keeps its kind so later
            // actions reach the right collection.
            kinds = calendars ? new int[] { 1, 2 } : new int[] { 0 };

            if (calendars)
                this.Text = "CalDAV actions for calendars and tasks - " + (localMode ? "Browse local" : "Explore server");
            else
                this.Text = "CardDAV actions for contacts - " + (localMode ? "Browse local" : "Explore server");

            // In the designer, uploadButton sits at the same position as sourceButton, so showing
            // one side's buttons never overlaps the other's.
            sourceButton.Visible = !localMode;
            downloadButton.Visible = !localMode;
            deleteButton.Visible = !localMode;
            sourceBox.Visible = !localMode;
            uploadButton.Visible = localMode;

            // Only profiles whose enabled flag is exactly "TRUE" are offered; each one is added to
            // both lists in the same order.
            for (int i = 0; i < ThisAddIn.MaxProfiles; i++)
            {
                if (ThisAddIn.prefEnabled[i] == "TRUE")
                {
                    profileIds.Add(i);
                    profileBox.Items.Add(ProfileLabel(i));
                }
            }
            // Items made before sync are in the default folders; listed first, they can be uploaded.
            if (localMode && profileIds.Count > 0)
            {
                // Inserted at index 0 of both lists to keep them aligned; skipped when no profile
                // is enabled, so Shown still sees an empty list and closes.
                profileIds.Insert(0, DefaultFolders);
                profileBox.Items.Insert(0, calendars ? "Outlook default calendar and tasks" : "Outlook default contacts");
            }
        }

        private void CardDavExplorer_Shown(object sender, EventArgs e)
        {
            // With no enabled profile there is nothing to list, so the form tells the user and
            // closes before any selection is made.
            if (profileIds.Count == 0)
            {
                MessageBox.Show(ThisAddIn.res002, this.Text);
                this.Close();
                return;
            }
            // Selecting the first profile lists it.
            profileBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Prefers the GMAIL setting, then the account, then the server; for example, index 2 with
        /// no GMAIL value, an empty account and server "S" gives "Profile 3 - S".
        /// </summary>
        private string ProfileLabel(int i)
        {
            string label = ThisAddIn.prefAccount[i];
            if (ThisAddIn.prefGMAIL[i] != null && ThisAddIn.prefGMAIL[i] != "")
                label = ThisAddIn.prefGMAIL[i];
            else if (label == null || label == "")
                label = ThisAddIn.prefServer[i];
            return String.Format("Profile {0} - {1}", (i + 1).ToString(), label);
        }

        /// <summary>
        /// Returns -1 when nothing is selected; the default-folder entry returns DefaultFolders
        /// (-2), which FillList accepts but the id &lt; 0 tests in the action handlers reject.
        /// </summary>
        private int SelectedProfile()
        {
            if (profileBox.SelectedIndex < 0) return -1;
            return profileIds[profileBox.SelectedIndex];
        }

        /// <summary>
        /// An empty result means the profile has no collection for that kind; FillServer skips the
        /// kind and Upload fails the item. A kind outside 0 to 2 also gives "".
        /// </summary>
        private string ServerUrl(int id, int kind)
        {
            string url = "";
            if (kind == 0) url = ThisAddIn.UTL_getdav_server_url(id);
            else if (kind == 1) url = ThisAddIn.UTL_getcaldav_server_url(id);
            else if (kind == 2) url = ThisAddIn.UTL_getcaldav_task_server_url(id);
            if (url == null) url = "";
            return url;
        }

        /// <summary>
        /// A client set up the way UTL_download_vobject sets up its own.
        /// </summary>
        private CardDav.Client OpenClient(int id, int kind)
        {
            CardDav.Client client = new CardDav.Client(ServerUrl(id, kind), ThisAddIn.prefAccount[id], ThisAddIn.prefPassword[id]);
            client.profileid = id;
            // Calendar clients get the user's Outlook email addresses and clientMode 1, and
            // davmode is set equal to the kind.
            if (kind == 1 || kind == 2)
            {
                foreach (KeyValuePair<string, string> u2 in ThisAddIn.myEmailAddresses)
                {
                    ThisAddIn.SUPP_addto_dictionary(ref client.emailAccountsInOutlook, u2.Key, u2.Value, 0);
                }
                client.clientMode = 1;
                client.davmode = kind;
            }
            return client;
        }

        /// <summary>
        /// Caches one client per kind for the length of one action; the profile id is not part of
        /// the key, so each handler builds a fresh dictionary for its single profile.
        /// </summary>
        private CardDav.Client ClientFor(Dictionary<int, CardDav.Client> clients, int id, int kind)
        {
            if (!clients.ContainsKey(kind))
                clients.Add(kind, OpenClient(id, kind));
            return clients[kind];
        }

        /// <summary>
        /// For the default-folder entry, the entry ID comes from the session's default contacts,
        /// calendar or tasks folder; otherwise it comes from the profile's stored folder IDs, with
        /// every kind other than 0 and 1 using the task folder.
        /// </summary>
        private string FolderId(int id, int kind)
        {
            if (id == DefaultFolders)
                return ThisAddIn.OutlookApp.ActiveExplorer().Session.GetDefaultFolder(kind == 0 ? Outlook.OlDefaultFolders.olFolderContacts : (kind == 1 ? Outlook.OlDefaultFolders.olFolderCalendar : Outlook.OlDefaultFolders.olFolderTasks)).EntryID;
            if (kind == 0) return ThisAddIn.contactFolderID[id];
            if (kind == 1) return ThisAddIn.calendarFolder1ID[id];
            return ThisAddIn.taskFolder1ID[id];
        }

        /// <summary>
        /// The items of the profile's Outlook folder for one kind, each with its side file as
        /// loaded for that profile. The default folders' items belong to no profile: listed as not synced.
        /// </summary>
        private List<Row> ScanFolder(int id, int kind)
        {
            List<Row> rows = new List<Row>();
            string folderId = FolderId(id, kind);
            // A profile with no folder for this kind gives an empty list instead of an error.
            if (folderId == null || folderId == "") return rows;

            Outlook.MAPIFolder folder = ThisAddIn.OutlookApp.ActiveExplorer().Session.GetFolderFromID(folderId, Missing.Value);
            // Any item whose type does not match the kind falls through to the else branch and is
            // skipped.
            foreach (object okaka in folder.Items)
            {
                Row r = new Row();
                r.kind = kind;
                r.item = okaka;
                if (kind == 0 && okaka is Outlook.ContactItem)
                {
                    Outlook.ContactItem c = (Outlook.ContactItem)okaka;
                    r.name = c.FullName; r.entryid = c.EntryID; r.modified = c.LastModificationTime;
                }
                else if (kind == 0 && okaka is Outlook.DistListItem)
                {
                    Outlook.DistListItem d = (Outlook.DistListItem)okaka;
                    r.name = d.DLName; r.entryid = d.EntryID; r.modified = d.LastModificationTime;
                }
                else if (kind == 1 && okaka is Outlook.AppointmentItem)
                {
                    Outlook.AppointmentItem a = (Outlook.AppointmentItem)okaka;
                    r.name = a.Subject; r.entryid = a.EntryID; r.modified = a.LastModificationTime;
                }
                else if (kind == 2 && okaka is Outlook.TaskItem)
                {
                    Outlook.TaskItem t = (Outlook.TaskItem)okaka;
                    r.name = t.Subject; r.entryid = t.EntryID; r.modified = t.LastModificationTime;
                }
                else
                {
                    continue;
                }
                if (r.name == null) r.name = "";
                // For default-folder items the loader is never called, so synced is false and ext
                // stays empty.
                r.synced = id != DefaultFolders && ThisAddIn.SUPP_load_vobjextension_from_localfile(id, kind, r.entryid, ref r.ext, true);
                // The DAV name and ETag recorded at the last sync allow FindLocal to match by
                // name, and fill the ETag column for local rows.
                if (r.ext.ContainsKey("DAVNAME")) r.davname = r.ext["DAVNAME"];
                if (r.ext.ContainsKey("ETAG")) r.etag = r.ext["ETAG"];
                rows.Add(r);
            }
            return rows;
        }

        private void FillList()
        {
            int id = SelectedProfile();
            // With no selection the current list is left untouched.
            if (id == -1) return;

            sourceBox.Text = "";
            // BeginUpdate and the wait cursor are undone in finally, so the list repaints and the
            // cursor returns even if filling throws.
            itemList.BeginUpdate();
            itemList.Items.Clear();
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (localMode)
                    FillLocal(id);
                else
                    FillServer(id);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                itemList.EndUpdate();
            }
        }

        private void AddRow(Row r)
        {
            string modified = "";
            // A year-first, fixed-width format is used, so comparing two cells as text also orders
            // them in time.
            if (r.modified != default(DateTime))
                modified = r.modified.ToString("yyyy-MM-dd HH:mm:ss");
            ListViewItem lvi = new ListViewItem(new string[] { r.name, r.etag, modified });
            // The Row travels in Tag; every action handler reads it back from the selected items.
            lvi.Tag = r;
            // Grey marks local items that have no side file, i.e. were never synced.
            if (localMode && !r.synced)
                lvi.ForeColor = Color.Gray;
            itemList.Items.Add(lvi);
        }

        private void FillServer(int id)
        {
            bool anyUrl = false;
            foreach (int kind in kinds)
            {
                // A kind with no collection URL is skipped; if no kind has one, a single message
                // follows the loop.
                if (ServerUrl(id, kind) == "") continue;
                anyUrl = true;
                try
                {
                    CardDav.Client client = OpenClient(id, kind);
                    CardDav.Response.CardDavResponse resp = client.Get("");
                    foreach (CardDav.Response.CardElement c in resp.Cards)
                    {
                        // Entries flagged as deleted, or with no DAV name, are dropped, because
                        // every action addresses an object by its DAV name.
                        if (c.deletedItem || c.DavName == null || c.DavName == "") continue;
                        Row r = new Row();
                        r.kind = kind;
                        r.name = c.DavName;
                        r.davname = c.DavName;
                        r.etag = (c.eTag == null) ? "" : c.eTag;
                        r.modified = c.Modified;
                        AddRow(r);
                    }
                }
                catch (Exception ex)
                {
                    // Errors are caught per kind, so when one kind fails the next kind is still
                    // listed.
                    MessageBox.Show(ex.Message, this.Text);
                }
            }
            if (!anyUrl)
                MessageBox.Show(ThisAddIn.res002, this.Text);
        }

        private void FillLocal(int id)
        {
            foreach (int kind in kinds)
            {
                try
                {
                    // Errors are caught per kind, so one unreadable folder does not hide the other
                    // kind's items.
                    foreach (Row r in ScanFolder(id, kind))
                        AddRow(r);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, this.Text);
                }
            }
        }

        private void profileBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillList();
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {
            FillList();
        }

        private void itemList_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Clicking the sorted column again flips the order; clicking a new column starts it
            // ascending.
            if (e.Column == sorter.SortColumn)
            {
                if (sorter.Order == SortOrder.Ascending)
                    sorter.Order = SortOrder.Descending;
                else
                    sorter.Order = SortOrder.Ascending;
            }
            else
            {
                sorter.SortColumn = e.Column;
                sorter.Order = SortOrder.Ascending;
            }
            // Sort is called explicitly because changing the sorter's properties does not reorder
            // the list by itself.
            itemList.Sort();
        }

        private void itemList_KeyDown(object sender, KeyEventArgs e)
        {
            if (!e.Control) return;
            // Ctrl+A selects all rows, Ctrl+G only the grey (never synced) ones.
            if (e.KeyCode == Keys.A || (e.KeyCode == Keys.G && localMode))
            {
                itemList.BeginUpdate();
                foreach (ListViewItem lvi in itemList.Items)
                    lvi.Selected = (e.KeyCode == Keys.A) || !((Row)lvi.Tag).synced;
                itemList.EndUpdate();
                // Both flags are set so the key press does not also reach the ListView's own
                // handling.
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        private void sourceButton_Click(object sender, EventArgs e)
        {
            int id = SelectedProfile();
            // This handler is also wired to the list's DoubleClick; in local mode it returns at
            // once, so double-clicking a local row does nothing.
            if (localMode || id < 0 || itemList.SelectedItems.Count == 0) return;

            // Only the first selected row is shown.
            Row r = (Row)itemList.SelectedItems[0].Tag;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                CardDav.Client client = OpenClient(id, r.kind);
                // Contacts are fetched as vCard and events and tasks as calendar data; both come
                // back as a vCard whose vCardSource is displayed.
                CardDav.Card.vCard card = (r.kind == 0) ? client.GetVCard(r.davname) : client.GetVCalendar(r.davname);
                string text = (card == null || card.vCardSource == null) ? "" : card.vCardSource;
                // Line breaks are made uniform: CRLF first becomes LF, then every LF becomes CRLF,
                // so "a\nb\r\nc" turns into "a\r\nb\r\nc" and the multiline TextBox breaks both
                // lines.
                sourceBox.Text = text.Replace("\r\n", "\n").Replace("\n", "\r\n");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The local item a server object belongs to: same UID, else same DAV name, as the sync
        /// matches them. Null when there is none, so the create routine makes a new item.
        /// </summary>
        private string FindLocal(List<Row> locals, CardDav.Card.vCard card, string davname)
        {
            // A missing UID gives "", which the first loop never matches.
            string uid = card.ContactItem.ContainsKey("UID") ? card.ContactItem["UID"] : "";
            // All rows are tried by UID before any row is tried by name, so a UID hit wins even
            // when another row shares the DAV name.
            foreach (Row l in locals)
                if (uid != "" && l.ext.ContainsKey("UID") && l.ext["UID"] == uid) return l.entryid;
            foreach (Row l in locals)
                if (l.davname != "" && l.davname == davname) return l.entryid;
            return null;
        }

        private void downloadButton_Click(object sender, EventArgs e)
        {
            int id = SelectedProfile();
            if (id < 0 || itemList.SelectedItems.Count == 0) return;

            int added = 0;
            int failed = 0;
            string lastError = "";
            // Each click gets fresh client and folder caches, and groups are set aside here until
            // every other selected object has been handled.
            Dictionary<int, CardDav.Client> clients = new Dictionary<int, CardDav.Client>();
            Dictionary<int, List<Row>> locals = new Dictionary<int, List<Row>>();
            List<KeyValuePair<Row, CardDav.Card.vCard>> groups = new List<KeyValuePair<Row, CardDav.Card.vCard>>();

            this.Cursor = Cursors.WaitCursor;
            try
            {
                foreach (ListViewItem lvi in itemList.SelectedItems)
                {
                    Row r = (Row)lvi.Tag;
                    try
                    {
                        CardDav.Client client = ClientFor(clients, id, r.kind);
                        CardDav.Card.vCard card = (r.kind == 0) ? client.GetVCard(r.davname) : client.GetVCalendar(r.davname);
                        // An object that cannot be fetched, or has no UID, counts as failed
                        // without touching Outlook.
                        if (card == null || !card.ContactItem.ContainsKey("UID")) { failed++; continue; }

                        // Groups are made after the contacts, as the sync does, so that their
                        // members can be resolved.
                        if (r.kind == 0 && card.ContactItem.ContainsKey("X-ADDRESSBOOKSERVER-KIND") && card.ContactItem["X-ADDRESSBOOKSERVER-KIND"] == "group")
                        {
                            groups.Add(new KeyValuePair<Row, CardDav.Card.vCard>(r, card));
                            continue;
                        }

                        // Each folder is scanned once per kind and the scan is reused for every
                        // selected object; items created earlier in this loop are not in that
                        // snapshot.
                        if (!locals.ContainsKey(r.kind)) locals.Add(r.kind, ScanFolder(id, r.kind));
                        string locate = FindLocal(locals[r.kind], card, r.davname);

                        bool ok;
                        if (r.kind == 0)
                            ok = ThisAddIn.UTL_create_contact(card, id, locate, r.davname, r.etag, "browser");
                        else
                            ok = ThisAddIn.UTL_create_appointment(card, id, locate, r.davname, r.etag, "browser");
                        // A false return and an exception both count as failed; only the most
                        // recent exception message is kept for the report.
                        if (ok) added++; else failed++;
                    }
                    catch (Exception ex)
                    {
                        failed++;
                        lastError = ex.Message;
                    }
                }

                if (groups.Count > 0)
                {
                    try
                    {
                        // Members are found by UID among the profile's contacts, now including
                        // the ones just downloaded.
                        List<Row> contacts = ScanFolder(id, 0);
                        // Maps the side-file UID of each contact to its Email1Address; contacts
                        // lacking either value are left out of the map.
                        Dictionary<string, string> uidToEmail = new Dictionary<string, string>();
                        foreach (Row l in contacts)
                        {
                            Outlook.ContactItem c = l.item as Outlook.ContactItem;
                            if (c != null && l.ext.ContainsKey("UID") && c.Email1Address != null && c.Email1Address != "")
                                ThisAddIn.SUPP_addto_dictionary(ref uidToEmail, l.ext["UID"], c.Email1Address, 0);
                        }
                        foreach (KeyValuePair<Row, CardDav.Card.vCard> g in groups)
                        {
                            // An existing group is replaced, as the sync's group pass does.
                            string locate = FindLocal(contacts, g.Value, g.Key.davname);
                            if (locate != null)
                                ThisAddIn.UTL_delete_contact_group(locate, id);
                            // Null is passed for the local item because any matching group was
                            // deleted on the line above.
                            if (ThisAddIn.UTL_create_contact_group(g.Value, id, null, g.Key.davname, ref uidToEmail)) added++; else failed++;
                        }
                    }
                    catch (Exception ex)
                    {
                        // One exception in the group pass counts as a single failure and stops the
                        // remaining groups.
                        failed++;
                        lastError = ex.Message;
                    }
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            // The list is not refilled, since downloading does not change the server rows shown.
            ShowResult("Downloaded", added, failed, lastError);
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            int id = SelectedProfile();
            if (id < 0 || itemList.SelectedItems.Count == 0) return;

            // The prompt shows the number of selected objects; any answer other than Yes cancels.
            if (MessageBox.Show(String.Format("Delete {0} object(s) from the server?", itemList.SelectedItems.Count), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            int deleted = 0;
            int failed = 0;
            string lastError = "";
            Dictionary<int, CardDav.Client> clients = new Dictionary<int, CardDav.Client>();
            this.Cursor = Cursors.WaitCursor;
            try
            {
                foreach (ListViewItem lvi in itemList.SelectedItems)
                {
                    Row r = (Row)lvi.Tag;
                    try
                    {
                        // Delete's return value decides whether the object counts as deleted; each
                        // object is addressed by its DAV name through the client for its kind.
                        if (ClientFor(clients, id, r.kind).Delete(r.davname)) deleted++; else failed++;
                    }
                    catch (Exception ex)
                    {
                        failed++;
                        lastError = ex.Message;
                    }
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            ShowResult("Deleted", deleted, failed, lastError);
            // The list is reloaded from the server so that deleted objects disappear.
            FillList();
        }

        private void uploadButton_Click(object sender, EventArgs e)
        {
            if (itemList.SelectedItems.Count == 0) return;

            // The target is picked from the profiles that may upload (read-only ones never do).
            targetMenu.Items.Clear();
            foreach (int i in profileIds)
            {
                // The flag must be exactly "FALSE"; any other value, including empty, excludes the
                // profile, and the default-folder entry is never a target.
                if (i == DefaultFolders || ThisAddIn.prefReadonly[i] != "FALSE") continue;
                ToolStripItem it = targetMenu.Items.Add(ProfileLabel(i));
                it.Tag = i;
                // The menu is cleared and rebuilt on each click, so each entry carries a single
                // handler and its profile id in Tag.
                it.Click += new EventHandler(this.targetMenu_Click);
            }
            if (targetMenu.Items.Count == 0)
            {
                MessageBox.Show(ThisAddIn.res002, this.Text);
                return;
            }
            // The menu opens just below the button; Upload runs only when one of its entries is
            // clicked.
            targetMenu.Show(uploadButton, new Point(0, uploadButton.Height));
        }

        private void targetMenu_Click(object sender, EventArgs e)
        {
            Upload((int)((ToolStripItem)sender).Tag);
        }

        /// <summary>
        /// Outlook to Cloud copy of the selected items into profile t. Each item goes through the
        /// add-in's converter for t (a never-synced item gets its UID, DAVNAME and O2C-ADD status
        /// there), then Client.Add, and its side file is brought to the state the sync loop leaves
        /// after an add, so the next sync neither adds it again nor downloads it as new.
        /// </summary>
        private void Upload(int t)
        {
            int uploaded = 0;
            int failed = 0;
            string lastError = "";
            Dictionary<int, CardDav.Client> clients = new Dictionary<int, CardDav.Client>();

            this.Cursor = Cursors.WaitCursor;
            try
            {
                foreach (ListViewItem lvi in itemList.SelectedItems)
                {
                    Row r = (Row)lvi.Tag;
                    try
                    {
                        string url = ServerUrl(t, r.kind);
                        // A target profile without a collection for this kind fails the item and
                        // reports res002 as the error.
                        if (url == "") { failed++; lastError = ThisAddIn.res002; continue; }

                        Dictionary<string, string> before = new Dictionary<string, string>();
                        // has records whether target t already has a side file for the item; the
                        // converters receive it and its negation, so a first upload and a repeat
                        // upload are handled differently there.
                        bool has = ThisAddIn.SUPP_load_vobjextension_from_localfile(t, r.kind, r.entryid, ref before, true);

                        string text = "";
                        if (r.item is Outlook._ContactItem)
                        {
                            Outlook._ContactItem ci = (Outlook._ContactItem)r.item;
                            text = ThisAddIn.UTL_make_vcard3_from_outlook_contact(t, ref ci, !has, has, "browser");
                        }
                        else if (r.item is Outlook._DistListItem)
                        {
                            Outlook._DistListItem di = (Outlook._DistListItem)r.item;
                            text = ThisAddIn.UTL_make_vcard3grp_from_outlook_contact(t, ref di, !has, has, false);
                        }
                        else if (r.item is Outlook._AppointmentItem)
                        {
                            Outlook._AppointmentItem ai = (Outlook._AppointmentItem)r.item;
                            text = ThisAddIn.UTL_make_vcalendar2_from_outlook_appointment(ref ai, !has, !has, t, has, "browser", false);
                        }
                        else if (r.item is Outlook._TaskItem)
                        {
                            Outlook._TaskItem ti = (Outlook._TaskItem)r.item;
                            text = ThisAddIn.UTL_make_vcalendar2_from_outlook_task(ref ti, !has, !has, t, has, false);
                        }
                        // Items of a type none of the branches handles leave text empty and are
                        // counted as failed here.
                        if (text == null || text == "") { failed++; continue; }

                        CardDav.Card.vCard card = new CardDav.Card.vCard();
                        // Contacts are parsed as vCard and events and tasks as iCalendar; output
                        // without PRODID or UID is rejected before any network call.
                        if (r.kind == 0) card.ParseFromString(text); else card.ParseIcsFromString(text);
                        if (!card.ContactItem.ContainsKey("PRODID") || !card.ContactItem.ContainsKey("UID")) { failed++; continue; }
                        // Kept so RecordAdd can compare it with the name the server returns.
                        string reqUID = card.ContactItem["UID"];

                        CardDav.Client client = ClientFor(clients, t, r.kind);
                        string reply = "";
                        bool addFailed = false;
                        // Add failures are caught here rather than by the outer catch, so the side
                        // file can still be marked below.
                        try
                        {
                            reply = client.Add(card);
                        }
                        catch (Exception ex)
                        {
                            addFailed = true;
                            lastError = ex.Message;
                        }
                        if (reply == null) reply = "";
                        // The item counts as uploaded whenever Add does not throw, even if the
                        // reply is empty.
                        if (addFailed) failed++; else uploaded++;

                        Dictionary<string, string> ext = new Dictionary<string, string>();
                        // The side file is reloaded rather than reusing before, because the
                        // converter may have written to it since; if none exists even now, nothing
                        // is written.
                        if (ThisAddIn.SUPP_load_vobjextension_from_localfile(t, r.kind, r.entryid, ref ext, true))
                        {
                            if (addFailed)
                            {
                                // A pending add is marked failed, so the next sync tries again.
                                if (ext.ContainsKey("X-ECO-ITEM-STATUS") && ext["X-ECO-ITEM-STATUS"].StartsWith("O2C-ADD"))
                                    ThisAddIn.SUPP_addto_dictionary(ref ext, "X-ECO-ITEM-STATUS", "O2C-ADD-FAIL", 0);
                            }
                            else
                            {
                                if (ext.ContainsKey("X-ECO-ITEM-STATUS"))
                                    ext.Remove("X-ECO-ITEM-STATUS");
                                // With an empty reply, RecordAdd is skipped and DAVNAME and ETAG
                                // keep the values the converter left.
                                if (reply != "")
                                    RecordAdd(t, r.kind, url, client, reqUID, reply, ref ext);
                            }
                            // Written back after both a failed and a successful add.
                            ThisAddIn.SUPP_dump_vobjextension_to_localfile(t, r.kind, r.entryid, ref ext);
                        }
                    }
                    catch (Exception ex)
                    {
                        failed++;
                        lastError = ex.Message;
                    }
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            ShowResult("Uploaded", uploaded, failed, lastError);
            // Refilled so the grey marks reflect the side files as they now stand for the listed
            // profile.
            FillList();
        }

        /// <summary>
        /// The DAV name, ETag and (for servers that name objects themselves) UID that the sync loop
        /// records after a successful Client.Add (AddinModule.Sync.cs).
        /// </summary>
        private void RecordAdd(int t, int kind, string url, CardDav.Client client, string reqUID, string reply, ref Dictionary<string, string> ext)
        {
            bool serverNamed;
            // serverNamed follows the URL tests for each kind: isGoogleAPI or is365api for
            // contacts, is365api only for events, and isGoogleTaskAPI or is365api for tasks.
            if (kind == 0) serverNamed = ThisAddIn.isGoogleAPI(url) || ThisAddIn.is365api(url);
            else if (kind == 1) serverNamed = ThisAddIn.is365api(url);
            else serverNamed = ThisAddIn.isGoogleTaskAPI(url) || ThisAddIn.is365api(url);

            // For example, reply "abc" for a contact gives "abc.vcf"; when serverNamed is true the
            // DAV name stays "abc".
            string davname = reply + ((kind == 0) ? ".vcf" : ".ics");
            if (serverNamed) davname = reply;

            string etag = client.addResultEtag;
            // When Add left no ETag, one more request fetches it by DAV name; if that is empty
            // too, neither ext nor the profile's ETag map changes.
            if (etag == null || etag == "") etag = client.GetRemoteETag(davname);
            if (etag != null && etag != "")
            {
                ThisAddIn.SUPP_addto_dictionary(ref ext, "ETAG", etag, 0);
                // The profile-wide ETag map for the kind is keyed by DAV name, so it gets the same
                // davname as the side file.
                if (kind == 0) ThisAddIn.SUPP_addto_dictionary(ref ThisAddIn.itemContactETAG[t], davname, etag, 0);
                else if (kind == 1) ThisAddIn.SUPP_addto_dictionary(ref ThisAddIn.itemCalendarETAG[t], davname, etag, 0);
                else ThisAddIn.SUPP_addto_dictionary(ref ThisAddIn.itemTaskETAG[t], davname, etag, 0);
            }
            // DAVNAME is rewritten only when the reply differs from the requested UID, and always
            // for server-named tasks; for example, UID "u1" answered with "x9" for a contact on a
            // non-server-named URL sets DAVNAME to "x9.vcf".
            if (reply != reqUID || (kind == 2 && serverNamed))
            {
                ThisAddIn.SUPP_addto_dictionary(ref ext, "DAVNAME", davname, 0);
                // On server-named collections the reply also replaces UID, so later matching by
                // UID uses the server's id.
                if (serverNamed)
                    ThisAddIn.SUPP_addto_dictionary(ref ext, "UID", reply, 0);
            }
        }

        private void ShowResult(string what, int done, int failed, string lastError)
        {
            // For example, 3 done and 1 failed gives "Uploaded: 3", then "Failed: 1" on the next
            // line, plus the last error message when one was kept.
            string msg = String.Format("{0}: {1}\nFailed: {2}", what, done, failed);
            if (failed > 0 && lastError != "")
                msg += "\n" + lastError;
            MessageBox.Show(msg, this.Text);
        }
    }
}
