using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NetControlPlus
{
    partial class MainForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.CheckinCount = new System.Windows.Forms.Label();
            this.RegularsLabel = new System.Windows.Forms.Label();
            this.RegularsList = new System.Windows.Forms.ListBox();
            this.CheckinsList = new System.Windows.Forms.ListView();
            this.colCall = new System.Windows.Forms.ColumnHeader();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colPermNotes = new System.Windows.Forms.ColumnHeader();
            this.colTempNotes = new System.Windows.Forms.ColumnHeader();
            this.CallEntry = new System.Windows.Forms.TextBox();
            this.Temp = new System.Windows.Forms.TextBox();
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.FileLoadLog = new System.Windows.Forms.ToolStripMenuItem();
            this.FileLoadPreamble = new System.Windows.Forms.ToolStripMenuItem();
            this.FileLoadRegulars = new System.Windows.Forms.ToolStripMenuItem();
            this.FileEditRegulars = new System.Windows.Forms.ToolStripMenuItem();
            this.PreferencesMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.UseNamesMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.PreferencesMultipleMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.SlashZeroMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.OnTopMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.AutoAddMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.PreambleMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.PopupMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.DeleteEntryMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.InOutMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.AddRegularMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.EchoLinkMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenu.SuspendLayout();
            this.PopupMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // CheckinCount
            // 
            this.CheckinCount.AutoSize = true;
            this.CheckinCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CheckinCount.Location = new System.Drawing.Point(16, 37);
            this.CheckinCount.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.CheckinCount.Name = "CheckinCount";
            this.CheckinCount.Size = new System.Drawing.Size(146, 20);
            this.CheckinCount.TabIndex = 0;
            this.CheckinCount.Text = "Checkin Count: 0";
            // 
            // RegularsLabel
            // 
            this.RegularsLabel.AutoSize = true;
            this.RegularsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RegularsLabel.Location = new System.Drawing.Point(624, 37);
            this.RegularsLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.RegularsLabel.Name = "RegularsLabel";
            this.RegularsLabel.Size = new System.Drawing.Size(81, 20);
            this.RegularsLabel.TabIndex = 1;
            this.RegularsLabel.Text = "Regulars";
            // 
            // RegularsList
            // 
            this.RegularsList.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RegularsList.FormattingEnabled = true;
            this.RegularsList.ItemHeight = 20;
            this.RegularsList.Location = new System.Drawing.Point(628, 106);
            this.RegularsList.Margin = new System.Windows.Forms.Padding(2);
            this.RegularsList.Name = "RegularsList";
            this.RegularsList.Size = new System.Drawing.Size(151, 384);
            this.RegularsList.TabIndex = 4;
            this.RegularsList.TabStop = false;
            this.RegularsList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.RegularsList_MouseClick);
            // 
            // CheckinsList
            // 
            this.CheckinsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colCall,
            this.colName,
            this.colPermNotes,
            this.colTempNotes});
            this.CheckinsList.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CheckinsList.FullRowSelect = true;
            this.CheckinsList.GridLines = true;
            this.CheckinsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.CheckinsList.HideSelection = false;
            this.CheckinsList.Location = new System.Drawing.Point(20, 70);
            this.CheckinsList.Margin = new System.Windows.Forms.Padding(2);
            this.CheckinsList.MultiSelect = false;
            this.CheckinsList.Name = "CheckinsList";
            this.CheckinsList.ShowItemToolTips = true;
            this.CheckinsList.Size = new System.Drawing.Size(587, 420);
            this.CheckinsList.TabIndex = 5;
            this.CheckinsList.TabStop = false;
            this.CheckinsList.UseCompatibleStateImageBehavior = false;
            this.CheckinsList.View = System.Windows.Forms.View.Details;
            this.CheckinsList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CheckinsList_MouseClick);
            this.CheckinsList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.CheckinsList_MouseDoubleClick);
            this.CheckinsList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CheckinsList_MouseUp);
            // 
            // colCall
            // 
            this.colCall.Text = "Call";
            this.colCall.Width = 100;
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 100;
            // 
            // colPermNotes
            // 
            this.colPermNotes.Text = "Permanent Notes";
            this.colPermNotes.Width = 150;
            // 
            // colTempNotes
            // 
            this.colTempNotes.Text = "Temporary Notes";
            this.colTempNotes.Width = 180;
            // 
            // CallEntry
            // 
            this.CallEntry.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CallEntry.Location = new System.Drawing.Point(628, 70);
            this.CallEntry.Margin = new System.Windows.Forms.Padding(2);
            this.CallEntry.Name = "CallEntry";
            this.CallEntry.Size = new System.Drawing.Size(151, 26);
            this.CallEntry.TabIndex = 0;
            this.CallEntry.TextChanged += new System.EventHandler(this.CallEntry_TextChanged);
            this.CallEntry.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CallEntry_KeyUp);
            // 
            // Temp
            // 
            this.Temp.AcceptsTab = true;
            this.Temp.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Temp.Location = new System.Drawing.Point(281, 61);
            this.Temp.Margin = new System.Windows.Forms.Padding(2);
            this.Temp.Name = "Temp";
            this.Temp.Size = new System.Drawing.Size(74, 26);
            this.Temp.TabIndex = 9;
            this.Temp.TabStop = false;
            this.Temp.Visible = false;
            this.Temp.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Temp_KeyUp);
            this.Temp.Leave += new System.EventHandler(this.Temp_Leave);
            // 
            // MainMenu
            // 
            this.MainMenu.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenu,
            this.PreferencesMenu,
            this.PreambleMenu});
            this.MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Size = new System.Drawing.Size(803, 29);
            this.MainMenu.TabIndex = 11;
            this.MainMenu.Text = "menuStrip1";
            // 
            // FileMenu
            // 
            this.FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileLoadLog,
            this.FileLoadPreamble,
            this.FileLoadRegulars,
            this.FileEditRegulars});
            this.FileMenu.Name = "FileMenu";
            this.FileMenu.Size = new System.Drawing.Size(46, 25);
            this.FileMenu.Text = "File";
            // 
            // FileLoadLog
            // 
            this.FileLoadLog.Name = "FileLoadLog";
            this.FileLoadLog.Size = new System.Drawing.Size(197, 26);
            this.FileLoadLog.Text = "Load Log...";
            this.FileLoadLog.Click += new System.EventHandler(this.FileLoadLog_Click);
            // 
            // FileLoadPreamble
            // 
            this.FileLoadPreamble.Name = "FileLoadPreamble";
            this.FileLoadPreamble.Size = new System.Drawing.Size(197, 26);
            this.FileLoadPreamble.Text = "Load Preamble ...";
            this.FileLoadPreamble.Click += new System.EventHandler(this.FileLoadPreamble_Click);
            // 
            // FileLoadRegulars
            // 
            this.FileLoadRegulars.Name = "FileLoadRegulars";
            this.FileLoadRegulars.Size = new System.Drawing.Size(197, 26);
            this.FileLoadRegulars.Text = "Load Regulars...";
            this.FileLoadRegulars.Click += new System.EventHandler(this.FileLoadRegulars_Click);
            // 
            // FileEditRegulars
            // 
            this.FileEditRegulars.Name = "FileEditRegulars";
            this.FileEditRegulars.Size = new System.Drawing.Size(197, 26);
            this.FileEditRegulars.Text = "Edit Regulars...";
            this.FileEditRegulars.Click += new System.EventHandler(this.FileEditRegulars_Click);
            // 
            // PreferencesMenu
            // 
            this.PreferencesMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UseNamesMenu,
            this.PreferencesMultipleMenu,
            this.SlashZeroMenu,
            this.OnTopMenu,
            this.AutoAddMenu});
            this.PreferencesMenu.Name = "PreferencesMenu";
            this.PreferencesMenu.Size = new System.Drawing.Size(103, 25);
            this.PreferencesMenu.Text = "Preferences";
            // 
            // UseNamesMenu
            // 
            this.UseNamesMenu.Checked = true;
            this.UseNamesMenu.CheckOnClick = true;
            this.UseNamesMenu.CheckState = System.Windows.Forms.CheckState.Checked;
            this.UseNamesMenu.Name = "UseNamesMenu";
            this.UseNamesMenu.Size = new System.Drawing.Size(230, 26);
            this.UseNamesMenu.Text = "Use Names";
            this.UseNamesMenu.Click += new System.EventHandler(this.UseNamesMenu_Click);
            // 
            // PreferencesMultipleMenu
            // 
            this.PreferencesMultipleMenu.CheckOnClick = true;
            this.PreferencesMultipleMenu.Name = "PreferencesMultipleMenu";
            this.PreferencesMultipleMenu.Size = new System.Drawing.Size(230, 26);
            this.PreferencesMultipleMenu.Text = "Multiple Checkins";
            this.PreferencesMultipleMenu.Click += new System.EventHandler(this.PreferencesMultipleMenu_Click);
            // 
            // SlashZeroMenu
            // 
            this.SlashZeroMenu.CheckOnClick = true;
            this.SlashZeroMenu.Name = "SlashZeroMenu";
            this.SlashZeroMenu.Size = new System.Drawing.Size(230, 26);
            this.SlashZeroMenu.Text = "Convert to Slash Zero";
            this.SlashZeroMenu.Click += new System.EventHandler(this.SlashZeroMenu_Click);
            // 
            // OnTopMenu
            // 
            this.OnTopMenu.CheckOnClick = true;
            this.OnTopMenu.Name = "OnTopMenu";
            this.OnTopMenu.Size = new System.Drawing.Size(230, 26);
            this.OnTopMenu.Text = "OnTop";
            this.OnTopMenu.Click += new System.EventHandler(this.OnTopMenu_Click);
            // 
            // AutoAddMenu
            // 
            this.AutoAddMenu.Checked = true;
            this.AutoAddMenu.CheckOnClick = true;
            this.AutoAddMenu.CheckState = System.Windows.Forms.CheckState.Checked;
            this.AutoAddMenu.Name = "AutoAddMenu";
            this.AutoAddMenu.Size = new System.Drawing.Size(230, 26);
            this.AutoAddMenu.Text = "Auto Add Regulars";
            this.AutoAddMenu.Click += new System.EventHandler(this.AutoAddMenu_Click);
            // 
            // PreambleMenu
            // 
            this.PreambleMenu.Name = "PreambleMenu";
            this.PreambleMenu.Size = new System.Drawing.Size(88, 25);
            this.PreambleMenu.Text = "Preamble";
            this.PreambleMenu.Click += new System.EventHandler(this.PreambleMenu_Click);
            // 
            // PopupMenu
            // 
            this.PopupMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DeleteEntryMenu,
            this.InOutMenu,
            this.EchoLinkMenu,
            this.AddRegularMenu});
            this.PopupMenu.Name = "PopupMenu";
            this.PopupMenu.Size = new System.Drawing.Size(181, 114);
            this.PopupMenu.Opening += new System.ComponentModel.CancelEventHandler(this.PopupMenu_Opening);
            // 
            // DeleteEntryMenu
            // 
            this.DeleteEntryMenu.Name = "DeleteEntryMenu";
            this.DeleteEntryMenu.Size = new System.Drawing.Size(180, 22);
            this.DeleteEntryMenu.Text = "Delete Entry";
            this.DeleteEntryMenu.Click += new System.EventHandler(this.DeleteEntryMenu_Click);
            // 
            // InOutMenu
            // 
            this.InOutMenu.Name = "InOutMenu";
            this.InOutMenu.Size = new System.Drawing.Size(180, 22);
            this.InOutMenu.Text = "Mark In/Out";
            this.InOutMenu.Click += new System.EventHandler(this.InOutMenu_Click);
            // 
            // AddRegularMenu
            // 
            this.AddRegularMenu.Name = "AddRegularMenu";
            this.AddRegularMenu.Size = new System.Drawing.Size(180, 22);
            this.AddRegularMenu.Text = "Add to Regulars";
            this.AddRegularMenu.Click += new System.EventHandler(this.AddRegularMenu_Click);
            // 
            // EchoLinkMenu
            // 
            this.EchoLinkMenu.Name = "EchoLinkMenu";
            this.EchoLinkMenu.Size = new System.Drawing.Size(180, 22);
            this.EchoLinkMenu.Text = "Mark EchoLink";
            this.EchoLinkMenu.Click += new System.EventHandler(this.EchoLinkMenu_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.ClientSize = new System.Drawing.Size(803, 508);
            this.Controls.Add(this.Temp);
            this.Controls.Add(this.CallEntry);
            this.Controls.Add(this.CheckinsList);
            this.Controls.Add(this.RegularsList);
            this.Controls.Add(this.RegularsLabel);
            this.Controls.Add(this.CheckinCount);
            this.Controls.Add(this.MainMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.MainMenu;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "MainForm";
            this.Text = "NetControlPlus";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.ClientSizeChanged += new System.EventHandler(this.MainForm_ClientSizeChanged);
            this.LocationChanged += new System.EventHandler(this.MainForm_LocationChanged);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseClick);
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.PopupMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label CheckinCount;
        private Label RegularsLabel;
        private ListBox RegularsList;
        private ListView CheckinsList;
        private ColumnHeader colCall;
        private ColumnHeader colName;
        private ColumnHeader colPermNotes;
        private ColumnHeader colTempNotes;
        private TextBox CallEntry;
        private TextBox Temp;
        private MenuStrip MainMenu;
        private ToolStripMenuItem FileMenu;
        private ToolStripMenuItem FileLoadLog;
        private ToolStripMenuItem FileLoadRegulars;
        private ToolStripMenuItem PreferencesMenu;
        private ToolStripMenuItem UseNamesMenu;
        private ToolStripMenuItem PreambleMenu;
        private ToolStripMenuItem FileEditRegulars;
        private ToolStripMenuItem PreferencesMultipleMenu;
        private ToolStripMenuItem FileLoadPreamble;
        private ContextMenuStrip PopupMenu;
        private ToolStripMenuItem DeleteEntryMenu;
        private ToolStripMenuItem InOutMenu;
        private ToolStripMenuItem SlashZeroMenu;
        private ToolStripMenuItem OnTopMenu;
        private ToolStripMenuItem AutoAddMenu;
        private ToolStripMenuItem AddRegularMenu;
        private ToolStripMenuItem EchoLinkMenu;
    }
}
