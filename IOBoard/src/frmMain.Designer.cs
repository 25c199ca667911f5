namespace IOBoard
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
    using System.IO;

    using Xceed.SmartUI;

    public partial class frmMain
    {
         #region Windows Form Designer generated code

         /// <summary>
         /// Required method for Designer support - do not modify
         /// the contents of this method with the code editor.
         /// </summary>
         private void InitializeComponent()
         {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			ActiproSoftware.UIStudio.Dock.VisualStudio2005DockRenderer visualStudio2005DockRenderer1 = new ActiproSoftware.UIStudio.Dock.VisualStudio2005DockRenderer();
			ActiproSoftware.Drawing.MultiColorLinearGradient multiColorLinearGradient1 = new ActiproSoftware.Drawing.MultiColorLinearGradient();
			ActiproSoftware.Drawing.MultiColorLinearGradient multiColorLinearGradient2 = new ActiproSoftware.Drawing.MultiColorLinearGradient();
			ActiproSoftware.UIStudio.TabStrip.VisualStudio2005DocumentWindowTabStripRenderer visualStudio2005DocumentWindowTabStripRenderer1 = new ActiproSoftware.UIStudio.TabStrip.VisualStudio2005DocumentWindowTabStripRenderer();
			ActiproSoftware.Drawing.MultiColorLinearGradient multiColorLinearGradient3 = new ActiproSoftware.Drawing.MultiColorLinearGradient();
			ActiproSoftware.Drawing.MultiColorLinearGradient multiColorLinearGradient4 = new ActiproSoftware.Drawing.MultiColorLinearGradient();
			ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer visualStudio2005ToolWindowTabStripRenderer1 = new ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer();
			ActiproSoftware.Drawing.MultiColorLinearGradient multiColorLinearGradient5 = new ActiproSoftware.Drawing.MultiColorLinearGradient();
			ActiproSoftware.Drawing.MultiColorLinearGradient multiColorLinearGradient6 = new ActiproSoftware.Drawing.MultiColorLinearGradient();
			this.smartStatusBar1 = new Xceed.SmartUI.Controls.StatusBar.SmartStatusBar(this.components);
			this.springPanel1 = new Xceed.SmartUI.Controls.StatusBar.SpringPanel();
			this.panel_updates = new Xceed.SmartUI.Controls.StatusBar.Panel("_______________");
			this.progressPanel_loading = new Xceed.SmartUI.Controls.StatusBar.ProgressPanel("                Done");
			this.dateTimePanel1 = new Xceed.SmartUI.Controls.StatusBar.DateTimePanel();
			this.scrollStatePanel1 = new Xceed.SmartUI.Controls.StatusBar.ScrollStatePanel("SCRL");
			this.group1 = new Xceed.SmartUI.Controls.OutlookShortcutBar.Group();
			this.shortcut1 = new Xceed.SmartUI.Controls.OutlookShortcutBar.Shortcut();
			this.group2 = new Xceed.SmartUI.Controls.OutlookShortcutBar.Group("group2");
			this.group3 = new Xceed.SmartUI.Controls.OutlookShortcutBar.Group("group3");
			this.shortcut2 = new Xceed.SmartUI.Controls.OutlookShortcutBar.Shortcut("shortcut2");
			this.group4 = new Xceed.SmartUI.Controls.OutlookShortcutBar.Group("group4");
			this.shortcut3 = new Xceed.SmartUI.Controls.OutlookShortcutBar.Shortcut("shortcut3");
			this.group5 = new Xceed.SmartUI.Controls.OutlookShortcutBar.Group("group5");
			this.smartMenuBar1 = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
			this.mainMenu_File = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("&File");
			this.menuItem_fileOpenSettings = new Xceed.SmartUI.Controls.MenuBar.MenuItem("Open Settings File...");
			this.menuItem_fileSaveSettings = new Xceed.SmartUI.Controls.MenuBar.MenuItem("Save Settings File...");
			this.menuItem_fileCloseSettings = new Xceed.SmartUI.Controls.MenuBar.MenuItem("Close Settings File");
			this.separatorMenuItem3 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
			this.menuItem_Exit = new Xceed.SmartUI.Controls.MenuBar.MenuItem("E&xit");
			this.mainMenuItem_device = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("&Device");
			this.mainMenuItem_Help = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("&Help");
			this.menuItem_helpContents = new Xceed.SmartUI.Controls.MenuBar.MenuItem("&Contents...");
			this.menuItem_helpIndex = new Xceed.SmartUI.Controls.MenuBar.MenuItem("&Index...");
			this.popupMenuItem_helpFeature = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("&Feature Help");
			this.popupMenuItem_deviceHelp = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("&Device Help");
			this.separatorMenuItem2 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
			this.menuItem_checkForUpdates = new Xceed.SmartUI.Controls.MenuBar.MenuItem("Check for &Updates");
			this.menuItem_helpBugReport = new Xceed.SmartUI.Controls.MenuBar.MenuItem("Report Bugs/Request Features");
			this.menuItem_help_clearsettings = new Xceed.SmartUI.Controls.MenuBar.MenuItem("Clear Settings");
			this.separatorMenuItem1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
			this.menuItem_ontheweb = new Xceed.SmartUI.Controls.MenuBar.MenuItem("IOBoard Web Site");
			this.menuItem_About = new Xceed.SmartUI.Controls.MenuBar.MenuItem("&About...");
			this.menuItem_helpSearch = new Xceed.SmartUI.Controls.MenuBar.MenuItem();
			this.pictureBox_top = new System.Windows.Forms.PictureBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.label_noDevices = new System.Windows.Forms.Label();
			this.devicesBar = new Xceed.SmartUI.Controls.OutlookShortcutBar.SmartOutlookShortcutBar(this.components);
			this.button_refreshDevices = new System.Windows.Forms.Button();
			this.group6 = new Xceed.SmartUI.Controls.OutlookShortcutBar.Group("group6");
			this.timer_hideSplash = new System.Windows.Forms.Timer(this.components);
			this.menuItem_resetDevice = new Xceed.SmartUI.Controls.MenuBar.MenuItem("Reset Device");
			this.menuItem_upgradeFirmware = new Xceed.SmartUI.Controls.MenuBar.MenuItem("Upgrade Firmware");
			this.dockManager1 = new ActiproSoftware.UIStudio.Dock.DockManager();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.menuItem_deviceHelp_device = new Xceed.SmartUI.Controls.MenuBar.MenuItem("menuItem_deviceHelp_device");
			this.openSettingsFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveSettingsFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.group7 = new Xceed.SmartUI.Controls.OutlookShortcutBar.Group("group7");
			this.group8 = new Xceed.SmartUI.Controls.OutlookShortcutBar.Group("group8");
			this.group9 = new Xceed.SmartUI.Controls.OutlookShortcutBar.Group("group9");
			((System.ComponentModel.ISupportInitialize)(this.smartStatusBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.smartMenuBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_top)).BeginInit();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.devicesBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
			this.SuspendLayout();
			// 
			// smartStatusBar1
			// 
			this.smartStatusBar1.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.springPanel1,
            this.panel_updates,
            this.progressPanel_loading,
            this.dateTimePanel1});
			this.smartStatusBar1.Location = new System.Drawing.Point(0, 678);
			this.smartStatusBar1.Name = "smartStatusBar1";
			this.smartStatusBar1.Size = new System.Drawing.Size(848, 23);
			this.smartStatusBar1.TabIndex = 3;
			this.smartStatusBar1.Text = "smartStatusBar1";
			// 
			// springPanel1
			// 
			this.springPanel1.Name = "springPanel1";
			// 
			// panel_updates
			// 
			this.panel_updates.Name = "panel_updates";
            this.panel_updates.Text = "_______________";
            this.panel_updates.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.panel_updates_Click);
			// 
			// progressPanel_loading
			// 
			this.progressPanel_loading.Name = "progressPanel_loading";
            this.progressPanel_loading.Text = "                Done";
			// 
			// dateTimePanel1
			// 
			this.dateTimePanel1.Format = "g";
			this.dateTimePanel1.Name = "dateTimePanel1";
			// 
			// scrollStatePanel1
			// 
			this.scrollStatePanel1.Name = "scrollStatePanel1";
			// 
			// group1
			// 
			this.group1.Name = "group1";
			// 
			// shortcut1
			// 
			this.shortcut1.Name = "shortcut1";
			// 
			// group2
			// 
			this.group2.Expanded = true;
			this.group2.Name = "group2";
			this.group2.Text = "group2";
			// 
			// group3
			// 
			this.group3.Expanded = true;
			this.group3.ForeColor = System.Drawing.Color.Black;
			this.group3.Name = "group3";
			this.group3.Text = "group3";
			// 
			// shortcut2
			// 
			this.shortcut2.Name = "shortcut2";
			this.shortcut2.Text = "shortcut2";
			// 
			// group4
			// 
			this.group4.Expanded = true;
			this.group4.Name = "group4";
			this.group4.Text = "group4";
			// 
			// shortcut3
			// 
			this.shortcut3.Name = "shortcut3";
			this.shortcut3.Text = "shortcut3";
			// 
			// group5
			// 
			this.group5.Name = "group5";
			this.group5.Text = "group5";
			// 
			// smartMenuBar1
			// 
			this.smartMenuBar1.Cursor = System.Windows.Forms.Cursors.Default;
			this.smartMenuBar1.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.mainMenu_File,
            this.mainMenuItem_device,
            this.mainMenuItem_Help});
			this.smartMenuBar1.Location = new System.Drawing.Point(0, 0);
			this.smartMenuBar1.Name = "smartMenuBar1";
			this.smartMenuBar1.Size = new System.Drawing.Size(848, 24);
			this.smartMenuBar1.TabIndex = 13;
			this.smartMenuBar1.Text = "smartMenuBar1";
			this.smartMenuBar1.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.VisualStudio2003;
			// 
			// mainMenu_File
			// 
			this.mainMenu_File.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.menuItem_fileOpenSettings,
            this.menuItem_fileSaveSettings,
            this.menuItem_fileCloseSettings,
            this.separatorMenuItem3,
            this.menuItem_Exit});
			this.mainMenu_File.Name = "mainMenu_File";
            this.mainMenu_File.Text = "&File";
			this.mainMenu_File.OpeningDropDown += new System.EventHandler(this.mainMenu_File_OpeningDropDown);
			// 
			// menuItem_fileOpenSettings
			// 
			this.menuItem_fileOpenSettings.Name = "menuItem_fileOpenSettings";
            this.menuItem_fileOpenSettings.Text = "Open Settings File...";
			this.menuItem_fileOpenSettings.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItem_fileOpenSettings_Click);
			// 
			// menuItem_fileSaveSettings
			// 
			this.menuItem_fileSaveSettings.Name = "menuItem_fileSaveSettings";
            this.menuItem_fileSaveSettings.Text = "Save Settings File...";
			this.menuItem_fileSaveSettings.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItem_fileSaveSettings_Click);
			// 
			// menuItem_fileCloseSettings
			// 
			this.menuItem_fileCloseSettings.Name = "menuItem_fileCloseSettings";
            this.menuItem_fileCloseSettings.Text = "Close Settings File";
			this.menuItem_fileCloseSettings.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItem_fileCloseSettings_Click);
			// 
			// separatorMenuItem3
			// 
			this.separatorMenuItem3.Name = "separatorMenuItem3";
			// 
			// menuItem_Exit
			// 
			this.menuItem_Exit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.menuItem_Exit.Name = "menuItem_Exit";
            this.menuItem_Exit.Text = "E&xit";
			this.menuItem_Exit.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItem_Exit_Click);
			// 
			// mainMenuItem_device
			// 
			this.mainMenuItem_device.Name = "mainMenuItem_device";
            this.mainMenuItem_device.Text = "&Device";
			// 
			// mainMenuItem_Help
			// 
			this.mainMenuItem_Help.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.menuItem_helpContents,
            this.menuItem_helpIndex,
            this.popupMenuItem_helpFeature,
            this.popupMenuItem_deviceHelp,
            this.separatorMenuItem2,
            this.menuItem_checkForUpdates,
            this.menuItem_helpBugReport,
            this.menuItem_help_clearsettings,
            this.separatorMenuItem1,
            this.menuItem_ontheweb,
            this.menuItem_About});
			this.mainMenuItem_Help.Name = "mainMenuItem_Help";
            this.mainMenuItem_Help.Text = "&Help";
			// 
			// menuItem_helpContents
			// 
			this.menuItem_helpContents.Name = "menuItem_helpContents";
            this.menuItem_helpContents.Text = "&Contents...";
			this.menuItem_helpContents.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItem_helpContents_Click);
			// 
			// menuItem_helpIndex
			// 
			this.menuItem_helpIndex.Name = "menuItem_helpIndex";
            this.menuItem_helpIndex.Text = "&Index...";
			this.menuItem_helpIndex.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItem_helpIndex_Click);
			// 
			// popupMenuItem_helpFeature
			// 
			this.popupMenuItem_helpFeature.Name = "popupMenuItem_helpFeature";
            this.popupMenuItem_helpFeature.Text = "&Feature Help";
			// 
			// popupMenuItem_deviceHelp
			// 
			this.popupMenuItem_deviceHelp.Name = "popupMenuItem_deviceHelp";
            this.popupMenuItem_deviceHelp.Text = "&Device Help";
			// 
			// separatorMenuItem2
			// 
			this.separatorMenuItem2.Name = "separatorMenuItem2";
			// 
			// menuItem_checkForUpdates
			// 
			this.menuItem_checkForUpdates.AccessibleName = "Check for Updates";
			this.menuItem_checkForUpdates.Name = "menuItem_checkForUpdates";
            this.menuItem_checkForUpdates.Text = "Check for &Updates";
			this.menuItem_checkForUpdates.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItem_checkForUpdates_Click);
			// 
			// menuItem_helpBugReport
			// 
			this.menuItem_helpBugReport.Name = "menuItem_helpBugReport";
            this.menuItem_helpBugReport.Text = "Report Bugs/Request Features";
			this.menuItem_helpBugReport.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItem_helpBugReport_Click);
			// 
			// menuItem_help_clearsettings
			// 
			this.menuItem_help_clearsettings.Name = "menuItem_help_clearsettings";
			this.menuItem_help_clearsettings.Text = "Clear Settings";
			this.menuItem_help_clearsettings.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItem_help_clearsettings_Click);
			// 
			// separatorMenuItem1
			// 
			this.separatorMenuItem1.Name = "separatorMenuItem1";
			// 
			// menuItem_ontheweb
			// 
			this.menuItem_ontheweb.Name = "menuItem_ontheweb";
            this.menuItem_ontheweb.Text = "IOBoard Web Site";
			this.menuItem_ontheweb.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItem_ontheweb_Click);
			// 
			// menuItem_About
			// 
			this.menuItem_About.Name = "menuItem_About";
            this.menuItem_About.Text = "&About...";
			this.menuItem_About.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItem_About_Click);
			// 
			// menuItem_helpSearch
			// 
			this.menuItem_helpSearch.Name = "menuItem_helpSearch";
			// 
			// pictureBox_top
			// 
			this.pictureBox_top.BackColor = System.Drawing.Color.White;
            this.pictureBox_top.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_top.BackgroundImage")));
			this.pictureBox_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox_top.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_top.Image")));
			this.pictureBox_top.Location = new System.Drawing.Point(0, 24);
			this.pictureBox_top.Name = "pictureBox_top";
			this.pictureBox_top.Size = new System.Drawing.Size(848, 34);
			this.pictureBox_top.TabIndex = 16;
			this.pictureBox_top.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.label_noDevices);
			this.panel2.Controls.Add(this.devicesBar);
			this.panel2.Controls.Add(this.button_refreshDevices);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel2.Location = new System.Drawing.Point(0, 58);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(136, 620);
			this.panel2.TabIndex = 19;
			// 
			// label_noDevices
			// 
			this.label_noDevices.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(87)))), ((int)(((byte)(87)))));
			this.label_noDevices.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_noDevices.ForeColor = System.Drawing.Color.DarkGray;
			this.label_noDevices.Location = new System.Drawing.Point(12, 3);
			this.label_noDevices.Name = "label_noDevices";
			this.label_noDevices.Size = new System.Drawing.Size(104, 144);
			this.label_noDevices.TabIndex = 22;
			this.label_noDevices.Text = "No Devices Found";
			this.label_noDevices.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.label_noDevices.Visible = false;
			// 
			// devicesBar
			// 
			this.devicesBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(87)))), ((int)(((byte)(87)))));
			this.devicesBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.devicesBar.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.devicesBar.ForeColor = System.Drawing.Color.DarkGray;
			this.helpProvider1.SetHelpKeyword(this.devicesBar, "User Interface");
			this.helpProvider1.SetHelpNavigator(this.devicesBar, System.Windows.Forms.HelpNavigator.TableOfContents);
			this.devicesBar.Location = new System.Drawing.Point(0, 0);
			this.devicesBar.Name = "devicesBar";
			this.helpProvider1.SetShowHelp(this.devicesBar, true);
			this.devicesBar.Size = new System.Drawing.Size(136, 596);
			this.devicesBar.TabIndex = 21;
			this.devicesBar.Text = "devicesBar";
			this.devicesBar.ItemClick += new Xceed.SmartUI.SmartItemClickEventHandler(this.devicesBar_ItemClick);
			// 
			// button_refreshDevices
			// 
			this.button_refreshDevices.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.button_refreshDevices.Location = new System.Drawing.Point(0, 596);
			this.button_refreshDevices.Name = "button_refreshDevices";
			this.button_refreshDevices.Size = new System.Drawing.Size(136, 24);
			this.button_refreshDevices.TabIndex = 19;
			this.button_refreshDevices.Text = "Refresh Device List";
			this.button_refreshDevices.Click += new System.EventHandler(this.button_refreshDevices_Click);
			// 
			// group6
			// 
			this.group6.Name = "group6";
			this.group6.Text = "group6";
			// 
			// timer_hideSplash
			// 
			this.timer_hideSplash.Interval = 1;
			this.timer_hideSplash.Tick += new System.EventHandler(this.timer_hideSplash_Tick);
			// 
			// menuItem_resetDevice
			// 
            this.menuItem_resetDevice.Image = ((System.Drawing.Image)(resources.GetObject("menuItem_resetDevice.Image")));
			this.menuItem_resetDevice.Name = "menuItem_resetDevice";
            this.menuItem_resetDevice.Text = "Reset Device";
			// 
			// menuItem_upgradeFirmware
			// 
            this.menuItem_upgradeFirmware.Image = ((System.Drawing.Image)(resources.GetObject("menuItem_upgradeFirmware.Image")));
			this.menuItem_upgradeFirmware.Name = "menuItem_upgradeFirmware";
            this.menuItem_upgradeFirmware.Text = "Upgrade Firmware";
			// 
			// dockManager1
			// 
			this.dockManager1.AutoHideHideSteps = 10;
			this.dockManager1.AutoHideShowSteps = 10;
			multiColorLinearGradient1.Angle = 90F;
			multiColorLinearGradient1.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(189)))), ((int)(((byte)(210)))));
			multiColorLinearGradient1.IntermediateColors = new ActiproSoftware.Drawing.LinearGradientColorPosition[] {
            new ActiproSoftware.Drawing.LinearGradientColorPosition(System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(189)))), ((int)(((byte)(210))))), 0.5F)};
			multiColorLinearGradient1.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(189)))), ((int)(((byte)(210)))));
			visualStudio2005DockRenderer1.DockContainerTitleBarButtonHotBackgroundFill = multiColorLinearGradient1;
			multiColorLinearGradient2.Angle = 90F;
			multiColorLinearGradient2.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(144)))), ((int)(((byte)(156)))), ((int)(((byte)(187)))));
			multiColorLinearGradient2.IntermediateColors = new ActiproSoftware.Drawing.LinearGradientColorPosition[] {
            new ActiproSoftware.Drawing.LinearGradientColorPosition(System.Drawing.Color.FromArgb(((int)(((byte)(144)))), ((int)(((byte)(156)))), ((int)(((byte)(187))))), 0.5F)};
			multiColorLinearGradient2.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(144)))), ((int)(((byte)(156)))), ((int)(((byte)(187)))));
			visualStudio2005DockRenderer1.DockContainerTitleBarButtonHotPressedBackgroundFill = multiColorLinearGradient2;
			this.dockManager1.DockRenderer = visualStudio2005DockRenderer1;
			this.dockManager1.DocumentMdiStyle = ActiproSoftware.UIStudio.Dock.DocumentMdiStyle.ScrollableTabs;
			this.dockManager1.HostContainerControl = this;
			this.dockManager1.NextWindowNavigationEnabled = true;
			this.dockManager1.NextWindowNavigationType = ActiproSoftware.UIStudio.Dock.NextWindowNavigationType.TabOrder;
			multiColorLinearGradient3.Angle = 90F;
			multiColorLinearGradient3.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(189)))), ((int)(((byte)(210)))));
			multiColorLinearGradient3.IntermediateColors = new ActiproSoftware.Drawing.LinearGradientColorPosition[] {
            new ActiproSoftware.Drawing.LinearGradientColorPosition(System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(189)))), ((int)(((byte)(210))))), 0.5F)};
			multiColorLinearGradient3.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(189)))), ((int)(((byte)(210)))));
			visualStudio2005DocumentWindowTabStripRenderer1.TabStripButtonHotBackgroundFill = multiColorLinearGradient3;
			multiColorLinearGradient4.Angle = 90F;
			multiColorLinearGradient4.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(144)))), ((int)(((byte)(156)))), ((int)(((byte)(187)))));
			multiColorLinearGradient4.IntermediateColors = new ActiproSoftware.Drawing.LinearGradientColorPosition[] {
            new ActiproSoftware.Drawing.LinearGradientColorPosition(System.Drawing.Color.FromArgb(((int)(((byte)(144)))), ((int)(((byte)(156)))), ((int)(((byte)(187))))), 0.5F)};
			multiColorLinearGradient4.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(144)))), ((int)(((byte)(156)))), ((int)(((byte)(187)))));
			visualStudio2005DocumentWindowTabStripRenderer1.TabStripButtonHotPressedBackgroundFill = multiColorLinearGradient4;
			this.dockManager1.TabbedMdiContainerTabStripRenderer = visualStudio2005DocumentWindowTabStripRenderer1;
			this.dockManager1.TabbedMdiMaximumTabExtent = 150;
			multiColorLinearGradient5.Angle = 90F;
			multiColorLinearGradient5.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(189)))), ((int)(((byte)(210)))));
			multiColorLinearGradient5.IntermediateColors = new ActiproSoftware.Drawing.LinearGradientColorPosition[] {
            new ActiproSoftware.Drawing.LinearGradientColorPosition(System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(189)))), ((int)(((byte)(210))))), 0.5F)};
			multiColorLinearGradient5.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(189)))), ((int)(((byte)(210)))));
			visualStudio2005ToolWindowTabStripRenderer1.TabStripButtonHotBackgroundFill = multiColorLinearGradient5;
			multiColorLinearGradient6.Angle = 90F;
			multiColorLinearGradient6.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(144)))), ((int)(((byte)(156)))), ((int)(((byte)(187)))));
			multiColorLinearGradient6.IntermediateColors = new ActiproSoftware.Drawing.LinearGradientColorPosition[] {
            new ActiproSoftware.Drawing.LinearGradientColorPosition(System.Drawing.Color.FromArgb(((int)(((byte)(144)))), ((int)(((byte)(156)))), ((int)(((byte)(187))))), 0.5F)};
			multiColorLinearGradient6.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(144)))), ((int)(((byte)(156)))), ((int)(((byte)(187)))));
			visualStudio2005ToolWindowTabStripRenderer1.TabStripButtonHotPressedBackgroundFill = multiColorLinearGradient6;
			this.dockManager1.ToolWindowContainerTabStripRenderer = visualStudio2005ToolWindowTabStripRenderer1;
			this.dockManager1.ToolWindowsCanBecomeDocuments = false;
			this.dockManager1.WindowClosed += new ActiproSoftware.UIStudio.Dock.TabbedMdiWindowEventHandler(this.dockManager1_WindowClosed);
			// 
			// helpProvider1
			// 
			this.helpProvider1.HelpNamespace = "mobile_studio_desktop.chm";
			// 
			// menuItem_deviceHelp_device
			// 
			this.menuItem_deviceHelp_device.Name = "menuItem_deviceHelp_device";
			this.menuItem_deviceHelp_device.Text = "menuItem_deviceHelp_device";
			this.menuItem_deviceHelp_device.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItem_deviceHelp_device_Click);
			// 
			// openSettingsFileDialog
			// 
			this.openSettingsFileDialog.DefaultExt = "iob";
			this.openSettingsFileDialog.Filter = "Settings Files|*.iob|All Files|*.*";
			this.openSettingsFileDialog.Title = "Open Settings File";
			// 
			// saveSettingsFileDialog
			// 
			this.saveSettingsFileDialog.DefaultExt = "iob";
			this.saveSettingsFileDialog.Filter = "Settings Files|*.iob|All Files|*.*";
			this.saveSettingsFileDialog.Title = "Save Settings File";
			// 
			// group7
			// 
			this.group7.Expanded = true;
			this.group7.Name = "group7";
			this.group7.Text = "group7";
			// 
			// group8
			// 
			this.group8.Name = "group8";
			this.group8.Text = "group8";
			// 
			// group9
			// 
			this.group9.Expanded = true;
			this.group9.Name = "group9";
			this.group9.Text = "group9";
			this.group9.TextPosition = Xceed.SmartUI.Controls.OutlookShortcutBar.TextPosition.Bottom;
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(848, 701);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.pictureBox_top);
			this.Controls.Add(this.smartMenuBar1);
			this.Controls.Add(this.smartStatusBar1);
			this.helpProvider1.SetHelpKeyword(this, "userinterface.htm");
			this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmMain";
			this.helpProvider1.SetShowHelp(this, true);
			this.Text = "Mobile Studio Desktop";
			this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
			this.Load += new System.EventHandler(this.frmMain_Load);
			((System.ComponentModel.ISupportInitialize)(this.smartStatusBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.smartMenuBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_top)).EndInit();
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.devicesBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
			this.ResumeLayout(false);

        }
        #endregion

    private Xceed.SmartUI.Controls.StatusBar.SmartStatusBar smartStatusBar1;
    private Xceed.SmartUI.Controls.StatusBar.DateTimePanel dateTimePanel1;
    private Xceed.SmartUI.Controls.StatusBar.ScrollStatePanel scrollStatePanel1;
    private Xceed.SmartUI.Controls.StatusBar.SpringPanel springPanel1;
    private Xceed.SmartUI.Controls.StatusBar.ProgressPanel progressPanel_loading;
    private Xceed.SmartUI.Controls.OutlookShortcutBar.Group group1;
    private Xceed.SmartUI.Controls.OutlookShortcutBar.Shortcut shortcut1;
    private Xceed.SmartUI.Controls.OutlookShortcutBar.Group group2;
    private Xceed.SmartUI.Controls.OutlookShortcutBar.Group group3;
    private Xceed.SmartUI.Controls.OutlookShortcutBar.Shortcut shortcut2;
    private Xceed.SmartUI.Controls.OutlookShortcutBar.Group group4;
    private Xceed.SmartUI.Controls.OutlookShortcutBar.Shortcut shortcut3;
    private Xceed.SmartUI.Controls.OutlookShortcutBar.Group group5;
    private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar smartMenuBar1;
    private Xceed.SmartUI.Controls.MenuBar.MainMenuItem mainMenu_File;
    private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_Exit;
    private Xceed.SmartUI.Controls.MenuBar.MainMenuItem mainMenuItem_Help;
    private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_About;
    private System.Windows.Forms.PictureBox pictureBox_top;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Button button_refreshDevices;
    private Xceed.SmartUI.Controls.OutlookShortcutBar.SmartOutlookShortcutBar devicesBar;
    private Xceed.SmartUI.Controls.OutlookShortcutBar.Group group6;
    private System.Windows.Forms.Timer timer_hideSplash;
    private Xceed.SmartUI.Controls.MenuBar.MainMenuItem mainMenuItem_device;
    private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_resetDevice;
    private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_upgradeFirmware;
    private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_checkForUpdates;
    private Xceed.SmartUI.Controls.StatusBar.Panel panel_updates;
    private ActiproSoftware.UIStudio.Dock.DockManager dockManager1;	
    public System.Windows.Forms.HelpProvider helpProvider1;
	private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem separatorMenuItem1;
	private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem separatorMenuItem2;
	private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_helpIndex;
	private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_helpSearch;
	private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_helpContents;
	private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem popupMenuItem_helpFeature;
	private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem popupMenuItem_deviceHelp;
	private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_deviceHelp_device;
	private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_helpBugReport;
	private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_fileOpenSettings;
	private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_fileSaveSettings;
	private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem separatorMenuItem3;
	private System.Windows.Forms.OpenFileDialog openSettingsFileDialog;
	private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_fileCloseSettings;
	private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_ontheweb;
	private System.Windows.Forms.SaveFileDialog saveSettingsFileDialog;
    private Xceed.SmartUI.Controls.OutlookShortcutBar.Group group7;
	private Xceed.SmartUI.Controls.OutlookShortcutBar.Group group8;
	private Xceed.SmartUI.Controls.OutlookShortcutBar.Group group9;
	private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_help_clearsettings;
    private System.Windows.Forms.Label label_noDevices;
    private System.ComponentModel.IContainer components;

	 }
}
