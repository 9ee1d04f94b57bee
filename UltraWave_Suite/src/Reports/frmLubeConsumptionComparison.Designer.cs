namespace UltraWave_Suite.Reports
{
    partial class FrmLubeConsumptionComparison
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLubeConsumptionComparison));
            this.cmdView = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dtpToDate = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.dtpFromDate = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chkDateRange = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.btn_selectAll = new Infragistics.Win.Misc.UltraButton();
            this.btn_diselectAll = new Infragistics.Win.Misc.UltraButton();
            this.label3 = new System.Windows.Forms.Label();
            this.checkedListBox_tree = new System.Windows.Forms.ListView();
            this.listView_LubeMeasurement = new System.Windows.Forms.ListView();
            this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
            this.ultraButton2 = new Infragistics.Win.Misc.UltraButton();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxFilter = new System.Windows.Forms.TextBox();
            this.panelFilter = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpToDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpFromDate)).BeginInit();
            this.panelFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdView
            // 
            resources.ApplyResources(this.cmdView, "cmdView");
            this.cmdView.Name = "cmdView";
            this.cmdView.UseVisualStyleBackColor = true;
            this.cmdView.Click += new System.EventHandler(this.cmdView_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.dtpToDate);
            this.groupBox1.Controls.Add(this.dtpFromDate);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // dtpToDate
            // 
            this.dtpToDate.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4;
            this.dtpToDate.DateTime = new System.DateTime(2016, 12, 2, 0, 0, 0, 0);
            this.dtpToDate.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio2005;
            resources.ApplyResources(this.dtpToDate, "dtpToDate");
            this.dtpToDate.Name = "dtpToDate";
            this.dtpToDate.Nullable = false;
            this.dtpToDate.Value = new System.DateTime(2016, 12, 2, 0, 0, 0, 0);
            // 
            // dtpFromDate
            // 
            this.dtpFromDate.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4;
            this.dtpFromDate.DateTime = new System.DateTime(2016, 12, 2, 0, 0, 0, 0);
            this.dtpFromDate.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio2005;
            resources.ApplyResources(this.dtpFromDate, "dtpFromDate");
            this.dtpFromDate.Name = "dtpFromDate";
            this.dtpFromDate.Nullable = false;
            this.dtpFromDate.Value = new System.DateTime(2016, 12, 2, 0, 0, 0, 0);
            this.dtpFromDate.ValueChanged += new System.EventHandler(this.dtpFromDate_ValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // chkDateRange
            // 
            resources.ApplyResources(this.chkDateRange, "chkDateRange");
            this.chkDateRange.Name = "chkDateRange";
            this.chkDateRange.UseVisualStyleBackColor = true;
            this.chkDateRange.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btn_selectAll
            // 
            resources.ApplyResources(this.btn_selectAll, "btn_selectAll");
            this.btn_selectAll.Name = "btn_selectAll";
            this.btn_selectAll.Click += new System.EventHandler(this.btn_selectAll_Click);
            // 
            // btn_diselectAll
            // 
            resources.ApplyResources(this.btn_diselectAll, "btn_diselectAll");
            this.btn_diselectAll.Name = "btn_diselectAll";
            this.btn_diselectAll.Click += new System.EventHandler(this.btn_diselectAll_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // checkedListBox_tree
            // 
            this.checkedListBox_tree.CheckBoxes = true;
            resources.ApplyResources(this.checkedListBox_tree, "checkedListBox_tree");
            this.checkedListBox_tree.Name = "checkedListBox_tree";
            this.checkedListBox_tree.UseCompatibleStateImageBehavior = false;
            this.checkedListBox_tree.View = System.Windows.Forms.View.List;
            this.checkedListBox_tree.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.checkedListBox_tree_ItemChecked);
            // 
            // listView_LubeMeasurement
            // 
            resources.ApplyResources(this.listView_LubeMeasurement, "listView_LubeMeasurement");
            this.listView_LubeMeasurement.CheckBoxes = true;
            this.listView_LubeMeasurement.Name = "listView_LubeMeasurement";
            this.listView_LubeMeasurement.UseCompatibleStateImageBehavior = false;
            this.listView_LubeMeasurement.View = System.Windows.Forms.View.List;
            // 
            // ultraButton1
            // 
            resources.ApplyResources(this.ultraButton1, "ultraButton1");
            this.ultraButton1.Name = "ultraButton1";
            this.ultraButton1.Click += new System.EventHandler(this.ultraButton1_Click);
            // 
            // ultraButton2
            // 
            resources.ApplyResources(this.ultraButton2, "ultraButton2");
            this.ultraButton2.Name = "ultraButton2";
            this.ultraButton2.Click += new System.EventHandler(this.ultraButton2_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // textBoxFilter
            // 
            resources.ApplyResources(this.textBoxFilter, "textBoxFilter");
            this.textBoxFilter.Name = "textBoxFilter";
            this.textBoxFilter.TextChanged += new System.EventHandler(this.textBoxFilter_TextChanged);
            // 
            // panelFilter
            // 
            this.panelFilter.Controls.Add(this.pictureBox1);
            this.panelFilter.Controls.Add(this.textBoxFilter);
            resources.ApplyResources(this.panelFilter, "panelFilter");
            this.panelFilter.Name = "panelFilter";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::UltraWave_Suite.Properties.Resources.GARRALIA_Filter_Icon3_32x32x32;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // FrmLubeConsumptionComparison
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelFilter);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.ultraButton1);
            this.Controls.Add(this.ultraButton2);
            this.Controls.Add(this.listView_LubeMeasurement);
            this.Controls.Add(this.checkedListBox_tree);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btn_diselectAll);
            this.Controls.Add(this.btn_selectAll);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmdView);
            this.Controls.Add(this.chkDateRange);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLubeConsumptionComparison";
            this.Load += new System.EventHandler(this.FrmLubeConsumptionComparison_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmLubeConsumptionComparison_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpToDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpFromDate)).EndInit();
            this.panelFilter.ResumeLayout(false);
            this.panelFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button cmdView;
        private System.Resources.ResourceManager _ResManagerReport = new System.Resources.ResourceManager("UltraWave_Suite.Reports.ReportStrings", System.Reflection.Assembly.GetExecutingAssembly());
        private Node.NodeBusinessLogic _NodeManager = new Node.NodeBusinessLogic();
        private System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("UltraWave_Suite.Reports.Lube.ConsumptionComparison.ConsumptioncomparisonStrings", System.Reflection.Assembly.GetExecutingAssembly());
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkDateRange;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dtpFromDate;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dtpToDate;
        private UltraWave_Suite.Reports.Lube.ConsumptionComparison.LubeConsumptionComparisonDataAccess _LubeConsumptionComparisonManager = new UltraWave_Suite.Reports.Lube.ConsumptionComparison.LubeConsumptionComparisonDataAccess();
        public System.Collections.Generic.List<Lube.ConsumptionComparison.LubeConsumptionComparison> _LubeConsumptionComparisonList = new System.Collections.Generic.List<Lube.ConsumptionComparison.LubeConsumptionComparison>();
        private Infragistics.Win.Misc.UltraButton btn_selectAll;
        private Infragistics.Win.Misc.UltraButton btn_diselectAll;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListView checkedListBox_tree;
        public System.Collections.Generic.List<Lube.ConsumptionComparison.LubeMeasurementView> _LubeMeasurementViewList = new System.Collections.Generic.List<Lube.ConsumptionComparison.LubeMeasurementView>();
        private System.Windows.Forms.ListView listView_LubeMeasurement;
        private Infragistics.Win.Misc.UltraButton ultraButton1;
        private Infragistics.Win.Misc.UltraButton ultraButton2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxFilter;
        private System.Windows.Forms.Panel panelFilter;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
