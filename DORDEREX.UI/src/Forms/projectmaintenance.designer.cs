namespace DORDEREX.UI.Forms
{
    partial class ProjectMaintenance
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectMaintenance));
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.tlbProjectMaintenance = new DevExpress.XtraBars.Bar();
            this.iSave = new DevExpress.XtraBars.BarButtonItem();
            this.iCancel = new DevExpress.XtraBars.BarButtonItem();
            this.iRun = new DevExpress.XtraBars.BarButtonItem();
            this.staMain = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.grpProjectSettings = new DevExpress.XtraEditors.GroupControl();
            this.cmdTestProjectSettings = new DevExpress.XtraEditors.SimpleButton();
            this.lblDestinationFolder = new DevExpress.XtraEditors.LabelControl();
            this.txtDestinationFolder = new DevExpress.XtraEditors.TextEdit();
            this.lblProjectPK = new DevExpress.XtraEditors.LabelControl();
            this.txtProjectPK = new DevExpress.XtraEditors.TextEdit();
            this.lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.txtDescription = new DevExpress.XtraEditors.TextEdit();
            this.grpDatabaseSettings = new DevExpress.XtraEditors.GroupControl();
            this.lblDatabaseTypeFK = new DevExpress.XtraEditors.LabelControl();
            this.cboDatabaseTypeFK = new DevExpress.XtraEditors.LookUpEdit();
            this.lblConnectionString = new DevExpress.XtraEditors.LabelControl();
            this.txtConnectionString = new DevExpress.XtraEditors.TextEdit();
            this.lblDatabaseName = new DevExpress.XtraEditors.LabelControl();
            this.txtDatabaseName = new DevExpress.XtraEditors.TextEdit();
            this.cmdTestDatabaseSettings = new DevExpress.XtraEditors.SimpleButton();
            this.grpClassSettings = new DevExpress.XtraEditors.GroupControl();
            this.txtNamespace = new DevExpress.XtraEditors.TextEdit();
            this.lblNamespace = new DevExpress.XtraEditors.LabelControl();
            this.grpColumnSettings = new DevExpress.XtraEditors.GroupControl();
            this.txtLowercaseWords = new DevExpress.XtraEditors.TextEdit();
            this.lblLowercaseWords = new DevExpress.XtraEditors.LabelControl();
            this.txtRemoveWordsAny = new DevExpress.XtraEditors.TextEdit();
            this.lblRemoveWordsAny = new DevExpress.XtraEditors.LabelControl();
            this.txtRemoveWordsIfFirst = new DevExpress.XtraEditors.TextEdit();
            this.lblRemoveWordsIfFirst = new DevExpress.XtraEditors.LabelControl();
            this.txtRemoveWordsIfLast = new DevExpress.XtraEditors.TextEdit();
            this.lblRemoveWordsIfLast = new DevExpress.XtraEditors.LabelControl();
            this.txtUppercaseWords = new DevExpress.XtraEditors.TextEdit();
            this.lblUppercaseWords = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpProjectSettings)).BeginInit();
            this.grpProjectSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDestinationFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProjectPK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDatabaseSettings)).BeginInit();
            this.grpDatabaseSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboDatabaseTypeFK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConnectionString.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDatabaseName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpClassSettings)).BeginInit();
            this.grpClassSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNamespace.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpColumnSettings)).BeginInit();
            this.grpColumnSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLowercaseWords.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemoveWordsAny.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemoveWordsIfFirst.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemoveWordsIfLast.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUppercaseWords.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.tlbProjectMaintenance,
            this.staMain});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Images = this.imageList;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.iSave,
            this.iCancel,
            this.iRun});
            this.barManager.MaxItemId = 3;
            this.barManager.StatusBar = this.staMain;
            // 
            // tlbProjectMaintenance
            // 
            this.tlbProjectMaintenance.BarName = "Project Maintenance Toolbar";
            this.tlbProjectMaintenance.DockCol = 0;
            this.tlbProjectMaintenance.DockRow = 0;
            this.tlbProjectMaintenance.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.tlbProjectMaintenance.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iSave),
            new DevExpress.XtraBars.LinkPersistInfo(this.iCancel),
            new DevExpress.XtraBars.LinkPersistInfo(this.iRun)});
            this.tlbProjectMaintenance.OptionsBar.AllowQuickCustomization = false;
            this.tlbProjectMaintenance.Text = "Project Maintenance Toolbar";
            // 
            // iSave
            // 
            this.iSave.Caption = "Save and Close";
            this.iSave.Id = 0;
            this.iSave.ImageIndex = 2;
            this.iSave.ImageIndexDisabled = 5;
            this.iSave.Name = "iSave";
            this.iSave.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.iSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSave_ItemClick);
            // 
            // iCancel
            // 
            this.iCancel.Caption = "Cancel and Close";
            this.iCancel.Id = 1;
            this.iCancel.ImageIndex = 0;
            this.iCancel.ImageIndexDisabled = 3;
            this.iCancel.Name = "iCancel";
            this.iCancel.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.iCancel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iCancel_ItemClick);
            // 
            // iRun
            // 
            this.iRun.Caption = "Run";
            this.iRun.Id = 2;
            this.iRun.ImageIndex = 1;
            this.iRun.ImageIndexDisabled = 4;
            this.iRun.Name = "iRun";
            this.iRun.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.iRun.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iRun_ItemClick);
            // 
            // staMain
            // 
            this.staMain.BarName = "Status bar";
            this.staMain.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.staMain.DockCol = 0;
            this.staMain.DockRow = 0;
            this.staMain.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.staMain.OptionsBar.AllowQuickCustomization = false;
            this.staMain.OptionsBar.DrawDragBorder = false;
            this.staMain.OptionsBar.UseWholeRow = true;
            this.staMain.Text = "Status Bar";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(864, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 534);
            this.barDockControlBottom.Size = new System.Drawing.Size(864, 23);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 503);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(864, 31);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 503);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "cancel.png");
            this.imageList.Images.SetKeyName(1, "ok.png");
            this.imageList.Images.SetKeyName(2, "save.png");
            this.imageList.Images.SetKeyName(3, "cancel.png");
            this.imageList.Images.SetKeyName(4, "ok.png");
            this.imageList.Images.SetKeyName(5, "save.png");
            // 
            // dxErrorProvider
            // 
            this.dxErrorProvider.ContainerControl = this;
            // 
            // grpProjectSettings
            // 
            this.grpProjectSettings.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpProjectSettings.AppearanceCaption.Options.UseFont = true;
            this.grpProjectSettings.Controls.Add(this.cmdTestProjectSettings);
            this.grpProjectSettings.Controls.Add(this.lblDestinationFolder);
            this.grpProjectSettings.Controls.Add(this.txtDestinationFolder);
            this.grpProjectSettings.Controls.Add(this.lblProjectPK);
            this.grpProjectSettings.Controls.Add(this.txtProjectPK);
            this.grpProjectSettings.Controls.Add(this.lblDescription);
            this.grpProjectSettings.Controls.Add(this.txtDescription);
            this.grpProjectSettings.Location = new System.Drawing.Point(5, 35);
            this.grpProjectSettings.Name = "grpProjectSettings";
            this.grpProjectSettings.Size = new System.Drawing.Size(855, 99);
            this.grpProjectSettings.TabIndex = 0;
            this.grpProjectSettings.Text = "Project Settings";
            // 
            // cmdTestProjectSettings
            // 
            this.cmdTestProjectSettings.Location = new System.Drawing.Point(775, 60);
            this.cmdTestProjectSettings.Name = "cmdTestProjectSettings";
            this.cmdTestProjectSettings.Size = new System.Drawing.Size(75, 23);
            this.cmdTestProjectSettings.TabIndex = 6;
            this.cmdTestProjectSettings.Text = "Test";
            this.cmdTestProjectSettings.Click += new System.EventHandler(this.cmdTestProjectSettings_Click);
            // 
            // lblDestinationFolder
            // 
            this.lblDestinationFolder.Location = new System.Drawing.Point(10, 66);
            this.lblDestinationFolder.Name = "lblDestinationFolder";
            this.lblDestinationFolder.Size = new System.Drawing.Size(87, 13);
            this.lblDestinationFolder.TabIndex = 4;
            this.lblDestinationFolder.Text = "Destination Folder";
            // 
            // txtDestinationFolder
            // 
            this.txtDestinationFolder.Location = new System.Drawing.Point(110, 63);
            this.txtDestinationFolder.Name = "txtDestinationFolder";
            this.txtDestinationFolder.Properties.MaxLength = 100;
            this.txtDestinationFolder.Size = new System.Drawing.Size(655, 20);
            this.txtDestinationFolder.TabIndex = 5;
            // 
            // lblProjectPK
            // 
            this.lblProjectPK.Location = new System.Drawing.Point(10, 40);
            this.lblProjectPK.Name = "lblProjectPK";
            this.lblProjectPK.Size = new System.Drawing.Size(49, 13);
            this.lblProjectPK.TabIndex = 0;
            this.lblProjectPK.Text = "Project PK";
            // 
            // txtProjectPK
            // 
            this.txtProjectPK.Enabled = false;
            this.txtProjectPK.Location = new System.Drawing.Point(110, 37);
            this.txtProjectPK.Name = "txtProjectPK";
            this.txtProjectPK.Properties.ReadOnly = true;
            this.txtProjectPK.Size = new System.Drawing.Size(100, 20);
            this.txtProjectPK.TabIndex = 1;
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(282, 40);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(53, 13);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "Description";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(341, 37);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Properties.MaxLength = 100;
            this.txtDescription.Size = new System.Drawing.Size(424, 20);
            this.txtDescription.TabIndex = 3;
            // 
            // grpDatabaseSettings
            // 
            this.grpDatabaseSettings.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpDatabaseSettings.AppearanceCaption.Options.UseFont = true;
            this.grpDatabaseSettings.Controls.Add(this.lblDatabaseTypeFK);
            this.grpDatabaseSettings.Controls.Add(this.cboDatabaseTypeFK);
            this.grpDatabaseSettings.Controls.Add(this.lblConnectionString);
            this.grpDatabaseSettings.Controls.Add(this.txtConnectionString);
            this.grpDatabaseSettings.Controls.Add(this.lblDatabaseName);
            this.grpDatabaseSettings.Controls.Add(this.txtDatabaseName);
            this.grpDatabaseSettings.Controls.Add(this.cmdTestDatabaseSettings);
            this.grpDatabaseSettings.Location = new System.Drawing.Point(5, 140);
            this.grpDatabaseSettings.Name = "grpDatabaseSettings";
            this.grpDatabaseSettings.Size = new System.Drawing.Size(855, 99);
            this.grpDatabaseSettings.TabIndex = 1;
            this.grpDatabaseSettings.Text = "Database Settings";
            // 
            // lblDatabaseTypeFK
            // 
            this.lblDatabaseTypeFK.Location = new System.Drawing.Point(10, 40);
            this.lblDatabaseTypeFK.Name = "lblDatabaseTypeFK";
            this.lblDatabaseTypeFK.Size = new System.Drawing.Size(73, 13);
            this.lblDatabaseTypeFK.TabIndex = 0;
            this.lblDatabaseTypeFK.Text = "Database Type";
            // 
            // cboDatabaseTypeFK
            // 
            this.cboDatabaseTypeFK.Location = new System.Drawing.Point(110, 37);
            this.cboDatabaseTypeFK.Name = "cboDatabaseTypeFK";
            this.cboDatabaseTypeFK.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cboDatabaseTypeFK.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboDatabaseTypeFK.Properties.NullText = "";
            this.cboDatabaseTypeFK.Properties.PopupSizeable = false;
            this.cboDatabaseTypeFK.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.cboDatabaseTypeFK.Size = new System.Drawing.Size(225, 20);
            this.cboDatabaseTypeFK.TabIndex = 1;
            // 
            // lblConnectionString
            // 
            this.lblConnectionString.Location = new System.Drawing.Point(10, 66);
            this.lblConnectionString.Name = "lblConnectionString";
            this.lblConnectionString.Size = new System.Drawing.Size(85, 13);
            this.lblConnectionString.TabIndex = 4;
            this.lblConnectionString.Text = "Connection String";
            // 
            // txtConnectionString
            // 
            this.txtConnectionString.Location = new System.Drawing.Point(110, 63);
            this.txtConnectionString.Name = "txtConnectionString";
            this.txtConnectionString.Properties.MaxLength = 100;
            this.txtConnectionString.Size = new System.Drawing.Size(655, 20);
            this.txtConnectionString.TabIndex = 5;
            // 
            // lblDatabaseName
            // 
            this.lblDatabaseName.Location = new System.Drawing.Point(408, 40);
            this.lblDatabaseName.Name = "lblDatabaseName";
            this.lblDatabaseName.Size = new System.Drawing.Size(76, 13);
            this.lblDatabaseName.TabIndex = 2;
            this.lblDatabaseName.Text = "Database Name";
            // 
            // txtDatabaseName
            // 
            this.txtDatabaseName.Location = new System.Drawing.Point(490, 37);
            this.txtDatabaseName.Name = "txtDatabaseName";
            this.txtDatabaseName.Properties.MaxLength = 100;
            this.txtDatabaseName.Size = new System.Drawing.Size(275, 20);
            this.txtDatabaseName.TabIndex = 3;
            // 
            // cmdTestDatabaseSettings
            // 
            this.cmdTestDatabaseSettings.Location = new System.Drawing.Point(775, 60);
            this.cmdTestDatabaseSettings.Name = "cmdTestDatabaseSettings";
            this.cmdTestDatabaseSettings.Size = new System.Drawing.Size(75, 23);
            this.cmdTestDatabaseSettings.TabIndex = 6;
            this.cmdTestDatabaseSettings.Text = "Test";
            this.cmdTestDatabaseSettings.Click += new System.EventHandler(this.cmdTestDatabaseSettings_Click);
            // 
            // grpClassSettings
            // 
            this.grpClassSettings.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpClassSettings.AppearanceCaption.Options.UseFont = true;
            this.grpClassSettings.Controls.Add(this.txtNamespace);
            this.grpClassSettings.Controls.Add(this.lblNamespace);
            this.grpClassSettings.Location = new System.Drawing.Point(5, 245);
            this.grpClassSettings.Name = "grpClassSettings";
            this.grpClassSettings.Size = new System.Drawing.Size(855, 73);
            this.grpClassSettings.TabIndex = 2;
            this.grpClassSettings.Text = "Class Settings";
            // 
            // txtNamespace
            // 
            this.txtNamespace.Location = new System.Drawing.Point(110, 37);
            this.txtNamespace.Name = "txtNamespace";
            this.txtNamespace.Properties.MaxLength = 100;
            this.txtNamespace.Size = new System.Drawing.Size(655, 20);
            this.txtNamespace.TabIndex = 1;
            // 
            // lblNamespace
            // 
            this.lblNamespace.Location = new System.Drawing.Point(10, 40);
            this.lblNamespace.Name = "lblNamespace";
            this.lblNamespace.Size = new System.Drawing.Size(55, 13);
            this.lblNamespace.TabIndex = 0;
            this.lblNamespace.Text = "Namespace";
            // 
            // grpColumnSettings
            // 
            this.grpColumnSettings.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpColumnSettings.AppearanceCaption.Options.UseFont = true;
            this.grpColumnSettings.Controls.Add(this.txtUppercaseWords);
            this.grpColumnSettings.Controls.Add(this.lblUppercaseWords);
            this.grpColumnSettings.Controls.Add(this.txtRemoveWordsIfLast);
            this.grpColumnSettings.Controls.Add(this.lblRemoveWordsIfLast);
            this.grpColumnSettings.Controls.Add(this.txtRemoveWordsIfFirst);
            this.grpColumnSettings.Controls.Add(this.lblRemoveWordsIfFirst);
            this.grpColumnSettings.Controls.Add(this.txtRemoveWordsAny);
            this.grpColumnSettings.Controls.Add(this.lblRemoveWordsAny);
            this.grpColumnSettings.Controls.Add(this.txtLowercaseWords);
            this.grpColumnSettings.Controls.Add(this.lblLowercaseWords);
            this.grpColumnSettings.Location = new System.Drawing.Point(5, 324);
            this.grpColumnSettings.Name = "grpColumnSettings";
            this.grpColumnSettings.Size = new System.Drawing.Size(855, 203);
            this.grpColumnSettings.TabIndex = 3;
            this.grpColumnSettings.Text = "Column Settings";
            // 
            // txtLowercaseWords
            // 
            this.txtLowercaseWords.Location = new System.Drawing.Point(175, 37);
            this.txtLowercaseWords.Name = "txtLowercaseWords";
            this.txtLowercaseWords.Properties.Mask.EditMask = "[0-9 a-z]+";
            this.txtLowercaseWords.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtLowercaseWords.Size = new System.Drawing.Size(675, 20);
            this.txtLowercaseWords.TabIndex = 1;
            this.txtLowercaseWords.ToolTip = "Space delimited.";
            // 
            // lblLowercaseWords
            // 
            this.lblLowercaseWords.Location = new System.Drawing.Point(10, 40);
            this.lblLowercaseWords.Name = "lblLowercaseWords";
            this.lblLowercaseWords.Size = new System.Drawing.Size(85, 13);
            this.lblLowercaseWords.TabIndex = 0;
            this.lblLowercaseWords.Text = "Lowercase Words";
            // 
            // txtRemoveWordsAny
            // 
            this.txtRemoveWordsAny.Location = new System.Drawing.Point(175, 63);
            this.txtRemoveWordsAny.Name = "txtRemoveWordsAny";
            this.txtRemoveWordsAny.Size = new System.Drawing.Size(675, 20);
            this.txtRemoveWordsAny.TabIndex = 3;
            this.txtRemoveWordsAny.ToolTip = "Space delimited.";
            // 
            // lblRemoveWordsAny
            // 
            this.lblRemoveWordsAny.Location = new System.Drawing.Point(10, 66);
            this.lblRemoveWordsAny.Name = "lblRemoveWordsAny";
            this.lblRemoveWordsAny.Size = new System.Drawing.Size(143, 13);
            this.lblRemoveWordsAny.TabIndex = 2;
            this.lblRemoveWordsAny.Text = "Remove Words (Any Position)";
            // 
            // txtRemoveWordsIfFirst
            // 
            this.txtRemoveWordsIfFirst.Location = new System.Drawing.Point(175, 89);
            this.txtRemoveWordsIfFirst.Name = "txtRemoveWordsIfFirst";
            this.txtRemoveWordsIfFirst.Size = new System.Drawing.Size(675, 20);
            this.txtRemoveWordsIfFirst.TabIndex = 5;
            this.txtRemoveWordsIfFirst.ToolTip = "Space delimited.";
            // 
            // lblRemoveWordsIfFirst
            // 
            this.lblRemoveWordsIfFirst.Location = new System.Drawing.Point(10, 92);
            this.lblRemoveWordsIfFirst.Name = "lblRemoveWordsIfFirst";
            this.lblRemoveWordsIfFirst.Size = new System.Drawing.Size(159, 13);
            this.lblRemoveWordsIfFirst.TabIndex = 4;
            this.lblRemoveWordsIfFirst.Text = "Remove Words (First Word Only)";
            // 
            // txtRemoveWordsIfLast
            // 
            this.txtRemoveWordsIfLast.Location = new System.Drawing.Point(175, 115);
            this.txtRemoveWordsIfLast.Name = "txtRemoveWordsIfLast";
            this.txtRemoveWordsIfLast.Size = new System.Drawing.Size(675, 20);
            this.txtRemoveWordsIfLast.TabIndex = 7;
            this.txtRemoveWordsIfLast.ToolTip = "Space delimited.";
            // 
            // lblRemoveWordsIfLast
            // 
            this.lblRemoveWordsIfLast.Location = new System.Drawing.Point(10, 118);
            this.lblRemoveWordsIfLast.Name = "lblRemoveWordsIfLast";
            this.lblRemoveWordsIfLast.Size = new System.Drawing.Size(158, 13);
            this.lblRemoveWordsIfLast.TabIndex = 6;
            this.lblRemoveWordsIfLast.Text = "Remove Words (Last Word Only)";
            // 
            // txtUppercaseWords
            // 
            this.txtUppercaseWords.Location = new System.Drawing.Point(175, 141);
            this.txtUppercaseWords.Name = "txtUppercaseWords";
            this.txtUppercaseWords.Properties.Mask.EditMask = "[0-9 A-Z]+";
            this.txtUppercaseWords.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtUppercaseWords.Size = new System.Drawing.Size(675, 20);
            this.txtUppercaseWords.TabIndex = 9;
            this.txtUppercaseWords.ToolTip = "Space delimited.";
            // 
            // lblUppercaseWords
            // 
            this.lblUppercaseWords.Location = new System.Drawing.Point(10, 144);
            this.lblUppercaseWords.Name = "lblUppercaseWords";
            this.lblUppercaseWords.Size = new System.Drawing.Size(85, 13);
            this.lblUppercaseWords.TabIndex = 8;
            this.lblUppercaseWords.Text = "Uppercase Words";
            // 
            // ProjectMaintenance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(864, 557);
            this.Controls.Add(this.grpColumnSettings);
            this.Controls.Add(this.grpClassSettings);
            this.Controls.Add(this.grpDatabaseSettings);
            this.Controls.Add(this.grpProjectSettings);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ProjectMaintenance";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Project Maintenance";
            this.Shown += new System.EventHandler(this.ProjectMaintenance_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpProjectSettings)).EndInit();
            this.grpProjectSettings.ResumeLayout(false);
            this.grpProjectSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDestinationFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProjectPK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDatabaseSettings)).EndInit();
            this.grpDatabaseSettings.ResumeLayout(false);
            this.grpDatabaseSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboDatabaseTypeFK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConnectionString.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDatabaseName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpClassSettings)).EndInit();
            this.grpClassSettings.ResumeLayout(false);
            this.grpClassSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNamespace.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpColumnSettings)).EndInit();
            this.grpColumnSettings.ResumeLayout(false);
            this.grpColumnSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLowercaseWords.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemoveWordsAny.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemoveWordsIfFirst.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemoveWordsIfLast.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUppercaseWords.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar tlbProjectMaintenance;
        private DevExpress.XtraBars.Bar staMain;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.Windows.Forms.ImageList imageList;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider;
        private DevExpress.XtraBars.BarButtonItem iSave;
        private DevExpress.XtraBars.BarButtonItem iCancel;
        private DevExpress.XtraEditors.GroupControl grpProjectSettings;
        private DevExpress.XtraEditors.SimpleButton cmdTestProjectSettings;
        private DevExpress.XtraEditors.LabelControl lblDestinationFolder;
        private DevExpress.XtraEditors.TextEdit txtDestinationFolder;
        private DevExpress.XtraEditors.LabelControl lblProjectPK;
        private DevExpress.XtraEditors.TextEdit txtProjectPK;
        private DevExpress.XtraEditors.LabelControl lblDescription;
        private DevExpress.XtraEditors.TextEdit txtDescription;
        private DevExpress.XtraEditors.GroupControl grpDatabaseSettings;
        private DevExpress.XtraEditors.LabelControl lblConnectionString;
        private DevExpress.XtraEditors.TextEdit txtConnectionString;
        private DevExpress.XtraEditors.LabelControl lblDatabaseName;
        private DevExpress.XtraEditors.TextEdit txtDatabaseName;
        private DevExpress.XtraEditors.SimpleButton cmdTestDatabaseSettings;
        private DevExpress.XtraEditors.GroupControl grpClassSettings;
        private DevExpress.XtraEditors.TextEdit txtNamespace;
        private DevExpress.XtraEditors.LabelControl lblNamespace;
        private DevExpress.XtraBars.BarButtonItem iRun;
        private DevExpress.XtraEditors.LabelControl lblDatabaseTypeFK;
        private DevExpress.XtraEditors.LookUpEdit cboDatabaseTypeFK;
        private DevExpress.XtraEditors.GroupControl grpColumnSettings;
        private DevExpress.XtraEditors.TextEdit txtUppercaseWords;
        private DevExpress.XtraEditors.LabelControl lblUppercaseWords;
        private DevExpress.XtraEditors.TextEdit txtRemoveWordsIfLast;
        private DevExpress.XtraEditors.LabelControl lblRemoveWordsIfLast;
        private DevExpress.XtraEditors.TextEdit txtRemoveWordsIfFirst;
        private DevExpress.XtraEditors.LabelControl lblRemoveWordsIfFirst;
        private DevExpress.XtraEditors.TextEdit txtRemoveWordsAny;
        private DevExpress.XtraEditors.LabelControl lblRemoveWordsAny;
        private DevExpress.XtraEditors.TextEdit txtLowercaseWords;
        private DevExpress.XtraEditors.LabelControl lblLowercaseWords;
    }
}
