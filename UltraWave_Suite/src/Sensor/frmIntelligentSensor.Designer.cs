namespace UltraWave_Suite.Sensor
{
    partial class frmIntelligentSensor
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
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("SensorViews", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorGroupID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorGroupName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SoftID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HardID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorGroupUnit");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorGroupType");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIntelligentSensor));
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.txtHardID = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.label4 = new System.Windows.Forms.Label();
            this.txtUnit = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.label2 = new System.Windows.Forms.Label();
            this.optExtended = new System.Windows.Forms.RadioButton();
            this.optBasic = new System.Windows.Forms.RadioButton();
            this.ucSensorList = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label3 = new System.Windows.Forms.Label();
            this.txtSoftID = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtParaFour = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.label9 = new System.Windows.Forms.Label();
            this.txtParaThree = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.label7 = new System.Windows.Forms.Label();
            this.txtParaTwo = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.label6 = new System.Windows.Forms.Label();
            this.txtParaOne = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.txtSensorName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdSave = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtHardID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucSensorList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSoftID)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtParaFour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtParaThree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtParaTwo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtParaOne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSensorName)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.txtHardID);
            this.ultraGroupBox1.Controls.Add(this.label4);
            this.ultraGroupBox1.Controls.Add(this.txtUnit);
            this.ultraGroupBox1.Controls.Add(this.label2);
            this.ultraGroupBox1.Controls.Add(this.optExtended);
            this.ultraGroupBox1.Controls.Add(this.optBasic);
            this.ultraGroupBox1.Controls.Add(this.ucSensorList);
            this.ultraGroupBox1.Controls.Add(this.label3);
            this.ultraGroupBox1.Controls.Add(this.txtSoftID);
            this.ultraGroupBox1.Controls.Add(this.label5);
            this.ultraGroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(436, 116);
            this.ultraGroupBox1.TabIndex = 19;
            this.ultraGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // txtHardID
            // 
            appearance3.BackColor = System.Drawing.Color.White;
            this.txtHardID.Appearance = appearance3;
            this.txtHardID.BackColor = System.Drawing.Color.White;
            this.txtHardID.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtHardID.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.txtHardID.Location = new System.Drawing.Point(247, 59);
            this.txtHardID.MaxLength = 50;
            this.txtHardID.Name = "txtHardID";
            this.txtHardID.ReadOnly = true;
            this.txtHardID.Size = new System.Drawing.Size(65, 20);
            this.txtHardID.TabIndex = 11;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(187, 63);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(44, 13);
            this.label4.TabIndex = 70;
            this.label4.Text = "Hard ID";
            // 
            // txtUnit
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            this.txtUnit.Appearance = appearance1;
            this.txtUnit.BackColor = System.Drawing.Color.White;
            this.txtUnit.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtUnit.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.txtUnit.Location = new System.Drawing.Point(104, 59);
            this.txtUnit.MaxLength = 50;
            this.txtUnit.Name = "txtUnit";
            this.txtUnit.ReadOnly = true;
            this.txtUnit.Size = new System.Drawing.Size(65, 20);
            this.txtUnit.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(17, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 13);
            this.label2.TabIndex = 68;
            this.label2.Text = "Sensor Unit";
            // 
            // optExtended
            // 
            this.optExtended.AutoSize = true;
            this.optExtended.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.optExtended.Location = new System.Drawing.Point(219, 9);
            this.optExtended.Name = "optExtended";
            this.optExtended.Size = new System.Drawing.Size(106, 17);
            this.optExtended.TabIndex = 9;
            this.optExtended.TabStop = true;
            this.optExtended.Text = "Dynamic Sensors";
            this.optExtended.UseVisualStyleBackColor = true;
            this.optExtended.Visible = false;
            this.optExtended.CheckedChanged += new System.EventHandler(this.optExtended_CheckedChanged);
            // 
            // optBasic
            // 
            this.optBasic.AutoSize = true;
            this.optBasic.Checked = true;
            this.optBasic.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.optBasic.Location = new System.Drawing.Point(104, 9);
            this.optBasic.Name = "optBasic";
            this.optBasic.Size = new System.Drawing.Size(93, 17);
            this.optBasic.TabIndex = 8;
            this.optBasic.TabStop = true;
            this.optBasic.Text = "Static Sensors";
            this.optBasic.UseVisualStyleBackColor = true;
            // 
            // ucSensorList
            // 
            this.ucSensorList.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            appearance14.BackColor = System.Drawing.SystemColors.Window;
            appearance14.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ucSensorList.DisplayLayout.Appearance = appearance14;
            ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn7.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn7.Header.VisiblePosition = 1;
            ultraGridColumn7.Hidden = true;
            ultraGridColumn4.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn4.Header.Caption = "Soft ID";
            ultraGridColumn4.Header.VisiblePosition = 2;
            ultraGridColumn4.Width = 77;
            ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn2.Header.Caption = "Sensor Name";
            ultraGridColumn2.Header.VisiblePosition = 3;
            ultraGridColumn2.Width = 305;
            ultraGridColumn3.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn3.Header.VisiblePosition = 4;
            ultraGridColumn3.Hidden = true;
            ultraGridColumn5.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn5.Header.VisiblePosition = 5;
            ultraGridColumn5.Hidden = true;
            ultraGridColumn6.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn6.Header.VisiblePosition = 6;
            ultraGridColumn6.Hidden = true;
            ultraGridColumn8.Header.VisiblePosition = 7;
            ultraGridColumn8.Hidden = true;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn7,
            ultraGridColumn4,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn8});
            this.ucSensorList.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ucSensorList.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ucSensorList.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance11.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance11.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance11.BorderColor = System.Drawing.SystemColors.Window;
            this.ucSensorList.DisplayLayout.GroupByBox.Appearance = appearance11;
            appearance12.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ucSensorList.DisplayLayout.GroupByBox.BandLabelAppearance = appearance12;
            this.ucSensorList.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance13.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance13.BackColor2 = System.Drawing.SystemColors.Control;
            appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance13.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ucSensorList.DisplayLayout.GroupByBox.PromptAppearance = appearance13;
            this.ucSensorList.DisplayLayout.MaxColScrollRegions = 1;
            this.ucSensorList.DisplayLayout.MaxRowScrollRegions = 1;
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            appearance17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ucSensorList.DisplayLayout.Override.ActiveCellAppearance = appearance17;
            appearance18.BackColor = System.Drawing.SystemColors.Highlight;
            appearance18.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ucSensorList.DisplayLayout.Override.ActiveRowAppearance = appearance18;
            this.ucSensorList.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ucSensorList.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            this.ucSensorList.DisplayLayout.Override.CardAreaAppearance = appearance19;
            appearance2.BorderColor = System.Drawing.Color.Silver;
            appearance2.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ucSensorList.DisplayLayout.Override.CellAppearance = appearance2;
            this.ucSensorList.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ucSensorList.DisplayLayout.Override.CellPadding = 0;
            appearance20.BackColor = System.Drawing.SystemColors.Control;
            appearance20.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance20.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance20.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance20.BorderColor = System.Drawing.SystemColors.Window;
            this.ucSensorList.DisplayLayout.Override.GroupByRowAppearance = appearance20;
            appearance21.TextHAlignAsString = "Left";
            this.ucSensorList.DisplayLayout.Override.HeaderAppearance = appearance21;
            this.ucSensorList.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ucSensorList.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance22.BackColor = System.Drawing.SystemColors.Window;
            appearance22.BorderColor = System.Drawing.Color.Silver;
            this.ucSensorList.DisplayLayout.Override.RowAppearance = appearance22;
            this.ucSensorList.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance33.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ucSensorList.DisplayLayout.Override.TemplateAddRowAppearance = appearance33;
            this.ucSensorList.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ucSensorList.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ucSensorList.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ucSensorList.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.ucSensorList.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.ucSensorList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucSensorList.Location = new System.Drawing.Point(104, 32);
            this.ucSensorList.Name = "ucSensorList";
            this.ucSensorList.Size = new System.Drawing.Size(298, 21);
            this.ucSensorList.TabIndex = 1;
            this.ucSensorList.ValueChanged += new System.EventHandler(this.ucSensorList_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(17, 36);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 13);
            this.label3.TabIndex = 39;
            this.label3.Text = "Original Sensor";
            // 
            // txtSoftID
            // 
            appearance40.BackColor = System.Drawing.Color.White;
            this.txtSoftID.Appearance = appearance40;
            this.txtSoftID.BackColor = System.Drawing.Color.White;
            this.txtSoftID.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtSoftID.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.txtSoftID.Location = new System.Drawing.Point(104, 85);
            this.txtSoftID.MaxLength = 50;
            this.txtSoftID.Name = "txtSoftID";
            this.txtSoftID.ReadOnly = true;
            this.txtSoftID.Size = new System.Drawing.Size(65, 20);
            this.txtSoftID.TabIndex = 12;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(17, 88);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(74, 13);
            this.label5.TabIndex = 72;
            this.label5.Text = "Sensor SoftID";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.txtParaFour);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.txtParaThree);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txtParaTwo);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtParaOne);
            this.groupBox1.Controls.Add(this.txtSensorName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 116);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(436, 111);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label8.Location = new System.Drawing.Point(228, 75);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(66, 13);
            this.label8.TabIndex = 80;
            this.label8.Text = "Parameter 4";
            // 
            // txtParaFour
            // 
            appearance43.BackColor = System.Drawing.Color.White;
            this.txtParaFour.Appearance = appearance43;
            this.txtParaFour.BackColor = System.Drawing.Color.White;
            this.txtParaFour.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtParaFour.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.txtParaFour.Location = new System.Drawing.Point(315, 72);
            this.txtParaFour.MaskInput = "-nnn,nnn,nnn";
            this.txtParaFour.Name = "txtParaFour";
            this.txtParaFour.Nullable = true;
            this.txtParaFour.PromptChar = ' ';
            this.txtParaFour.Size = new System.Drawing.Size(87, 20);
            this.txtParaFour.TabIndex = 6;
            this.txtParaFour.Value = null;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label9.Location = new System.Drawing.Point(17, 75);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(66, 13);
            this.label9.TabIndex = 78;
            this.label9.Text = "Parameter 3";
            // 
            // txtParaThree
            // 
            appearance44.BackColor = System.Drawing.Color.White;
            this.txtParaThree.Appearance = appearance44;
            this.txtParaThree.BackColor = System.Drawing.Color.White;
            this.txtParaThree.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtParaThree.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.txtParaThree.Location = new System.Drawing.Point(104, 72);
            this.txtParaThree.MaskInput = "-nnn,nnn,nnn";
            this.txtParaThree.Name = "txtParaThree";
            this.txtParaThree.Nullable = true;
            this.txtParaThree.PromptChar = ' ';
            this.txtParaThree.Size = new System.Drawing.Size(87, 20);
            this.txtParaThree.TabIndex = 5;
            this.txtParaThree.Value = null;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label7.Location = new System.Drawing.Point(228, 49);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(66, 13);
            this.label7.TabIndex = 76;
            this.label7.Text = "Parameter 2";
            // 
            // txtParaTwo
            // 
            appearance45.BackColor = System.Drawing.Color.White;
            this.txtParaTwo.Appearance = appearance45;
            this.txtParaTwo.BackColor = System.Drawing.Color.White;
            this.txtParaTwo.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtParaTwo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.txtParaTwo.Location = new System.Drawing.Point(315, 46);
            this.txtParaTwo.MaskInput = "-nnn,nnn,nnn";
            this.txtParaTwo.Name = "txtParaTwo";
            this.txtParaTwo.Nullable = true;
            this.txtParaTwo.PromptChar = ' ';
            this.txtParaTwo.Size = new System.Drawing.Size(87, 20);
            this.txtParaTwo.TabIndex = 4;
            this.txtParaTwo.Value = null;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(17, 49);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(66, 13);
            this.label6.TabIndex = 74;
            this.label6.Text = "Parameter 1";
            // 
            // txtParaOne
            // 
            appearance46.BackColor = System.Drawing.Color.White;
            this.txtParaOne.Appearance = appearance46;
            this.txtParaOne.BackColor = System.Drawing.Color.White;
            this.txtParaOne.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtParaOne.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.txtParaOne.Location = new System.Drawing.Point(104, 46);
            this.txtParaOne.MaskInput = "-nnn,nnn,nnn";
            this.txtParaOne.Name = "txtParaOne";
            this.txtParaOne.Nullable = true;
            this.txtParaOne.PromptChar = ' ';
            this.txtParaOne.Size = new System.Drawing.Size(87, 20);
            this.txtParaOne.TabIndex = 3;
            this.txtParaOne.Value = null;
            // 
            // txtSensorName
            // 
            appearance47.BackColor = System.Drawing.Color.White;
            this.txtSensorName.Appearance = appearance47;
            this.txtSensorName.BackColor = System.Drawing.Color.White;
            this.txtSensorName.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtSensorName.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.txtSensorName.Location = new System.Drawing.Point(104, 20);
            this.txtSensorName.MaxLength = 50;
            this.txtSensorName.Name = "txtSensorName";
            this.txtSensorName.Size = new System.Drawing.Size(298, 20);
            this.txtSensorName.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(17, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 44;
            this.label1.Text = "Sensor Name";
            // 
            // cmdSave
            // 
            this.cmdSave.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.cmdSave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmdSave.Location = new System.Drawing.Point(321, 233);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(81, 27);
            this.cmdSave.TabIndex = 7;
            this.cmdSave.Text = "Save";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // frmIntelligentSensor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(436, 268);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ultraGroupBox1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmIntelligentSensor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Intelligent Sensor";
            this.Load += new System.EventHandler(this.frmIntelligentSensor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtHardID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucSensorList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSoftID)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtParaFour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtParaThree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtParaTwo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtParaOne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSensorName)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
