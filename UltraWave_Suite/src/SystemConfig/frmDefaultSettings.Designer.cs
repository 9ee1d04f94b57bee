namespace UltraWave_Suite.SystemConfig
{
    partial class frmDefaultSettings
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDefaultSettings));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("DatabaseList", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DatabaseID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DatabaseName");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Samples", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PointID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PointNumber");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PointLines");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Windows", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("WindowTypeID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("WindowTypeCode");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("WindowTypeName");
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTree.Override _override1 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.UltraWinTree.Override _override2 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab9 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.cmdBrowsePinIcon = new Infragistics.Win.Misc.UltraButton();
            this.cmdBrowseDBIcon = new Infragistics.Win.Misc.UltraButton();
            this.upicPinIcon = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.upicDBIcon = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.cmbDatabase = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraGroupBox6 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ulblNoPoints = new Infragistics.Win.Misc.UltraLabel();
            this.utbTdPoints = new Infragistics.Win.UltraWinEditors.UltraTrackBar();
            this.ultraGroupBox5 = new Infragistics.Win.Misc.UltraGroupBox();
            this.cmbNoOfSamples = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.cmbWinFunction = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTabPageControl9 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGroupBox9 = new Infragistics.Win.Misc.UltraGroupBox();
            this.cmbFreqUnits = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel18 = new Infragistics.Win.Misc.UltraLabel();
            this.cmbAccelerationUnits = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel14 = new Infragistics.Win.Misc.UltraLabel();
            this.cmbVelocityUnits = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
            this.cmbTempUnits = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.picBoxSensor = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.chkExt = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkBasic = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
            this.utExt = new Infragistics.Win.UltraWinTree.UltraTree();
            this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
            this.utBasic = new Infragistics.Win.UltraWinTree.UltraTree();
            this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ucApplyProxySettings = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ugProxySettings = new Infragistics.Win.Misc.UltraGroupBox();
            this.ugAuth = new Infragistics.Win.Misc.UltraGroupBox();
            this.txtDomain = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.txtPassword = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.txtUserName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPort = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ucEnableProxyAuth = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.txtAddress = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGroupBox7 = new Infragistics.Win.Misc.UltraGroupBox();
            this.rbRaised = new System.Windows.Forms.RadioButton();
            this.rbInsert = new System.Windows.Forms.RadioButton();
            this.rbSolid = new System.Windows.Forms.RadioButton();
            this.rbDashed = new System.Windows.Forms.RadioButton();
            this.rbDotted = new System.Windows.Forms.RadioButton();
            this.rbNone = new System.Windows.Forms.RadioButton();
            this.ultraLabel13 = new Infragistics.Win.Misc.UltraLabel();
            this.utabDefaults = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.cmdSave = new Infragistics.Win.Misc.UltraButton();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDatabase)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox6)).BeginInit();
            this.ultraGroupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utbTdPoints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox5)).BeginInit();
            this.ultraGroupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbNoOfSamples)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWinFunction)).BeginInit();
            this.ultraTabPageControl9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox9)).BeginInit();
            this.ultraGroupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFreqUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAccelerationUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbVelocityUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTempUnits)).BeginInit();
            this.ultraTabPageControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkExt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBasic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utExt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utBasic)).BeginInit();
            this.ultraTabPageControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucApplyProxySettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugProxySettings)).BeginInit();
            this.ugProxySettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugAuth)).BeginInit();
            this.ugAuth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDomain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucEnableProxyAuth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddress)).BeginInit();
            this.ultraTabPageControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox7)).BeginInit();
            this.ultraGroupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utabDefaults)).BeginInit();
            this.utabDefaults.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.ultraGroupBox1);
            resources.ApplyResources(this.ultraTabPageControl1, "ultraTabPageControl1");
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.cmdBrowsePinIcon);
            this.ultraGroupBox1.Controls.Add(this.cmdBrowseDBIcon);
            this.ultraGroupBox1.Controls.Add(this.upicPinIcon);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel4);
            this.ultraGroupBox1.Controls.Add(this.upicDBIcon);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel3);
            this.ultraGroupBox1.Controls.Add(this.cmbDatabase);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel6);
            resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            // 
            // cmdBrowsePinIcon
            // 
            this.cmdBrowsePinIcon.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)20;
            resources.ApplyResources(this.cmdBrowsePinIcon, "cmdBrowsePinIcon");
            this.cmdBrowsePinIcon.Name = "cmdBrowsePinIcon";
            this.cmdBrowsePinIcon.Click += new System.EventHandler(this.cmdBrowsePinIcon_Click);
            // 
            // cmdBrowseDBIcon
            // 
            this.cmdBrowseDBIcon.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)20;
            resources.ApplyResources(this.cmdBrowseDBIcon, "cmdBrowseDBIcon");
            this.cmdBrowseDBIcon.Name = "cmdBrowseDBIcon";
            this.cmdBrowseDBIcon.Click += new System.EventHandler(this.cmdBrowseDBIcon_Click);
            // 
            // upicPinIcon
            // 
            this.upicPinIcon.BorderShadowColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.upicPinIcon, "upicPinIcon");
            this.upicPinIcon.Name = "upicPinIcon";
            // 
            // ultraLabel4
            // 
            resources.ApplyResources(this.ultraLabel4, "ultraLabel4");
            this.ultraLabel4.Name = "ultraLabel4";
            // 
            // upicDBIcon
            // 
            this.upicDBIcon.BorderShadowColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.upicDBIcon, "upicDBIcon");
            this.upicDBIcon.Name = "upicDBIcon";
            // 
            // ultraLabel3
            // 
            resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
            this.ultraLabel3.Name = "ultraLabel3";
            // 
            // cmbDatabase
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.cmbDatabase.DisplayLayout.Appearance = appearance1;
            this.cmbDatabase.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridBand1.ColHeadersVisible = false;
            ultraGridColumn9.AutoCompleteMode = (Infragistics.Win.AutoCompleteMode)1;
            ultraGridColumn9.Header.VisiblePosition = 0;
            ultraGridColumn9.Hidden = true;
            ultraGridColumn10.AutoCompleteMode = (Infragistics.Win.AutoCompleteMode)1;
            ultraGridColumn10.Header.VisiblePosition = 1;
            ultraGridColumn10.Width = 193;
            resources.ApplyResources(ultraGridColumn10.Header, "ultraGridColumn10.Header");
            ultraGridColumn10.ForceApplyResources = "Header";
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn9,
            ultraGridColumn10});
            this.cmbDatabase.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.cmbDatabase.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.cmbDatabase.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.cmbDatabase.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.cmbDatabase.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.cmbDatabase.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.cmbDatabase.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.cmbDatabase.DisplayLayout.MaxColScrollRegions = 1;
            this.cmbDatabase.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbDatabase.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.cmbDatabase.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.cmbDatabase.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.cmbDatabase.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.cmbDatabase.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.cmbDatabase.DisplayLayout.Override.CellAppearance = appearance8;
            this.cmbDatabase.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.cmbDatabase.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.cmbDatabase.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            resources.ApplyResources(appearance10, "appearance10");
            this.cmbDatabase.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.cmbDatabase.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.cmbDatabase.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.cmbDatabase.DisplayLayout.Override.RowAppearance = appearance11;
            this.cmbDatabase.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.cmbDatabase.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.cmbDatabase.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.cmbDatabase.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.cmbDatabase.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.cmbDatabase.DisplayMember = "DatabaseName";
            this.cmbDatabase.DisplayStyle = (Infragistics.Win.EmbeddableElementDisplayStyle)5;
            this.cmbDatabase.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            resources.ApplyResources(this.cmbDatabase, "cmbDatabase");
            this.cmbDatabase.Name = "cmbDatabase";
            this.cmbDatabase.ValueMember = "DatabaseID";
            // 
            // ultraLabel6
            // 
            resources.ApplyResources(this.ultraLabel6, "ultraLabel6");
            this.ultraLabel6.Name = "ultraLabel6";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.ultraGroupBox2);
            resources.ApplyResources(this.ultraTabPageControl2, "ultraTabPageControl2");
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            // 
            // ultraGroupBox2
            // 
            this.ultraGroupBox2.Controls.Add(this.ultraGroupBox6);
            this.ultraGroupBox2.Controls.Add(this.ultraGroupBox5);
            resources.ApplyResources(this.ultraGroupBox2, "ultraGroupBox2");
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            // 
            // ultraGroupBox6
            // 
            this.ultraGroupBox6.Controls.Add(this.ulblNoPoints);
            this.ultraGroupBox6.Controls.Add(this.utbTdPoints);
            resources.ApplyResources(this.ultraGroupBox6, "ultraGroupBox6");
            this.ultraGroupBox6.Name = "ultraGroupBox6";
            // 
            // ulblNoPoints
            // 
            resources.ApplyResources(this.ulblNoPoints, "ulblNoPoints");
            this.ulblNoPoints.Name = "ulblNoPoints";
            // 
            // utbTdPoints
            // 
            this.utbTdPoints.LargeChange = 50;
            resources.ApplyResources(this.utbTdPoints, "utbTdPoints");
            this.utbTdPoints.MaxValue = 20000;
            this.utbTdPoints.MidpointSettings.Value = 15000;
            this.utbTdPoints.MinValue = 10000;
            this.utbTdPoints.Name = "utbTdPoints";
            this.utbTdPoints.Value = 10000;
            this.utbTdPoints.ValueObject = 10000;
            this.utbTdPoints.ViewStyle = (Infragistics.Win.UltraWinEditors.TrackBarViewStyle)2;
            this.utbTdPoints.ValueChanged += new System.EventHandler(this.utbTdPoints_ValueChanged);
            // 
            // ultraGroupBox5
            // 
            this.ultraGroupBox5.Controls.Add(this.cmbNoOfSamples);
            this.ultraGroupBox5.Controls.Add(this.cmbWinFunction);
            this.ultraGroupBox5.Controls.Add(this.ultraLabel1);
            this.ultraGroupBox5.Controls.Add(this.ultraLabel2);
            resources.ApplyResources(this.ultraGroupBox5, "ultraGroupBox5");
            this.ultraGroupBox5.Name = "ultraGroupBox5";
            // 
            // cmbNoOfSamples
            // 
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            appearance13.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.cmbNoOfSamples.DisplayLayout.Appearance = appearance13;
            this.cmbNoOfSamples.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridBand2.ColHeadersVisible = false;
            ultraGridColumn1.AutoCompleteMode = (Infragistics.Win.AutoCompleteMode)1;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn2.AutoCompleteMode = (Infragistics.Win.AutoCompleteMode)1;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Hidden = true;
            ultraGridColumn3.AutoCompleteMode = (Infragistics.Win.AutoCompleteMode)1;
            ultraGridColumn3.Header.Caption = resources.GetString("resource.Caption");
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.Width = 161;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3});
            this.cmbNoOfSamples.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.cmbNoOfSamples.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.cmbNoOfSamples.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance14.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance14.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance14.BorderColor = System.Drawing.SystemColors.Window;
            this.cmbNoOfSamples.DisplayLayout.GroupByBox.Appearance = appearance14;
            appearance15.ForeColor = System.Drawing.SystemColors.GrayText;
            this.cmbNoOfSamples.DisplayLayout.GroupByBox.BandLabelAppearance = appearance15;
            this.cmbNoOfSamples.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance16.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance16.BackColor2 = System.Drawing.SystemColors.Control;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance16.ForeColor = System.Drawing.SystemColors.GrayText;
            this.cmbNoOfSamples.DisplayLayout.GroupByBox.PromptAppearance = appearance16;
            this.cmbNoOfSamples.DisplayLayout.MaxColScrollRegions = 1;
            this.cmbNoOfSamples.DisplayLayout.MaxRowScrollRegions = 1;
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            appearance17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbNoOfSamples.DisplayLayout.Override.ActiveCellAppearance = appearance17;
            appearance18.BackColor = System.Drawing.SystemColors.Highlight;
            appearance18.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.cmbNoOfSamples.DisplayLayout.Override.ActiveRowAppearance = appearance18;
            this.cmbNoOfSamples.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.cmbNoOfSamples.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            this.cmbNoOfSamples.DisplayLayout.Override.CardAreaAppearance = appearance19;
            appearance20.BorderColor = System.Drawing.Color.Silver;
            appearance20.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.cmbNoOfSamples.DisplayLayout.Override.CellAppearance = appearance20;
            this.cmbNoOfSamples.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.cmbNoOfSamples.DisplayLayout.Override.CellPadding = 0;
            appearance21.BackColor = System.Drawing.SystemColors.Control;
            appearance21.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance21.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance21.BorderColor = System.Drawing.SystemColors.Window;
            this.cmbNoOfSamples.DisplayLayout.Override.GroupByRowAppearance = appearance21;
            resources.ApplyResources(appearance22, "appearance22");
            this.cmbNoOfSamples.DisplayLayout.Override.HeaderAppearance = appearance22;
            this.cmbNoOfSamples.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.cmbNoOfSamples.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance23.BackColor = System.Drawing.SystemColors.Window;
            appearance23.BorderColor = System.Drawing.Color.Silver;
            this.cmbNoOfSamples.DisplayLayout.Override.RowAppearance = appearance23;
            this.cmbNoOfSamples.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance24.BackColor = System.Drawing.SystemColors.ControlLight;
            this.cmbNoOfSamples.DisplayLayout.Override.TemplateAddRowAppearance = appearance24;
            this.cmbNoOfSamples.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.cmbNoOfSamples.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.cmbNoOfSamples.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.cmbNoOfSamples.DisplayMember = "PointLines";
            this.cmbNoOfSamples.DisplayStyle = (Infragistics.Win.EmbeddableElementDisplayStyle)5;
            this.cmbNoOfSamples.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            resources.ApplyResources(this.cmbNoOfSamples, "cmbNoOfSamples");
            this.cmbNoOfSamples.Name = "cmbNoOfSamples";
            this.cmbNoOfSamples.ValueMember = "PointNumber";
            // 
            // cmbWinFunction
            // 
            appearance25.BackColor = System.Drawing.SystemColors.Window;
            appearance25.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.cmbWinFunction.DisplayLayout.Appearance = appearance25;
            this.cmbWinFunction.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridBand3.ColHeadersVisible = false;
            ultraGridColumn4.AutoCompleteMode = (Infragistics.Win.AutoCompleteMode)1;
            ultraGridColumn4.Header.VisiblePosition = 0;
            ultraGridColumn4.Hidden = true;
            ultraGridColumn5.AutoCompleteMode = (Infragistics.Win.AutoCompleteMode)1;
            ultraGridColumn5.Header.VisiblePosition = 1;
            ultraGridColumn5.Hidden = true;
            ultraGridColumn6.AutoCompleteMode = (Infragistics.Win.AutoCompleteMode)1;
            ultraGridColumn6.Header.Caption = resources.GetString("resource.Caption1");
            ultraGridColumn6.Header.VisiblePosition = 2;
            ultraGridColumn6.Width = 161;
            ultraGridBand3.Columns.AddRange(new object[] {
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6});
            this.cmbWinFunction.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
            this.cmbWinFunction.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.cmbWinFunction.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance26.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance26.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance26.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance26.BorderColor = System.Drawing.SystemColors.Window;
            this.cmbWinFunction.DisplayLayout.GroupByBox.Appearance = appearance26;
            appearance27.ForeColor = System.Drawing.SystemColors.GrayText;
            this.cmbWinFunction.DisplayLayout.GroupByBox.BandLabelAppearance = appearance27;
            this.cmbWinFunction.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance28.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance28.BackColor2 = System.Drawing.SystemColors.Control;
            appearance28.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance28.ForeColor = System.Drawing.SystemColors.GrayText;
            this.cmbWinFunction.DisplayLayout.GroupByBox.PromptAppearance = appearance28;
            this.cmbWinFunction.DisplayLayout.MaxColScrollRegions = 1;
            this.cmbWinFunction.DisplayLayout.MaxRowScrollRegions = 1;
            appearance29.BackColor = System.Drawing.SystemColors.Window;
            appearance29.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbWinFunction.DisplayLayout.Override.ActiveCellAppearance = appearance29;
            appearance30.BackColor = System.Drawing.SystemColors.Highlight;
            appearance30.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.cmbWinFunction.DisplayLayout.Override.ActiveRowAppearance = appearance30;
            this.cmbWinFunction.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.cmbWinFunction.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance31.BackColor = System.Drawing.SystemColors.Window;
            this.cmbWinFunction.DisplayLayout.Override.CardAreaAppearance = appearance31;
            appearance32.BorderColor = System.Drawing.Color.Silver;
            appearance32.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.cmbWinFunction.DisplayLayout.Override.CellAppearance = appearance32;
            this.cmbWinFunction.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.cmbWinFunction.DisplayLayout.Override.CellPadding = 0;
            appearance33.BackColor = System.Drawing.SystemColors.Control;
            appearance33.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance33.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance33.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance33.BorderColor = System.Drawing.SystemColors.Window;
            this.cmbWinFunction.DisplayLayout.Override.GroupByRowAppearance = appearance33;
            resources.ApplyResources(appearance34, "appearance34");
            this.cmbWinFunction.DisplayLayout.Override.HeaderAppearance = appearance34;
            this.cmbWinFunction.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.cmbWinFunction.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance35.BackColor = System.Drawing.SystemColors.Window;
            appearance35.BorderColor = System.Drawing.Color.Silver;
            this.cmbWinFunction.DisplayLayout.Override.RowAppearance = appearance35;
            this.cmbWinFunction.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance36.BackColor = System.Drawing.SystemColors.ControlLight;
            this.cmbWinFunction.DisplayLayout.Override.TemplateAddRowAppearance = appearance36;
            this.cmbWinFunction.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.cmbWinFunction.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.cmbWinFunction.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.cmbWinFunction.DisplayMember = "WindowTypeName";
            this.cmbWinFunction.DisplayStyle = (Infragistics.Win.EmbeddableElementDisplayStyle)5;
            this.cmbWinFunction.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            resources.ApplyResources(this.cmbWinFunction, "cmbWinFunction");
            this.cmbWinFunction.Name = "cmbWinFunction";
            this.cmbWinFunction.ValueMember = "WindowTypeCode";
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // ultraTabPageControl9
            // 
            this.ultraTabPageControl9.Controls.Add(this.ultraGroupBox9);
            resources.ApplyResources(this.ultraTabPageControl9, "ultraTabPageControl9");
            this.ultraTabPageControl9.Name = "ultraTabPageControl9";
            // 
            // ultraGroupBox9
            // 
            this.ultraGroupBox9.Controls.Add(this.cmbFreqUnits);
            this.ultraGroupBox9.Controls.Add(this.ultraLabel18);
            this.ultraGroupBox9.Controls.Add(this.cmbAccelerationUnits);
            this.ultraGroupBox9.Controls.Add(this.ultraLabel14);
            this.ultraGroupBox9.Controls.Add(this.cmbVelocityUnits);
            this.ultraGroupBox9.Controls.Add(this.ultraLabel12);
            this.ultraGroupBox9.Controls.Add(this.cmbTempUnits);
            this.ultraGroupBox9.Controls.Add(this.ultraLabel8);
            resources.ApplyResources(this.ultraGroupBox9, "ultraGroupBox9");
            this.ultraGroupBox9.Name = "ultraGroupBox9";
            // 
            // cmbFreqUnits
            // 
            this.cmbFreqUnits.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.cmbFreqUnits, "cmbFreqUnits");
            this.cmbFreqUnits.Name = "cmbFreqUnits";
            // 
            // ultraLabel18
            // 
            resources.ApplyResources(this.ultraLabel18, "ultraLabel18");
            this.ultraLabel18.Name = "ultraLabel18";
            // 
            // cmbAccelerationUnits
            // 
            this.cmbAccelerationUnits.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.cmbAccelerationUnits, "cmbAccelerationUnits");
            this.cmbAccelerationUnits.Name = "cmbAccelerationUnits";
            // 
            // ultraLabel14
            // 
            resources.ApplyResources(this.ultraLabel14, "ultraLabel14");
            this.ultraLabel14.Name = "ultraLabel14";
            // 
            // cmbVelocityUnits
            // 
            this.cmbVelocityUnits.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.cmbVelocityUnits, "cmbVelocityUnits");
            this.cmbVelocityUnits.Name = "cmbVelocityUnits";
            // 
            // ultraLabel12
            // 
            resources.ApplyResources(this.ultraLabel12, "ultraLabel12");
            this.ultraLabel12.Name = "ultraLabel12";
            // 
            // cmbTempUnits
            // 
            this.cmbTempUnits.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.cmbTempUnits, "cmbTempUnits");
            this.cmbTempUnits.Name = "cmbTempUnits";
            // 
            // ultraLabel8
            // 
            resources.ApplyResources(this.ultraLabel8, "ultraLabel8");
            this.ultraLabel8.Name = "ultraLabel8";
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Controls.Add(this.picBoxSensor);
            this.ultraTabPageControl5.Controls.Add(this.chkExt);
            this.ultraTabPageControl5.Controls.Add(this.chkBasic);
            this.ultraTabPageControl5.Controls.Add(this.ultraLabel11);
            this.ultraTabPageControl5.Controls.Add(this.utExt);
            this.ultraTabPageControl5.Controls.Add(this.ultraLabel10);
            this.ultraTabPageControl5.Controls.Add(this.utBasic);
            resources.ApplyResources(this.ultraTabPageControl5, "ultraTabPageControl5");
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            // 
            // picBoxSensor
            // 
            this.picBoxSensor.BackColor = System.Drawing.Color.Transparent;
            this.picBoxSensor.BorderShadowColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.picBoxSensor, "picBoxSensor");
            this.picBoxSensor.Name = "picBoxSensor";
            // 
            // chkExt
            // 
            this.chkExt.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)20;
            resources.ApplyResources(this.chkExt, "chkExt");
            this.chkExt.Name = "chkExt";
            this.chkExt.Style = (Infragistics.Win.EditCheckStyle)1;
            this.chkExt.CheckedChanged += new System.EventHandler(this.chkExt_CheckedChanged);
            // 
            // chkBasic
            // 
            this.chkBasic.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)20;
            resources.ApplyResources(this.chkBasic, "chkBasic");
            this.chkBasic.Name = "chkBasic";
            this.chkBasic.Style = (Infragistics.Win.EditCheckStyle)1;
            this.chkBasic.CheckedChanged += new System.EventHandler(this.chkBasic_CheckedChanged);
            // 
            // ultraLabel11
            // 
            resources.ApplyResources(this.ultraLabel11, "ultraLabel11");
            this.ultraLabel11.Name = "ultraLabel11";
            // 
            // utExt
            // 
            this.utExt.AllowDrop = true;
            this.utExt.BorderStyle = (Infragistics.Win.UIElementBorderStyle)15;
            this.utExt.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.WindowsVista;
            this.utExt.DrawsFocusRect = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(this.utExt, "utExt");
            this.utExt.Name = "utExt";
            _override1.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;
            _override1.ReserveImageSpace = Infragistics.Win.DefaultableBoolean.False;
            _override1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Extended;
            this.utExt.Override = _override1;
            this.utExt.Tag = "Ext";
            this.utExt.SelectionDragStart += new System.EventHandler(this.utExt_SelectionDragStart);
            this.utExt.DragDrop += new System.Windows.Forms.DragEventHandler(this.utExt_DragDrop);
            this.utExt.DragOver += new System.Windows.Forms.DragEventHandler(this.utExt_DragOver);
            // 
            // ultraLabel10
            // 
            resources.ApplyResources(this.ultraLabel10, "ultraLabel10");
            this.ultraLabel10.Name = "ultraLabel10";
            // 
            // utBasic
            // 
            this.utBasic.AllowDrop = true;
            this.utBasic.BorderStyle = (Infragistics.Win.UIElementBorderStyle)15;
            this.utBasic.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.WindowsVista;
            this.utBasic.DrawsFocusRect = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(this.utBasic, "utBasic");
            this.utBasic.Name = "utBasic";
            _override2.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;
            _override2.ReserveImageSpace = Infragistics.Win.DefaultableBoolean.False;
            _override2.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Extended;
            this.utBasic.Override = _override2;
            this.utBasic.Tag = "Basic";
            this.utBasic.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.utBasic_AfterSelect);
            this.utBasic.SelectionDragStart += new System.EventHandler(this.utBasic_SelectionDragStart);
            this.utBasic.DragDrop += new System.Windows.Forms.DragEventHandler(this.utBasic_DragDrop);
            this.utBasic.DragOver += new System.Windows.Forms.DragEventHandler(this.utBasic_DragOver);
            this.utBasic.Leave += new System.EventHandler(this.utBasic_Leave);
            // 
            // ultraTabPageControl6
            // 
            this.ultraTabPageControl6.Controls.Add(this.ucApplyProxySettings);
            this.ultraTabPageControl6.Controls.Add(this.ugProxySettings);
            resources.ApplyResources(this.ultraTabPageControl6, "ultraTabPageControl6");
            this.ultraTabPageControl6.Name = "ultraTabPageControl6";
            // 
            // ucApplyProxySettings
            // 
            this.ucApplyProxySettings.Checked = true;
            this.ucApplyProxySettings.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.ucApplyProxySettings, "ucApplyProxySettings");
            this.ucApplyProxySettings.Name = "ucApplyProxySettings";
            this.ucApplyProxySettings.CheckedChanged += new System.EventHandler(this.ucApplyProxySettings_CheckedChanged);
            // 
            // ugProxySettings
            // 
            this.ugProxySettings.Controls.Add(this.ugAuth);
            this.ugProxySettings.Controls.Add(this.txtPort);
            this.ugProxySettings.Controls.Add(this.ucEnableProxyAuth);
            this.ugProxySettings.Controls.Add(this.txtAddress);
            this.ugProxySettings.Controls.Add(this.label1);
            this.ugProxySettings.Controls.Add(this.label3);
            resources.ApplyResources(this.ugProxySettings, "ugProxySettings");
            this.ugProxySettings.Name = "ugProxySettings";
            // 
            // ugAuth
            // 
            this.ugAuth.Controls.Add(this.txtDomain);
            this.ugAuth.Controls.Add(this.txtPassword);
            this.ugAuth.Controls.Add(this.txtUserName);
            this.ugAuth.Controls.Add(this.label5);
            this.ugAuth.Controls.Add(this.label4);
            this.ugAuth.Controls.Add(this.label2);
            resources.ApplyResources(this.ugAuth, "ugAuth");
            this.ugAuth.Name = "ugAuth";
            // 
            // txtDomain
            // 
            appearance37.BackColor = System.Drawing.Color.White;
            this.txtDomain.Appearance = appearance37;
            this.txtDomain.BackColor = System.Drawing.Color.White;
            this.txtDomain.BorderStyle = (Infragistics.Win.UIElementBorderStyle)15;
            this.txtDomain.DisplayStyle = (Infragistics.Win.EmbeddableElementDisplayStyle)7;
            resources.ApplyResources(this.txtDomain, "txtDomain");
            this.txtDomain.MaxLength = 50;
            this.txtDomain.Name = "txtDomain";
            // 
            // txtPassword
            // 
            appearance38.BackColor = System.Drawing.Color.White;
            this.txtPassword.Appearance = appearance38;
            this.txtPassword.BackColor = System.Drawing.Color.White;
            this.txtPassword.BorderStyle = (Infragistics.Win.UIElementBorderStyle)15;
            this.txtPassword.DisplayStyle = (Infragistics.Win.EmbeddableElementDisplayStyle)7;
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.MaxLength = 50;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            // 
            // txtUserName
            // 
            appearance39.BackColor = System.Drawing.Color.White;
            this.txtUserName.Appearance = appearance39;
            this.txtUserName.BackColor = System.Drawing.Color.White;
            this.txtUserName.BorderStyle = (Infragistics.Win.UIElementBorderStyle)15;
            this.txtUserName.DisplayStyle = (Infragistics.Win.EmbeddableElementDisplayStyle)7;
            resources.ApplyResources(this.txtUserName, "txtUserName");
            this.txtUserName.MaxLength = 50;
            this.txtUserName.Name = "txtUserName";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtPort
            // 
            this.txtPort.BorderStyle = (Infragistics.Win.UIElementBorderStyle)15;
            this.txtPort.DisplayStyle = (Infragistics.Win.EmbeddableElementDisplayStyle)7;
            resources.ApplyResources(this.txtPort, "txtPort");
            this.txtPort.MinValue = 0;
            this.txtPort.Name = "txtPort";
            this.txtPort.Nullable = true;
            this.txtPort.PromptChar = ' ';
            this.txtPort.Value = null;
            // 
            // ucEnableProxyAuth
            // 
            this.ucEnableProxyAuth.Checked = true;
            this.ucEnableProxyAuth.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.ucEnableProxyAuth, "ucEnableProxyAuth");
            this.ucEnableProxyAuth.Name = "ucEnableProxyAuth";
            this.ucEnableProxyAuth.CheckedChanged += new System.EventHandler(this.ucEnableProxyAuth_CheckedChanged);
            // 
            // txtAddress
            // 
            appearance40.BackColor = System.Drawing.Color.White;
            this.txtAddress.Appearance = appearance40;
            this.txtAddress.BackColor = System.Drawing.Color.White;
            this.txtAddress.BorderStyle = (Infragistics.Win.UIElementBorderStyle)15;
            this.txtAddress.DisplayStyle = (Infragistics.Win.EmbeddableElementDisplayStyle)7;
            resources.ApplyResources(this.txtAddress, "txtAddress");
            this.txtAddress.MaxLength = 50;
            this.txtAddress.Name = "txtAddress";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // ultraTabPageControl7
            // 
            this.ultraTabPageControl7.Controls.Add(this.ultraGroupBox7);
            resources.ApplyResources(this.ultraTabPageControl7, "ultraTabPageControl7");
            this.ultraTabPageControl7.Name = "ultraTabPageControl7";
            // 
            // ultraGroupBox7
            // 
            this.ultraGroupBox7.Controls.Add(this.rbRaised);
            this.ultraGroupBox7.Controls.Add(this.rbInsert);
            this.ultraGroupBox7.Controls.Add(this.rbSolid);
            this.ultraGroupBox7.Controls.Add(this.rbDashed);
            this.ultraGroupBox7.Controls.Add(this.rbDotted);
            this.ultraGroupBox7.Controls.Add(this.rbNone);
            this.ultraGroupBox7.Controls.Add(this.ultraLabel13);
            resources.ApplyResources(this.ultraGroupBox7, "ultraGroupBox7");
            this.ultraGroupBox7.Name = "ultraGroupBox7";
            // 
            // rbRaised
            // 
            resources.ApplyResources(this.rbRaised, "rbRaised");
            this.rbRaised.Name = "rbRaised";
            this.rbRaised.TabStop = true;
            this.rbRaised.UseVisualStyleBackColor = true;
            // 
            // rbInsert
            // 
            resources.ApplyResources(this.rbInsert, "rbInsert");
            this.rbInsert.Name = "rbInsert";
            this.rbInsert.TabStop = true;
            this.rbInsert.UseVisualStyleBackColor = true;
            // 
            // rbSolid
            // 
            resources.ApplyResources(this.rbSolid, "rbSolid");
            this.rbSolid.Name = "rbSolid";
            this.rbSolid.TabStop = true;
            this.rbSolid.UseVisualStyleBackColor = true;
            // 
            // rbDashed
            // 
            resources.ApplyResources(this.rbDashed, "rbDashed");
            this.rbDashed.Name = "rbDashed";
            this.rbDashed.TabStop = true;
            this.rbDashed.UseVisualStyleBackColor = true;
            // 
            // rbDotted
            // 
            resources.ApplyResources(this.rbDotted, "rbDotted");
            this.rbDotted.Name = "rbDotted";
            this.rbDotted.TabStop = true;
            this.rbDotted.UseVisualStyleBackColor = true;
            // 
            // rbNone
            // 
            resources.ApplyResources(this.rbNone, "rbNone");
            this.rbNone.Name = "rbNone";
            this.rbNone.TabStop = true;
            this.rbNone.UseVisualStyleBackColor = true;
            // 
            // ultraLabel13
            // 
            resources.ApplyResources(this.ultraLabel13, "ultraLabel13");
            this.ultraLabel13.Name = "ultraLabel13";
            // 
            // utabDefaults
            // 
            this.utabDefaults.Controls.Add(this.ultraTabSharedControlsPage1);
            this.utabDefaults.Controls.Add(this.ultraTabPageControl1);
            this.utabDefaults.Controls.Add(this.ultraTabPageControl2);
            this.utabDefaults.Controls.Add(this.ultraTabPageControl5);
            this.utabDefaults.Controls.Add(this.ultraTabPageControl6);
            this.utabDefaults.Controls.Add(this.ultraTabPageControl7);
            this.utabDefaults.Controls.Add(this.ultraTabPageControl9);
            resources.ApplyResources(this.utabDefaults, "utabDefaults");
            this.utabDefaults.Name = "utabDefaults";
            this.utabDefaults.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.utabDefaults.Style = (Infragistics.Win.UltraWinTabControl.UltraTabControlStyle)12;
            this.utabDefaults.TabLayoutStyle = (Infragistics.Win.UltraWinTabs.TabLayoutStyle)6;
            ultraTab1.Key = "tpGeneral";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab1.ForceApplyResources = "";
            ultraTab2.Key = "tpFFT";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            resources.ApplyResources(ultraTab2, "ultraTab2");
            ultraTab2.ForceApplyResources = "";
            ultraTab9.Key = "kUnits";
            ultraTab9.TabPage = this.ultraTabPageControl9;
            resources.ApplyResources(ultraTab9, "ultraTab9");
            ultraTab9.ForceApplyResources = "";
            ultraTab5.Key = "kSensors";
            ultraTab5.TabPage = this.ultraTabPageControl5;
            resources.ApplyResources(ultraTab5, "ultraTab5");
            ultraTab5.ForceApplyResources = "";
            ultraTab6.Key = "kConnection";
            ultraTab6.TabPage = this.ultraTabPageControl6;
            resources.ApplyResources(ultraTab6, "ultraTab6");
            ultraTab6.ForceApplyResources = "";
            ultraTab7.Key = "kTreeView";
            ultraTab7.TabPage = this.ultraTabPageControl7;
            resources.ApplyResources(ultraTab7, "ultraTab7");
            ultraTab7.ForceApplyResources = "";
            this.utabDefaults.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab9,
            ultraTab5,
            ultraTab6,
            ultraTab7});
            this.utabDefaults.ViewStyle = (Infragistics.Win.UltraWinTabControl.ViewStyle)2;
            // 
            // ultraTabSharedControlsPage1
            // 
            resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // cmdSave
            // 
            this.cmdSave.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)20;
            resources.ApplyResources(this.cmdSave, "cmdSave");
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // frmDefaultSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.utabDefaults);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDefaultSettings";
            this.Load += new System.EventHandler(this.frmDefaultSettings_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDefaultSettings_KeyDown);
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDatabase)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox6)).EndInit();
            this.ultraGroupBox6.ResumeLayout(false);
            this.ultraGroupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utbTdPoints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox5)).EndInit();
            this.ultraGroupBox5.ResumeLayout(false);
            this.ultraGroupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbNoOfSamples)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWinFunction)).EndInit();
            this.ultraTabPageControl9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox9)).EndInit();
            this.ultraGroupBox9.ResumeLayout(false);
            this.ultraGroupBox9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFreqUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAccelerationUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbVelocityUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTempUnits)).EndInit();
            this.ultraTabPageControl5.ResumeLayout(false);
            this.ultraTabPageControl5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkExt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBasic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utExt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utBasic)).EndInit();
            this.ultraTabPageControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ucApplyProxySettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugProxySettings)).EndInit();
            this.ugProxySettings.ResumeLayout(false);
            this.ugProxySettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugAuth)).EndInit();
            this.ugAuth.ResumeLayout(false);
            this.ugAuth.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDomain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucEnableProxyAuth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddress)).EndInit();
            this.ultraTabPageControl7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox7)).EndInit();
            this.ultraGroupBox7.ResumeLayout(false);
            this.ultraGroupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utabDefaults)).EndInit();
            this.utabDefaults.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.UltraWinTabControl.UltraTabControl utabDefaults;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbDatabase;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbWinFunction;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbNoOfSamples;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.UltraWinEditors.UltraPictureBox upicPinIcon;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.UltraWinEditors.UltraPictureBox upicDBIcon;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraButton cmdSave;
        private Infragistics.Win.Misc.UltraButton cmdBrowseDBIcon;
        private Infragistics.Win.Misc.UltraButton cmdBrowsePinIcon;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
        internal Infragistics.Win.UltraWinTree.UltraTree utBasic;
        private Infragistics.Win.Misc.UltraLabel ultraLabel11;
        internal Infragistics.Win.UltraWinTree.UltraTree utExt;
        private Infragistics.Win.Misc.UltraLabel ultraLabel10;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkExt;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkBasic;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox5;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox6;
        private Infragistics.Win.UltraWinEditors.UltraTrackBar utbTdPoints;
        private Infragistics.Win.Misc.UltraLabel ulblNoPoints;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
        private Infragistics.Win.Misc.UltraGroupBox ugProxySettings;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtAddress;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucEnableProxyAuth;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtPort;
        private Infragistics.Win.Misc.UltraGroupBox ugAuth;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtDomain;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPassword;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtUserName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucApplyProxySettings;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl7;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox7;
        private Infragistics.Win.Misc.UltraLabel ultraLabel13;
        private System.Windows.Forms.RadioButton rbRaised;
        private System.Windows.Forms.RadioButton rbInsert;
        private System.Windows.Forms.RadioButton rbSolid;
        private System.Windows.Forms.RadioButton rbDashed;
        private System.Windows.Forms.RadioButton rbDotted;
        private System.Windows.Forms.RadioButton rbNone;
        private Infragistics.Win.UltraWinEditors.UltraPictureBox picBoxSensor;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl9;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox9;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbTempUnits;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbAccelerationUnits;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbVelocityUnits;
        private Infragistics.Win.Misc.UltraLabel ultraLabel18;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbFreqUnits;
        private Infragistics.Win.Misc.UltraLabel ultraLabel14;
        private Infragistics.Win.Misc.UltraLabel ultraLabel12;
        private Infragistics.Win.Misc.UltraLabel ultraLabel8;
    }
}
