namespace UltraWave_Suite.SystemConfig
{
    partial class frmGraphDefaultSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGraphDefaultSettings));
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
            this.tabGraphOptions = new System.Windows.Forms.TabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpMesTo = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.dtpMesFrom = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.txtMostResNumber = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ulBackColor = new Infragistics.Win.Misc.UltraLabel();
            this.optDateRange = new System.Windows.Forms.RadioButton();
            this.ucpBackColor = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.optAllMes = new System.Windows.Forms.RadioButton();
            this.optMostRecent = new System.Windows.Forms.RadioButton();
            this.label24 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.tabMain = new System.Windows.Forms.TabPage();
            this.panelMainUserControl = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.uceSensorGroup = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel54 = new Infragistics.Win.Misc.UltraLabel();
            this.tabOverlay = new System.Windows.Forms.TabPage();
            this.panelOverlayUserControl = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.cmdSaveOlay = new Infragistics.Win.Misc.UltraButton();
            this.ucOverShowAlarm = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ultraLabel13 = new Infragistics.Win.Misc.UltraLabel();
            this.ucOverlayList = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.uceOverSensorGroup = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel55 = new Infragistics.Win.Misc.UltraLabel();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.cmdSaveMain = new Infragistics.Win.Misc.UltraButton();
            this.uchkShowDate = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.uchkShowTime = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.uchkShowCursors = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.tabGraphOptions.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpMesTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpMesFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMostResNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucpBackColor)).BeginInit();
            this.tabMain.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uceSensorGroup)).BeginInit();
            this.tabOverlay.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucOverShowAlarm)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucOverlayList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uceOverSensorGroup)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uchkShowDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uchkShowTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uchkShowCursors)).BeginInit();
            this.SuspendLayout();
            // 
            // tabGraphOptions
            // 
            this.tabGraphOptions.Controls.Add(this.tabGeneral);
            this.tabGraphOptions.Controls.Add(this.tabMain);
            this.tabGraphOptions.Controls.Add(this.tabOverlay);
            resources.ApplyResources(this.tabGraphOptions, "tabGraphOptions");
            this.tabGraphOptions.Name = "tabGraphOptions";
            this.tabGraphOptions.SelectedIndex = 0;
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.label1);
            this.tabGeneral.Controls.Add(this.uchkShowTime);
            this.tabGeneral.Controls.Add(this.dtpMesTo);
            this.tabGeneral.Controls.Add(this.uchkShowDate);
            this.tabGeneral.Controls.Add(this.dtpMesFrom);
            this.tabGeneral.Controls.Add(this.uchkShowCursors);
            this.tabGeneral.Controls.Add(this.txtMostResNumber);
            this.tabGeneral.Controls.Add(this.ulBackColor);
            this.tabGeneral.Controls.Add(this.optDateRange);
            this.tabGeneral.Controls.Add(this.ucpBackColor);
            this.tabGeneral.Controls.Add(this.optAllMes);
            this.tabGeneral.Controls.Add(this.optMostRecent);
            this.tabGeneral.Controls.Add(this.label24);
            this.tabGeneral.Controls.Add(this.label22);
            this.tabGeneral.Controls.Add(this.label23);
            resources.ApplyResources(this.tabGeneral, "tabGeneral");
            this.tabGeneral.Name = "tabGeneral";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // dtpMesTo
            // 
            this.dtpMesTo.DateTime = new System.DateTime(2012, 3, 13, 0, 0, 0, 0);
            resources.ApplyResources(this.dtpMesTo, "dtpMesTo");
            this.dtpMesTo.Name = "dtpMesTo";
            this.dtpMesTo.Value = new System.DateTime(2012, 3, 13, 0, 0, 0, 0);
            // 
            // dtpMesFrom
            // 
            this.dtpMesFrom.DateTime = new System.DateTime(2012, 3, 13, 0, 0, 0, 0);
            resources.ApplyResources(this.dtpMesFrom, "dtpMesFrom");
            this.dtpMesFrom.Name = "dtpMesFrom";
            this.dtpMesFrom.Value = new System.DateTime(2012, 3, 13, 0, 0, 0, 0);
            this.dtpMesFrom.ValueChanged += new System.EventHandler(this.dtpMesFrom_ValueChanged);
            // 
            // txtMostResNumber
            // 
            resources.ApplyResources(this.txtMostResNumber, "txtMostResNumber");
            this.txtMostResNumber.MinValue = 0;
            this.txtMostResNumber.Name = "txtMostResNumber";
            this.txtMostResNumber.PromptChar = ' ';
            // 
            // ulBackColor
            // 
            resources.ApplyResources(this.ulBackColor, "ulBackColor");
            this.ulBackColor.Name = "ulBackColor";
            // 
            // optDateRange
            // 
            resources.ApplyResources(this.optDateRange, "optDateRange");
            this.optDateRange.Name = "optDateRange";
            this.optDateRange.UseVisualStyleBackColor = true;
            // 
            // ucpBackColor
            // 
            this.ucpBackColor.DefaultColor = System.Drawing.Color.White;
            this.ucpBackColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.ucpBackColor, "ucpBackColor");
            this.ucpBackColor.Name = "ucpBackColor";
            // 
            // optAllMes
            // 
            resources.ApplyResources(this.optAllMes, "optAllMes");
            this.optAllMes.Name = "optAllMes";
            this.optAllMes.UseVisualStyleBackColor = true;
            // 
            // optMostRecent
            // 
            resources.ApplyResources(this.optMostRecent, "optMostRecent");
            this.optMostRecent.Name = "optMostRecent";
            this.optMostRecent.UseVisualStyleBackColor = true;
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.panelMainUserControl);
            this.tabMain.Controls.Add(this.panel1);
            resources.ApplyResources(this.tabMain, "tabMain");
            this.tabMain.Name = "tabMain";
            // 
            // panelMainUserControl
            // 
            resources.ApplyResources(this.panelMainUserControl, "panelMainUserControl");
            this.panelMainUserControl.Name = "panelMainUserControl";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.uceSensorGroup);
            this.panel1.Controls.Add(this.ultraLabel54);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // uceSensorGroup
            // 
            this.uceSensorGroup.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            resources.ApplyResources(this.uceSensorGroup, "uceSensorGroup");
            this.uceSensorGroup.Name = "uceSensorGroup";
            this.uceSensorGroup.SelectionChanged += new System.EventHandler(this.uceSensorGroup_SelectionChanged);
            // 
            // ultraLabel54
            // 
            resources.ApplyResources(this.ultraLabel54, "ultraLabel54");
            this.ultraLabel54.Name = "ultraLabel54";
            // 
            // tabOverlay
            // 
            this.tabOverlay.Controls.Add(this.panelOverlayUserControl);
            this.tabOverlay.Controls.Add(this.panel3);
            this.tabOverlay.Controls.Add(this.panel2);
            resources.ApplyResources(this.tabOverlay, "tabOverlay");
            this.tabOverlay.Name = "tabOverlay";
            // 
            // panelOverlayUserControl
            // 
            resources.ApplyResources(this.panelOverlayUserControl, "panelOverlayUserControl");
            this.panelOverlayUserControl.Name = "panelOverlayUserControl";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.cmdSaveOlay);
            this.panel3.Controls.Add(this.ucOverShowAlarm);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // cmdSaveOlay
            // 
            resources.ApplyResources(this.cmdSaveOlay, "cmdSaveOlay");
            this.cmdSaveOlay.Name = "cmdSaveOlay";
            this.cmdSaveOlay.Click += new System.EventHandler(this.cmdSaveOlay_Click);
            // 
            // ucOverShowAlarm
            // 
            this.ucOverShowAlarm.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucOverShowAlarm, "ucOverShowAlarm");
            this.ucOverShowAlarm.Name = "ucOverShowAlarm";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ultraLabel13);
            this.panel2.Controls.Add(this.ucOverlayList);
            this.panel2.Controls.Add(this.uceOverSensorGroup);
            this.panel2.Controls.Add(this.ultraLabel55);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // ultraLabel13
            // 
            resources.ApplyResources(this.ultraLabel13, "ultraLabel13");
            this.ultraLabel13.Name = "ultraLabel13";
            // 
            // ucOverlayList
            // 
            this.ucOverlayList.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            valueListItem4.DataValue = "3";
            resources.ApplyResources(valueListItem4, "valueListItem4");
            valueListItem4.ForceApplyResources = "";
            valueListItem5.DataValue = "4";
            resources.ApplyResources(valueListItem5, "valueListItem5");
            valueListItem5.ForceApplyResources = "";
            valueListItem6.DataValue = "5";
            resources.ApplyResources(valueListItem6, "valueListItem6");
            valueListItem6.ForceApplyResources = "";
            this.ucOverlayList.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem4,
            valueListItem5,
            valueListItem6});
            resources.ApplyResources(this.ucOverlayList, "ucOverlayList");
            this.ucOverlayList.Name = "ucOverlayList";
            this.ucOverlayList.ValueChanged += new System.EventHandler(this.ucOverlayList_ValueChanged);
            // 
            // uceOverSensorGroup
            // 
            this.uceOverSensorGroup.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            resources.ApplyResources(this.uceOverSensorGroup, "uceOverSensorGroup");
            this.uceOverSensorGroup.Name = "uceOverSensorGroup";
            this.uceOverSensorGroup.SelectionChanged += new System.EventHandler(this.uceOverSensorGroup_SelectionChanged);
            // 
            // ultraLabel55
            // 
            resources.ApplyResources(this.ultraLabel55, "ultraLabel55");
            this.ultraLabel55.Name = "ultraLabel55";
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.cmdSaveMain);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // cmdSaveMain
            // 
            this.cmdSaveMain.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.cmdSaveMain, "cmdSaveMain");
            this.cmdSaveMain.Name = "cmdSaveMain";
            this.cmdSaveMain.Click += new System.EventHandler(this.cmdSaveMain_Click);
            // 
            // uchkShowDate
            // 
            this.uchkShowDate.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.uchkShowDate, "uchkShowDate");
            this.uchkShowDate.Name = "uchkShowDate";
            // 
            // uchkShowTime
            // 
            this.uchkShowTime.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.uchkShowTime, "uchkShowTime");
            this.uchkShowTime.Name = "uchkShowTime";
            // 
            // uchkShowCursors
            // 
            this.uchkShowCursors.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.uchkShowCursors.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            resources.ApplyResources(this.uchkShowCursors, "uchkShowCursors");
            this.uchkShowCursors.Name = "uchkShowCursors";
            // 
            // frmGraphDefaultSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.tabGraphOptions);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGraphDefaultSettings";
            this.Load += new System.EventHandler(this.frmGraphDefaultSettings_Load);
            this.tabGraphOptions.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpMesTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpMesFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMostResNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucpBackColor)).EndInit();
            this.tabMain.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uceSensorGroup)).EndInit();
            this.tabOverlay.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ucOverShowAlarm)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucOverlayList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uceOverSensorGroup)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uchkShowDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uchkShowTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uchkShowCursors)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabGraphOptions;
        private System.Windows.Forms.TabPage tabGeneral;
        private System.Windows.Forms.TabPage tabMain;
        private System.Windows.Forms.Panel panelBottom;
        private Infragistics.Win.Misc.UltraButton cmdSaveMain;
        private System.Windows.Forms.TabPage tabOverlay;
        private System.Windows.Forms.Label label1;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dtpMesTo;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dtpMesFrom;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtMostResNumber;
        private Infragistics.Win.Misc.UltraLabel ulBackColor;
        private System.Windows.Forms.RadioButton optDateRange;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker ucpBackColor;
        private System.Windows.Forms.RadioButton optAllMes;
        private System.Windows.Forms.RadioButton optMostRecent;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor uceSensorGroup;
        private Infragistics.Win.Misc.UltraLabel ultraLabel54;
        private System.Windows.Forms.Panel panelMainUserControl;
        private System.Windows.Forms.Panel panel2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel13;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ucOverlayList;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor uceOverSensorGroup;
        private Infragistics.Win.Misc.UltraLabel ultraLabel55;
        private System.Windows.Forms.Panel panelOverlayUserControl;
        private System.Windows.Forms.Panel panel3;
        private Infragistics.Win.Misc.UltraButton cmdSaveOlay;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucOverShowAlarm;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor uchkShowTime;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor uchkShowDate;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor uchkShowCursors;
    }
}
