/*
 * Builds a list of measurement points that either have no measurement at all or whose last
 * measurement is older than their category's interval, then exports that list in the format picked
 * on the form. The OK button and the Enter key both call ShowReport. ShowReport clears the shared
 * MisList field, walks every category node of the current database, and adds one MesMissed entry
 * for each point that passes the two check-box filters. It then calls CreateMissedList, which
 * reads the radio buttons and sends MisList to an XML file, a text file, the clipboard or a report
 * viewer. The Escape key and the Close button close the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;
using UltraWave_Suite.SystemConfig;
using UltraWave_Suite.Node;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Reports;
using System.Resources;
using System.Data.SqlClient;
using Infragistics.Win.UltraWinDock;
namespace UltraWave_Suite.Listings
{
    /// <summary>
    /// Rapport de mesures non effectuées (ou jugées non respectées).
    /// </summary>
    public class frmMissedMeasure : System.Windows.Forms.Form
    {
        #region Attributes (16)

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton optClipboard;
        private System.Windows.Forms.RadioButton optReport;
        private System.Windows.Forms.RadioButton optXML;
        private System.Windows.Forms.RadioButton optText;
        private System.Windows.Forms.CheckBox chkNotRespected;
        private System.Windows.Forms.CheckBox chkWithout;
        private SaveFileDialog SaveFileDialog;
        /// <summary>
        /// Looks up localized texts from the ListingStrings resources of this assembly. Every
        /// user-facing text on this form is fetched by key with BLShared.CurrentUICulture.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.Listings.ListingStrings", Assembly.GetExecutingAssembly());

        /// <summary>
        /// Shared by ShowReport and CreateMissedList for listing categories, building node paths
        /// and looking up the current database.
        /// </summary>
        private NodeBusinessLogic _NodeManager = new NodeBusinessLogic();

        /// <summary>
        /// Filled by ShowReport and read by CreateMissedList. It is cleared at the start of each
        /// ShowReport, so pressing OK twice does not list the same point twice.
        /// </summary>
        private List<MesMissed> MisList = new List<MesMissed>();

        #endregion Attributes

        #region Constructors (1)

        /// <summary>
        /// Rapport de mesures non effectuées (ou jugées non respectées).
        /// </summary>
        public frmMissedMeasure()
        {
            // The designer setup checks optReport and both filter boxes by default. It also turns
            // on KeyPreview, so the form's KeyDown handler sees keys before child controls do.
            InitializeComponent();
        }

        #endregion Constructors

        #region Methods (8)

        // Private Methods (7) 

        /// <summary>
        /// Retourne le nom de la table en fonction du nom du capteur.
        /// </summary>
        /// <param name="SensorType">Type de capteur</param>
        /// <param name="IsExtended">Type de mesures</param>
        /// <returns>Nom de la table</returns>
        private string GetTableName(string SensorType, bool IsExtended)
        {
            // Maps a one-letter sensor code plus the extended flag to a table name. Any pair not
            // listed, such as "R" with true or an unknown code, falls through every branch and
            // returns the empty string. Using & instead of && on two bools evaluates both sides
            // but gives the same result.
            string MeasurementTable = string.Empty;
            if ((SensorType == "U") & (IsExtended == true))
            {
                MeasurementTable = "tbl_tran_measur_ultraextended";
            }
            else if ((SensorType == "U") && (IsExtended == false))
            {
                MeasurementTable = "tbl_tran_measur_ultrabasic";
            }
            else if ((SensorType == "A") & (IsExtended == true))
            {
                MeasurementTable = "tbl_tran_measur_acceleroextended";
            }
            else if ((SensorType == "A") && (IsExtended == false))
            {
                MeasurementTable = "tbl_tran_measur_accelerobasic";
            }
            else if ((SensorType == "C") & (IsExtended == true))
            {
                MeasurementTable = "tbl_tran_measur_acousticextended";
            }
            else if ((SensorType == "C") && (IsExtended == false))
            {
                MeasurementTable = "tbl_tran_measur_acousticbasic";
            }
            else if ((SensorType == "R") && (IsExtended == false))
            {
                MeasurementTable = "tbl_tran_measur_rpmbasic";
            }
            else if ((SensorType == "T") && (IsExtended == false))
            {
                MeasurementTable = "tbl_tran_measur_tempbasic";
            }
            else if ((SensorType == "M") & (IsExtended == true))
            {
                MeasurementTable = "tbl_tran_measur_massflowextended";
            }
            else if ((SensorType == "M") && (IsExtended == false))
            {
                MeasurementTable = "tbl_tran_measur_massflowbasic";
            }
            else if ((SensorType == "H") && (IsExtended == false))
            {
                MeasurementTable = "tbl_tran_measur_humiditybasic";
            }
            else if ((SensorType == "G") && (IsExtended == false))
            {
                MeasurementTable = "tbl_tran_measur_gasbasic";
            }

            // Example: ("M", true) returns tbl_tran_measur_massflowextended, while ("T", true)
            // matches no branch and returns string.Empty.
            return MeasurementTable;
        }

        /// <summary>
        /// Affiche le rapport
        /// </summary>
        private void ShowReport()
        {
            MeasurementBusinessLogic Mbl = null;
            // The calendar of the current culture is used below to add the category interval to
            // the last measurement date.
            CultureInfo CultureEng = CultureInfo.CurrentCulture;

            try
            {
                // The wait cursor is put back to the default both after a normal run and in the
                // catch block.
                this.Cursor = Cursors.WaitCursor;

                MisList.Clear();

                // Gets every category node of the current database. Each node is checked on its
                // own in the loop below.
                List<MeasurementNode> Nodes = _NodeManager.RetrieveAllCategories(Convert.ToInt32(BLShared.CurrentDatabaseID));

                for (int i = 0; i < Nodes.Count; i++)
                {                                      
                    // A new MeasurementBusinessLogic is built from each node's ID. For that point,
                    // it answers whether measurements exist and when the last one was taken.
                    Mbl = new MeasurementBusinessLogic(Convert.ToInt32(Nodes[i].NodeID)); 

                    // Test if nomalized measurements exist for the measurement point
                    if (!Mbl.IsMeasurementAvailable())
                    {
                        // No measurements -> Missed
                        if (!chkWithout.Checked)
                        { continue; }
                        // A point without any measurement is listed only when chkWithout is
                        // checked. Its date and delay columns get localized placeholder texts
                        // instead of real values.
                        MesMissed Mm = new MesMissed();

                        Mm.NodeID = Convert.ToInt32(Nodes[i].NodeID);
                        // The node's full path is stored on the entry so the exports can carry it.
                        Mm.PointPath = this._NodeManager.RetrieveNodeFullPath(Convert.ToInt32(Nodes[i].NodeID), false);
                        Mm.LastMeasureDate = _ResManager.GetString("String54", BLShared.CurrentUICulture);
                        Mm.Delay = _ResManager.GetString("String55", BLShared.CurrentUICulture);
                        Mm.NodeName = Nodes[i].NodeName;
                        Mm.SensorName = Nodes[i].CategoryDetail.CategorySensor.SensorName;
                        
                        MisList.Add(Mm);
                    }
                    else
                    {
                        // Measurements exist -> Calcul of delay
                        DateTime NextML = DateTime.MinValue;
                        // The next expected measurement is the last measurement date plus
                        // CategoryIntervel units of IntervelType. Example: with a Day interval of
                        // 7 and a last measurement on the 1st, NextML falls on the 8th. If the
                        // interval type matches none of the four cases, NextML stays at
                        // DateTime.MinValue, which is earlier than any current time.
                        switch (Nodes[i].CategoryDetail.IntervelType)
                        {
                            case NodeBusinessLogic.CategoryIntervels.Hour:
                                NextML = CultureEng.Calendar.AddHours(Mbl.RetrieveLastMeasurementDateTime(), Convert.ToInt32(Nodes[i].CategoryDetail.CategoryIntervel));
                                break;

                            case NodeBusinessLogic.CategoryIntervels.Day:
                                NextML = CultureEng.Calendar.AddDays(Mbl.RetrieveLastMeasurementDateTime(), Convert.ToInt32(Nodes[i].CategoryDetail.CategoryIntervel)); 
                                break;

                            case NodeBusinessLogic.CategoryIntervels.Week:
                                NextML = CultureEng.Calendar.AddWeeks(Mbl.RetrieveLastMeasurementDateTime(), Convert.ToInt32(Nodes[i].CategoryDetail.CategoryIntervel));
                                break;

                            case NodeBusinessLogic.CategoryIntervels.Month:
                                NextML = CultureEng.Calendar.AddMonths(Mbl.RetrieveLastMeasurementDateTime(), Convert.ToInt32(Nodes[i].CategoryDetail.CategoryIntervel));
                                break;
                        }
                        
                        // A point with measurements is listed only when chkNotRespected is checked
                        // and its expected date has already passed. With both boxes unchecked,
                        // MisList stays empty, but the chosen export still runs.
                        if (chkNotRespected.Checked && (NextML < DateTime.Now))
                        {
                            MesMissed Mm = new MesMissed();
                            Mm.NodeID = Convert.ToInt32(Nodes[i].NodeID);
                            Mm.PointPath = this._NodeManager.RetrieveNodeFullPath(Convert.ToInt32(Nodes[i].NodeID), false);
                            
                            DateTime LastMeasure = Mbl.RetrieveLastMeasurementDateTime();
                            // The short date pattern "d" of BLShared.PCCulture formats the date,
                            // so its layout follows that culture, not the UI culture.
                            Mm.LastMeasureDate = String.Format(BLShared.PCCulture, "{0:d}", LastMeasure);
                            // The delay counts whole days since the last measurement, not since
                            // the missed deadline. TimeSpan.Days truncates, so 3 days and 23 hours
                            // gives "3", followed by a localized unit text.
                            Mm.Delay = DateTime.Now.Subtract(LastMeasure).Days.ToString() + " " + _ResManager.GetString("String56", BLShared.CurrentUICulture);
                            Mm.NodeName = Nodes[i].NodeName;
                            Mm.SensorName = Nodes[i].CategoryDetail.CategorySensor.SensorName;

                            MisList.Add(Mm);
                        }
                    }
                }

                // The export starts only once every node has been checked, so each format sees the
                // complete list.
                CreateMissedList();

                this.Cursor = Cursors.Default;
            }
            catch (Exception Ex)
            {
                this.Cursor = Cursors.Default;
                // The cursor is reset before the exception goes back up to the caller.
                throw Ex;
            }
        }

        /// <summary>
        /// Création de la liste des mesures non effectuées
        /// </summary>
        private void CreateMissedList()
        {
            string FileName = string.Empty;

            // Only the first checked option is used. All four radio buttons sit in the same group
            // box, so at most one of them is checked.
            if (this.optXML.Checked == true)
            {
                // Sauvegarde XML
                SaveFileDialog.DefaultExt = "xml";
                // FileName is reset before the dialog opens. If the user cancels, it stays empty
                // and the check after ShowDialog stops the export.
                SaveFileDialog.FileName = string.Empty;
                SaveFileDialog.Filter = "Xml File|*.xml|All Files|*.*";
                SaveFileDialog.ShowDialog();
                if (SaveFileDialog.FileName == string.Empty)
                { return; }
                FileName = SaveFileDialog.FileName;

                // XmlSerializer writes the whole list as one document, with the public fields and
                // properties of each MesMissed as elements.
                XmlSerializer Xs = new XmlSerializer(typeof(List<MesMissed>));
                TextWriter Tw = new StreamWriter(FileName);
                Xs.Serialize(Tw, MisList);
                Tw.Close();
                // The confirmation message adds the chosen file name between two localized texts.
                MessageBox.Show(_ResManager.GetString("String13", BLShared.CurrentUICulture) + FileName + ".", _ResManager.GetString("String14", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);                 
            }
            else if (this.optText.Checked == true)
            {
                // Sauvegarde TXT
                SaveFileDialog.DefaultExt = "txt";
                SaveFileDialog.FileName = string.Empty;
                SaveFileDialog.Filter = "Text File|*.txt|All Files|*.*";
                SaveFileDialog.ShowDialog();
                if (SaveFileDialog.FileName == string.Empty)
                { return; }
                FileName = SaveFileDialog.FileName;
                
                TextWriter Tw = new StreamWriter(FileName);
                // The header holds a localized label with the database path, then the date in
                // fixed dd/MM/yyyy form whatever the culture. WriteLine adds its own newline after
                // the "\r\n", which leaves a blank line after each header line.
                Tw.WriteLine(_ResManager.GetString("String15", BLShared.CurrentUICulture) + this._NodeManager.RetrieveNodeFullPath(Convert.ToInt32(BLShared.CurrentDatabaseID)) + "\r\n");            
                Tw.WriteLine(_ResManager.GetString("String16", BLShared.CurrentUICulture) + DateTime.Today.ToString("dd/MM/yyyy") + "\r\n"); 

                for (int i = 0; i < MisList.Count; i++)
                {   
                    string Message = string.Empty;
                    Message = MisList[i].PointPath + "\r\n";
                    // Each entry becomes one tab-separated line: node name, last measure date and
                    // delay.
                    Message = MisList[i].NodeName + "\t" + MisList[i].LastMeasureDate + "\t" + MisList[i].Delay + "\r\n";
                    // As in the header, WriteLine adds a newline after the trailing "\r\n", so
                    // entries are separated by blank lines.
                    Tw.WriteLine(Message);
                }
                 
                Tw.Close();
                MessageBox.Show(_ResManager.GetString("String13", BLShared.CurrentUICulture) + FileName + ".", _ResManager.GetString("String14", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);                 
            }
            else if (this.optClipboard.Checked == true)
            {
                // Presse-papier
                string Message = string.Empty;
                // The clipboard text is built with the same header and rows as the text file,
                // joined into one string.
                Message = _ResManager.GetString("String15", BLShared.CurrentUICulture) + this._NodeManager.RetrieveNodeFullPath(Convert.ToInt32(BLShared.CurrentDatabaseID)) + "\r\n";
                Message += _ResManager.GetString("String16", BLShared.CurrentUICulture) + DateTime.Today.ToString("dd/MM/yyyy") + "\r\n";

                for (int i = 0; i < MisList.Count; i++)
                {                    
                    string Message2 = string.Empty;
                    Message2 = MisList[i].PointPath + "\r\n";
                    Message2 = MisList[i].NodeName + "\t" + MisList[i].LastMeasureDate + "\t" + MisList[i].Delay + "\r\n";
                    Message = Message + Message2;
                }
                
                // DataFormats.Text puts the string on the clipboard as plain text.
                Clipboard.SetData(DataFormats.Text, Message);
                MessageBox.Show(_ResManager.GetString("String29", BLShared.CurrentUICulture), _ResManager.GetString("String30", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (this.optReport.Checked == true)
            {
                SysConfigBusinessLogic Sbl = new SysConfigBusinessLogic();
                // The default report paper size is read from the system settings, converted to int
                // and cast to the PaperSizes enum to choose the report layout.
                SysConfigBusinessLogic.PaperSizes Ps = (SysConfigBusinessLogic.PaperSizes)(Convert.ToInt32(Sbl.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.ReportPaperSize)));
                DatabaseNode Dn = _NodeManager.RetrieveDatabase(Convert.ToInt32(BLShared.CurrentDatabaseID));

                // A stored value of 0 selects the rptMesMissed layout, and Letter selects
                // rptMesMissed_Letter. Both branches feed their report the same data and
                // parameters.
                if ((int)Ps == 0)
                {
                    rptMesMissed Rpt = new rptMesMissed();
                    // MisList is the data source. The parameter names that follow must match those
                    // defined in the report, and most of them carry localized column and title
                    // texts.
                    Rpt.SetDataSource(MisList);
                    Rpt.SetParameterValue("CompanyName", "GARRALIA");
                    // DbName joins the same localized label used in the text and clipboard headers
                    // with the name of the current database node.
                    Rpt.SetParameterValue("DbName", _ResManager.GetString("String15", BLShared.CurrentUICulture) + Dn.NodeName);
                    Rpt.SetParameterValue("UserName", BLShared.CurrentUser.UserName);
                    Rpt.SetParameterValue("PrintDate", String.Format(BLShared.PCCulture, "{0:d}", DateTime.Now));
                    Rpt.SetParameterValue("reptitle", _ResManager.GetString("String57", BLShared.CurrentUICulture));
                    Rpt.SetParameterValue("repdate", _ResManager.GetString("String50", BLShared.CurrentUICulture));
                    Rpt.SetParameterValue("path", _ResManager.GetString("String27", BLShared.CurrentUICulture));
                    Rpt.SetParameterValue("catname", _ResManager.GetString("String58", BLShared.CurrentUICulture));
                    Rpt.SetParameterValue("lastmeasure", _ResManager.GetString("String59", BLShared.CurrentUICulture));
                    Rpt.SetParameterValue("delay", _ResManager.GetString("String60", BLShared.CurrentUICulture));

                    // The viewer opens with Show, not ShowDialog, so this form stays usable while
                    // the report is displayed.
                    frmReportViewer Frv = new frmReportViewer();
                    Frv.ReportViewer.ReportSource = Rpt;
                    Frv.Show();                    
                }
                else if (Ps == SysConfigBusinessLogic.PaperSizes.Letter)
                {
                    // This is the Letter layout, filled exactly like the default layout above.
                    rptMesMissed_Letter Rpt = new rptMesMissed_Letter();
                    Rpt.SetDataSource(MisList);
                    Rpt.SetParameterValue("CompanyName", "GARRALIA");
                    Rpt.SetParameterValue("DbName", _ResManager.GetString("String15", BLShared.CurrentUICulture) + Dn.NodeName);
                    Rpt.SetParameterValue("UserName", BLShared.CurrentUser.UserName);
                    Rpt.SetParameterValue("PrintDate", String.Format(BLShared.PCCulture, "{0:d}", DateTime.Now));
                    Rpt.SetParameterValue("reptitle", _ResManager.GetString("String57", BLShared.CurrentUICulture));
                    Rpt.SetParameterValue("repdate", _ResManager.GetString("String50", BLShared.CurrentUICulture));
                    Rpt.SetParameterValue("path", _ResManager.GetString("String27", BLShared.CurrentUICulture));
                    Rpt.SetParameterValue("catname", _ResManager.GetString("String58", BLShared.CurrentUICulture));
                    Rpt.SetParameterValue("lastmeasure", _ResManager.GetString("String59", BLShared.CurrentUICulture));
                    Rpt.SetParameterValue("delay", _ResManager.GetString("String60", BLShared.CurrentUICulture));

                    frmReportViewer Frv = new frmReportViewer();
                    Frv.ReportViewer.ReportSource = Rpt;
                    Frv.Show();                    
                }
            }
        }

        /// <summary>
        /// Ferme le formulaire
        /// </summary>
        private void cmdClose_Click(object sender, System.EventArgs e)
        {
            // Closes the form without running any export.
            Close();
        }

        /// <summary>
        /// Affiche le rapport
        /// </summary>
        private void cmdOk_Click(object sender, System.EventArgs e)
        {
            // Runs the full collect-and-export sequence with the options currently selected.
            ShowReport();
        }

        /// <summary>
        /// Ecoute les touches pressées par l'utilisateur.
        /// Escape: ferme le formulaire
        /// Enter: affiche le rapport
        /// </summary>
        /// <param name="sender">Control sur lequel l'évènement est intervenu</param>
        /// <param name="e">Evènement interceptant les touches pressées par l'utilisateur.</param>
        private void frmMissedMeasure_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // Because KeyPreview is set in InitializeComponent, Escape and Enter reach this
                // handler even when a child control has focus.
                if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                {
                    Close();
                }
                else if (e.KeyCode == System.Windows.Forms.Keys.Return)
                {
                    ShowReport();
                }
            }
            catch (Exception ex)
            {
                // The error is wrapped with the form and method names, and only the original
                // message is kept.
                throw new GARRALIAException(ex.Message, "frmMissedMeasure", "frmMissedMeasure_KeyDown(object sender, KeyEventArgs e)");
            }
        }
        

        /// <summary>
        /// Libère les ressources utilisées par l'objet courant.
        /// </summary>
        /// <param name="disposing">true pour libérer les ressources managées et non managées; false pour ne libérer que les ressources non managées.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this null check is what lets
            // Dispose skip it and go straight to the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMissedMeasure));
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.optClipboard = new System.Windows.Forms.RadioButton();
            this.optReport = new System.Windows.Forms.RadioButton();
            this.optXML = new System.Windows.Forms.RadioButton();
            this.optText = new System.Windows.Forms.RadioButton();
            this.chkNotRespected = new System.Windows.Forms.CheckBox();
            this.chkWithout = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdOk
            // 
            resources.ApplyResources(this.cmdOk, "cmdOk");
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdClose
            // 
            resources.ApplyResources(this.cmdClose, "cmdClose");
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.optClipboard);
            this.groupBox1.Controls.Add(this.optReport);
            this.groupBox1.Controls.Add(this.optXML);
            this.groupBox1.Controls.Add(this.optText);
            this.groupBox1.Controls.Add(this.chkNotRespected);
            this.groupBox1.Controls.Add(this.chkWithout);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // optClipboard
            // 
            resources.ApplyResources(this.optClipboard, "optClipboard");
            this.optClipboard.Name = "optClipboard";
            this.optClipboard.TabStop = true;
            this.optClipboard.UseVisualStyleBackColor = true;
            // 
            // optReport
            // 
            resources.ApplyResources(this.optReport, "optReport");
            this.optReport.Checked = true;
            this.optReport.Name = "optReport";
            this.optReport.TabStop = true;
            this.optReport.UseVisualStyleBackColor = true;
            // 
            // optXML
            // 
            resources.ApplyResources(this.optXML, "optXML");
            this.optXML.Name = "optXML";
            this.optXML.TabStop = true;
            this.optXML.UseVisualStyleBackColor = true;
            // 
            // optText
            // 
            resources.ApplyResources(this.optText, "optText");
            this.optText.Name = "optText";
            this.optText.TabStop = true;
            this.optText.UseVisualStyleBackColor = true;
            // 
            // chkNotRespected
            // 
            resources.ApplyResources(this.chkNotRespected, "chkNotRespected");
            this.chkNotRespected.Checked = true;
            this.chkNotRespected.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNotRespected.Name = "chkNotRespected";
            this.chkNotRespected.UseVisualStyleBackColor = true;
            // 
            // chkWithout
            // 
            resources.ApplyResources(this.chkWithout, "chkWithout");
            this.chkWithout.Checked = true;
            this.chkWithout.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWithout.Name = "chkWithout";
            this.chkWithout.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // frmMissedMeasure
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMissedMeasure";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMissedMeasure_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Methods
    } // End of Class frmMissedMeasure : Form
} // End of Namespace Listings
