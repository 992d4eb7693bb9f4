using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using Newtonsoft.Json.Linq;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace ZalraZo
{
    public partial class Account : Form
    {
        /// <summary>
        /// Loads profile id from the pref arrays into the form, records the values SaveButton_Click
        /// compares against, and unlocks the inputs that Account_Load locked. flag is true when
        /// the user picked the row in the list, false for the guided setup.
        /// </summary>
        public void Account_LoadID(int id, bool flag)
        {
            // While switching, the change handlers must not take the filling of the boxes for an
            // edit.
            switching = true;
            workingID = id;
            justReset = false;

            serverURL.Text = ThisAddIn.prefServer[id];
            eAccount.Text = ThisAddIn.prefAccount[id];
            ePassword.Text = ThisAddIn.prefPassword[id];
            gMAIL.Text = ThisAddIn.prefGMAIL[id];
            AdrURL.Text = ThisAddIn.prefAdrURL[id];
            CalURL.Text = ThisAddIn.prefCalURL[id];
            TaskURL.Text = ThisAddIn.prefTaskURL[id];
            cardFolder.Text = ThisAddIn.prefCardFolder[id];
            calFolder.Text = ThisAddIn.prefCalFolder[id];
            taskFolder.Text = ThisAddIn.prefTaskFolder[id];
            eEnabled.Checked = ThisAddIn.prefEnabled[id] == "TRUE";
            ReadOnlyAcct.Checked = ThisAddIn.prefReadonly[id] == "TRUE";
            NoAlarm.Checked = ThisAddIn.prefNoalerts[id] == "TRUE";
            NoBDAY.Checked = ThisAddIn.prefDisableBirthday[id] == "TRUE";
            PushMail.Checked = ThisAddIn.prefPushMail[id] == "TRUE";
            SetCategory.Checked = ThisAddIn.prefSetCategory[id] == "TRUE";
            CategoryName.Text = ThisAddIn.prefSetCategoryName[id];
            EvoPushNotificationUrl = ThisAddIn.pushNotifyUrlEvo[id];

            // The values as loaded; SaveButton_Click compares the form against them.
            b4cardFl = ThisAddIn.prefCardFolder[id];
            b4calFl = ThisAddIn.prefCalFolder[id];
            b4taskFl = ThisAddIn.prefTaskFolder[id];
            b4enbl = ThisAddIn.prefEnabled[id];
            b4readonly = ThisAddIn.prefReadonly[id];
            b4noalert = ThisAddIn.prefNoalerts[id];
            b4NoAlert = NoAlarm.Checked;
            b4SetCategory = SetCategory.Checked;
            b4SetCategoryName = CategoryName.Text;
            cfEntryID = ThisAddIn.contactFolderID[id];
            afEntryID = ThisAddIn.calendarFolder1ID[id];
            tfEntryID = ThisAddIn.taskFolder1ID[id];
            // Same test as the constructor's "not configured" rows.
            freshSetup = (ThisAddIn.prefServer[id] == "" && ThisAddIn.prefAdrURL[id] == "" && ThisAddIn.prefCalURL[id] == "" && ThisAddIn.prefTaskURL[id] == "");

            // Everything Account_Load locked, except Apply, which waits for an edit.
            TEST.Enabled = true;
            serverURL.Enabled = true;
            eAccount.Enabled = true;
            ePassword.Enabled = true;
            eEnabled.Enabled = true;
            cardFolder.Enabled = true;
            NoAlarm.Enabled = true;
            calFolder.Enabled = true;
            taskFolder.Enabled = true;
            NoBDAY.Enabled = true;
            DelButton.Enabled = true;
            ReadOnlyAcct.Enabled = true;
            CalURL.Enabled = true;
            AdrURL.Enabled = true;
            TaskURL.Enabled = true;
            cardFolderButton.Enabled = true;
            calFolderButton.Enabled = true;
            taskFolderButton.Enabled = true;
            SetCategory.Enabled = true;
            CategoryName.Enabled = SetCategory.Checked;
            SaveButton.Enabled = false;

            // XiaoMi (8) asks for its own ID, Yahoo (2) for an app password.
            if (id == 8)
                accountLabel.Text = res12;
            else if (res12d != "")
                accountLabel.Text = res12d;
            if (id == 2)
                Password.Text = res13;
            else if (res13d != "")
                Password.Text = res13d;

            // OAuth profiles keep the access token in the account field; the user types the
            // Gmail address into gMAIL instead.
            bool oauth = isOauthService(id);
            gMAIL.Visible = oauth;
            eAccount.Visible = !oauth;

            // Same tint as after Apply: a folder that is being watched shows MintCream.
            cardFolder.BackColor = ThisAddIn.itemsEvents[id] != null ? Color.MintCream : Color.White;
            calFolder.BackColor = ThisAddIn.caldavEvents[id] != null ? Color.MintCream : Color.White;
            taskFolder.BackColor = ThisAddIn.taskEvents[id] != null ? Color.MintCream : Color.White;

            workingProfileLoaded = true;
            switching = false;
        }

        private void profileList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (profileList.SelectedItems.Count == 0)
                return;
            // The row name holds the zero-based profile index (constructor).
            Account_LoadID(int.Parse(profileList.SelectedItems[0].Name), true);
        }

        /// <summary>
        /// Any edit of a loaded profile unlocks Apply (SaveButton_Click locks it again). An edit
        /// after Reset means the user is entering new settings, so the reset no longer applies.
        /// </summary>
        private void Setting_Changed(object sender, EventArgs e)
        {
            if (switching || !workingProfileLoaded)
                return;
            justReset = false;
            SaveButton.Enabled = true;
        }

        private void SetCategory_CheckedChanged(object sender, EventArgs e)
        {
            CategoryName.Enabled = SetCategory.Checked && SetCategory.Enabled;
            Setting_Changed(sender, e);
        }

        /// <summary>
        /// Reset: empties the form and marks the profile so that Apply deletes its file and the
        /// row shows "not configured" (SaveButton_Click).
        /// </summary>
        private void DelButton_Click(object sender, EventArgs e)
        {
            switching = true;
            serverURL.Text = "";
            eAccount.Text = "";
            ePassword.Text = "";
            gMAIL.Text = "";
            AdrURL.Text = "";
            CalURL.Text = "";
            TaskURL.Text = "";
            cardFolder.Text = "";
            calFolder.Text = "";
            taskFolder.Text = "";
            CategoryName.Text = "";
            eEnabled.Checked = false;
            ReadOnlyAcct.Checked = false;
            NoAlarm.Checked = false;
            NoBDAY.Checked = false;
            PushMail.Checked = false;
            SetCategory.Checked = false;
            cfEntryID = "";
            afEntryID = "";
            tfEntryID = "";
            autoDiscoveredContacts.Clear();
            autoDiscoveredCalendars.Clear();
            autoDiscoveredTasks.Clear();
            switching = false;

            justReset = true;
            SaveButton.Enabled = true;
        }

        // ------------------------------------------------------------------------------------
        // TEST: checks the account and detects the address book, calendar and task URLs.
        // ------------------------------------------------------------------------------------

        private void TEST_Click(object sender, EventArgs e)
        {
            ServicePointManager.ServerCertificateValidationCallback = ValidateRemoteCertificate;
            Cursor oldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (workingID == ThisAddIn.microsoftprofileno)
                {
                    SUPP_test_365();
                }
                else if (workingID == 11)
                {
                    SUPP_test_toodledo();
                }
                else if (isOauthService(workingID))
                {
                    SUPP_test_oauth();
                }
                else if (serverURL.Text.Trim().StartsWith("webcal", StringComparison.OrdinalIgnoreCase))
                {
                    SUPP_test_webcal(serverURL.Text.Trim());
                }
                else
                {
                    SUPP_test_dav();
                }
            }
            finally
            {
                this.Cursor = oldCursor;
            }
        }

        /// <summary>
        /// Google sign-in: opens OAuthWindow for the address in gMAIL, exchanges the returned code
        /// for tokens and sets the Google URLs. The access token goes into the account field and
        /// the refresh token into the password field, as the sync thread expects.
        /// </summary>
        private void SUPP_test_oauth()
        {
            string mail = gMAIL.Text.Trim();
            if (!mail.Contains("@"))
            {
                MessageBox.Show(res09);
                return;
            }

            OAuthWindow auth = new OAuthWindow();
            auth.premail = mail;
            auth.bRequireGmail = PushMail.Checked;
            string code = SUPP_oauth_code(auth);
            if (code == "")
                return;

            string body = "code=" + Uri.EscapeDataString(code)
                + "&client_id=" + Uri.EscapeDataString("YOUR_CLIENT_ID.apps.googleusercontent.com")
                + "&redirect_uri=" + Uri.EscapeDataString("http://127.0.0.1:16818/gapi")
                + "&grant_type=authorization_code";
            if (!SUPP_oauth_tokens("https://oauth2.googleapis.com/token", "", "", body))
                return;

            serverURL.Text = "https://www.googleapis.com/.well-known/carddav";
            AdrURL.Text = "https://www.googleapis.com/carddav/v1/principals/" + mail + "/lists/default/";
            CalURL.Text = "https://apidata.googleusercontent.com/caldav/v2/" + mail + "/events/";
            TaskURL.Text = "https://www.googleapis.com/tasks/v1/users/@me/lists/@default";
            eEnabled.Checked = true;
            MessageBox.Show(res15 != "" ? res15 : "Success");
        }

        /// <summary>
        /// Toodledo sign-in (slot 11): opens OAuthWindow on Toodledo's authorize address, exchanges
        /// the returned code at Toodledo's token endpoint (client id and secret as Basic) and sets
        /// the task URL. Access token and refresh token go where the sync thread expects them.
        /// </summary>
        private void SUPP_test_toodledo()
        {
            OAuthWindow auth = new OAuthWindow();
            auth.preURL = "https://api.toodledo.com/3/account/authorize.php?response_type=code&client_id=YOUR_CLIENT_ID&state=" + RandomString(16)
                + "&scope=basic%20tasks%20write&redirect_uri=" + Uri.EscapeDataString("http://127.0.0.1:16818/gapi");
            string code = SUPP_oauth_code(auth);
            if (code == "")
                return;

            if (!SUPP_oauth_tokens("https://api.toodledo.com/3/account/token.php", "YOUR_CLIENT_ID", "YOUR_CLIENT_SECRET",
                "grant_type=authorization_code&code=" + Uri.EscapeDataString(code)))
                return;

            serverURL.Text = "api.toodledo.com";
            TaskURL.Text = "https://api.toodledo.com/3/tasks/";
            eEnabled.Checked = true;
            MessageBox.Show(res15 != "" ? res15 : "Success");
        }

        /// <summary>
        /// Microsoft sign-in (slot 13, common endpoint): opens OAuthWindow on the authorize address,
        /// exchanges the returned code at the token endpoint the refresh uses and sets the Microsoft
        /// Graph URLs (contacts, events of the default calendar, the default To Do list). The access
        /// token goes into the account field and the refresh token into the password field.
        /// </summary>
        private void SUPP_test_365()
        {
            string redirect = Uri.EscapeDataString("http://127.0.0.1:16818/gapi");
            string scopes = Uri.EscapeDataString("offline_access https://graph.microsoft.com/Contacts.ReadWrite https://graph.microsoft.com/Calendars.ReadWrite https://graph.microsoft.com/Tasks.ReadWrite");
            OAuthWindow auth = new OAuthWindow();
            auth.preURL = "https://login.microsoftonline.com/common/oauth2/v2.0/authorize?client_id=YOUR_CLIENT_ID&response_type=code&response_mode=query"
                + "&redirect_uri=" + redirect + "&scope=" + scopes;
            string code = SUPP_oauth_code(auth);
            if (code == "")
                return;

            string body = "code=" + Uri.EscapeDataString(code) + "&client_id=YOUR_CLIENT_ID&redirect_uri=" + redirect
                + "&scope=" + scopes + "&grant_type=authorization_code";
            if (!SUPP_oauth_tokens("https://login.microsoftonline.com/common/oauth2/v2.0/token", "", "", body))
                return;

            serverURL.Text = "https://login.microsoftonline.com/common";
            AdrURL.Text = "https://graph.microsoft.com/v1.0/me/contacts";
            CalURL.Text = "https://graph.microsoft.com/v1.0/me/events";
            TaskURL.Text = "https://graph.microsoft.com/v1.0/me/todo/lists";
            eEnabled.Checked = true;
            MessageBox.Show(res15 != "" ? res15 : "Success");
        }

        /// <summary>
        /// Shows the sign-in window and returns the code it caught; "" (after res08) when there is none.
        /// </summary>
        private string SUPP_oauth_code(OAuthWindow auth)
        {
            auth.ShowDialog();
            string code = auth.successcode;
            auth.Dispose();
            if (code == "")
                MessageBox.Show(res08);
            return code;
        }

        /// <summary>
        /// Exchanges a sign-in code (the form-encoded body) at tokenUrl, with Basic client credentials
        /// when user is given. The access token goes into the account field and the refresh token
        /// (when one was sent) into the password field, as the sync thread expects; false after res07.
        /// </summary>
        private bool SUPP_oauth_tokens(string tokenUrl, string user, string pass, string body)
        {
            Dictionary<string, string> reply = SUPP_dav_query(tokenUrl, user, pass, "POST", body, "application/x-www-form-urlencoded", null);
            string accessToken = "";
            string refreshToken = "";
            if (reply != null && SUPP_dav_status(reply) == 200)
            {
                try
                {
                    JObject json = JObject.Parse(reply["response"]);
                    accessToken = (string)json["access_token"] ?? "";
                    refreshToken = (string)json["refresh_token"] ?? "";
                }
                catch (Exception)
                {
                    accessToken = "";
                }
            }
            if (accessToken == "")
            {
                MessageBox.Show(res07);
                return false;
            }
            eAccount.Text = accessToken;
            if (refreshToken != "")
                ePassword.Text = refreshToken;
            return true;
        }

        /// <summary>
        /// A webcal:// subscription is read only: the URL counts when it serves at least one
        /// VEVENT. It is tried over https first, then over http.
        /// </summary>
        private void SUPP_test_webcal(string url)
        {
            string rest = url.Substring(url.IndexOf("://") + 3);
            string[] tries = { "https://" + rest, "http://" + rest };
            foreach (string tryUrl in tries)
            {
                Dictionary<string, string> reply = SUPP_dav_query(tryUrl, eAccount.Text, ePassword.Text, "GET", null, null, null);
                if (reply == null)
                    continue;
                int status = SUPP_dav_status(reply);
                if (status == 401)
                {
                    MessageBox.Show(res07 + " (HTTP 401)");
                    return;
                }
                if (status == 200 && reply["response"].Contains("BEGIN:VEVENT"))
                {
                    CalURL.Text = url;
                    AdrURL.Text = "";
                    TaskURL.Text = "";
                    autoDiscoveredCalendars.Clear();
                    autoDiscoveredCalendars[url] = url;
                    eEnabled.Checked = true;
                    ReadOnlyAcct.Checked = true;
                    MessageBox.Show(res15 != "" ? res15 : "Success");
                    return;
                }
            }
            MessageBox.Show(res11);
        }

        /// <summary>
        /// CardDAV/CalDAV discovery (RFC 6764, 6352, 4791): from the host name or URL it asks the
        /// well-known addresses (and the root, then the URL itself) for current-user-principal,
        /// asks the principal for the address-book and calendar home sets, and lists the
        /// collections under each home set. Address books, VEVENT calendars and VTODO lists found
        /// there fill the autoDiscovered dictionaries and the three URL boxes.
        /// </summary>
        private void SUPP_test_dav()
        {
            string server = serverURL.Text.Trim();
            string user = eAccount.Text;
            string pass = ePassword.Text;

            // With no URL in the server box, an address or collection URL already entered counts
            // as the start point.
            if (server == "")
                server = AdrURL.Text.Trim() != "" ? AdrURL.Text.Trim() : CalURL.Text.Trim() != "" ? CalURL.Text.Trim() : TaskURL.Text.Trim();
            if (server == "")
            {
                MessageBox.Show(res07);
                return;
            }

            List<string> bases = new List<string>();
            if (server.Contains("://"))
                bases.Add(server);
            else
            {
                bases.Add("https://" + server);
                bases.Add("http://" + server);
            }

            autoDiscoveredContacts.Clear();
            autoDiscoveredCalendars.Clear();
            autoDiscoveredTasks.Clear();
            int failStatus = 0;

            foreach (string baseUrl in bases)
            {
                Uri baseUri;
                if (!Uri.TryCreate(baseUrl, UriKind.Absolute, out baseUri))
                    continue;
                string root = baseUri.GetLeftPart(UriPartial.Authority) + "/";

                List<string> starts = new List<string>();
                starts.Add(root + ".well-known/carddav");
                starts.Add(root + ".well-known/caldav");
                starts.Add(root);
                if (baseUri.AbsolutePath != "/")
                    starts.Add(baseUri.ToString());

                // Home sets found for contacts and calendars; Radicale gives the same one for both.
                List<string> homes = new List<string>();
                bool reached = false;
                foreach (string start in starts)
                {
                    Dictionary<string, string> reply = SUPP_dav_query(start, user, pass, "PROPFIND", DAV_PRINCIPAL_BODY, "application/xml; charset=utf-8", "0");
                    if (reply == null)
                        continue;
                    int status = SUPP_dav_status(reply);
                    if (status == 401)
                    {
                        failStatus = status;
                        break;
                    }
                    if (status != 207)
                        continue;
                    reached = true;

                    string principal = "";
                    foreach (XmlElement prop in SUPP_dav_props(reply["response"]))
                    {
                        string href = SUPP_dav_child_href(prop, "current-user-principal");
                        if (href != "")
                            principal = new Uri(new Uri(start), href).ToString();
                        SUPP_add_home(homes, start, SUPP_dav_child_href(prop, "addressbook-home-set"));
                        SUPP_add_home(homes, start, SUPP_dav_child_href(prop, "calendar-home-set"));
                    }
                    if (principal == "")
                        continue;

                    reply = SUPP_dav_query(principal, user, pass, "PROPFIND", DAV_HOMESET_BODY, "application/xml; charset=utf-8", "0");
                    if (reply != null && SUPP_dav_status(reply) == 207)
                    {
                        foreach (XmlElement prop in SUPP_dav_props(reply["response"]))
                        {
                            SUPP_add_home(homes, principal, SUPP_dav_child_href(prop, "addressbook-home-set"));
                            SUPP_add_home(homes, principal, SUPP_dav_child_href(prop, "calendar-home-set"));
                        }
                    }
                    // A principal without home sets holds its collections itself.
                    if (homes.Count == 0)
                        homes.Add(principal);
                    break;
                }
                if (failStatus != 0)
                    break;

                // The URL as typed may itself be a home set or a collection.
                if (homes.Count == 0 && reached && baseUri.AbsolutePath != "/")
                    homes.Add(baseUri.ToString());

                foreach (string home in homes)
                {
                    Dictionary<string, string> reply = SUPP_dav_query(home, user, pass, "PROPFIND", DAV_COLLECTION_BODY, "application/xml; charset=utf-8", "1");
                    if (reply == null || SUPP_dav_status(reply) != 207)
                        continue;
                    SUPP_collect_collections(home, reply["response"]);
                }

                if (autoDiscoveredContacts.Count > 0 || autoDiscoveredCalendars.Count > 0 || autoDiscoveredTasks.Count > 0)
                    break;
            }

            if (failStatus == 401)
            {
                // Wrong user name or password. iCloud refuses the normal password of accounts
                // with two-factor authentication and wants an app-specific one.
                if (workingID == 1 || ThisAddIn.isiCloud(server))
                    MessageBox.Show(res07 + " (HTTP 401)\n\n" + res21 + "\n" + res22);
                else
                    MessageBox.Show(res07 + " (HTTP 401)");
                return;
            }
            if (autoDiscoveredContacts.Count == 0 && autoDiscoveredCalendars.Count == 0 && autoDiscoveredTasks.Count == 0)
            {
                MessageBox.Show(res07);
                return;
            }

            // A URL the user already chose stays when it was found again; otherwise the first one
            // found is taken.
            AdrURL.Text = SUPP_pick_url(autoDiscoveredContacts, AdrURL.Text);
            CalURL.Text = SUPP_pick_url(autoDiscoveredCalendars, CalURL.Text);
            TaskURL.Text = SUPP_pick_url(autoDiscoveredTasks, TaskURL.Text);
            // A tested account is switched on, so Apply starts its sync (res15).
            eEnabled.Checked = true;
            MessageBox.Show(res15 != "" ? res15 : "Success");
        }

        private const string DAV_PRINCIPAL_BODY =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
            "<d:propfind xmlns:d=\"DAV:\" xmlns:card=\"urn:ietf:params:xml:ns:carddav\" xmlns:cal=\"urn:ietf:params:xml:ns:caldav\">" +
            "<d:prop><d:current-user-principal/><card:addressbook-home-set/><cal:calendar-home-set/></d:prop></d:propfind>";

        private const string DAV_HOMESET_BODY =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
            "<d:propfind xmlns:d=\"DAV:\" xmlns:card=\"urn:ietf:params:xml:ns:carddav\" xmlns:cal=\"urn:ietf:params:xml:ns:caldav\">" +
            "<d:prop><card:addressbook-home-set/><cal:calendar-home-set/></d:prop></d:propfind>";

        private const string DAV_COLLECTION_BODY =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
            "<d:propfind xmlns:d=\"DAV:\" xmlns:cal=\"urn:ietf:params:xml:ns:caldav\">" +
            "<d:prop><d:resourcetype/><d:displayname/><cal:supported-calendar-component-set/></d:prop></d:propfind>";

        /// <summary>
        /// One request through the CardDav library. depth is the WebDAV Depth header ("0", "1")
        /// or null. Returns null when the request could not be made at all (no connection).
        /// </summary>
        private Dictionary<string, string> SUPP_dav_query(string url, string user, string pass, string method, string body, string contentType, string depth)
        {
            try
            {
                CardDav.Client client = new CardDav.Client(url, user, pass);
                Dictionary<string, string> headers = null;
                if (depth != null)
                {
                    headers = new Dictionary<string, string>();
                    headers.Add("Depth", depth);
                }
                Dictionary<string, string> reply = client.Query(url, method, body, contentType, headers, null);
                if (reply == null || !reply.ContainsKey("status"))
                    return null;
                if (!reply.ContainsKey("response") || reply["response"] == null)
                    reply["response"] = "";
                return reply;
            }
            catch (Exception ex)
            {
                ThisAddIn.UTL_save_log("Account TEST " + method + " " + url + ": " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// The numeric HTTP status of a Query reply ("207", or a status name such as
        /// "MultiStatus"/"NoContent"); 0 when unknown.
        /// </summary>
        private int SUPP_dav_status(Dictionary<string, string> reply)
        {
            int code;
            if (int.TryParse(reply["status"], out code))
                return code;
            HttpStatusCode named;
            if (Enum.TryParse(reply["status"], true, out named))
                return (int)named;
            return 0;
        }

        /// <summary>
        /// The DAV:prop elements of a multistatus body whose propstat reports 200, each tagged
        /// with its response's href in the "href" attribute.
        /// </summary>
        private List<XmlElement> SUPP_dav_props(string xml)
        {
            List<XmlElement> props = new List<XmlElement>();
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.LoadXml(xml);
            }
            catch (XmlException)
            {
                return props;
            }
            foreach (XmlElement response in doc.GetElementsByTagName("response", "DAV:"))
            {
                string href = "";
                foreach (XmlNode child in response.ChildNodes)
                {
                    if (child.LocalName == "href" && child.NamespaceURI == "DAV:")
                        href = child.InnerText.Trim();
                }
                foreach (XmlNode propstat in response.ChildNodes)
                {
                    if (propstat.LocalName != "propstat" || propstat.NamespaceURI != "DAV:")
                        continue;
                    bool ok = true;
                    XmlElement prop = null;
                    foreach (XmlNode child in propstat.ChildNodes)
                    {
                        if (child.LocalName == "status" && !child.InnerText.Contains(" 200"))
                            ok = false;
                        if (child.LocalName == "prop" && child.NamespaceURI == "DAV:")
                            prop = (XmlElement)child;
                    }
                    if (ok && prop != null)
                    {
                        prop.SetAttribute("href", href);
                        props.Add(prop);
                    }
                }
            }
            return props;
        }

        /// <summary>
        /// The href inside the property named name (current-user-principal, the home sets), or "".
        /// </summary>
        private string SUPP_dav_child_href(XmlElement prop, string name)
        {
            foreach (XmlNode child in prop.ChildNodes)
            {
                if (child.LocalName != name)
                    continue;
                foreach (XmlNode inner in child.ChildNodes)
                {
                    if (inner.LocalName == "href" && inner.InnerText.Trim() != "")
                        return inner.InnerText.Trim();
                }
            }
            return "";
        }

        private void SUPP_add_home(List<string> homes, string requestUrl, string href)
        {
            if (href == "")
                return;
            string home = new Uri(new Uri(requestUrl), href).ToString();
            if (!homes.Contains(home))
                homes.Add(home);
        }

        /// <summary>
        /// Sorts the collections of a Depth 1 listing: address books to autoDiscoveredContacts,
        /// calendars with VEVENT to autoDiscoveredCalendars, with VTODO to autoDiscoveredTasks
        /// (a calendar holding both goes to both; one without a component set holds all kinds).
        /// The value is the display name, or the URL when there is none.
        /// </summary>
        private void SUPP_collect_collections(string home, string xml)
        {
            foreach (XmlElement prop in SUPP_dav_props(xml))
            {
                string href = prop.GetAttribute("href");
                if (href == "")
                    continue;
                string url = new Uri(new Uri(home), href).ToString();
                bool addressbook = false;
                bool calendar = false;
                string name = "";
                bool hasComps = false;
                bool vevent = false;
                bool vtodo = false;
                foreach (XmlNode p in prop.ChildNodes)
                {
                    if (p.LocalName == "resourcetype")
                    {
                        foreach (XmlNode t in p.ChildNodes)
                        {
                            if (t.LocalName == "addressbook")
                                addressbook = true;
                            if (t.LocalName == "calendar")
                                calendar = true;
                        }
                    }
                    else if (p.LocalName == "displayname")
                    {
                        name = p.InnerText.Trim();
                    }
                    else if (p.LocalName == "supported-calendar-component-set")
                    {
                        foreach (XmlNode comp in p.ChildNodes)
                        {
                            if (comp.LocalName != "comp" || comp.Attributes == null || comp.Attributes["name"] == null)
                                continue;
                            hasComps = true;
                            string compName = comp.Attributes["name"].Value.ToUpper();
                            if (compName == "VEVENT")
                                vevent = true;
                            if (compName == "VTODO")
                                vtodo = true;
                        }
                    }
                }
                if (name == "")
                    name = url;
                if (addressbook)
                    autoDiscoveredContacts[url] = name;
                if (calendar && (vevent || !hasComps))
                    autoDiscoveredCalendars[url] = name;
                if (calendar && (vtodo || !hasComps))
                    autoDiscoveredTasks[url] = name;
            }
        }

        private string SUPP_pick_url(Dictionary<string, string> found, string current)
        {
            if (found.Count == 0)
                return current;
            if (current != "" && found.ContainsKey(current))
                return current;
            foreach (string url in found.Keys)
                return url;
            return current;
        }

        // ------------------------------------------------------------------------------------
        // Folder buttons: pick an existing Outlook folder for contacts, calendar or tasks.
        // ------------------------------------------------------------------------------------

        private void cardFolderButton_Click(object sender, EventArgs e)
        {
            string entryId = SUPP_pick_outlook_folder(cardFolder, Outlook.OlItemType.olContactItem, res03);
            if (entryId != null)
                cfEntryID = entryId;
        }

        private void calFolderButton_Click(object sender, EventArgs e)
        {
            string entryId = SUPP_pick_outlook_folder(calFolder, Outlook.OlItemType.olAppointmentItem, res04);
            if (entryId != null)
                afEntryID = entryId;
        }

        private void taskFolderButton_Click(object sender, EventArgs e)
        {
            string entryId = SUPP_pick_outlook_folder(taskFolder, Outlook.OlItemType.olTaskItem, res05);
            if (entryId != null)
                tfEntryID = entryId;
        }

        /// <summary>
        /// Shows the Outlook store tree; the chosen folder must hold items of kind and must not
        /// be used by another profile. On success its full path ("\\Store\Folder") goes into box,
        /// and its EntryID is returned; null when nothing was taken.
        /// </summary>
        private string SUPP_pick_outlook_folder(TextBox box, Outlook.OlItemType kind, string wrongKind)
        {
            Outlook.NameSpace session = ThisAddIn.OutlookApp.Session;

            Form dialog = new Form();
            dialog.Text = this.Text;
            dialog.ClientSize = new Size(360, 420);
            dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
            dialog.StartPosition = FormStartPosition.CenterParent;
            dialog.MinimizeBox = false;
            dialog.MaximizeBox = false;
            TreeView tree = new TreeView();
            tree.Location = new Point(8, 8);
            tree.Size = new Size(344, 368);
            tree.HideSelection = false;
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(196, 386);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(277, 386);
            dialog.Controls.Add(tree);
            dialog.Controls.Add(ok);
            dialog.Controls.Add(cancel);
            dialog.AcceptButton = ok;
            dialog.CancelButton = cancel;

            foreach (Outlook.Store store in (System.Collections.IEnumerable)session.Stores)
            {
                Outlook.MAPIFolder rootFolder = store.GetRootFolder();
                TreeNode node = new TreeNode(rootFolder.Name);
                node.Tag = rootFolder;
                SUPP_add_folder_nodes(node, rootFolder);
                tree.Nodes.Add(node);
                node.Expand();
            }

            // The choice is kept as it is made: Mono's TreeView forgets its selection once the
            // dialog closes.
            TreeNode chosen = null;
            tree.AfterSelect += delegate(object s, TreeViewEventArgs ev) { chosen = ev.Node; };

            Outlook.MAPIFolder picked = null;
            if (dialog.ShowDialog(this) == DialogResult.OK && chosen != null)
                picked = (Outlook.MAPIFolder)chosen.Tag;
            dialog.Dispose();
            if (picked == null)
                return null;

            if (picked.DefaultItemType != kind)
            {
                MessageBox.Show(wrongKind);
                return null;
            }

            string path = picked.FolderPath;
            string entryId = picked.EntryID;
            for (int i = 0; i < ThisAddIn.MaxProfiles; i++)
            {
                if (i == workingID)
                    continue;
                if (ThisAddIn.prefCardFolder[i] == path || ThisAddIn.prefCalFolder[i] == path || ThisAddIn.prefTaskFolder[i] == path
                    || ThisAddIn.contactFolderID[i] == entryId || ThisAddIn.calendarFolder1ID[i] == entryId || ThisAddIn.taskFolder1ID[i] == entryId)
                {
                    MessageBox.Show(String.Format(res06, path));
                    return null;
                }
            }

            box.Text = path;
            return entryId;
        }

        private void SUPP_add_folder_nodes(TreeNode parent, Outlook.MAPIFolder folder)
        {
            foreach (Outlook.MAPIFolder sub in folder.Folders)
            {
                TreeNode node = new TreeNode(sub.Name);
                node.Tag = sub;
                parent.Nodes.Add(node);
                SUPP_add_folder_nodes(node, sub);
            }
        }
    }
}
