/*
 * Saves or resets one numbered profile from the account form and then refreshes how that profile
 * looks in the list. SaveButton_Click either deletes the profile's stored file after a reset, or
 * copies every field into ThisAddIn's per-profile arrays, indexed by workingID, and writes them to
 * disk. It compares the saved values with the form's earlier "b4" snapshot fields to decide
 * whether to force an overwrite sync or rerun the sync thread. After a successful save it reloads
 * settings, clears the cached collection and item tags, and sets the list entry's colour and
 * caption.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalraZo
{
    public partial class Account : Form
    {
        /// <summary>
        /// Closes the form without storing anything, so edits not yet saved are dropped.
        /// </summary>
        private void QuitButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            // Starts as true so that the reset branch, which never writes a file, still ends with
            // the success message.
            bool saved = true;
            if (justReset==true)
                {
                    // After a reset only the stored file is removed; the in-memory arrays and
                    // folder fields are left as they are.
                    ThisAddIn.UTL_delete_user_file(workingID);
                }
                else
                {
                    // Hides the three folder browse buttons before any values are copied.
                    CalendarBrowseButton.Visible = false;
                    TaskBrowseButton.Visible = false;
                    ContactBrowseButton.Visible = false;

                    if (isOauthService(workingID))
                    {
                        ThisAddIn.prefGMAIL[workingID] = gMAIL.Text;  // this should already be set when prefAccount changed, but just to be thorough...
                    }
                    ThisAddIn.prefAccount    [workingID] = eAccount       .Text;
                    ThisAddIn.prefServer     [workingID] = serverURL      .Text;
                    ThisAddIn.prefPassword   [workingID] = ePassword      .Text;
                    // Each checkbox is stored as "TRUE" or "FALSE", because bool.ToString gives
                    // "True" or "False" and ToUpper changes the case; later string comparisons
                    // depend on this form.
                    ThisAddIn.prefEnabled    [workingID] = eEnabled       .Checked.ToString().ToUpper();
                    ThisAddIn.prefReadonly   [workingID] = ReadOnlyAcct   .Checked.ToString().ToUpper();
                    ThisAddIn.prefNoalerts   [workingID] = NoAlarm        .Checked.ToString().ToUpper();
                    ThisAddIn.prefDisableBirthday[workingID] = NoBDAY        .Checked.ToString().ToUpper();
                    ThisAddIn.prefPushMail   [workingID] = PushMail       .Checked.ToString().ToUpper();
                    ThisAddIn.pushNotifyUrlEvo    [workingID] = EvoPushNotificationUrl;

                    // Switching alerts on or off flags this profile for an overwrite sync, so
                    // items already synced are written again with the new setting.
                    if (b4NoAlert != NoAlarm.Checked)
                    {
                        ThisAddIn.enforceOverwriteSync[workingID] = true;
                    }
                    // A change to the category checkbox or the category text also forces an
                    // overwrite sync.
                    if (this.b4SetCategory != SetCategory.Checked || b4SetCategoryName != this.CategoryName.Text )
                    {
                        ThisAddIn.enforceOverwriteSync[this.workingID] = true;
                    }

                    ThisAddIn.prefCardFolder    [workingID] = cardFolder  .Text;
                    ThisAddIn.prefCalFolder     [workingID] = calFolder   .Text;
                    ThisAddIn.prefTaskFolder    [workingID] = taskFolder  .Text;
                    // The "Original" folder values follow the folder fields only when a folder has
                    // changed since the snapshot, or on a fresh setup, so a later save with no
                    // changes keeps the first value.
                    if (b4cardFl!= cardFolder.Text || freshSetup==true)
                    {
                        ThisAddIn.prefCardFolderOriginal    [workingID] = cardFolder  .Text;
                    }
                    if (b4calFl!= calFolder.Text || freshSetup == true)
                    {
                        ThisAddIn.prefCalFolderOriginal     [workingID] = calFolder   .Text;
                    }
                    if (b4taskFl!= taskFolder.Text || freshSetup == true)
                    {
                        ThisAddIn.prefTaskFolderOriginal    [workingID] = taskFolder  .Text;
                    }
                    ThisAddIn.prefAdrURL        [workingID] = AdrURL      .Text;
                    ThisAddIn.prefCalURL        [workingID] = CalURL      .Text;
                    ThisAddIn.prefTaskURL       [workingID] = TaskURL     .Text;

                    // check for using an existing sharefolders as we need a entryid and storeid for thread coming up later
                    if (cardFolder.Text.StartsWith(@"\\"))
                    {
                        ThisAddIn.contactFolderID[workingID] = cfEntryID;
                    }
                    if (calFolder.Text.StartsWith(@"\\"))
                    {
                        ThisAddIn.calendarFolder1ID[workingID] = afEntryID;
                    }
                    if (taskFolder.Text.StartsWith(@"\\"))
                    {
                        ThisAddIn.taskFolder1ID[workingID] = tfEntryID;
                    }
                    // An empty folder field clears both the local entry ID and the stored one.
                    // These checks run after the share-folder checks, so an empty field always
                    // ends with a blank ID.
                    if (cardFolder.Text == "")
                    {
                        cfEntryID = "";
                        ThisAddIn.contactFolderID[workingID] = "";
                    }
                    if (calFolder.Text == "")
                    {
                        afEntryID = "";
                        ThisAddIn.calendarFolder1ID[workingID] = "";
                    }
                    if (taskFolder.Text == "")
                    {
                        tfEntryID = "";
                        ThisAddIn.taskFolder1ID[workingID] = "";
                    }
                    // The category name is stored trimmed and copied back into the text box, so
                    // the form shows exactly what was saved.
                    ThisAddIn.prefSetCategoryName[workingID] = this.CategoryName.Text.Trim();
                    ThisAddIn.prefSetCategory[workingID] = this.SetCategory.Checked.ToString().ToUpper();
                    this.CategoryName.Text = ThisAddIn.prefSetCategoryName[workingID];

                    // For the profile whose number matches gmailprofileno, the push webhook is
                    // stopped before saving so it can start again with the new settings.
                    if (workingID == ThisAddIn.gmailprofileno)
                    {
                        ThisAddIn.UTL_stop_google_push_notification_webhook(false);  // ensure we stop and restart with the new settings
                    }


                    // Only a successful write runs the rerun check, the reload and the cache
                    // clearing below; on failure the values stay in memory only.
                    saved = ThisAddIn.UTL_save_user_file(workingID);
                    if (saved)
                    {
                        freshSetup = false;
                        // Each comparison with a snapshot value can flag a rerun: a changed
                        // folder, enabled state, read-only state or alert state. For example,
                        // turning on read-only moves prefReadonly from "FALSE" to "TRUE" and flags
                        // a rerun.
                        bool bNeedThreadRerun = false;
                        if (b4cardFl != cardFolder.Text)
                        {
                            bNeedThreadRerun = true;
                        }
                        if (b4calFl != calFolder.Text)
                        {
                            bNeedThreadRerun = true;
                        }
                        if (b4taskFl != taskFolder.Text)
                        {
                            bNeedThreadRerun = true;
                        }
                        if (b4enbl != eEnabled.Checked.ToString().ToUpper())
                        {
                            bNeedThreadRerun = true;
                        }
                        // Both read-only branches flag a rerun, one when the value becomes "TRUE"
                        // and one when it becomes "FALSE".
                        if (b4readonly != ThisAddIn.prefReadonly[workingID] && ThisAddIn.prefReadonly[workingID] == "TRUE")
                        {
                            bNeedThreadRerun = true;
                        }
                        else if (b4readonly != ThisAddIn.prefReadonly[workingID] && ThisAddIn.prefReadonly[workingID] == "FALSE")
                        {
                            bNeedThreadRerun = true;
                        }
                        // This test uses the b4noalert snapshot string, not the b4NoAlert boolean
                        // checked earlier for the overwrite flag.
                        if (b4noalert!= ThisAddIn.prefNoalerts[workingID] )
                        {
                            bNeedThreadRerun = true;
                        }
                        if (bNeedThreadRerun == true)
                        {

                            // The profile number goes in wParam and lParam is zero, so the handler
                            // for MSG_RUN_THREAD knows which profile's thread to run.
                            IntPtr wParam = new System.IntPtr(workingID);
                            IntPtr lParam = new System.IntPtr(0);
                            ThisAddIn.SendMessage(ThisAddIn.MSG_RUN_THREAD,wParam,lParam);

                        }
                        // The reload uses profileNoForEnable, not workingID. The folder fields
                        // below are then reset from the arrays if the reload changed them.
                        ThisAddIn.UTL_load_user_file(ThisAddIn.profileNoForEnable);

                         if (ThisAddIn.prefCardFolder[workingID] != cardFolder.Text)
                         {
                             cardFolder.Text = ThisAddIn.prefCardFolder[workingID];
                         }
                         if (ThisAddIn.prefCalFolder[workingID] != calFolder.Text)
                         {
                             calFolder.Text = ThisAddIn.prefCalFolder[workingID];
                         }
                         if (ThisAddIn.prefTaskFolder[workingID] != taskFolder.Text)
                         {
                             taskFolder.Text = ThisAddIn.prefTaskFolder[workingID];
                        }

                        // Clearing the collection tags and item ETAGs means the next sync does not
                        // reuse cached state for this profile.
                        ThisAddIn.carddavCtag[workingID].Clear();
                        ThisAddIn.caldavCtag[workingID].Clear();
                        ThisAddIn.taskCtag[workingID].Clear();

                        ThisAddIn.itemContactETAG[workingID].Clear();
                        ThisAddIn.itemCalendarETAG[workingID].Clear();
                        ThisAddIn.itemTaskETAG[workingID].Clear();

                        this.workingProfileLoaded = true;
                    }
                }

            // The ribbon buttons and the list colours are refreshed on every path, including after
            // a reset or a failed write.
            ThisAddIn.AlterRibbonButtonStates();

            // set profile colour to reflect the enabled setting
            profileList.Items[this.workingID].ForeColor = Color.Black;
                // The list entry is pale green when the profile is stored as enabled and light
                // yellow otherwise. The text colour is first reset to black.
                if (ThisAddIn.prefEnabled[this.workingID] == "TRUE")
                {
                    profileList.Items[this.workingID].BackColor = Color.PaleGreen;
                }
                else
                {
                    profileList.Items[this.workingID].BackColor = Color.LightGoldenrodYellow;
                }
                // A folder box turns mint cream when an event handler for that folder is attached
                // (not null), and white when none is attached.
                if (ThisAddIn.itemsEvents[workingID] != null)
                {
                    cardFolder.BackColor = Color.MintCream;
                }
                else
                {
                    cardFolder.BackColor = Color.White;
                }
                if (ThisAddIn.caldavEvents[workingID] != null)
                {
                    calFolder.BackColor = Color.MintCream;
                }
                else
                {
                    calFolder.BackColor = Color.White;
                }
                if (ThisAddIn.taskEvents[workingID] != null)
                {
                    taskFolder.BackColor = Color.MintCream;
                }
                else
                {
                    taskFolder.BackColor = Color.White;
                }

            // The caption label is the account name, replaced by the OAuth field for OAuth
            // profiles, and by "not configured" after a reset.
            string label = ThisAddIn.prefAccount[workingID];  
            if (isOauthService(workingID))
            {
                label = gMAIL.Text;
            }

            if (justReset == true)
            {
                label = "not configured";
            }
            // Profiles 0 to 4 have fixed provider captions whatever the server is. Later profiles
            // are matched by gmailprofileno or by exact server strings.
            if (workingID == 0)
            {
                profileList.Items[workingID].Text = String.Format("ZALREVIA - {0}", label);
            }
            else if (workingID == 1)
            {
                    profileList.Items[workingID].Text = String.Format("iCloud - {0}", label);
            }  else if (workingID == 2)
            {
                profileList.Items[workingID].Text = String.Format("YAHOO! - {0}", label);
            }
            else if (workingID == 3)
            {
                profileList.Items[workingID].Text = String.Format("fruux - {0}", label);
            }
            else if (workingID == 4)
            {
                profileList.Items[workingID].Text = String.Format("AOL.com - {0}", label);
            }
            else if (workingID == ThisAddIn.gmailprofileno || (ThisAddIn.prefServer[workingID]== "https://www.googleapis.com/.well-known/carddav"))
            {
                    profileList.Items[workingID].Text = String.Format("Gmail - {0}", label);
            }
            else if (ThisAddIn.prefServer[workingID] == "dav.qq.com")
            {
                profileList.Items[workingID].Text = String.Format("QQ.com - {0}", label);
            } else if (ThisAddIn.prefServer[workingID] == "dav.mi.com")
            {
                profileList.Items[workingID].Text = String.Format("MI.com - {0}", label);
            } else if ((ThisAddIn.prefServer[workingID] == "contacts.163.com" || ThisAddIn.prefServer[workingID] == "caldav.163.com" ))
            {
                profileList.Items[workingID].Text = String.Format("163.com - {0}", label);
            } else if ((ThisAddIn.prefServer[workingID] == "carddav.yandex.ru" || ThisAddIn.prefServer[workingID] == "caldav.yandex.ru"))
            {
                profileList.Items[workingID].Text = String.Format("Yandex.ru (Яндекс) - {0}", label);
            } else if ((ThisAddIn.prefServer[workingID] == "calendar.mail.ru"))
            {
                profileList.Items[workingID].Text = String.Format("Mail.ru - {0}", label);
            } else if ((ThisAddIn.prefServer[workingID] == "caldav.263.net"))
            {
                profileList.Items[workingID].Text = String.Format("263.net (net263) - {0}", label);
            } else if ((ThisAddIn.prefServer[workingID] == "api.toodledo.com"))
            {
                profileList.Items[workingID].Text = String.Format("Toodledo.com - {0}", label);
            }  else if ((ThisAddIn.prefServer[workingID] == "https://caldav.one.com/principals/"))
            {
                profileList.Items[workingID].Text = String.Format("one.com - {0}", label);
            }
            else
            {
                // In the generic case an empty label falls back to the server field, and the
                // number shown counts from one. For example, workingID 6 with no account gives
                // "Profile 7 - " followed by the server text.
                if (label == "")
                {
                    label = serverURL.Text;
                }
                profileList.Items[workingID].Text = String.Format("Profile {0} - {1}" , (workingID+1).ToString(), label);

            }
            // A failed write still leaves the list updated above. Saving stays enabled so the user
            // can try again.
            if (!saved) { MessageBox.Show("Failed"); return; }
            MessageBox.Show("Success");
            // After a success the Save button stays disabled until it is enabled again elsewhere.
            SaveButton.Enabled = false;

        }
    }
}
