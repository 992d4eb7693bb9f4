namespace ZalraZo
{
    partial class CardDavExplorer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.topPanel = new System.Windows.Forms.Panel();
            this.profileBox = new System.Windows.Forms.ComboBox();
            this.refreshButton = new System.Windows.Forms.Button();
            this.sourceButton = new System.Windows.Forms.Button();
            this.downloadButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.uploadButton = new System.Windows.Forms.Button();
            this.itemList = new System.Windows.Forms.ListView();
            this.nameColumn = new System.Windows.Forms.ColumnHeader();
            this.etagColumn = new System.Windows.Forms.ColumnHeader();
            this.modifiedColumn = new System.Windows.Forms.ColumnHeader();
            this.sourceBox = new System.Windows.Forms.TextBox();
            this.targetMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.topPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.uploadButton);
            this.topPanel.Controls.Add(this.deleteButton);
            this.topPanel.Controls.Add(this.downloadButton);
            this.topPanel.Controls.Add(this.sourceButton);
            this.topPanel.Controls.Add(this.refreshButton);
            this.topPanel.Controls.Add(this.profileBox);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(884, 36);
            this.topPanel.TabIndex = 0;
            // 
            // profileBox
            // 
            this.profileBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.profileBox.FormattingEnabled = true;
            this.profileBox.Location = new System.Drawing.Point(6, 7);
            this.profileBox.Name = "profileBox";
            this.profileBox.Size = new System.Drawing.Size(320, 21);
            this.profileBox.TabIndex = 0;
            this.profileBox.SelectedIndexChanged += new System.EventHandler(this.profileBox_SelectedIndexChanged);
            // 
            // refreshButton
            // 
            this.refreshButton.Location = new System.Drawing.Point(334, 6);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(80, 24);
            this.refreshButton.TabIndex = 1;
            this.refreshButton.Text = "Refresh";
            this.refreshButton.UseVisualStyleBackColor = true;
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // sourceButton
            // 
            this.sourceButton.Location = new System.Drawing.Point(420, 6);
            this.sourceButton.Name = "sourceButton";
            this.sourceButton.Size = new System.Drawing.Size(80, 24);
            this.sourceButton.TabIndex = 2;
            this.sourceButton.Text = "Source";
            this.sourceButton.UseVisualStyleBackColor = true;
            this.sourceButton.Click += new System.EventHandler(this.sourceButton_Click);
            // 
            // downloadButton
            // 
            this.downloadButton.Location = new System.Drawing.Point(506, 6);
            this.downloadButton.Name = "downloadButton";
            this.downloadButton.Size = new System.Drawing.Size(80, 24);
            this.downloadButton.TabIndex = 3;
            this.downloadButton.Text = "Download";
            this.downloadButton.UseVisualStyleBackColor = true;
            this.downloadButton.Click += new System.EventHandler(this.downloadButton_Click);
            // 
            // deleteButton
            // 
            this.deleteButton.Location = new System.Drawing.Point(592, 6);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(80, 24);
            this.deleteButton.TabIndex = 4;
            this.deleteButton.Text = "Delete";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // uploadButton
            // 
            this.uploadButton.Location = new System.Drawing.Point(420, 6);
            this.uploadButton.Name = "uploadButton";
            this.uploadButton.Size = new System.Drawing.Size(80, 24);
            this.uploadButton.TabIndex = 5;
            this.uploadButton.Text = "O2C";
            this.uploadButton.UseVisualStyleBackColor = true;
            this.uploadButton.Click += new System.EventHandler(this.uploadButton_Click);
            // 
            // itemList
            // 
            this.itemList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameColumn,
            this.etagColumn,
            this.modifiedColumn});
            this.itemList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.itemList.FullRowSelect = true;
            this.itemList.HideSelection = false;
            this.itemList.Location = new System.Drawing.Point(0, 36);
            this.itemList.Name = "itemList";
            this.itemList.Size = new System.Drawing.Size(524, 525);
            this.itemList.TabIndex = 1;
            this.itemList.UseCompatibleStateImageBehavior = false;
            this.itemList.View = System.Windows.Forms.View.Details;
            this.itemList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.itemList_ColumnClick);
            this.itemList.DoubleClick += new System.EventHandler(this.sourceButton_Click);
            this.itemList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.itemList_KeyDown);
            // 
            // nameColumn
            // 
            this.nameColumn.Text = "Name";
            this.nameColumn.Width = 260;
            // 
            // etagColumn
            // 
            this.etagColumn.Text = "ETag";
            this.etagColumn.Width = 120;
            // 
            // modifiedColumn
            // 
            this.modifiedColumn.Text = "Modified";
            this.modifiedColumn.Width = 130;
            // 
            // sourceBox
            // 
            this.sourceBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.sourceBox.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.sourceBox.Location = new System.Drawing.Point(524, 36);
            this.sourceBox.Multiline = true;
            this.sourceBox.Name = "sourceBox";
            this.sourceBox.ReadOnly = true;
            this.sourceBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.sourceBox.Size = new System.Drawing.Size(360, 525);
            this.sourceBox.TabIndex = 2;
            this.sourceBox.WordWrap = false;
            // 
            // targetMenu
            // 
            this.targetMenu.Name = "targetMenu";
            this.targetMenu.Size = new System.Drawing.Size(61, 4);
            // 
            // CardDavExplorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 561);
            this.Controls.Add(this.itemList);
            this.Controls.Add(this.sourceBox);
            this.Controls.Add(this.topPanel);
            this.MinimizeBox = false;
            this.Name = "CardDavExplorer";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CardDAV";
            this.Load += new System.EventHandler(this.CardDavExplorer_Load);
            this.Shown += new System.EventHandler(this.CardDavExplorer_Shown);
            this.topPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.ComboBox profileBox;
        private System.Windows.Forms.Button refreshButton;
        private System.Windows.Forms.Button sourceButton;
        private System.Windows.Forms.Button downloadButton;
        private System.Windows.Forms.Button deleteButton;
        private System.Windows.Forms.Button uploadButton;
        private System.Windows.Forms.ListView itemList;
        private System.Windows.Forms.ColumnHeader nameColumn;
        private System.Windows.Forms.ColumnHeader etagColumn;
        private System.Windows.Forms.ColumnHeader modifiedColumn;
        private System.Windows.Forms.TextBox sourceBox;
        private System.Windows.Forms.ContextMenuStrip targetMenu;
    }
}
