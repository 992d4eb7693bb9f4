/*
 * Builds the account-profile window: the constructor reads the per-slot preference arrays held by
 * the add-in instance and fills a details list with one row for each of MaxProfiles slots. Each
 * row gets a caption, a text color and a background color. Unconfigured slots are named by their
 * fixed position. Configured slots are named by matching their stored server string, and the
 * edition setting can recolor any row. A timer handler walks a three-balloon tutorial forward one
 * step per tick using the shared tutorial_switch counter. The remaining members are small helpers:
 * a TLS certificate callback, an OAuth-slot test and a random uppercase string generator.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace ZalraZo
{
    public partial class Account : Form
    {
        // Debugging

        public string debugPcName = "MSI";   

        public string state = "INIT";

        /// <summary>
        /// When false, slot 12's unconfigured caption falls through to the later branches, and the
        /// URL boxes are not disabled for that slot.
        /// </summary>
        private bool enable263 = true;
        
        /// <summary>
        /// When false, a configured profile whose server is the live.net API host is not given its
        /// own caption and falls to the later server checks or the generic caption.
        /// </summary>
        private bool enableoutlookcom = true;

        /// <summary>
        /// Gates both the unconfigured caption for slot microsoftprofileno and the configured
        /// caption for the login.microsoftonline.com server; when false, those rows take the later
        /// or generic branches.
        /// </summary>
        private bool enableoffice365 = true;

        private bool showNagOnce = true;

        public string EvoPushNotificationUrl = "";


    /// <summary>
    /// the Section below is dedicated to localization
    /// </summary>
        public string res01 = "Profiles";
        public string res02 = "";
        public string res03 = "Sorry, this folder can not be used, required folder type is ContactItem";
        public string res04 = "Sorry, this folder can not be used, required folder type is AppointmentItem";
        public string res05 = "Sorry, this folder can not be used, required folder type is TaskItem";
        /// <summary>
        /// Holds a {0} placeholder, so it has to pass through String.Format with one argument
        /// before it is shown.
        /// </summary>
        public string res06 = "Error, {0} is used in another profile, please choose another one."; 
        public string res07 = "Auto discovery failed.";
        public string res08 = "Unable to detect authorization code given by Gmail authentication mini-browser";
        public string res09 = "You have to enter your full Gmail e-mail address in the Account edit box";
        public string res11 = "Unable to find any VEVENT in webcal URL";
        public string res12 = "";
        public string res13 = "";
        public string res12d= "";
        public string res13d = "";
        public string res14 = "";
        public string res15 = "";
        public string res16 = "Gmail push notification";
        public string res17 = "Google Calendar push notification";
        /// <summary>
        /// res18, res19 and res20 are the texts of tutorial balloons 1, 2 and 3 shown by
        /// TutorialTimer; as initialized they are empty, so only the numbered titles carry content
        /// until they are assigned.
        /// </summary>
        public string res18 = "";
        public string res19 = "";
        public string res20 = "";
        public string res21 = "";
        public string res22 = "https://support.apple.com/en-us/HT204397";

        public Dictionary<string, string> autoDiscoveredCalendars = new Dictionary<string, string>();

        public Dictionary<string, string> autoDiscoveredTasks = new Dictionary<string, string>();

        public Dictionary<string, string> autoDiscoveredContacts = new Dictionary<string, string>();

        /// <summary>
        /// Taken from AddinModule.CurrentInstance in the constructor; every profile array read by
        /// this class goes through it, so the instance must exist before the form is created.
        /// </summary>
        private AddinModule ThisAddIn;
        private bool justReset;
        /// <summary>
        /// No initializer, so it is false while the constructor runs, and slot 20 then gets the
        /// generic "Profile 21" caption instead of the dedicated one.
        /// </summary>
        private bool enablechinamobile;

        public string carddavbase = "";

        public string appointbase = "";

        private bool switching;

        public string taskbase = "";

        public string b4cardFl = "";

        public string b4calFl = "";

        public string b4taskFl = "";
        
        public string b4enbl = "";

        public string b4readonly = "";

        public string b4noalert = "";

        public string b4SetCategoryName = "";

        public string cfEntryID = "";

        public string afEntryID = "";

        public string tfEntryID = "";

        private bool freshSetup;

        /// <summary>
        /// the above Section is dedicated to localization
        /// </summary>


        
        public bool b4NoAlert;

        public bool b4SetCategory;


        
        private string serveradds;

        public int workingID;

        /// <summary>
        /// Step counter for TutorialTimer: 0–2 show balloons, 3–5 hide them, and any higher value
        /// stops the timer.
        /// </summary>
        public int tutorial_switch;

        private bool workingProfileLoaded;

        private IContainer components;

        private GroupBox grpAcct;

        private CheckBox eEnabled;

        private TextBox ePassword;

        private Label Password;

        private TextBox eAccount;

        private Label accountLabel;

        private TextBox serverURL;

        private Label serverLabel;

        private Button SaveButton;

        private Button QuitButton;

        private Label TestingURL;

        private Button TEST;

        private ListView profileList;

        private Label cardFolderLabel;

        private TextBox cardFolder;

        private Label calFolderLabel;

        private TextBox calFolder;

        private Label taskFolderLabel;

        private TextBox taskFolder;

        private GroupBox grpOption;

        private ImageList imageList1;

        private CheckBox ReadOnlyAcct;

        private CheckBox NoAlarm;

        private TextBox CalURL;

        private Label calUrlLabel;

        private TextBox AdrURL;

        private Label adrUrlLabel;

        private TextBox TaskURL;

        private Label taskUrlLabel;

        private Button taskFolderButton;

        private Button calFolderButton;

        private Button cardFolderButton;

        private CheckBox NoBDAY;

        private Button CalendarBrowseButton;

        private Button TaskBrowseButton;

        private Button ContactBrowseButton;

        private Button DelButton;

        private TextBox gMAIL;

        private TextBox CategoryName;

        private CheckBox SetCategory;

        private Panel panel1;

        private ToolTip buttonToolTip1 = new ToolTip();

        private ToolTip buttonToolTip2 = new ToolTip();

        private ToolTip buttonToolTip3 = new ToolTip();

        private ToolTip tooltip;

        private TextBox debug;
        private CheckBox PushMail;


        /// <summary>
        /// Reads the add-in's preference arrays, which must hold at least MaxProfiles entries each,
        /// and builds the profile list; the list column, row captions and colors are fixed here and
        /// not refreshed by anything in this class.
        /// </summary>
        public Account()
        {
            ThisAddIn = AddinModule.CurrentInstance;

            // RightToLeftLayout mirrors a form only when RightToLeft is Yes, which is why both
            // properties are set for the Arabic language ID.
            if (ThisAddIn.LANGID == "AR")
            {
                this.RightToLeftLayout = true;
                this.RightToLeft = RightToLeft.Yes;
            }

            // Designer-created controls such as profileList, serverURL and debug are null until
            // this call, so all control access must come after it.
            this.InitializeComponent();
            this.profileList.View = View.Details;
            this.profileList.GridLines = true;
            this.profileList.FullRowSelect = true;

            //Sufficiently wide enough to span the width of the ListView control.
            if (profileList.ClientSize.Width < 360)
            {
               // The column is at least 360 pixels wide: a 300-pixel client area still gets a 360
               // column and scrolls horizontally, while a 500-pixel area gets a 500 column.
               profileList.Columns.Add(this.res01, 360);
            }
            else
            {
               profileList.Columns.Add(this.res01, this.profileList.ClientSize.Width);
            }

            // One row per slot index from 0 to MaxProfiles - 1; with MaxProfiles at 0 the list
            // stays empty and the debug box is never hidden.
            for (int i = 0; i < ThisAddIn.MaxProfiles; i++)
            {
               // For i = 2 this builds "Profile 3". Every branch below replaces Text, so this
               // caption never survives; the slot is recovered from Name, not from Text.
               var profileName = new StringBuilder();

               profileName.AppendFormat("Profile {0}", (i + 1).ToString());
                var profiles = new ListViewItem(profileName.ToString());

                // A slot counts as unconfigured only when all four URL fields equal "". A stored
                // account name alone does not make it configured, and a null field does not equal
                // "", so such a slot takes the configured branch.
                if (ThisAddIn.prefServer[i] == "" && ThisAddIn.prefAdrURL[i] == "" && ThisAddIn.prefCalURL[i] == "" && ThisAddIn.prefTaskURL[i] == ""
                    )
                {
                    // Unconfigured rows are captioned by slot position and checked in order, so
                    // the first match wins. If gmailprofileno were 3, slot 3 would get the slot-3
                    // caption, because the gmailprofileno test comes later. The same holds for
                    // microsoftprofileno, which is tested after slot 12.
                    if (i == 0)
                    {
                        if (ThisAddIn.HideLogoButtons == true)
                        {
                            profiles.Text = String.Format(ThisAddIn.repName + " - not configured");
                        }
                        else
                        {
                            profiles.Text = String.Format("EVO - not configured");
                        }

                        // Light gray text marks a row as unconfigured. Its background is left at
                        // the default unless the edition check below turns it pink.
                        profiles.ForeColor = Color.LightGray;
                    }
                    else if (i == 1)
                    {
                        profiles.Text = String.Format("iCloud - not configured");
                        profiles.ForeColor = Color.LightGray;
                    }
                    else if (i == 2)
                    {
                        profiles.Text = String.Format("YAHOO! - not configured");
                        profiles.ForeColor = Color.LightGray;
                    }
                    else if (i == 3)
                    {
                        profiles.Text = String.Format("fruux - not configured");
                        profiles.ForeColor = Color.LightGray;
                    }
                    else if (i == 4)
                    {
                        profiles.Text = String.Format("AOL.com - not configured");
                        profiles.ForeColor = Color.LightGray;
                    }
                    else if (i == ThisAddIn.gmailprofileno)
                    {
                        profiles.Text = String.Format("Gmail - not configured");
                        profiles.ForeColor = Color.LightGray;
                    }
                    else if (i == 6)
                    {
                        profiles.Text = String.Format("QQ.com (Tencent) - not configured");
                        profiles.ForeColor = Color.LightGray;
                    }
                    else if (i == 7)
                    {
                        profiles.Text = String.Format("163.com (Netease) - not configured");
                        profiles.ForeColor = Color.LightGray;
                    }
                    else if (i == 8)
                    {
                        profiles.Text = String.Format("MI.com (XiaoMi) - not configured");
                        profiles.ForeColor = Color.LightGray;
                    }
                    else if (i == 9)
                    {
                        profiles.Text = String.Format("Yandex.ru (Яндекс) - not configured");
                        profiles.ForeColor = Color.LightGray;
                    }
                    else if (i == 10)
                    {
                        profiles.Text = String.Format("Mail.ru - not configured");
                        profiles.ForeColor = Color.LightGray;
                    }
                    else if (i == 11)
                    {
                        profiles.Text = String.Format("Toodledo.com - not configured");
                        profiles.ForeColor = Color.LightGray;
                        // serverURL and the three URL boxes are single form-wide controls, not
                        // per-row state, so an unconfigured slot 11 or slot 12 leaves them
                        // disabled for the whole form after construction.
                        serverURL.Enabled = false;
                        AdrURL.Enabled = false;
                        CalURL.Enabled = false;
                        TaskURL.Enabled = false;
                    }
                    else if (i == 12 && enable263)
                    {
                        profiles.Text = String.Format("263.net (net263) - not configured");
                        profiles.ForeColor = Color.LightGray;
                        serverURL.Enabled = false;
                        AdrURL.Enabled = false;
                        CalURL.Enabled = false;
                        TaskURL.Enabled = false;
                    }
                    else if (i == ThisAddIn.microsoftprofileno && enableoffice365)
                    {
                        profiles.Text = String.Format("Outlook.com, Office365 and Exchange Online - not configured");
                        profiles.ForeColor = Color.LightGray;
                    }
                    else if (i == 14)
                    {
                        profiles.Text = String.Format("FastMail.com - not configured");
                        profiles.ForeColor = Color.LightGray;
                    }
                    else if (i == 15)
                    {
                        profiles.Text = String.Format("GMX.net - not configured");
                        profiles.ForeColor = Color.LightGray;
                    }
                    else if (i == 16)
                    {
                        profiles.Text = String.Format("Web.de - not configured");
                        profiles.ForeColor = Color.LightGray;
                    }
                    else if (i == 17)
                    {
                        profiles.Text = String.Format("one.com - not configured");
                        profiles.ForeColor = Color.LightGray;

                    }
                    else if (i == 18 )
                    {
                        profiles.Text = String.Format("infomaniak.com - not configured");
                        profiles.ForeColor = Color.LightGray;
                    }
                    else if (i == 19)
                    {
                        profiles.Text = String.Format("HiMail (hinet) - not configured");
                        profiles.ForeColor = Color.LightGray;
                    }
                    else if (i == 20 && enablechinamobile)
                    {
                        profiles.Text = String.Format("10086.cn (China Mobile) - not configured");
                        profiles.ForeColor = Color.LightGray;
                    }
                    else {
                        // Any slot not matched above, such as index 21 or beyond, gets a 1-based
                        // generic caption, e.g. index 25 shows "Profile 26 - not configured".
                        profiles.Text = String.Format("Profile {0} - not configured", (i + 1).ToString());
                        profiles.ForeColor = Color.LightGray;
                    }
                }
                else
                {
                    // Configured rows use the slot index only for slots 0–4 and the Gmail slot.
                    // The rest are matched by exact, case-sensitive string equality on prefServer,
                    // which is why variants with and without a trailing slash or path are listed
                    // separately. The first match wins. When nothing matches, the caption shows
                    // the server if the account is empty, and the account otherwise. Configured
                    // rows then get a pale green background when prefEnabled is exactly "TRUE" and
                    // a yellow one for any other value.
                    if (i == 0)
                    {
                        if (ThisAddIn.HideLogoButtons == true)
                        {
                            // The Gmail branch below shows prefGMAIL instead of prefAccount. It
                            // also catches any slot whose server is the googleapis CardDAV
                            // address, not just gmailprofileno.
                            profiles.Text = String.Format(ThisAddIn.repName + " - {0}", ThisAddIn.prefAccount[i]);
                        }
                        else
                        {
                            profiles.Text = String.Format("EVO - {0}", ThisAddIn.prefAccount[i]);
                        }
                    }
                    else if (i == 1)
                        profiles.Text = String.Format("iCloud - {0}", ThisAddIn.prefAccount[i]);
                    else if (i == 2)
                        profiles.Text = String.Format("YAHOO! - {0}", ThisAddIn.prefAccount[i]);
                    else if (i == 3)
                        profiles.Text = String.Format("fruux - {0}", ThisAddIn.prefAccount[i]);
                    else if (i == 4)
                        profiles.Text = String.Format("AOL.com - {0}", ThisAddIn.prefAccount[i]);
                    else if (i == ThisAddIn.gmailprofileno || ThisAddIn.prefServer[i] == "https://www.googleapis.com/.well-known/carddav")
                        profiles.Text = String.Format("Gmail - {0}", ThisAddIn.prefGMAIL[i]);
                    else if (ThisAddIn.prefServer[i] == "dav.qq.com")
                        profiles.Text = String.Format("QQ.com - {0}", ThisAddIn.prefAccount[i]);
                    else if (ThisAddIn.prefServer[i] == "caldav.calendar.naver.com")
                        profiles.Text = String.Format("NAVER.com - {0}", ThisAddIn.prefAccount[i]);
                    else if (ThisAddIn.prefServer[i] == "contacts.163.com" || ThisAddIn.prefServer[i] == "caldav.163.com")
                        profiles.Text = String.Format("163.com - {0}", ThisAddIn.prefAccount[i]);
                    else if (ThisAddIn.prefServer[i] == "dav.mi.com")
                        profiles.Text = String.Format("MI.com - {0}", ThisAddIn.prefAccount[i]);
                    else if (ThisAddIn.prefServer[i] == "carddav.yandex.ru" || ThisAddIn.prefServer[i] == "caldav.yandex.ru")
                        profiles.Text = String.Format("Yandex.ru (Яндекс) - {0}", ThisAddIn.prefAccount[i]);
                    else if (ThisAddIn.prefServer[i] == "calendar.mail.ru")
                        profiles.Text = String.Format("Mail.ru - {0}", ThisAddIn.prefAccount[i]);
                    else if (ThisAddIn.prefServer[i] == "api.toodledo.com")
                        profiles.Text = String.Format("Toodledo.com - {0}", ThisAddIn.prefAccount[i]);
                    else if (ThisAddIn.prefServer[i] == "caldav.263.net")
                        profiles.Text = String.Format("263.net (net263) - {0}", ThisAddIn.prefAccount[i]);
                    else if (ThisAddIn.prefServer[i] == "apis.live.net" && enableoutlookcom)
                        profiles.Text = String.Format("Outlook.com - {0}", ThisAddIn.prefAccount[i]);
                    else if (ThisAddIn.prefServer[i] == "https://caldav.gmx.net/" || ThisAddIn.prefServer[i] == "https://carddav.gmx.net/")
                        profiles.Text = String.Format("GMX.net - {0}", ThisAddIn.prefAccount[i]);
                    else if (ThisAddIn.prefServer[i] == "https://caldav.web.de/" || ThisAddIn.prefServer[i] == "https://carddav.web.de/")
                        profiles.Text = String.Format("Web.de - {0}", ThisAddIn.prefAccount[i]);
                    else if (ThisAddIn.prefServer[i] == "https://caldav.one.com/principals/")
                        profiles.Text = String.Format("one.com - {0}", ThisAddIn.prefAccount[i]);
                    else if (ThisAddIn.prefServer[i] == "https://login.microsoftonline.com/common" && enableoffice365)
                        profiles.Text = String.Format("Outlook.com, Office365 and Exchange Online - {0}", ThisAddIn.prefAccount[i]);
                    else if ( ThisAddIn.prefServer[i] == "https://caldav.messagingengine.com/dav/" || ThisAddIn.prefServer[i] == "https://caldav.messagingengine.com/"  || ThisAddIn.prefServer[i] == "https://carddav.messagingengine.com/dav/" || ThisAddIn.prefServer[i] == "https://caldav.fastmail.com/dav/")
                        profiles.Text = String.Format("FastMail.com - {0}", ThisAddIn.prefAccount[i]);
                    else if (ThisAddIn.prefServer[i] == "https://sync.infomaniak.com/")
                        profiles.Text = String.Format("infomaniak.com - {0}", ThisAddIn.prefAccount[i]);
                    else if ( ThisAddIn.prefServer[i] == "https://sync.biz-mail.hinet.net/SOGo/dav/")
                        profiles.Text = String.Format("HiMail (hinet) - {0}", ThisAddIn.prefAccount[i]);
                    else if (ThisAddIn.prefServer[i] == "https://10086.cn/")
                        profiles.Text = String.Format("10086.cn (China Mobile) - {0}", ThisAddIn.prefAccount[i]);



                    else if (ThisAddIn.prefAccount[i] == "")
                        profiles.Text = String.Format("Profile {0} - {1}", (i + 1).ToString(), ThisAddIn.prefServer[i]);
                    else
                        profiles.Text = String.Format("Profile {0} - {1}", (i + 1).ToString(), ThisAddIn.prefAccount[i]);




                    // prefEnabled profile enablement flag
                    if (ThisAddIn.prefEnabled[i] == "TRUE")
                        profiles.BackColor = Color.PaleGreen;
                    else
                        profiles.BackColor = Color.LightGoldenrodYellow;
                }

                // && binds tighter than ||, so the test reads (workstation edition and not the
                // Gmail slot) or (manager edition and slot 0 or a slot above maxPredefinedNo). For
                // example, with the manager edition and maxPredefinedNo of 20, slot 21 turns pink
                // and slot 5 does not. The pink background replaces the green or yellow set above,
                // for configured and unconfigured rows alike.
                if (ThisAddIn.myEdition == "ECO_WORKSTATION_LICENSE" && i != ThisAddIn.gmailprofileno || ThisAddIn.myEdition == "ECO_MANAGER_LICENSE" && (i == 0 || i > ThisAddIn.maxPredefinedNo))
                {
                    profiles.BackColor = Color.Pink;
                }
                // Name holds the zero-based slot index as text: the row captioned "Profile 1" has
                // Name "0". int.Parse on Name maps a selected row back to the preference arrays.
                profiles.Name = i.ToString();
                this.profileList.Items.Add(profiles);
                // Runs on every pass of the loop; repeated Hide calls have no further effect.
                this.debug.Hide();
            }



        }

        // This method is to make the tutorial symbol trace the flow of the window

        private void TutorialTimer(object Sender, EventArgs e)
        {
            // Each tick advances one step. Steps 0–2 show balloons 1, 2 and 3 on gMAIL, TEST and
            // SaveButton. Steps 3–5 hide them in the same order. The first tick after that
            // disables the timer.
            if (tutorial_switch == 0)
            {
                buttonToolTip1.ToolTipTitle = "1.";
                buttonToolTip1.UseFading = true;
                buttonToolTip1.UseAnimation = true;
                buttonToolTip1.IsBalloon = true;
                buttonToolTip1.ShowAlways = true;
                // A zero-duration Show with empty text comes before the real Show, a common
                // WinForms balloon sequence for getting the balloon tail placed on the control the
                // first time it appears.
                buttonToolTip1.Show(string.Empty, gMAIL, 0);
                buttonToolTip1.Show(res18, gMAIL);
            }
            else if (tutorial_switch == 1)
            {
                buttonToolTip2.ToolTipTitle = "2.";
                buttonToolTip2.UseFading = true;
                buttonToolTip2.UseAnimation = true;
                buttonToolTip2.IsBalloon = true;
                buttonToolTip2.ShowAlways = true;
                buttonToolTip2.Show(string.Empty, TEST, 0);
                buttonToolTip2.Show(res19, TEST);
            }
            else if (tutorial_switch == 2)
            {
                buttonToolTip3.ToolTipTitle = "3.";
                buttonToolTip3.UseFading = true;
                buttonToolTip3.UseAnimation = true;
                buttonToolTip3.IsBalloon = true;
                buttonToolTip3.ShowAlways = true;
                buttonToolTip3.Show(string.Empty, SaveButton, 0);
                buttonToolTip3.Show(res20, SaveButton);
                // From the third balloon on, ticks come one second apart, so the three hides and
                // the final stop follow at one-second intervals.
                tTimer.Interval = 1000;
            }
            else if (tutorial_switch == 3)
            {
                buttonToolTip1.Hide(gMAIL);
            }
            else if (tutorial_switch == 4)
            {
                buttonToolTip2.Hide(TEST);
            }
            else if (tutorial_switch == 5)
            {
                buttonToolTip3.Hide(SaveButton);
            }
            else
            {
                // Reached when the counter is 6 or more. The counter is still incremented on this
                // tick, so a later manual re-enable would land here again unless tutorial_switch
                // is reset to 0.
                tTimer.Enabled = false;
            }
            tutorial_switch = tutorial_switch + 1;
        }

        // This method is to validate the host certificate

        private static bool ValidateRemoteCertificate(
            object sender,
            X509Certificate cert,
            X509Chain chain,
            SslPolicyErrors error)
        {
            // Its signature fits RemoteCertificateValidationCallback. It accepts the server
            // certificate only when there are no policy errors; a name mismatch, an unavailable
            // certificate or a chain error all return false. The certificate and chain are not
            // inspected beyond that flag.
            return error == SslPolicyErrors.None;
        }

        /// <summary>
        /// Enabled and Interval are changed by TutorialTimer as the tutorial steps advance.
        /// </summary>
        private Timer tTimer;


        /// <summary>
        /// Returns true when the address-book or calendar URL of the slot passes isGoogleAPI, or
        /// when the slot is the Gmail slot; the task URL is not checked. id must be a valid index
        /// into the preference arrays.
        /// </summary>
        public bool isOauthService(int id)
        {
            if (ThisAddIn.isGoogleAPI(ThisAddIn.prefAdrURL[id]))
                return true;
            if (ThisAddIn.isGoogleAPI(ThisAddIn.prefCalURL[id]))
                return true;

            if (id == ThisAddIn.gmailprofileno)
                return true;

            return false;
        }

        /// <summary>
        /// Each character is floor(26 * r + 65) with r in [0, 1), giving codes 65–90, i.e. 'A' to
        /// 'Z'. For example, r = 0.5 gives 78, which is 'N'. A size of 0 returns "".
        /// </summary>
        private string RandomString(int size)
        {
            StringBuilder builder = new StringBuilder();
            // A new Random is created on every call. On .NET Framework its default seed comes from
            // the clock, so two calls made very close together can return the same string.
            Random random = new Random();
            char ch;
            for (int i = 0; i < size; i++)
            {
                ch = System.Convert.ToChar(System.Convert.ToInt32(Math.Floor(26 * random.NextDouble() + 65)));
                builder.Append(ch);
            }
            return builder.ToString();
        }
    }
}
