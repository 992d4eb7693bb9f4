/*
 * Runs a Google OAuth consent page in an embedded browser and captures the returned authorization
 * code or token in successcode. The caller sets preURL, bRequireGmail and premail before showing
 * the form, and reads successcode and got_code after it closes. Shown picks the start address;
 * Navigated watches for the loopback redirect and closes the form once it carries a code. If the
 * window loses focus first, Deactivate reads a code or access token from the page title instead,
 * without setting got_code or closing.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ZalraZo
{
    public class OAuthWindow : Form
    {
        /// <summary>
        /// Set only by Navigated when the redirect carried a code; once true, Deactivate no longer
        /// overwrites successcode.
        /// </summary>
        public bool got_code = false;
        /// <summary>
        /// Chosen in Shown when preURL is empty: true asks for the consent scope list that adds
        /// read-only Gmail access.
        /// </summary>
        public bool bRequireGmail = false;
        /// <summary>
        /// Escaped and appended as the login hint so the consent page can preselect this account.
        /// </summary>
        public string premail = "";
        /// <summary>
        /// Holds the authorization code, or from a page title possibly an access token; stays empty
        /// if nothing was found.
        /// </summary>
        public string successcode = "";
        /// <summary>
        /// When non-empty this address is opened as is and the scope flag and email are ignored.
        /// </summary>
        public string preURL = "";
        AddinModule ThisAddIn;

        public OAuthWindow()
        {
            InitializeComponent();
            ThisAddIn = AddinModule.CurrentInstance;
        }

        private void OAuthWindow_Shown(object sender, EventArgs e)
        {
            Uri consentUri;
            if (preURL != "")
            {
                consentUri = new Uri(preURL);
                this.Text = preURL;
            }
            else
                if (bRequireGmail)
                {
                    // we need gmail, user first has to add authorization to granted permissions
                    consentUri = new Uri("https://accounts.google.com/o/oauth2/auth?response_type=code&client_id=YOUR_CLIENT_ID.apps.googleusercontent.com&redirect_uri=http://127.0.0.1:16818/gapi&scope=https://www.google.com/m8/feeds/%20https://www.googleapis.com/auth/carddav%20https://www.googleapis.com/auth/calendar%20https://www.googleapis.com/auth/tasks%20https://www.googleapis.com/auth/gmail.readonly%20email&login_hint=" + Uri.EscapeDataString(premail));
                }
                else
                {
                    consentUri = new Uri("https://accounts.google.com/o/oauth2/auth?response_type=code&client_id=YOUR_CLIENT_ID.apps.googleusercontent.com&redirect_uri=http://127.0.0.1:16818/gapi&scope=https://www.googleapis.com/auth/calendar%20https://www.google.com/m8/feeds/%20https://www.googleapis.com/auth/carddav%20email%20https://www.googleapis.com/auth/tasks&login_hint=" + Uri.EscapeDataString(premail));
                }
            // Setting Url starts navigation, so the redirect is later seen by
            // webBrowser1_Navigated.
            webBrowser1.Url = consentUri;
        }

        private void OAuthWindow_Deactivate(object sender, EventArgs e)
        {
            // typically this happens when the user opens an external URL. We will assume that the user has likely completed the auth operation and read the result from the page title
            if (got_code)
                return;

            if (webBrowser1.Document != null)
            {
                // Substring(13) skips exactly the 13 characters of "Success code=", so a title
                // "Success code= 4/abc " yields "4/abc".
                if (webBrowser1.Document.Title.StartsWith("Success code="))
                {
                    successcode = webBrowser1.Document.Title.Substring(13).Trim();
                }
                else if (webBrowser1.Document.Title.Contains("code="))
                {
                    // Each "&"-separated pair counts only if it splits into exactly two parts on
                    // "=", so a value that itself contains "=" is skipped.
                    string[] pairs = System.Text.RegularExpressions.Regex.Split(webBrowser1.Document.Title, "&");
                    for (int i = 0; i < pairs.Count(); i++)
                    {
                        string keyval = pairs[i].Trim();
                        string[] keyAndValue = System.Text.RegularExpressions.Regex.Split(keyval, "=");
                        if (keyAndValue.Count() == 2)
                        {
                            if (keyAndValue[0] == "code")
                            {
                                successcode = keyAndValue[1].Trim();
                            }
                        }
                    }

                }
                else
                    if (webBrowser1.Document.Title.Contains("access_token="))
                    {
                        // Reached only when the title has no "code=" but has "access_token="; the
                        // token goes into successcode.
                        string[] pairs = System.Text.RegularExpressions.Regex.Split(webBrowser1.Document.Title, "&");
                        for (int i = 0; i < pairs.Count(); i++)
                        {
                            string keyval = pairs[i].Trim();
                            string[] keyAndValue = System.Text.RegularExpressions.Regex.Split(keyval, "=");
                            if (keyAndValue.Count() == 2)
                            {
                                if (keyAndValue[0] == "access_token")
                                {
                                    successcode = keyAndValue[1].Trim();
                                }
                            }
                        }
                    }

            }

        }

        private void webBrowser1_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            if (webBrowser1.Url != null)
            {
                this.Text = webBrowser1.Url.ToString();
                // Only the loopback redirect whose query begins with code is parsed; other pages
                // just update the title.
                if (this.Text.StartsWith("http://127.0.0.1:16818/gapi?code="))
                {
                    // Skips the 28 characters of scheme, host, port, path and "?", so the query
                    // "code=4/x&scope=y" is split into "code=4/x" and "scope=y", giving "4/x".
                    string code = this.Text.Substring(28);
                    string[] pairs = System.Text.RegularExpressions.Regex.Split(code, "&");
                    for (int i = 0; i < pairs.Count(); i++)
                    {
                        string keyval = pairs[i].Trim();
                        string[] keyAndValue = System.Text.RegularExpressions.Regex.Split(keyval, "=");
                        if (keyAndValue.Count() == 2)
                        {
                            if (keyAndValue[0] == "code")
                            {
                                successcode = keyAndValue[1].Trim();
                                got_code = true;
                                Close();
                            }
                        }
                    }
                }
            }
        }

        private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (webBrowser1.Url != null)
            {
                // Reads the control's current Url, not the navigation target in e, so the title
                // still shows the page being left.
                this.Text = webBrowser1.Url.ToString();
            }
        }


        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so this check keeps disposal
            // from touching a null container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.WebBrowser webBrowser1;

        private void InitializeComponent()
        {
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.Margin = new System.Windows.Forms.Padding(4);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(27, 25);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.webBrowser1.Size = new System.Drawing.Size(630, 693);
            this.webBrowser1.TabIndex = 0;
            this.webBrowser1.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.webBrowser1_Navigated);
            this.webBrowser1.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webBrowser1_Navigating);
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(630, 693);
            this.Controls.Add(this.webBrowser1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "OAuthWindow";
            this.Text = "Google Account OAuth Window";
            this.Deactivate += new System.EventHandler(this.OAuthWindow_Deactivate);
            this.Shown += new System.EventHandler(this.OAuthWindow_Shown);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
