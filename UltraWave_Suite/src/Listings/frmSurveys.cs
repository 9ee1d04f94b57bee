/*
 * A Windows Forms dialog that lets the user pick survey lists and export them as a text file, an
 * XML file, clipboard text or a Crystal Reports document. Checked list IDs, or list objects passed
 * in by a caller, go through the ShowReport overloads. Each list item is expanded with node,
 * category, sensor and unit data into two shared collections: headers that hold their own detail
 * rows, and one flat detail list. CreateSurveyList then writes those collections in whichever
 * format the radio buttons select. The collections and the serial-number text are form state, so
 * each export reflects the most recent fill.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Resources;
using System.IO;
using System.Xml.Serialization;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Node;
using UltraWave_Suite.SurveyList;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.Reports;
using UltraWave_Suite.SystemConfig;


namespace UltraWave_Suite.Listings
{
	public class frmSurveys: Form
	{
		#region Constructor and local variables
		/// <summary>
		/// Each value selects one output radio button in the public ShowReport overload; any other
		/// value falls back to the formatted report.
		/// </summary>
		public enum ReportMode {TextFile=0, XML=1, FormattedReport=2, Clipboard=3}
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox chkShowSenSettings;
		private System.Windows.Forms.CheckBox chkShowSensors;
		private System.Windows.Forms.RadioButton optClipboard;
		private System.Windows.Forms.RadioButton optReport;
		private System.Windows.Forms.RadioButton optXML;
		private System.Windows.Forms.RadioButton optText;
		private System.Windows.Forms.CheckBox chkShowIntervels;
		private System.Windows.Forms.ListView lstLists;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.SaveFileDialog SaveFileDialog;

		/// <summary>
		/// Resource keys such as String61 or String79 are looked up here in the current UI culture
		/// for message boxes and report captions.
		/// </summary>
		private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.Listings.ListingStrings",System.Reflection.Assembly.GetExecutingAssembly());
		/// <summary>
		/// Created in the constructor for the chosen survey type, so every list and item it returns
		/// belongs to that type.
		/// </summary>
		private SurveyList.SurveyListBusinessLogic _SurveyManager;
		private SurveyList.SurveyListBusinessLogic.SurveyListTypes _SurveyType;

		/// <summary>
		/// Stays empty when the export starts from the checked list view and holds the caller's
		/// number when the public mode overload is used; the report title is chosen on whether it
		/// is empty.
		/// </summary>
		string _SerialNumber = string.Empty;
		/// <summary>
		/// Survey headers, each owning its detail rows; the XML, text and clipboard outputs walk
		/// this nested shape, and the report uses it as its main data source.
		/// </summary>
		private List<SurveyHead> SurveyHead = new List<SurveyHead>();
		/// <summary>
		/// The same detail rows as a single flat list across all headers, fed to the report's
		/// details subreport.
		/// </summary>
		private List<SurveyDet> SurveyDetail = new List<SurveyDet>();

        public frmSurveys(SurveyList.SurveyListBusinessLogic.SurveyListTypes SurveyType)
		{
			// The business logic is built before InitializeComponent, so it exists before the Load
			// event reads lists from it.
			this._SurveyManager = new UltraWave_Suite.SurveyList.SurveyListBusinessLogic(SurveyType);
			
			this._SurveyType = SurveyType;
			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// For this survey type the three option boxes are unchecked and hidden, so the report
			// later receives false for showintervel, showsensors and showsensettings, and the user
			// cannot turn them back on.
			if (_SurveyType == SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA170)
			{
				this.chkShowIntervels.Checked = false;
				this.chkShowSenSettings.Checked = false;
				this.chkShowSensors.Checked = false;

				this.chkShowIntervels.Visible= false;
				this.chkShowSenSettings.Visible = false;
				this.chkShowSensors.Visible= false;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout: the formatted-report option starts selected, the three show-options
		/// start checked, and the list view shows check boxes whose state ShowReport() reads; the
		/// form's KeyPreview lets frmSurveys_KeyDown see Enter and Escape before the focused
		/// control does.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSurveys));
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdClose = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkShowSenSettings = new System.Windows.Forms.CheckBox();
			this.chkShowSensors = new System.Windows.Forms.CheckBox();
			this.optClipboard = new System.Windows.Forms.RadioButton();
			this.optReport = new System.Windows.Forms.RadioButton();
			this.optXML = new System.Windows.Forms.RadioButton();
			this.optText = new System.Windows.Forms.RadioButton();
			this.chkShowIntervels = new System.Windows.Forms.CheckBox();
			this.lstLists = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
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
			this.groupBox1.Controls.Add(this.chkShowSenSettings);
			this.groupBox1.Controls.Add(this.chkShowSensors);
			this.groupBox1.Controls.Add(this.optClipboard);
			this.groupBox1.Controls.Add(this.optReport);
			this.groupBox1.Controls.Add(this.optXML);
			this.groupBox1.Controls.Add(this.optText);
			this.groupBox1.Controls.Add(this.chkShowIntervels);
			this.groupBox1.Controls.Add(this.lstLists);
			this.groupBox1.Controls.Add(this.label1);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// chkShowSenSettings
			// 
			resources.ApplyResources(this.chkShowSenSettings, "chkShowSenSettings");
			this.chkShowSenSettings.Checked = true;
			this.chkShowSenSettings.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkShowSenSettings.Name = "chkShowSenSettings";
			this.chkShowSenSettings.UseVisualStyleBackColor = true;
			// 
			// chkShowSensors
			// 
			resources.ApplyResources(this.chkShowSensors, "chkShowSensors");
			this.chkShowSensors.Checked = true;
			this.chkShowSensors.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkShowSensors.Name = "chkShowSensors";
			this.chkShowSensors.UseVisualStyleBackColor = true;
			// 
			// optClipboard
			// 
			resources.ApplyResources(this.optClipboard, "optClipboard");
			this.optClipboard.Name = "optClipboard";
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
			this.optXML.UseVisualStyleBackColor = true;
			// 
			// optText
			// 
			resources.ApplyResources(this.optText, "optText");
			this.optText.Name = "optText";
			this.optText.UseVisualStyleBackColor = true;
			// 
			// chkShowIntervels
			// 
			resources.ApplyResources(this.chkShowIntervels, "chkShowIntervels");
			this.chkShowIntervels.Checked = true;
			this.chkShowIntervels.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkShowIntervels.Name = "chkShowIntervels";
			this.chkShowIntervels.UseVisualStyleBackColor = true;
			// 
			// lstLists
			// 
			this.lstLists.CheckBoxes = true;
			this.lstLists.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1});
			this.lstLists.FullRowSelect = true;
			resources.ApplyResources(this.lstLists, "lstLists");
			this.lstLists.Name = "lstLists";
			this.lstLists.UseCompatibleStateImageBehavior = false;
			this.lstLists.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// frmSurveys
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
			this.Name = "frmSurveys";
			this.Load += new System.EventHandler(this.frmSurveys_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSurveys_KeyDown);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		#region data loading
		/// <summary>
		/// Fills the list view with every survey list of the form's type, one row per list.
		/// </summary>
		private void frmSurveys_Load(object sender, EventArgs e)
		{
			try
			{
				List<SurveyList.SurveyList> Lists;
				Lists = _SurveyManager.RetrieveSurveyLists();

				this.lstLists.Items.Clear();
				for (int i=0;i<Lists.Count;i++)
				{
					ListViewItem MenuItem = new ListViewItem();
					// The ID is stored as text in Tag; ShowReport() collects these strings and
					// passes them back to the business logic to load the full lists.
					MenuItem.Tag = Lists[i].SurverListID.ToString();
					MenuItem.Text = Lists[i].SurverListName;
					this.lstLists.Items.Add(MenuItem);
				}
				
			}
			catch (Exception Err )
			{
				// Any load failure is passed on unchanged to the code that opened the form.
				throw (Err);
			}
		}
        #endregion

        #region Report Operations

        /// <summary>
        /// Entry point for the OK button and the Enter key: gathers the IDs of checked rows and
        /// starts the export.
        /// </summary>
        void ShowReport()
        {
            try
            {
                // The wait cursor is reset in the finally block, so it also returns after the
                // early exit or an exception.
                Cursor = Cursors.WaitCursor;

                List<string> Lists = new List<string>();
                string NodeID = string.Empty;

                // Both collections are emptied first so rows from an earlier export are not
                // repeated in this one.
                this.SurveyHead.Clear();
                SurveyDetail.Clear();

                for (int i = 0; i < lstLists.Items.Count; i++)
                {
                    if (lstLists.Items[i].Checked)
                    {
                        Lists.Add(lstLists.Items[i].Tag.ToString());
                    }
                }

                // With nothing checked, an information box is shown and no export or file dialog
                // follows.
                if (Lists.Count == 0)
                {
                    MessageBox.Show(_ResManager.GetString("String61", BLShared.CurrentUICulture), _ResManager.GetString("String62", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Clearing the serial number makes the report use the String79 title for exports
                // started from the list view.
                _SerialNumber = string.Empty;
                ShowReport(Lists);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmSurveys", "ShowReport()");
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Lets other code run an export without the user picking lists: the mode is applied by
        /// checking the matching radio button, which CreateSurveyList then reads. The passed lists
        /// must already have SurveyListItems filled, because the next overload reads them directly.
        /// </summary>
        public void ShowReport(List<SurveyList.SurveyList> Surveys, ReportMode Mode, int SerialNumber)
        {
            try
            {
                switch (Mode)
                {
                    case ReportMode.TextFile:
                        optText.Checked = true;
                        break;
                    case ReportMode.XML:
                        optXML.Checked = true;
                        break;
                    case ReportMode.FormattedReport:
                        optReport.Checked = true;
                        break;
                    case ReportMode.Clipboard:
                        optClipboard.Checked = true;
                        break;
                    default:
                        optReport.Checked = true;
                        break;
                }
                // The number is kept as text; a non-empty value makes the report use the String80
                // title and is also passed as the SerialNumber parameter.
                this._SerialNumber = SerialNumber.ToString();
                ShowReport(Surveys);
            }
            catch (Exception ex)
            {
                // Errors are rethrown as the application's exception type, carrying the form name
                // and an overload label.
                throw new GARRALIAException(ex.Message, "frmSurveys", "ShowReport(List<string> ListIDs,ReportMode Mode)");
            }
        }
		
		/// <summary>
		/// Loads the full list objects for the given string IDs, then loads each list's items by
		/// its ID as an integer, so the next overload has items to expand.
		/// </summary>
		public void ShowReport(List<string> ListIDs)
		{
			try
			{
				List<SurveyList.SurveyList> Surveys = _SurveyManager.RetrieveSurveyLists(ListIDs.ToArray());
                for (int i = 0; i < Surveys.Count; i++)
                {
                    Surveys[i].SurveyListItems = _SurveyManager.RetrieveSurveyListItems(Convert.ToInt32(Surveys[i].SurverListID));
                }
				ShowReport(Surveys);
			}
			catch (Exception ex)
			{
				throw new GARRALIAException(ex.Message, "frmSurveys", "ShowReport(List<string> ListIDs)");
			}
		}

		/// <summary>
		/// Turns each list item into a detail row. The node path and name come from the tree node,
		/// and interval, sensor and unit data come from the node's category when one exists. Each
		/// row is added both to its header and to the flat detail list, and then the selected
		/// output is produced.
		/// </summary>
		public void ShowReport(List<SurveyList.SurveyList> Surveys)
		{
			try
			{
				NodeBusinessLogic NodeManager = new NodeBusinessLogic();
				SensorBusinessLogic SenManager = new SensorBusinessLogic();
				
				for (int i=0;i<Surveys.Count;i++)
				{
					SurveyHead Hdet = new SurveyHead();
					Hdet.ListID = Surveys[i].SurverListID.ToString();
					Hdet.ListName = Surveys[i].SurverListName;
					
					List<SurveyDet> Lstdet = new List<SurveyDet>();
					
					for (int j=0;j<Surveys[i].SurveyListItems.Count;j++)
					{
						SurveyDet det = new SurveyDet();
						// Every detail row carries its header's list ID; the text outputs print
						// it, and it is the only field the flat detail list keeps that links a row
						// to its list.
						det.ListID = Hdet.ListID.ToString();
						det.NodeName = NodeManager.RetrieveNodeFullPath(Convert.ToInt32(Surveys[i].SurveyListItems[j].TreeNodeID));
						det.Node170Name = Surveys[i].SurveyListItems[j].TreeNodeName;

						MeasurementNode Cat = NodeManager.RetrieveCategory(Convert.ToInt32(Surveys[i].SurveyListItems[j].TreeNodeID));
						// When the node has no category, the row keeps only its list ID and node
						// names, and the interval, sensor and unit fields stay at their defaults.
						if (Cat != null)
						{
							// Interval value and interval type are set together and only when an
							// interval is present, so a category without one leaves both empty in
							// every output.
							if (Cat.CategoryDetail.CategoryIntervel != null)
							{
								det.NoteIntervel = Cat.CategoryDetail.CategoryIntervel.ToString();
								det.IntervalCat = Cat.CategoryDetail.IntervelType.ToString();
							}
							det.SoftID = Cat.CategoryDetail.CategorySensor.SoftID;
							det.SensorName = Cat.CategoryDetail.CategorySensor.SensorName;

							// The unit is not stored on the category's sensor; it is read from the
							// sensor group found through the sensor's group ID.
							Sensor.SensorGroup Group =SenManager.RetrieveSensorGroup(Convert.ToInt32(Cat.CategoryDetail.CategorySensor.SensorGroupID));
							det.Unit = Group.SensorGroupUnit;
						}


						this.SurveyDetail.Add(det);

						Lstdet.Add(det);
					}
					Hdet.SurveyDetails = Lstdet;

					this.SurveyHead.Add(Hdet);

				}
				// Runs only after every list has been expanded, so all formats see the complete
				// collections.
				CreateSurveyList();
			}
			catch (Exception ex )
			{
				throw new GARRALIAException(ex.Message, "frmSurveys", "ShowReport(List<SurveyList.SurveyList> Surveys)");
			}
		}

		/// <summary>
		/// Writes the collected data in the format of the checked radio button; each branch
		/// returns, so only one output is made per call.
		/// </summary>
		private void CreateSurveyList()
		{
			string FileName = string.Empty;

			if (optXML.Checked)
			{
				this.SaveFileDialog.DefaultExt = "xml";
                // The file name is cleared before the dialog opens, so an empty name afterwards
                // means the user cancelled and nothing is written.
                SaveFileDialog.FileName =string.Empty;
                this.SaveFileDialog.Filter = "Xml File|*.xml|All Files|*.*";
				SaveFileDialog.ShowDialog();

                if (SaveFileDialog.FileName == string.Empty)
                {
                    return;
                }
				
				FileName = SaveFileDialog.FileName;

				// The nested header list is serialized as a whole, so the XML holds each list with
				// its detail rows inside it.
				XmlSerializer xs = new XmlSerializer(typeof(List<SurveyHead>));
				//using the File stream to write
				TextWriter writer = new StreamWriter(FileName);
				xs.Serialize(writer, this.SurveyHead);
				writer.Close();
				MessageBox.Show(_ResManager.GetString("String13", BLShared.CurrentUICulture) + FileName + ".", _ResManager.GetString("String14", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			if (optText.Checked)
			{
				SaveFileDialog.DefaultExt = "txt";
                SaveFileDialog.FileName =string.Empty;
                this.SaveFileDialog.Filter = "Text File|*.txt|All Files|*.*";
				SaveFileDialog.ShowDialog();
				
                if (SaveFileDialog.FileName == string.Empty)
                {
                    return;
                }
				
				FileName = SaveFileDialog.FileName;

				TextWriter writer = new StreamWriter(FileName);
				for(int i=0;i<this.SurveyHead.Count;i++)
				{
					string datatext = string.Empty;
					// For a list with ID 5 named Pumps and one row, the text is "5\tPumps\r\n\r\n"
					// followed by "\t5\t<node path>\t<interval>\t<type>\t<sensor>\t<soft
					// id>\t<unit>\r\n"; WriteLine then adds one more line break after each list.
					datatext = this.SurveyHead[i].ListID.ToString() + "\t" + this.SurveyHead[i].ListName + "\r\n\r\n";
					
					for(int j=0;j<this.SurveyHead[i].SurveyDetails.Count;j++)
					{
						datatext = datatext + "\t" + this.SurveyHead[i].SurveyDetails[j].ListID.ToString() + "\t" 
							+ this.SurveyHead[i].SurveyDetails[j].NodeName + "\t" 
							+ this.SurveyHead[i].SurveyDetails[j].NoteIntervel + "\t"
							+ this.SurveyHead[i].SurveyDetails[j].IntervalCat + "\t"
							+ this.SurveyHead[i].SurveyDetails[j].SensorName + "\t"
							+ this.SurveyHead[i].SurveyDetails[j].SoftID + "\t"
							+ this.SurveyHead[i].SurveyDetails[j].Unit + "\r\n";
					}
					writer.WriteLine(datatext);
				}
				writer.Close();
				MessageBox.Show(_ResManager.GetString("String13", BLShared.CurrentUICulture) + FileName + ".", _ResManager.GetString("String14", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			if (optClipboard.Checked)
			{
				// Same tab-separated layout as the text file, but all lists are joined into one
				// string without the extra line break that WriteLine adds between lists.
				string datatext = string.Empty;
				string datatextis = string.Empty;
				//get list
				for(int i=0;i<this.SurveyHead.Count;i++)
				{
					datatext = string.Empty;
					datatext = this.SurveyHead[i].ListID.ToString() + "\t" 
						+ this.SurveyHead[i].ListName + "\r\n\r\n";
					
					for(int j=0;j<this.SurveyHead[i].SurveyDetails.Count;j++)
					{
						datatext = datatext + "\t" 
							+ this.SurveyHead[i].SurveyDetails[j].ListID.ToString() + "\t" 
							+ this.SurveyHead[i].SurveyDetails[j].NodeName + "\t" 
							+ this.SurveyHead[i].SurveyDetails[j].NoteIntervel + "\t"
							+ this.SurveyHead[i].SurveyDetails[j].IntervalCat + "\t"
							+ this.SurveyHead[i].SurveyDetails[j].SensorName + "\t"
							+ this.SurveyHead[i].SurveyDetails[j].SoftID + "\t"
							+ this.SurveyHead[i].SurveyDetails[j].Unit + "\r\n";
					}
					datatextis = datatextis + datatext;
				}
				// The clipboard gets plain text, so the tab-separated rows paste into a
				// spreadsheet as columns.
				Clipboard.SetData(DataFormats.Text, datatextis);

				MessageBox.Show(_ResManager.GetString("String29",BLShared.CurrentUICulture), _ResManager.GetString("String30",BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			if (optReport.Checked)
			{
				ReportDocument rptMain;

				SysConfigBusinessLogic ConfigManager = new SysConfigBusinessLogic();
                // The stored paper-size setting selects the A4 or the Letter report layout; if it
                // matches neither, no report viewer opens.
                SysConfigBusinessLogic.PaperSizes ReportOrientation = (SysConfigBusinessLogic.PaperSizes)Convert.ToInt32(ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.ReportPaperSize));

				NodeBusinessLogic NodeManager = new NodeBusinessLogic();
				// The current database node is looked up only to print its name next to the
				// String15 caption.
				DatabaseNode DbName = NodeManager.RetrieveDatabase(Convert.ToInt32(BLShared.CurrentDatabaseID));

				if (ReportOrientation == SysConfigBusinessLogic.PaperSizes.A4)
				{
					rptSurveyList rptReport =new rptSurveyList();
                    // The headers feed the main report, and the flat detail list feeds the
                    // subreport named rptSurveyDetails.
                    rptReport.SetDataSource(SurveyHead);
					rptReport.Subreports["rptSurveyDetails"].SetDataSource(SurveyDetail);
					rptReport.SetParameterValue("CompanyName","GARRALIA");
                    // The check box states, forced to false for the special survey type, decide
                    // which column groups the report shows.
                    rptReport.SetParameterValue("showintervel", this.chkShowIntervels.Checked);
                    rptReport.SetParameterValue("showsensors", this.chkShowSensors.Checked);
                    rptReport.SetParameterValue("showsensettings", this.chkShowSenSettings.Checked);

                    // The name column for this survey type is shown only for Survey_GARRALIA170
                    // lists.
                    if (this._SurveyType == SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA170)
                        rptReport.SetParameterValue("show170name", true);
                    else
                        rptReport.SetParameterValue("show170name", false);

					rptReport.SetParameterValue("DbName",_ResManager.GetString("String15",BLShared.CurrentUICulture) + DbName.NodeName);
					rptReport.SetParameterValue("UserName",BLShared.CurrentUser.UserName);
					rptReport.SetParameterValue("SerialNumber",_SerialNumber);

					string Title = string.Empty;
					// An empty serial number means the export came from the list view and gets
					// String79 as its title; a caller-supplied number gets String80.
					if (this._SerialNumber == string.Empty)
					{
						Title = this._ResManager.GetString("String79", BLShared.CurrentUICulture);
					}
					else
					{
						Title =this._ResManager.GetString("String80", BLShared.CurrentUICulture);
					}
					// The print date is formatted as a short date in the PC culture, which may
					// differ from the UI culture used for the captions.
					rptReport.SetParameterValue("PrintDate",String.Format(BLShared.PCCulture, "{0:d}", DateTime.Now));
					rptReport.SetParameterValue("title",Title);
					rptReport.SetParameterValue("repdate",_ResManager.GetString("String50",BLShared.CurrentUICulture));
					rptReport.SetParameterValue("surveyname",_ResManager.GetString("String63",BLShared.CurrentUICulture));
					// Parameters given a third argument are set on the rptSurveyDetails subreport;
					// these are the localized column captions.
					rptReport.SetParameterValue("measurement",_ResManager.GetString("String64",BLShared.CurrentUICulture),"rptSurveyDetails");
					rptReport.SetParameterValue("intervel",_ResManager.GetString("String65",BLShared.CurrentUICulture),"rptSurveyDetails");
					rptReport.SetParameterValue("period",_ResManager.GetString("String66",BLShared.CurrentUICulture),"rptSurveyDetails");
					rptReport.SetParameterValue("garralia170name",_ResManager.GetString("String67",BLShared.CurrentUICulture),"rptSurveyDetails");
					rptReport.SetParameterValue("sensorname",_ResManager.GetString("String33",BLShared.CurrentUICulture),"rptSurveyDetails");
					rptReport.SetParameterValue("softid",_ResManager.GetString("String68",BLShared.CurrentUICulture),"rptSurveyDetails");
					rptReport.SetParameterValue("unit",_ResManager.GetString("String39",BLShared.CurrentUICulture),"rptSurveyDetails");

					rptMain = rptReport;

					// The viewer is shown modelessly, so this dialog stays open and more exports
					// can follow.
					frmReportViewer ShowReport = new frmReportViewer();
					ShowReport.ReportViewer.ReportSource = rptMain;
					ShowReport.Show();
				}
				
				// The Letter layout gets the same data and parameters as the A4 branch; a change
				// to one branch's parameters must be repeated in the other.
				if (ReportOrientation == SysConfigBusinessLogic.PaperSizes.Letter)
				{
					rptSurveyList_Letter rptReport = new rptSurveyList_Letter();
					rptReport.SetDataSource(SurveyHead);
					rptReport.Subreports["rptSurveyDetails"].SetDataSource(SurveyDetail);
					rptReport.SetParameterValue("CompanyName","GARRALIA");
					rptReport.SetParameterValue("showintervel", this.chkShowIntervels.Checked);
					rptReport.SetParameterValue("showsensors", this.chkShowSensors.Checked);
					rptReport.SetParameterValue("showsensettings", this.chkShowSenSettings.Checked);
					
					if (this._SurveyType == SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA170)
						rptReport.SetParameterValue("show170name", true);
					else
						rptReport.SetParameterValue("show170name", false);

					rptReport.SetParameterValue("DbName",_ResManager.GetString("String15",BLShared.CurrentUICulture) + DbName.NodeName);
					rptReport.SetParameterValue("UserName",BLShared.CurrentUser.UserName);
                    rptReport.SetParameterValue("SerialNumber", _SerialNumber);
					rptReport.SetParameterValue("PrintDate",String.Format(BLShared.PCCulture, "{0:d}", DateTime.Now));
					string Title = string.Empty;
					if (this._SerialNumber == string.Empty)
					{
						Title = this._ResManager.GetString("String79", BLShared.CurrentUICulture);
					}
					else
					{
						Title =this._ResManager.GetString("String80", BLShared.CurrentUICulture);
					}
					rptReport.SetParameterValue("title",Title);
					rptReport.SetParameterValue("repdate",_ResManager.GetString("String50",BLShared.CurrentUICulture));
					rptReport.SetParameterValue("surveyname",_ResManager.GetString("String63",BLShared.CurrentUICulture));
					rptReport.SetParameterValue("measurement",_ResManager.GetString("String64",BLShared.CurrentUICulture),"rptSurveyDetails");
					rptReport.SetParameterValue("intervel",_ResManager.GetString("String65",BLShared.CurrentUICulture),"rptSurveyDetails");
					rptReport.SetParameterValue("period",_ResManager.GetString("String66",BLShared.CurrentUICulture),"rptSurveyDetails");
					rptReport.SetParameterValue("garralia170name",_ResManager.GetString("String67",BLShared.CurrentUICulture),"rptSurveyDetails");
					rptReport.SetParameterValue("sensorname",_ResManager.GetString("String33",BLShared.CurrentUICulture),"rptSurveyDetails");
					rptReport.SetParameterValue("softid",_ResManager.GetString("String68",BLShared.CurrentUICulture),"rptSurveyDetails");
					rptReport.SetParameterValue("unit",_ResManager.GetString("String39",BLShared.CurrentUICulture),"rptSurveyDetails");
					
					rptMain = rptReport;

					frmReportViewer ShowReport = new frmReportViewer();
					ShowReport.ReportViewer.ReportSource = rptMain;
					ShowReport.Show();
				}
				return;
			}
		}
        #endregion

        #region Controls Management
        private void cmdClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void cmdOk_Click(object sender, EventArgs e)
		{
			ShowReport();
		}
        #endregion

        /// <summary>
        /// Escape closes the form, and Enter runs the same export as the OK button.
        /// </summary>
        private void frmSurveys_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                if (e.KeyCode == Keys.Escape)
                    Close();
                else if (e.KeyCode == Keys.Enter)
                {
                    ShowReport();
                }

            }
            catch (Exception Ex)
			{
				throw new GARRALIAException(Ex.Message, "frmSurveys", "frmSurveys_KeyDown(object sender, KeyEventArgs e)");
			}
        }
	}
}
