namespace ZalraZo
{
    partial class Account
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Creates every control the form's code uses, lays them out and wires their events.
        /// Captions are the English defaults; Account_Load replaces them for the chosen language.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.profileList = new System.Windows.Forms.ListView();
            this.grpAcct = new System.Windows.Forms.GroupBox();
            this.serverLabel = new System.Windows.Forms.Label();
            this.serverURL = new System.Windows.Forms.TextBox();
            this.accountLabel = new System.Windows.Forms.Label();
            this.eAccount = new System.Windows.Forms.TextBox();
            this.gMAIL = new System.Windows.Forms.TextBox();
            this.Password = new System.Windows.Forms.Label();
            this.ePassword = new System.Windows.Forms.TextBox();
            this.eEnabled = new System.Windows.Forms.CheckBox();
            this.TEST = new System.Windows.Forms.Button();
            this.DelButton = new System.Windows.Forms.Button();
            this.adrUrlLabel = new System.Windows.Forms.Label();
            this.AdrURL = new System.Windows.Forms.TextBox();
            this.calUrlLabel = new System.Windows.Forms.Label();
            this.CalURL = new System.Windows.Forms.TextBox();
            this.taskUrlLabel = new System.Windows.Forms.Label();
            this.TaskURL = new System.Windows.Forms.TextBox();
            this.TestingURL = new System.Windows.Forms.Label();
            this.grpOption = new System.Windows.Forms.GroupBox();
            this.cardFolderLabel = new System.Windows.Forms.Label();
            this.cardFolder = new System.Windows.Forms.TextBox();
            this.cardFolderButton = new System.Windows.Forms.Button();
            this.ContactBrowseButton = new System.Windows.Forms.Button();
            this.calFolderLabel = new System.Windows.Forms.Label();
            this.calFolder = new System.Windows.Forms.TextBox();
            this.calFolderButton = new System.Windows.Forms.Button();
            this.CalendarBrowseButton = new System.Windows.Forms.Button();
            this.taskFolderLabel = new System.Windows.Forms.Label();
            this.taskFolder = new System.Windows.Forms.TextBox();
            this.taskFolderButton = new System.Windows.Forms.Button();
            this.TaskBrowseButton = new System.Windows.Forms.Button();
            this.ReadOnlyAcct = new System.Windows.Forms.CheckBox();
            this.NoAlarm = new System.Windows.Forms.CheckBox();
            this.NoBDAY = new System.Windows.Forms.CheckBox();
            this.PushMail = new System.Windows.Forms.CheckBox();
            this.SetCategory = new System.Windows.Forms.CheckBox();
            this.CategoryName = new System.Windows.Forms.TextBox();
            this.SaveButton = new System.Windows.Forms.Button();
            this.QuitButton = new System.Windows.Forms.Button();
            this.debug = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tooltip = new System.Windows.Forms.ToolTip(this.components);
            this.tTimer = new System.Windows.Forms.Timer(this.components);
            this.grpAcct.SuspendLayout();
            this.grpOption.SuspendLayout();
            this.SuspendLayout();
            // 
            // profileList
            // 
            this.profileList.HideSelection = false;
            this.profileList.Location = new System.Drawing.Point(12, 12);
            this.profileList.MultiSelect = false;
            this.profileList.Name = "profileList";
            this.profileList.Size = new System.Drawing.Size(380, 512);
            this.profileList.TabIndex = 0;
            this.profileList.UseCompatibleStateImageBehavior = false;
            this.profileList.SelectedIndexChanged += new System.EventHandler(this.profileList_SelectedIndexChanged);
            // 
            // grpAcct
            // 
            this.grpAcct.Controls.Add(this.serverLabel);
            this.grpAcct.Controls.Add(this.serverURL);
            this.grpAcct.Controls.Add(this.accountLabel);
            this.grpAcct.Controls.Add(this.eAccount);
            this.grpAcct.Controls.Add(this.gMAIL);
            this.grpAcct.Controls.Add(this.Password);
            this.grpAcct.Controls.Add(this.ePassword);
            this.grpAcct.Controls.Add(this.eEnabled);
            this.grpAcct.Controls.Add(this.TEST);
            this.grpAcct.Controls.Add(this.DelButton);
            this.grpAcct.Controls.Add(this.adrUrlLabel);
            this.grpAcct.Controls.Add(this.AdrURL);
            this.grpAcct.Controls.Add(this.calUrlLabel);
            this.grpAcct.Controls.Add(this.CalURL);
            this.grpAcct.Controls.Add(this.taskUrlLabel);
            this.grpAcct.Controls.Add(this.TaskURL);
            this.grpAcct.Controls.Add(this.TestingURL);
            this.grpAcct.Location = new System.Drawing.Point(404, 12);
            this.grpAcct.Name = "grpAcct";
            this.grpAcct.Size = new System.Drawing.Size(480, 282);
            this.grpAcct.TabIndex = 1;
            this.grpAcct.TabStop = false;
            this.grpAcct.Text = "Account settings";
            // 
            // serverLabel
            // 
            this.serverLabel.AutoSize = true;
            this.serverLabel.Location = new System.Drawing.Point(10, 20);
            this.serverLabel.Name = "serverLabel";
            this.serverLabel.Text = "Hostname (CardDAV/CalDAV) or webcal:// URL";
            // 
            // serverURL
            // 
            this.serverURL.Location = new System.Drawing.Point(10, 38);
            this.serverURL.Name = "serverURL";
            this.serverURL.Size = new System.Drawing.Size(460, 20);
            this.serverURL.TabIndex = 0;
            this.serverURL.TextChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // accountLabel
            // 
            this.accountLabel.AutoSize = true;
            this.accountLabel.Location = new System.Drawing.Point(10, 64);
            this.accountLabel.Name = "accountLabel";
            this.accountLabel.Text = "Full e-mail address or Username";
            // 
            // eAccount
            // 
            this.eAccount.Location = new System.Drawing.Point(10, 82);
            this.eAccount.Name = "eAccount";
            this.eAccount.Size = new System.Drawing.Size(225, 20);
            this.eAccount.TabIndex = 1;
            this.eAccount.TextChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // gMAIL
            // 
            this.gMAIL.Location = new System.Drawing.Point(10, 82);
            this.gMAIL.Name = "gMAIL";
            this.gMAIL.Size = new System.Drawing.Size(225, 20);
            this.gMAIL.TabIndex = 2;
            this.gMAIL.Visible = false;
            this.gMAIL.TextChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // Password
            // 
            this.Password.AutoSize = true;
            this.Password.Location = new System.Drawing.Point(245, 64);
            this.Password.Name = "Password";
            this.Password.Text = "Password";
            // 
            // ePassword
            // 
            this.ePassword.Location = new System.Drawing.Point(245, 82);
            this.ePassword.Name = "ePassword";
            this.ePassword.Size = new System.Drawing.Size(225, 20);
            this.ePassword.TabIndex = 3;
            this.ePassword.UseSystemPasswordChar = true;
            this.ePassword.TextChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // eEnabled
            // 
            this.eEnabled.AutoSize = true;
            this.eEnabled.Location = new System.Drawing.Point(10, 112);
            this.eEnabled.Name = "eEnabled";
            this.eEnabled.TabIndex = 4;
            this.eEnabled.Text = "Enabled";
            this.eEnabled.CheckedChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // TEST
            // 
            this.TEST.Location = new System.Drawing.Point(245, 108);
            this.TEST.Name = "TEST";
            this.TEST.Size = new System.Drawing.Size(110, 25);
            this.TEST.TabIndex = 5;
            this.TEST.Text = "TEST";
            this.TEST.Click += new System.EventHandler(this.TEST_Click);
            // 
            // DelButton
            // 
            this.DelButton.Location = new System.Drawing.Point(360, 108);
            this.DelButton.Name = "DelButton";
            this.DelButton.Size = new System.Drawing.Size(110, 25);
            this.DelButton.TabIndex = 6;
            this.DelButton.Text = "Reset";
            this.DelButton.Click += new System.EventHandler(this.DelButton_Click);
            // 
            // adrUrlLabel
            // 
            this.adrUrlLabel.AutoSize = true;
            this.adrUrlLabel.Location = new System.Drawing.Point(10, 140);
            this.adrUrlLabel.Name = "adrUrlLabel";
            this.adrUrlLabel.Text = "Adressbook URL (click TEST to auto detect)";
            // 
            // AdrURL
            // 
            this.AdrURL.Location = new System.Drawing.Point(10, 158);
            this.AdrURL.Name = "AdrURL";
            this.AdrURL.Size = new System.Drawing.Size(460, 20);
            this.AdrURL.TabIndex = 7;
            this.AdrURL.TextChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // calUrlLabel
            // 
            this.calUrlLabel.AutoSize = true;
            this.calUrlLabel.Location = new System.Drawing.Point(10, 184);
            this.calUrlLabel.Name = "calUrlLabel";
            this.calUrlLabel.Text = "Calendar URL";
            // 
            // CalURL
            // 
            this.CalURL.Location = new System.Drawing.Point(10, 202);
            this.CalURL.Name = "CalURL";
            this.CalURL.Size = new System.Drawing.Size(460, 20);
            this.CalURL.TabIndex = 8;
            this.CalURL.TextChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // taskUrlLabel
            // 
            this.taskUrlLabel.AutoSize = true;
            this.taskUrlLabel.Location = new System.Drawing.Point(10, 228);
            this.taskUrlLabel.Name = "taskUrlLabel";
            this.taskUrlLabel.Text = "Task URL";
            // 
            // TaskURL
            // 
            this.TaskURL.Location = new System.Drawing.Point(10, 246);
            this.TaskURL.Name = "TaskURL";
            this.TaskURL.Size = new System.Drawing.Size(460, 20);
            this.TaskURL.TabIndex = 9;
            this.TaskURL.TextChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // TestingURL
            // 
            this.TestingURL.AutoSize = true;
            this.TestingURL.Location = new System.Drawing.Point(10, 268);
            this.TestingURL.Name = "TestingURL";
            this.TestingURL.Visible = false;
            // 
            // grpOption
            // 
            this.grpOption.Controls.Add(this.cardFolderLabel);
            this.grpOption.Controls.Add(this.cardFolder);
            this.grpOption.Controls.Add(this.cardFolderButton);
            this.grpOption.Controls.Add(this.ContactBrowseButton);
            this.grpOption.Controls.Add(this.calFolderLabel);
            this.grpOption.Controls.Add(this.calFolder);
            this.grpOption.Controls.Add(this.calFolderButton);
            this.grpOption.Controls.Add(this.CalendarBrowseButton);
            this.grpOption.Controls.Add(this.taskFolderLabel);
            this.grpOption.Controls.Add(this.taskFolder);
            this.grpOption.Controls.Add(this.taskFolderButton);
            this.grpOption.Controls.Add(this.TaskBrowseButton);
            this.grpOption.Controls.Add(this.ReadOnlyAcct);
            this.grpOption.Controls.Add(this.NoAlarm);
            this.grpOption.Controls.Add(this.NoBDAY);
            this.grpOption.Controls.Add(this.PushMail);
            this.grpOption.Controls.Add(this.SetCategory);
            this.grpOption.Controls.Add(this.CategoryName);
            this.grpOption.Location = new System.Drawing.Point(404, 300);
            this.grpOption.Name = "grpOption";
            this.grpOption.Size = new System.Drawing.Size(480, 224);
            this.grpOption.TabIndex = 2;
            this.grpOption.TabStop = false;
            this.grpOption.Text = "Sync options";
            // 
            // cardFolderLabel
            // 
            this.cardFolderLabel.AutoSize = true;
            this.cardFolderLabel.Location = new System.Drawing.Point(10, 20);
            this.cardFolderLabel.Name = "cardFolderLabel";
            this.cardFolderLabel.Text = "Default CardDAV contact folder name";
            // 
            // cardFolder
            // 
            this.cardFolder.Location = new System.Drawing.Point(10, 38);
            this.cardFolder.Name = "cardFolder";
            this.cardFolder.Size = new System.Drawing.Size(380, 20);
            this.cardFolder.TabIndex = 0;
            this.cardFolder.TextChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // cardFolderButton
            // 
            this.cardFolderButton.Location = new System.Drawing.Point(395, 36);
            this.cardFolderButton.Name = "cardFolderButton";
            this.cardFolderButton.Size = new System.Drawing.Size(75, 24);
            this.cardFolderButton.TabIndex = 1;
            this.cardFolderButton.Text = "...";
            this.cardFolderButton.Click += new System.EventHandler(this.cardFolderButton_Click);
            // 
            // ContactBrowseButton
            // 
            this.ContactBrowseButton.Location = new System.Drawing.Point(395, 36);
            this.ContactBrowseButton.Name = "ContactBrowseButton";
            this.ContactBrowseButton.Size = new System.Drawing.Size(75, 24);
            this.ContactBrowseButton.TabIndex = 2;
            this.ContactBrowseButton.Text = "...";
            this.ContactBrowseButton.Click += new System.EventHandler(this.cardFolderButton_Click);
            // 
            // calFolderLabel
            // 
            this.calFolderLabel.AutoSize = true;
            this.calFolderLabel.Location = new System.Drawing.Point(10, 64);
            this.calFolderLabel.Name = "calFolderLabel";
            this.calFolderLabel.Text = "Default CalDAV calendar folder name";
            // 
            // calFolder
            // 
            this.calFolder.Location = new System.Drawing.Point(10, 82);
            this.calFolder.Name = "calFolder";
            this.calFolder.Size = new System.Drawing.Size(380, 20);
            this.calFolder.TabIndex = 3;
            this.calFolder.TextChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // calFolderButton
            // 
            this.calFolderButton.Location = new System.Drawing.Point(395, 80);
            this.calFolderButton.Name = "calFolderButton";
            this.calFolderButton.Size = new System.Drawing.Size(75, 24);
            this.calFolderButton.TabIndex = 4;
            this.calFolderButton.Text = "...";
            this.calFolderButton.Click += new System.EventHandler(this.calFolderButton_Click);
            // 
            // CalendarBrowseButton
            // 
            this.CalendarBrowseButton.Location = new System.Drawing.Point(395, 80);
            this.CalendarBrowseButton.Name = "CalendarBrowseButton";
            this.CalendarBrowseButton.Size = new System.Drawing.Size(75, 24);
            this.CalendarBrowseButton.TabIndex = 5;
            this.CalendarBrowseButton.Text = "...";
            this.CalendarBrowseButton.Click += new System.EventHandler(this.calFolderButton_Click);
            // 
            // taskFolderLabel
            // 
            this.taskFolderLabel.AutoSize = true;
            this.taskFolderLabel.Location = new System.Drawing.Point(10, 108);
            this.taskFolderLabel.Name = "taskFolderLabel";
            this.taskFolderLabel.Text = "Default CalDAV task folder name";
            // 
            // taskFolder
            // 
            this.taskFolder.Location = new System.Drawing.Point(10, 126);
            this.taskFolder.Name = "taskFolder";
            this.taskFolder.Size = new System.Drawing.Size(380, 20);
            this.taskFolder.TabIndex = 6;
            this.taskFolder.TextChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // taskFolderButton
            // 
            this.taskFolderButton.Location = new System.Drawing.Point(395, 124);
            this.taskFolderButton.Name = "taskFolderButton";
            this.taskFolderButton.Size = new System.Drawing.Size(75, 24);
            this.taskFolderButton.TabIndex = 7;
            this.taskFolderButton.Text = "...";
            this.taskFolderButton.Click += new System.EventHandler(this.taskFolderButton_Click);
            // 
            // TaskBrowseButton
            // 
            this.TaskBrowseButton.Location = new System.Drawing.Point(395, 124);
            this.TaskBrowseButton.Name = "TaskBrowseButton";
            this.TaskBrowseButton.Size = new System.Drawing.Size(75, 24);
            this.TaskBrowseButton.TabIndex = 8;
            this.TaskBrowseButton.Text = "...";
            this.TaskBrowseButton.Click += new System.EventHandler(this.taskFolderButton_Click);
            // 
            // ReadOnlyAcct
            // 
            this.ReadOnlyAcct.AutoSize = true;
            this.ReadOnlyAcct.Location = new System.Drawing.Point(10, 154);
            this.ReadOnlyAcct.Name = "ReadOnlyAcct";
            this.ReadOnlyAcct.TabIndex = 9;
            this.ReadOnlyAcct.Text = "Read Only (One way sync from cloud to Outlook)";
            this.ReadOnlyAcct.CheckedChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // NoAlarm
            // 
            this.NoAlarm.AutoSize = true;
            this.NoAlarm.Location = new System.Drawing.Point(10, 176);
            this.NoAlarm.Name = "NoAlarm";
            this.NoAlarm.TabIndex = 10;
            this.NoAlarm.Text = "Disable alerts";
            this.NoAlarm.CheckedChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // NoBDAY
            // 
            this.NoBDAY.AutoSize = true;
            this.NoBDAY.Location = new System.Drawing.Point(160, 176);
            this.NoBDAY.Name = "NoBDAY";
            this.NoBDAY.TabIndex = 11;
            this.NoBDAY.Text = "Disable birthdays";
            this.NoBDAY.CheckedChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // PushMail
            // 
            this.PushMail.AutoSize = true;
            this.PushMail.Location = new System.Drawing.Point(310, 176);
            this.PushMail.Name = "PushMail";
            this.PushMail.TabIndex = 12;
            this.PushMail.Text = "Gmail push notification";
            this.PushMail.CheckedChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // SetCategory
            // 
            this.SetCategory.AutoSize = true;
            this.SetCategory.Location = new System.Drawing.Point(10, 198);
            this.SetCategory.Name = "SetCategory";
            this.SetCategory.TabIndex = 13;
            this.SetCategory.Text = "Set category";
            this.SetCategory.CheckedChanged += new System.EventHandler(this.SetCategory_CheckedChanged);
            // 
            // CategoryName
            // 
            this.CategoryName.Location = new System.Drawing.Point(160, 196);
            this.CategoryName.Name = "CategoryName";
            this.CategoryName.Size = new System.Drawing.Size(230, 20);
            this.CategoryName.TabIndex = 14;
            this.CategoryName.TextChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(664, 534);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(105, 28);
            this.SaveButton.TabIndex = 3;
            this.SaveButton.Text = "Apply";
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // QuitButton
            // 
            this.QuitButton.Location = new System.Drawing.Point(779, 534);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(105, 28);
            this.QuitButton.TabIndex = 4;
            this.QuitButton.Text = "Quit";
            this.QuitButton.Click += new System.EventHandler(this.QuitButton_Click);
            // 
            // debug
            // 
            this.debug.Location = new System.Drawing.Point(12, 538);
            this.debug.Name = "debug";
            this.debug.ReadOnly = true;
            this.debug.Size = new System.Drawing.Size(380, 20);
            this.debug.TabIndex = 5;
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(404, 534);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(0, 0);
            this.panel1.Visible = false;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // Account
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(896, 574);
            this.Controls.Add(this.profileList);
            this.Controls.Add(this.grpAcct);
            this.Controls.Add(this.grpOption);
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(this.QuitButton);
            this.Controls.Add(this.debug);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Account";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Account";
            this.Load += new System.EventHandler(this.Account_Load);
            this.grpAcct.ResumeLayout(false);
            this.grpAcct.PerformLayout();
            this.grpOption.ResumeLayout(false);
            this.grpOption.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
