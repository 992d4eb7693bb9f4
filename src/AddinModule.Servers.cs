namespace ZalraZo
{
    using System;

    partial class AddinModule : AddinExpress.MSO.ADXAddinModule
    {                
        /// <summary>
        /// Creates the container on first request, so every later call returns that same instance.
        /// </summary>
        public override System.ComponentModel.IContainer GetContainer()//usually the defaul implementation is ok
        {
            if (components == null)
                components = new System.ComponentModel.Container();

            return components;
        }
        [System.Runtime.InteropServices.ComRegisterFunction()]
        public static void AddinRegister(Type t) {AddinExpress.MSO.ADXAddinModule.ADXRegister(t);}
        [System.Runtime.InteropServices.ComUnregisterFunction()]
        public static void AddinUnregister(Type t) { AddinExpress.MSO.ADXAddinModule.ADXUnregister(t); }
        public override void UninstallControls()
        {
            base.UninstallControls();
        }

        /// <summary>
        /// Only Google API, Microsoft 365, iCloud and fruux URLs count as supporting sync tokens;
        /// any other server gets false.
        /// </summary>
        public bool isSyncTokenSupported(string url)
        {
            if (isGoogleAPI(url) || is365api(url) || isiCloud(url) || isFruux(url)) { return true; }
            return false;
        }

        public static AddinModule CurrentInstance
        {
            get { return AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule; }
        }

        public bool isBaikal(string url)
        {
            // Any URL containing "/baikal" matches, which already covers the cal.php and card.php
            // paths. Like the other URL tests here, the match is a case-sensitive substring test
            // and a null url throws.
            if (url.Contains("/baikal/cal.php") || url.Contains("/baikal") || url.Contains("/baikal/card.php"))
            { return true; }
            return false;
        }

        public bool is263(string url)
        {
            if (url.Contains("caldav.263.net") || url.Contains("carddav.263.net"))
            { return true; }
            return false;
        }

        public bool isiCloud(string url)
        {
            if (url.Contains(".icloud.com"))
            { return true; }
            return false;
        }

        public bool isFruux(string url)
        {
            if (url.Contains("dav.fruux.com"))
            { return true; }
            return false;
        }

        public bool isGMX(string url)
        {
            if (url.Contains("caldav.gmx.") || url.Contains("carddav.gmx."))
            { return true; }
            return false;
        }

        public bool isGoogleAPI(string url)
        {
            if (url.Contains(googleapi1) || url.Contains(googleapi2) || url.Contains(googleapi3))
            { return true; }
            return false;
        }

        public bool isAolAPI(string url)
        {
            if (url.Contains("caldav.aol.com") || url.Contains("carddav.aol.com"))
            { return true; }
            return false;
        }

        public bool isHiMailAPI(string url)
        {
            if (url.Contains("sync.biz-mail.hinet.net"))
            { return true; }
            return false;
        }

        public bool isGoogleTaskAPI(string url)
        {
            // Needs both one of the general Google API markers and googleapi4, so a Google
            // calendar or contact URL alone returns false.
            if (url.Contains(googleapi1) || url.Contains(googleapi2) || url.Contains(googleapi3))
            {
                if (url.Contains(googleapi4))
                { return true; }
            }
            return false;
        }

        public bool isYahooAPI(string url)
        {
            if (url.Contains("caldav.calendar.yahoo.com") || url.Contains("carddav.address.yahoo.com"))
            { return true; }
            return false;
        }

        public bool isYandexAPI(string url)
        {
            if (url.Contains("yandex.ru"))
            { return true; }
            return false;
        }

        public bool isLIVEapi(string url)
        {
            if (url.Contains("apis.live.net"))
            { return true; }
            return false;
        }

        public bool is365api(string url)
        {
            if (url.Contains("https://graph.microsoft.") || url.Contains("https://microsoftgraph.chinacloudapi.cn") || url.Contains("https://login.microsoftonline.com/common"))
            { return true; }
            return false;
        }

        public bool isMailRu(string url)
        { 
            if (url.Contains("mail.ru"))
            { return true; }
            return false;
        }

        public bool isToodledo(string url)
        {
            if (url.Contains("api.toodledo.com"))
            { return true; }
            return false;
        }

        public bool isZimbraContact(string url)
        {
            // True for any value holding a colon, either raw or percent-encoded as %3A.
            if (url.Contains(":") || url.Contains("%3A"))
            { return true; }
            return false;
        }

        public bool isZimbraServerURL(string url)
        {
            // Needs "/dav/" and "@" together with one of four case-sensitive collection segments:
            // Contacts, Calendar, Tasks or attachments.
            if ((url.Contains("/dav/") && url.Contains("@") && url.Contains("/Contacts/")) || (url.Contains("/dav/") && url.Contains("@") && url.Contains("/Calendar/")) || (url.Contains("/dav/") && url.Contains("@") && url.Contains("/Tasks/")) || (url.Contains("/dav/") && url.Contains("@") && url.Contains("/attachments/")))
            { return true; }
            return false;
        }

        public bool isZimbraStyleMeetingSystem(string url)
        {
            // Google API URLs take the same meeting handling as Zimbra server URLs.
            if ( isZimbraServerURL(url) || isGoogleAPI(url))
            { return true; }
            return false;
        }

        public static double DateTimeToUnixTimestamp( DateTime dateTime )
        {
            // ToUniversalTime treats a DateTime of Unspecified kind as local time. Fractions of a
            // second are kept, so 1970-01-02 00:00:00.5 UTC gives 86400.5.
            return ( dateTime.ToUniversalTime() - new DateTime( 1970, 1, 1, 0, 0, 0, DateTimeKind.Utc ) ).TotalSeconds;
        }

        private void AddinModule_AddinInitialize(object sender, EventArgs e)
        {
            //hide explorer bar if we are not on old version
            if (this.HostMajorVersion > 12) { 
                        adxOlExplorerCommandBar1.Dispose();
            }
        }

        public Microsoft.Office.Interop.Outlook._Application OutlookApp
        {
            get
            {
                // Null when the host is not Outlook.
                return HostApplication as Microsoft.Office.Interop.Outlook._Application;
            }
        }

        private void ButtonOpenEvoWebsite(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            System.Diagnostics.Process.Start(res9);
        }

        private void barAboutUrl_Click(object sender)
        {
            System.Diagnostics.Process.Start(res9);
        }

        private void barAcctConf_Click(object sender)
        {
            // Sync stays paused while the modal dialog is open. The next sync is requested 1000 ms
            // out before the pause is cleared.
            bPauseSync = true;
            Account acc = new Account();
            acc.ShowDialog();
            acc.Dispose();
            UTL_sync_sooner(1000);
            bPauseSync = false;
        }

        private void ButtonOpenAccountSetting(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            bPauseSync = true;
            Account acc = new Account();
            acc.ShowDialog();
            acc.Dispose();
            UTL_sync_sooner(1000);
            bPauseSync = false;
        }

        public bool isNetEase(string url)
        {
            if (url.Contains("contacts.163.com") || url.Contains("caldav.163.com") || url.Contains("caldav.126.com") || url.Contains("contacts.126.com"))
            { return true; }
            return false;
        }

        public bool isMI(string url)
        {
            if (url.Contains("dav.mi.com"))
            { return true; }
            return false;
        }

        /// <summary>
        /// This is the same test as isiCloud, so both must change together.
        /// </summary>
        public bool isICLOUD(string url)
        {
            if (url.Contains(".icloud.com"))
            { return true; }
            return false;
        }

        public bool isQQ(string url)
        {
            if (url.Contains("dav.qq.com"))
            { return true; }
            return false;
        }

        private void barCardExpl_Click(object sender)
        {
            // The explorer needs at least one enabled profile and a live network before it opens.
            if (!bAnyEnabled) { System.Windows.Forms.MessageBox.Show(res002); return; }
            if (!bNetworkUp) { System.Windows.Forms.MessageBox.Show(res004); return; }

            bPauseSync = true;
            CardDavExplorer explorer = new CardDavExplorer(false);
            explorer.ShowDialog();
            explorer.Dispose();
            bPauseSync = false;     
        }

        private void ButtonOpenCarddavExplorer(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            if (!bAnyEnabled) { System.Windows.Forms.MessageBox.Show(res002); return; }
            if (!bNetworkUp) { System.Windows.Forms.MessageBox.Show(res004); return; }

            bPauseSync = true;
            CardDavExplorer explorer = new CardDavExplorer(false);
            explorer.ShowDialog();
            explorer.Dispose();
            bPauseSync = false;
        }

        private Microsoft.Office.Interop.Outlook.AddressEntry GetMeetingOrganizer(Microsoft.Office.Interop.Outlook.AppointmentItem appt)
        {
            // Fetched before the null check, so this depends on CurrentInstance being an
            // AddinModule.
            Microsoft.Office.Interop.Outlook._Application OlApp = CurrentInstance.OutlookApp;

            if (appt == null) { throw new ArgumentNullException(); }

            // The PropertyAccessor object enables you
            // to get the properties of a MAPI object by their property tags as URI schemas:
            // http://msdn.microsoft.com/en-us/library/cc842163.aspx
            // A list of available properties for MAPI objects is available here: http://msdn.microsoft.com/en-us/library/office/cc815472(v=office.14).aspx
            var schema = "http://schemas.microsoft.com/mapi/proptag/0x00410102";

            // The property is read as binary and turned into the string form that
            // GetAddressEntryFromID takes.
            var strEntryId = appt.PropertyAccessor.BinaryToString(appt.PropertyAccessor.GetProperty(schema));

            Microsoft.Office.Interop.Outlook.AddressEntry addrEntry = OlApp.Session.GetAddressEntryFromID(strEntryId);
            if (addrEntry != null)
            {
                return addrEntry;
            }
            return null;
          }

        private void barCardBrow_Click(object sender)
        {
            // Unlike the CardDAV explorer, the browsers skip the network check.
            if (!bAnyEnabled) { System.Windows.Forms.MessageBox.Show(res002); return; }

            bPauseSync = true;
            CardDavExplorer explorer = new CardDavExplorer(true);
            explorer.mode = 1;
            explorer.ShowDialog();
            explorer.Dispose();
            bPauseSync = false;        
        }

        private void ButtonOpenOutlookContactBrowser(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            if (!bAnyEnabled) { System.Windows.Forms.MessageBox.Show(res002); return; }

            bPauseSync = true;
            CardDavExplorer explorer = new CardDavExplorer(true);
            explorer.mode = 1;
            explorer.ShowDialog();
            explorer.Dispose();
            bPauseSync = false;
        }

        private void barCalBrow_Click(object sender)
        {
            if (!bAnyEnabled) { System.Windows.Forms.MessageBox.Show(res002); return; }

            bPauseSync = true;
            CardDavExplorer explorer = new CardDavExplorer(true);
            explorer.mode = 3;
            explorer.ShowDialog();
            explorer.Dispose();
            bPauseSync = false;
        }

        private void ButtonOpenOutlookCalendarBrowser(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            if (!bAnyEnabled) { System.Windows.Forms.MessageBox.Show(res002); return; }

            bPauseSync = true;
            CardDavExplorer explorer = new CardDavExplorer(true);
            explorer.mode = 3;
            explorer.ShowDialog();
            explorer.Dispose();
            bPauseSync = false;
        }
    }
}
