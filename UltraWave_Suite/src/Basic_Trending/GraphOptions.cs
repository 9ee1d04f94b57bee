/*
 * Lets the user pick up to three overlay nodes to plot with a main node, and choose which
 * measurement layers to show for each sensor type among them. Load fills a checkable list with the
 * full paths of every non-extended node of the current database except the main one, narrowed by
 * the filter keywords. Each check change reads the sensor type from the item text, and these type
 * flags decide which wizard panels Next and Previous step through, in a fixed order. Apply copies
 * the visible choices into the Show flags and the checked node IDs into OverlayIDs, sets the
 * status to Completted and closes. The caller reads the status, IsNewWindow, the Show properties
 * and OverlayIDs once the form has closed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Collections.Generic;

namespace UltraWave_Suite.Basic_Trending
{
	/// <summary>
	/// Graph options form
	/// </summary>
	public class GraphOptions : System.Windows.Forms.Form
	{
		#region Private members
		#region Data Members
		/// <summary>
		/// Only NodeName (shown read-only) and NodeID (left out of the candidates) are read. It is
		/// dereferenced in Load, so it must not be null.
		/// </summary>
		private UltraWave_Suite.Node.MeasurementNode _MainCategory;
		List<UltraWave_Suite.Node.MeasurementNode> _OverlayCategories;
		private Base_Classes.BLShared.UIStatus _CurrentStatus;
		/// <summary>
		/// Holds the candidate nodes that fillLstOverlay walks. Load fills it, chkOnlyLoaded
		/// empties it in place and then replaces it when unticked, so it is null only before Load.
		/// </summary>
		private List<UltraWave_Suite.Node.MeasurementNode> _CategoryList;
		/// <summary>
		/// Stays false until ApplySettings copies chkNewWindow into it. The designer starts that
		/// box ticked.
		/// </summary>
		private bool _NewWindow;

		//for the US device
		private bool m_USRMSLayerShow;
		private bool m_USMaxRMSLayerShow;
		private bool m_USPeakLayerShow;
		private bool m_USCrestLayerShow;

		//for the LubeSense device
		private bool m_LubeSenseRMSLayerShow;
		private bool m_LubeSenseMaxRMSLayerShow;
		private bool m_LubeSensePeakLayerShow;
		private bool m_LubeSenseCrestLayerShow;
		/// <summary>
		/// Grease quantity exists only for LubeSense, which is why that panel has five boxes and
		/// the other sensor panels have four or two.
		/// </summary>
		private bool m_LubeSenseGreaseQtyShow;

		//for the Vib device
		private bool m_VibAccRMSShow;
		private bool m_VibAccPeakShow;
		private bool m_VibAccCrestShow;
		private bool m_VibVeloRMSShow;

		//for tbe humidity
		private bool m_HumDryTempShow;
		private bool m_HumRelShow;

		/// <summary>
		/// These flags record which sensor types occur among the checked overlays.
		/// lstOverlay_ItemChecked sets them, and they choose the wizard panels.
		/// </summary>
		private bool m_hasLube;
		private bool m_hasUS;
		private bool m_hasVib;
		private bool m_hasHum;

		#endregion

		#region Tool Members

		/// <summary>
		/// Strings come from BasicTrendStrings in the current UI culture.
		/// </summary>
		System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("UltraWave_Suite.Basic_Trending.BasicTrendStrings", System.Reflection.Assembly.GetExecutingAssembly() );

		/// <summary>
		/// One list is made per form and OverlayIDs returns this same instance. It stays empty when
		/// the dialog is closed without Apply or when the three-overlay limit stops Apply.
		/// </summary>
		List<string> _OverlayIDs = new List<string>();

		/// <summary>
		/// Used only for RetrieveAllCategories. Full paths come from the static RetrieveFullPath
		/// instead.
		/// </summary>
		private UltraWave_Suite.Node.NodeBusinessLogic _NodeManager = new UltraWave_Suite.Node.NodeBusinessLogic();
		#endregion
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TabControl tabOptions;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtMainCategory;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button cmdApplySetting;
		private System.Windows.Forms.ComboBox cmdPlot;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.CheckBox chkNewWindow;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panelFilter;
		private Infragistics.Win.Misc.UltraButton CloseFilterButton;
		private System.Windows.Forms.TextBox textBoxFilter;
		private System.Windows.Forms.CheckBox chkOnlyLoaded;
		/// <summary>
		/// Each item's Text is a node's full path and its Tag is the NodeID string.
		/// lstOverlay_ItemChecked parses the Text and ApplySettings reads the Tag.
		/// </summary>
		private System.Windows.Forms.ListView lstOverlay;
		private System.Windows.Forms.Button btn_previous;
		private System.Windows.Forms.Button btn_next;
		/// <summary>
		/// While the wizard runs, at most one of the sensor panels and panel1 is visible, and the
		/// visible one marks the current step for the Next, Previous and Apply handlers.
		/// </summary>
		private System.Windows.Forms.Panel panel_US;
		private System.Windows.Forms.Panel panel_Vib;
		private System.Windows.Forms.Panel panel_Hum;
		private System.Windows.Forms.CheckBox checkBox_USCrestFactor;
		private System.Windows.Forms.CheckBox checkBox_USPeak;
		private System.Windows.Forms.CheckBox checkBox_USMaxRMS;
		private System.Windows.Forms.CheckBox checkBox_USRMS;
		private System.Windows.Forms.CheckBox checkBox_VibVeloRMS;
		private System.Windows.Forms.CheckBox checkBox_VibAccCrestFactor;
		private System.Windows.Forms.CheckBox checkBox_VibAccPeak;
		private System.Windows.Forms.CheckBox checkBox_VibAccRMS;
		private System.Windows.Forms.CheckBox checkBox_HumRel;
		private System.Windows.Forms.CheckBox checkBox_HumDryTemp;
		private System.Windows.Forms.Panel panel_LubeSense;
		private System.Windows.Forms.CheckBox checkBox_LubeSenseGreaseQty;
		private System.Windows.Forms.CheckBox checkBox_LubeSenseCrestFactor;
		private System.Windows.Forms.CheckBox checkBox_LubeSensePeak;
		private System.Windows.Forms.CheckBox checkBox_LubeSenseMaxRMS;
		private System.Windows.Forms.CheckBox checkBox_LubeSenseRMS;
		/// <summary>
		/// Shows the title of the current sensor panel. It is hidden on the first page and filled
		/// from String39 to String42 as the panels change.
		/// </summary>
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		#endregion

		#region Constructors
		/// <summary>
		/// OverlayCategories decides which items start checked and must not be null, since
		/// fillLstOverlay reads its Count. The form keeps the passed list itself rather than a
		/// copy.
		/// </summary>
		public GraphOptions(UltraWave_Suite.Node.MeasurementNode MainCategory ,List<UltraWave_Suite.Node.MeasurementNode> OverlayCategories )
		{
			_MainCategory = MainCategory;
			_OverlayCategories = OverlayCategories;			
			// Completted replaces this only when ApplySettings succeeds.
			_CurrentStatus = Base_Classes.BLShared.UIStatus.None;			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Read after the dialog closes: Completted means the choices were confirmed, and None
		/// means it was left by Escape or the window.
		/// </summary>
		public Base_Classes.BLShared.UIStatus GetCurrentStatus
		{
			get{return _CurrentStatus;}
		}
		/// <summary>
		/// Holds the chkNewWindow value taken when Apply succeeded, and false before that.
		/// </summary>
		public bool IsNewWindow
		{
			get{return _NewWindow;}
		}
		/// <summary>
		/// The Show values are only meaningful once the status is Completted; types not present
		/// stay false.
		/// </summary>
		public bool ShowUSRMSLayer
		{
			get {return m_USRMSLayerShow;}
		}
		public bool ShowUSMaxRMSLayer
		{
			get { return m_USMaxRMSLayerShow; }
		}
		public bool ShowUSPeakLayer
		{
			get { return m_USPeakLayerShow; }
		}
		public bool ShowUSCrestLayer
		{
			get { return m_USCrestLayerShow; }
		}
		public bool ShowLubeSenseRMSLayer
		{
			get { return m_LubeSenseRMSLayerShow; }
		}
		public bool ShowLubeSenseMaxRMSLayer
		{
			get { return m_LubeSenseMaxRMSLayerShow; }
		}
		public bool ShowLubeSensePeakLayer
		{
			get { return m_LubeSensePeakLayerShow; }
		}
		public bool ShowLubeSenseCrestLayer
		{
			get { return m_LubeSenseCrestLayerShow; }
		}
		public bool ShowLubeSenseGreaseQtyLayer
		{
			get { return m_LubeSenseGreaseQtyShow; }
		}
		public bool ShowVibAccRMSLayer
		{
			get { return m_VibAccRMSShow; }
		}
		public bool ShowVibAccPeakLayer
		{
			get { return m_VibAccPeakShow; }
		}
		public bool ShowVibAccCrestLayer
		{
			get { return m_VibAccCrestShow; }
		}
		public bool ShowVibVeloRMSLayer
		{
			get { return m_VibVeloRMSShow; }
		}
		public bool ShowHumDryTempLayer
		{
			get { return m_HumDryTempShow; }
		}
		public bool ShowHumRelLayer
		{
			get { return m_HumRelShow; }
		}
		/// <summary>
		/// Holds the NodeID strings of the overlays that were checked when Apply succeeded, in list
		/// order.
		/// </summary>
		public List<string> OverlayIDs
		{
			get {return _OverlayIDs;}
		}
		#endregion

		#region Private methods
		private void GraphOprions_Load(object sender, System.EventArgs e)
		{
			txtMainCategory.Text = _MainCategory.NodeName;
			// Selects the first of the three plot entries defined in the designer.
			cmdPlot.SelectedIndex = 0;
			// _CategoryList must be loaded before fillLstOverlay, which iterates it.
			_CategoryList = _NodeManager.RetrieveAllCategories(Convert.ToInt32(Base_Classes.BLShared.CurrentDatabaseID), false);
			// With no keywords, no keyword test runs, so every non-extended node except the main
			// one is listed.
			fillLstOverlay(textBoxFilter.Text);

		}
		private void ApplySettings()
		{
			try
			{
				// The limit of three overlays is enforced only here, not while items are being
				// checked.
				if(lstOverlay.CheckedItems.Count > 3)// max 3 overlays
				{
					// The dialog stays open, so the user can untick overlays and apply again.
					// Nothing has been copied yet on this path.
					MessageBox.Show(_ResManager.GetString("String23", Base_Classes.BLShared.CurrentUICulture), _ResManager.GetString("String15", Base_Classes.BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				// Copied before the type checks, so it is set on every path that passes the
				// overlay limit.
				_NewWindow = chkNewWindow.Checked;

				// Only the types present among the checked overlays copy their boxes. The flags of
				// other types keep their earlier values, which are false on a new form.
				if (m_hasLube)
				{
					// When Return triggers Apply before a panel was shown, that panel's boxes
					// still hold their designer state, which is unticked.
					m_LubeSenseRMSLayerShow = checkBox_LubeSenseRMS.Checked;
					m_LubeSenseMaxRMSLayerShow = checkBox_LubeSenseMaxRMS.Checked;
					m_LubeSensePeakLayerShow = checkBox_LubeSensePeak.Checked;
					m_LubeSenseCrestLayerShow = checkBox_LubeSenseCrestFactor.Checked;
					m_LubeSenseGreaseQtyShow = checkBox_LubeSenseGreaseQty.Checked;
				}
				if (m_hasUS)
				{
					m_USRMSLayerShow = checkBox_USRMS.Checked;
					m_USMaxRMSLayerShow = checkBox_USMaxRMS.Checked;
					m_USPeakLayerShow = checkBox_USPeak.Checked;
					m_USCrestLayerShow = checkBox_USCrestFactor.Checked;					
				}
				if (m_hasVib)
				{
					m_VibAccRMSShow = checkBox_VibAccRMS.Checked;
					m_VibAccPeakShow = checkBox_VibAccPeak.Checked;
					m_VibAccCrestShow = checkBox_VibAccCrestFactor.Checked;
					m_VibVeloRMSShow = checkBox_VibVeloRMS.Checked;					
				}
				if (m_hasHum)
				{
					m_HumDryTempShow = checkBox_HumDryTemp.Checked;
					m_HumRelShow = checkBox_HumRel.Checked;
				}

				

				// Each Tag holds the NodeID string set in fillLstOverlay, and the IDs are appended
				// to _OverlayIDs in list order.
				for ( int i = 0; i < lstOverlay.CheckedItems.Count; i++)
				{
					// CheckedItems follows the list order, not the order in which items were
					// ticked.
					_OverlayIDs.Add(lstOverlay.CheckedItems[i].Tag.ToString());
				}

				// Completted is set only on this path. Closing by Escape or by the window leaves
				// the status at None, so callers can tell a confirmed dialog apart.
				_CurrentStatus = Base_Classes.BLShared.UIStatus.Completted;
				// The status must be set before Close, because a caller that waits on the dialog
				// reads it as soon as the form closes.
				Close();				
			}
			catch(Exception ex)
			{
				// Only the message of the caught exception is kept, with the class and method
				// names attached.
				throw new GARRALIAException(ex.Message, "GraphOptions", "ApplySettings()");
			}
		}
		#endregion	

		/// <summary>
		/// The empty-selection tests run before ApplySettings, so a panel with nothing ticked never
		/// reaches the overlay limit or the flag copy.
		/// </summary>
		private void cmdApplySetting_Click(object sender, System.EventArgs e)
		{
			// Only the visible panel is tested, because it is the last wizard step; earlier panels
			// were tested when Next was pressed. On the first page no panel is visible, so nothing
			// is tested here.
			if (panel_LubeSense.Visible)
			{
				if (!checkBox_LubeSenseCrestFactor.Checked && !checkBox_LubeSensePeak.Checked && !checkBox_LubeSenseMaxRMS.Checked
					&& !checkBox_LubeSenseRMS.Checked && !checkBox_LubeSenseGreaseQty.Checked)
				{
						MessageBox.Show(_ResManager.GetString("String37", Base_Classes.BLShared.CurrentUICulture), _ResManager.GetString("String38", Base_Classes.BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
				}
			}
			else if (panel_US.Visible)
			{
				if (!checkBox_USRMS.Checked && !checkBox_USMaxRMS.Checked && !checkBox_USPeak.Checked && !checkBox_USCrestFactor.Checked)
				{
					MessageBox.Show(_ResManager.GetString("String37", Base_Classes.BLShared.CurrentUICulture), _ResManager.GetString("String38", Base_Classes.BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
			}
			else if (panel_Vib.Visible)
			{
				if (!checkBox_VibAccRMS.Checked && !checkBox_VibAccPeak.Checked && !checkBox_VibAccCrestFactor.Checked && !checkBox_VibVeloRMS.Checked)
				{
					MessageBox.Show(_ResManager.GetString("String37", Base_Classes.BLShared.CurrentUICulture), _ResManager.GetString("String38", Base_Classes.BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
			}
			else if (panel_Hum.Visible)
			{
				if (!checkBox_HumDryTemp.Checked && !checkBox_HumRel.Checked)
				{
					MessageBox.Show(_ResManager.GetString("String37", Base_Classes.BLShared.CurrentUICulture), _ResManager.GetString("String38", Base_Classes.BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
			}
			try
			{
				// An exception here has already been wrapped once by ApplySettings, so it is
				// wrapped a second time with this handler's name.
				ApplySettings();				
			}
			catch(Exception ex)
			{
				throw new GARRALIAException(ex.Message, "GraphOptions", "cmdApplySetting_Click(object sender, EventArgs e)");
			}
		}
		/// <summary>
		/// Rebuilds the overlay candidates, leaving out the main node and extended nodes. A node is
		/// kept only if its full path contains every keyword; string.Contains is used, so case
		/// matters. Check marks are seeded only from _OverlayCategories.
		/// </summary>
		private void fillLstOverlay(string textFilter)
		{
			// The rebuild discards any checks the user made. An item is ticked again only if its
			// node is in _OverlayCategories, so ticks are lost whenever the filter text changes.
			lstOverlay.Items.Clear();
			List<string> keywords = Base_Classes.BLShared.GetFilterKeywords(textFilter);
			for (int i = 0; i < _CategoryList.Count; i++)
			{
				// The main node is skipped so it cannot be overlaid on itself.
				if (_CategoryList[i].NodeID == _MainCategory.NodeID)
				{
					continue;
				}

				// Extended nodes are never offered as overlays, whatever the filter.
				if (_CategoryList[i].IsExtended==false)
				{
					bool show = true;
					if (keywords.Count > 0)
					{
						for (int j = 0; j < keywords.Count; j++)
						{
							// The path is looked up again for each keyword but does not change.
							// For example, "Site/Pump 1/Motor" is kept for the keywords "Pump" and
							// "Motor" but dropped for "pump", because Contains is case-sensitive.
							string fullpath = UltraWave_Suite.Node.NodeBusinessLogic.RetrieveFullPath(Convert.ToInt32(_CategoryList[i].NodeID),true);
							if (fullpath.Contains(keywords[j]) == false)
							{
								show = false; break;
							}
						}
					}
					if (show)
					{
						ListViewItem item = new ListViewItem();						
						// This full path is also what lstOverlay_ItemChecked reads the sensor type
						// from.
						item.Text = UltraWave_Suite.Node.NodeBusinessLogic.RetrieveFullPath(Convert.ToInt32(_CategoryList[i].NodeID), true);
						// ApplySettings reads the node ID back from this Tag.
						item.Tag = _CategoryList[i].NodeID.ToString();
						// The loop does not stop at the first match, so a node listed twice in
						// _OverlayCategories is just ticked twice.
						for (int j = 0; j < _OverlayCategories.Count; j++)
						{
							if (_OverlayCategories[j].NodeID == _CategoryList[i].NodeID)
							{
								item.Checked = true;
							}
						}
						lstOverlay.Items.Add(item);
					}
				}
			}
		}

		private void textBoxFilter_TextChanged(object sender, System.EventArgs e)
		{
			// Fires on every keystroke, so each character typed rebuilds the whole list and
			// re-seeds its checks.
			fillLstOverlay(textBoxFilter.Text);
		}

		private void tabOptions_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Ctrl+F opens the filter only on the tab named "tabPage1". IndexOfKey matches the
			// control Name and returns -1 when none matches, so renaming that tab turns the
			// shortcut off.
			if (e.KeyCode == Keys.F && e.Control && tabOptions.SelectedIndex == tabOptions.TabPages.IndexOfKey("tabPage1"))
			{
				panelFilter.Visible = true;
				textBoxFilter.Focus();
			}
		}

		private void CloseFilterButton_Click(object sender, System.EventArgs e)
		{	
			panelFilter.Visible = false;
			// Focus returns to the tab control, whose KeyDown handler reopens the filter on
			// Ctrl+F.
			tabOptions.Focus();
		}

		private void CloseFilterButton_MouseEnter(object sender, System.EventArgs e)
		{
			// The hover image is swapped here, and MouseLeave restores cancel, which is the
			// designer's initial image.
			CloseFilterButton.Appearance.Image = Properties.Resources.cancel_f2;
		}

		private void CloseFilterButton_MouseLeave(object sender, System.EventArgs e)
		{
			CloseFilterButton.Appearance.Image = Properties.Resources.cancel;
		}

		private void chkOnlyLoaded_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkOnlyLoaded.Checked)
			{
				// With the list emptied, the rebuild shows no candidates at all, whatever the
				// filter says.
				_CategoryList.Clear();
				fillLstOverlay(textBoxFilter.Text);
			}
			else
			{
				// The list was emptied when the box was checked, so it is reloaded from the
				// current database.
				_CategoryList = _NodeManager.RetrieveAllCategories(Convert.ToInt32(Base_Classes.BLShared.CurrentDatabaseID), false);
				fillLstOverlay(textBoxFilter.Text);
			}
		}

		/// <summary>
		/// KeyPreview is on, so these keys reach the form from any control. Return goes straight to
		/// ApplySettings, so the per-panel empty-selection tests of the buttons do not run here.
		/// </summary>
		private void GraphOptions_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// Escape closes without touching the status, so it stays None and OverlayIDs stays
				// empty.
				if (e.KeyCode == Keys.Escape)
					Close();		
				if (e.KeyCode == Keys.Return)
				{
					// Return typed anywhere, the filter box included, applies at once, even in the
					// middle of the wizard.
					ApplySettings();
				}
			}
			catch(Exception ex)
			{
				throw new GARRALIAException(ex.Message, "GraphOptions", "GraphOptions_KeyPress(object sender, KeyPressEventArgs e)");
			}
		}

		private void lstOverlay_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			// The flags are rebuilt from every checked item on each check change, so unchecking
			// the last item of a type clears that type's flag.
			m_hasLube = false;
			m_hasUS = false;
			m_hasVib = false;
			m_hasHum = false;
			
			// The scan covers every currently checked item, not only the one whose check just
			// changed.
			for (int i = 0; i < lstOverlay.CheckedItems.Count; i++)
			{
				// The sensor type is read from the last segment of the item's full path. For
				// "A/B/C (ST x)", LastIndexOf('/') is 3, so the segment is "C (ST x)". With no
				// '/', the index is -1 and the whole text is used.
				var strSensorType = lstOverlay.CheckedItems[i].Text.Substring(lstOverlay.CheckedItems[i].Text.LastIndexOf('/')+1);
				// The order of tests matters. A segment with "(ST" counts as LubeSense if it holds
				// "LUBEsense", otherwise as vibration if it holds "Acc", and otherwise as
				// ultrasound. "Hum" is only tested when "(ST" is absent.
				if (strSensorType.Contains("(ST"))
				{
					// Contains is case-sensitive, so only this exact spelling marks LubeSense.
					if (strSensorType.Contains("LUBEsense"))
					{
						m_hasLube = true;
					}
					else
						if (strSensorType.Contains("Acc"))
					{
						m_hasVib = true;
					}
					else
					{
						// Any "(ST" segment that matches neither test counts as ultrasound.
						m_hasUS = true;
					}
					
				}
				else if (strSensorType.Contains("Hum"))
				{
					// A segment with neither "(ST" nor "Hum" sets no flag and adds no wizard
					// panel.
					m_hasHum = true;
				}
			}
			// When any sensor type is checked, Apply is hidden and the user must go through the
			// wizard panels. With none, Apply is offered straight from the first page.
			if (m_hasLube || m_hasUS || m_hasVib || m_hasHum)
			{
				// Both buttons share one place, so exactly one of Apply and Next is shown on the
				// first page.
				cmdApplySetting.Visible = false;
				btn_next.Visible = true;
			}
			else
			{
				btn_next.Visible = false;
				cmdApplySetting.Visible = true;
			}

		}

		/// <summary>
		/// Walks back in the reverse order of btn_next_Click and skips absent types. Reaching the
		/// start restores the first-page controls, hides Apply and Previous, and shows Next.
		/// </summary>
		private void btn_previous_Click(object sender, System.EventArgs e)
		{
			// An earlier panel always has a later one, so Next is shown and Apply hidden before
			// going back.
			btn_next.Visible = true;
			cmdApplySetting.Visible = false;
			// Checks run from the last panel (Hum) down to LubeSense. For example, with LubeSense
			// and Hum checked, Previous on Hum finds no Vib or US and reopens LubeSense.
			if (panel_Hum.Visible)
			{
				panel_Hum.Visible = false;
				if (m_hasVib)
				{
					panel_Vib.Visible = true;
					ultraLabel1.Text = _ResManager.GetString("String41", Base_Classes.BLShared.CurrentUICulture);
					return;
				}
				else if (m_hasUS)
				{
					panel_US.Visible = true;
					ultraLabel1.Text = _ResManager.GetString("String40", Base_Classes.BLShared.CurrentUICulture);
					return;
				}
				else if (m_hasLube)
				{
					panel_LubeSense.Visible = true;
					ultraLabel1.Text = _ResManager.GetString("String39", Base_Classes.BLShared.CurrentUICulture);
					return;
				}
				else
				{
					// This branch restores the first page, the same as the other fall-through
					// branches below.
					panel1.Visible = true;
					label1.Visible = true;
					label2.Visible = true;
					ultraLabel1.Visible = false;
					txtMainCategory.Visible = true;
					chkOnlyLoaded.Visible = true;
					chkNewWindow.Visible = true;
					btn_next.Visible = true;
					btn_previous.Visible = false;
					cmdApplySetting.Visible = false;
				}
			}
			else if (panel_Vib.Visible)
			{
				panel_Vib.Visible = false;
				if (m_hasUS)
				{
					panel_US.Visible = true;
					ultraLabel1.Text = _ResManager.GetString("String40", Base_Classes.BLShared.CurrentUICulture);
					return;
				}
				else if (m_hasLube)
				{
					panel_LubeSense.Visible = true;
					ultraLabel1.Text = _ResManager.GetString("String39", Base_Classes.BLShared.CurrentUICulture);
					return;
				}
				else
				{
					panel1.Visible = true;
					label1.Visible = true;
					label2.Visible = true;
					ultraLabel1.Visible = false;
					txtMainCategory.Visible = true;
					chkOnlyLoaded.Visible = true;
					chkNewWindow.Visible = true;
					btn_next.Visible = true;
					btn_previous.Visible = false;
					cmdApplySetting.Visible = false;
				}
			}
			else if (panel_US.Visible)
			{
				panel_US.Visible = false;
				if (m_hasLube)
				{
					panel_LubeSense.Visible = true;
					ultraLabel1.Text = _ResManager.GetString("String39", Base_Classes.BLShared.CurrentUICulture);
					return;
				}
				else
				{
					panel1.Visible = true;
					label1.Visible = true;
					label2.Visible = true;
					ultraLabel1.Visible = false;
					txtMainCategory.Visible = true;
					chkOnlyLoaded.Visible = true;
					chkNewWindow.Visible = true;
					btn_next.Visible = true;
					btn_previous.Visible = false;
					cmdApplySetting.Visible = false;
				}
			}
			else if (panel_LubeSense.Visible)
			{
				// LubeSense is the first panel, so going back from it always returns to the first
				// page.
				panel_LubeSense.Visible = false;
				panel1.Visible = true;
				label1.Visible = true;
				label2.Visible = true;
				ultraLabel1.Visible = false;
				txtMainCategory.Visible = true;
				chkOnlyLoaded.Visible = true;
				chkNewWindow.Visible = true;
				btn_next.Visible = true;
				btn_previous.Visible = false;
				cmdApplySetting.Visible = false;
			}

		}

		/// <summary>
		/// Panels follow a fixed order (LubeSense, US, Vib, Hum) and skip types that are not
		/// checked. Next stays visible only while a later type exists; on the last panel it is
		/// swapped for Apply.
		/// </summary>
		private void btn_next_Click(object sender, System.EventArgs e)
		{
			// The first page is recognised by panel1 being visible. It hides that page's controls
			// and opens the first present type.
			if (panel1.Visible)
			{
				panel1.Visible = false;
				label1.Visible = false;
				label2.Visible = false;
				ultraLabel1.Visible = true;
				txtMainCategory.Visible = false;
				chkOnlyLoaded.Visible = false;
				chkNewWindow.Visible = false;
				btn_previous.Visible = true;
				// For example, with LubeSense and Hum checked, the LubeSense panel opens with
				// Next, and Next then goes to Hum with Apply. With only LubeSense checked, Apply
				// shows at once.
				if (m_hasLube)
				{					
					panel_LubeSense.Visible = true;
					ultraLabel1.Text = _ResManager.GetString("String39", Base_Classes.BLShared.CurrentUICulture);
					if (m_hasUS || m_hasVib || m_hasHum)
					{						
						btn_next.Visible = true;
						return;
					}
					else
					{
						btn_next.Visible = false;
						cmdApplySetting.Visible = true;
						return;
					}
				}
				else if (m_hasUS)
				{
					panel_US.Visible = true;
					ultraLabel1.Text = _ResManager.GetString("String40", Base_Classes.BLShared.CurrentUICulture);
					if (m_hasVib || m_hasHum)
					{
						btn_next.Visible = true;
						return;
					}
					else
					{
						btn_next.Visible = false;
						cmdApplySetting.Visible = true;
						return;
					}
				}
				else if (m_hasVib)
				{
					panel_Vib.Visible = true;
					ultraLabel1.Text = _ResManager.GetString("String41", Base_Classes.BLShared.CurrentUICulture);
					if (m_hasHum)
					{
						btn_next.Visible = true;
						return;
					}
					else
					{
						btn_next.Visible = false;
						cmdApplySetting.Visible = true;
						return;
					}					
				}
				else if (m_hasHum)
				{
					panel_Hum.Visible = true;
					ultraLabel1.Text = _ResManager.GetString("String42", Base_Classes.BLShared.CurrentUICulture);
					btn_next.Visible = false;
					cmdApplySetting.Visible = true;
					return;
				}
			}
			else if (panel_LubeSense.Visible)
			{
				// A panel cannot be left with none of its boxes ticked. The last panel gets the
				// same test again when Apply is pressed.
				if(!checkBox_LubeSenseCrestFactor.Checked && !checkBox_LubeSensePeak.Checked && !checkBox_LubeSenseMaxRMS.Checked 
					&& !checkBox_LubeSenseRMS.Checked && !checkBox_LubeSenseGreaseQty.Checked)
				{					
					MessageBox.Show(_ResManager.GetString("String37", Base_Classes.BLShared.CurrentUICulture), _ResManager.GetString("String38", Base_Classes.BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				// Hidden before the next panel is chosen, so only one panel is visible at any
				// time.
				panel_LubeSense.Visible = false;
				if (m_hasUS)
				{
					panel_US.Visible = true;
					ultraLabel1.Text = _ResManager.GetString("String40", Base_Classes.BLShared.CurrentUICulture);
					if (m_hasVib || m_hasHum)
					{
						btn_next.Visible = true;
						return;
					}
					else
					{
						btn_next.Visible = false;
						cmdApplySetting.Visible = true;
						return;
					}
				}
				else if (m_hasVib)
				{
					panel_Vib.Visible = true;
					ultraLabel1.Text = _ResManager.GetString("String41", Base_Classes.BLShared.CurrentUICulture);
					if (m_hasHum)
					{
						btn_next.Visible = true;
						return;
					}
					else
					{
						btn_next.Visible = false;
						cmdApplySetting.Visible = true;
						return;
					}
				}
				else if (m_hasHum)
				{
					panel_Hum.Visible = true;
					ultraLabel1.Text = _ResManager.GetString("String42", Base_Classes.BLShared.CurrentUICulture);
					btn_next.Visible = false;
					cmdApplySetting.Visible = true;
					return;
				}
			}
			else if (panel_US.Visible )
			{
				if (!checkBox_USRMS.Checked && !checkBox_USMaxRMS.Checked && !checkBox_USPeak.Checked && !checkBox_USCrestFactor.Checked)
				{
					MessageBox.Show(_ResManager.GetString("String37", Base_Classes.BLShared.CurrentUICulture), _ResManager.GetString("String38", Base_Classes.BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				// If neither Vib nor Hum is present, Next was already hidden on this panel, so
				// this path is not reached with no later panel.
				panel_US.Visible = false;
				if (m_hasVib)
				{
					panel_Vib.Visible = true;
					ultraLabel1.Text = _ResManager.GetString("String41", Base_Classes.BLShared.CurrentUICulture);
					if (m_hasHum)
					{
						btn_next.Visible = true;
						return;
					}
					else
					{
						btn_next.Visible = false;
						cmdApplySetting.Visible = true;
						return;
					}
				}
				else if (m_hasHum)
				{
					panel_Hum.Visible = true;
					ultraLabel1.Text = _ResManager.GetString("String42", Base_Classes.BLShared.CurrentUICulture);
					btn_next.Visible = false;
					cmdApplySetting.Visible = true;
					return;
				}
			}
			else if (panel_Vib.Visible)
			{
				if (!checkBox_VibAccRMS.Checked && !checkBox_VibAccPeak.Checked && !checkBox_VibAccCrestFactor.Checked && !checkBox_VibVeloRMS.Checked)
				{
					MessageBox.Show(_ResManager.GetString("String37", Base_Classes.BLShared.CurrentUICulture), _ResManager.GetString("String38", Base_Classes.BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				// Hum is the only panel that can follow Vib, so Apply takes Next's place here.
				panel_Vib.Visible = false;
				if (m_hasHum)
				{
					panel_Hum.Visible = true;
					ultraLabel1.Text = _ResManager.GetString("String42", Base_Classes.BLShared.CurrentUICulture);
					btn_next.Visible = false;
					cmdApplySetting.Visible = true;
					return;
				}
			}
		}

		#region MISC CODE

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so this test is false and only the
			// base call disposes anything.
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			// The base Control.Dispose also disposes the child controls added in
			// InitializeComponent.
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphOptions));
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			this.tabOptions = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelFilter = new System.Windows.Forms.Panel();
			this.CloseFilterButton = new Infragistics.Win.Misc.UltraButton();
			this.textBoxFilter = new System.Windows.Forms.TextBox();
			this.lstOverlay = new System.Windows.Forms.ListView();
			this.panel_LubeSense = new System.Windows.Forms.Panel();
			this.checkBox_LubeSenseGreaseQty = new System.Windows.Forms.CheckBox();
			this.checkBox_LubeSenseCrestFactor = new System.Windows.Forms.CheckBox();
			this.checkBox_LubeSensePeak = new System.Windows.Forms.CheckBox();
			this.checkBox_LubeSenseMaxRMS = new System.Windows.Forms.CheckBox();
			this.checkBox_LubeSenseRMS = new System.Windows.Forms.CheckBox();
			this.panel_US = new System.Windows.Forms.Panel();
			this.checkBox_USCrestFactor = new System.Windows.Forms.CheckBox();
			this.checkBox_USPeak = new System.Windows.Forms.CheckBox();
			this.checkBox_USMaxRMS = new System.Windows.Forms.CheckBox();
			this.checkBox_USRMS = new System.Windows.Forms.CheckBox();
			this.panel_Vib = new System.Windows.Forms.Panel();
			this.checkBox_VibVeloRMS = new System.Windows.Forms.CheckBox();
			this.checkBox_VibAccCrestFactor = new System.Windows.Forms.CheckBox();
			this.checkBox_VibAccPeak = new System.Windows.Forms.CheckBox();
			this.checkBox_VibAccRMS = new System.Windows.Forms.CheckBox();
			this.panel_Hum = new System.Windows.Forms.Panel();
			this.checkBox_HumRel = new System.Windows.Forms.CheckBox();
			this.checkBox_HumDryTemp = new System.Windows.Forms.CheckBox();
			this.chkOnlyLoaded = new System.Windows.Forms.CheckBox();
			this.chkNewWindow = new System.Windows.Forms.CheckBox();
			this.cmdPlot = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtMainCategory = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.cmdApplySetting = new System.Windows.Forms.Button();
			this.btn_previous = new System.Windows.Forms.Button();
			this.btn_next = new System.Windows.Forms.Button();
			this.tabOptions.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panelFilter.SuspendLayout();
			this.panel_LubeSense.SuspendLayout();
			this.panel_US.SuspendLayout();
			this.panel_Vib.SuspendLayout();
			this.panel_Hum.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabOptions
			// 
			resources.ApplyResources(this.tabOptions, "tabOptions");
			this.tabOptions.Controls.Add(this.tabPage1);
			this.tabOptions.Name = "tabOptions";
			this.tabOptions.SelectedIndex = 0;
			this.tabOptions.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tabOptions_KeyDown);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.groupBox1);
			resources.ApplyResources(this.tabPage1, "tabPage1");
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.panel1);
			this.groupBox1.Controls.Add(this.panel_LubeSense);
			this.groupBox1.Controls.Add(this.panel_US);
			this.groupBox1.Controls.Add(this.panel_Vib);
			this.groupBox1.Controls.Add(this.panel_Hum);
			this.groupBox1.Controls.Add(this.chkOnlyLoaded);
			this.groupBox1.Controls.Add(this.chkNewWindow);
			this.groupBox1.Controls.Add(this.cmdPlot);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.txtMainCategory);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.ultraLabel1);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.panelFilter);
			this.panel1.Controls.Add(this.lstOverlay);
			this.panel1.Name = "panel1";
			// 
			// panelFilter
			// 
			resources.ApplyResources(this.panelFilter, "panelFilter");
			this.panelFilter.Controls.Add(this.CloseFilterButton);
			this.panelFilter.Controls.Add(this.textBoxFilter);
			this.panelFilter.Name = "panelFilter";
			// 
			// CloseFilterButton
			// 
			resources.ApplyResources(this.CloseFilterButton, "CloseFilterButton");
			appearance1.Image = global::UltraWave_Suite.Properties.Resources.cancel;
			this.CloseFilterButton.Appearance = appearance1;
			this.CloseFilterButton.Name = "CloseFilterButton";
			this.CloseFilterButton.Click += new System.EventHandler(this.CloseFilterButton_Click);
			this.CloseFilterButton.MouseEnter += new System.EventHandler(this.CloseFilterButton_MouseEnter);
			this.CloseFilterButton.MouseLeave += new System.EventHandler(this.CloseFilterButton_MouseLeave);
			// 
			// textBoxFilter
			// 
			resources.ApplyResources(this.textBoxFilter, "textBoxFilter");
			this.textBoxFilter.Name = "textBoxFilter";
			this.textBoxFilter.TextChanged += new System.EventHandler(this.textBoxFilter_TextChanged);
			// 
			// lstOverlay
			// 
			resources.ApplyResources(this.lstOverlay, "lstOverlay");
			this.lstOverlay.CheckBoxes = true;
			this.lstOverlay.FullRowSelect = true;
			this.lstOverlay.MultiSelect = false;
			this.lstOverlay.Name = "lstOverlay";
			this.lstOverlay.UseCompatibleStateImageBehavior = false;
			this.lstOverlay.View = System.Windows.Forms.View.List;
			this.lstOverlay.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lstOverlay_ItemChecked);
			// 
			// panel_LubeSense
			// 
			this.panel_LubeSense.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel_LubeSense.Controls.Add(this.checkBox_LubeSenseGreaseQty);
			this.panel_LubeSense.Controls.Add(this.checkBox_LubeSenseCrestFactor);
			this.panel_LubeSense.Controls.Add(this.checkBox_LubeSensePeak);
			this.panel_LubeSense.Controls.Add(this.checkBox_LubeSenseMaxRMS);
			this.panel_LubeSense.Controls.Add(this.checkBox_LubeSenseRMS);
			resources.ApplyResources(this.panel_LubeSense, "panel_LubeSense");
			this.panel_LubeSense.Name = "panel_LubeSense";
			// 
			// checkBox_LubeSenseGreaseQty
			// 
			resources.ApplyResources(this.checkBox_LubeSenseGreaseQty, "checkBox_LubeSenseGreaseQty");
			this.checkBox_LubeSenseGreaseQty.Name = "checkBox_LubeSenseGreaseQty";
			this.checkBox_LubeSenseGreaseQty.UseVisualStyleBackColor = true;
			// 
			// checkBox_LubeSenseCrestFactor
			// 
			resources.ApplyResources(this.checkBox_LubeSenseCrestFactor, "checkBox_LubeSenseCrestFactor");
			this.checkBox_LubeSenseCrestFactor.Name = "checkBox_LubeSenseCrestFactor";
			this.checkBox_LubeSenseCrestFactor.UseVisualStyleBackColor = true;
			// 
			// checkBox_LubeSensePeak
			// 
			resources.ApplyResources(this.checkBox_LubeSensePeak, "checkBox_LubeSensePeak");
			this.checkBox_LubeSensePeak.Name = "checkBox_LubeSensePeak";
			this.checkBox_LubeSensePeak.UseVisualStyleBackColor = true;
			// 
			// checkBox_LubeSenseMaxRMS
			// 
			resources.ApplyResources(this.checkBox_LubeSenseMaxRMS, "checkBox_LubeSenseMaxRMS");
			this.checkBox_LubeSenseMaxRMS.Name = "checkBox_LubeSenseMaxRMS";
			this.checkBox_LubeSenseMaxRMS.UseVisualStyleBackColor = true;
			// 
			// checkBox_LubeSenseRMS
			// 
			resources.ApplyResources(this.checkBox_LubeSenseRMS, "checkBox_LubeSenseRMS");
			this.checkBox_LubeSenseRMS.Name = "checkBox_LubeSenseRMS";
			this.checkBox_LubeSenseRMS.UseVisualStyleBackColor = true;
			// 
			// panel_US
			// 
			this.panel_US.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel_US.Controls.Add(this.checkBox_USCrestFactor);
			this.panel_US.Controls.Add(this.checkBox_USPeak);
			this.panel_US.Controls.Add(this.checkBox_USMaxRMS);
			this.panel_US.Controls.Add(this.checkBox_USRMS);
			resources.ApplyResources(this.panel_US, "panel_US");
			this.panel_US.Name = "panel_US";
			// 
			// checkBox_USCrestFactor
			// 
			resources.ApplyResources(this.checkBox_USCrestFactor, "checkBox_USCrestFactor");
			this.checkBox_USCrestFactor.Name = "checkBox_USCrestFactor";
			this.checkBox_USCrestFactor.UseVisualStyleBackColor = true;
			// 
			// checkBox_USPeak
			// 
			resources.ApplyResources(this.checkBox_USPeak, "checkBox_USPeak");
			this.checkBox_USPeak.Name = "checkBox_USPeak";
			this.checkBox_USPeak.UseVisualStyleBackColor = true;
			// 
			// checkBox_USMaxRMS
			// 
			resources.ApplyResources(this.checkBox_USMaxRMS, "checkBox_USMaxRMS");
			this.checkBox_USMaxRMS.Name = "checkBox_USMaxRMS";
			this.checkBox_USMaxRMS.UseVisualStyleBackColor = true;
			// 
			// checkBox_USRMS
			// 
			resources.ApplyResources(this.checkBox_USRMS, "checkBox_USRMS");
			this.checkBox_USRMS.Name = "checkBox_USRMS";
			this.checkBox_USRMS.UseVisualStyleBackColor = true;
			// 
			// panel_Vib
			// 
			this.panel_Vib.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel_Vib.Controls.Add(this.checkBox_VibVeloRMS);
			this.panel_Vib.Controls.Add(this.checkBox_VibAccCrestFactor);
			this.panel_Vib.Controls.Add(this.checkBox_VibAccPeak);
			this.panel_Vib.Controls.Add(this.checkBox_VibAccRMS);
			resources.ApplyResources(this.panel_Vib, "panel_Vib");
			this.panel_Vib.Name = "panel_Vib";
			// 
			// checkBox_VibVeloRMS
			// 
			resources.ApplyResources(this.checkBox_VibVeloRMS, "checkBox_VibVeloRMS");
			this.checkBox_VibVeloRMS.Name = "checkBox_VibVeloRMS";
			this.checkBox_VibVeloRMS.UseVisualStyleBackColor = true;
			// 
			// checkBox_VibAccCrestFactor
			// 
			resources.ApplyResources(this.checkBox_VibAccCrestFactor, "checkBox_VibAccCrestFactor");
			this.checkBox_VibAccCrestFactor.Name = "checkBox_VibAccCrestFactor";
			this.checkBox_VibAccCrestFactor.UseVisualStyleBackColor = true;
			// 
			// checkBox_VibAccPeak
			// 
			resources.ApplyResources(this.checkBox_VibAccPeak, "checkBox_VibAccPeak");
			this.checkBox_VibAccPeak.Name = "checkBox_VibAccPeak";
			this.checkBox_VibAccPeak.UseVisualStyleBackColor = true;
			// 
			// checkBox_VibAccRMS
			// 
			resources.ApplyResources(this.checkBox_VibAccRMS, "checkBox_VibAccRMS");
			this.checkBox_VibAccRMS.Name = "checkBox_VibAccRMS";
			this.checkBox_VibAccRMS.UseVisualStyleBackColor = true;
			// 
			// panel_Hum
			// 
			this.panel_Hum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel_Hum.Controls.Add(this.checkBox_HumRel);
			this.panel_Hum.Controls.Add(this.checkBox_HumDryTemp);
			resources.ApplyResources(this.panel_Hum, "panel_Hum");
			this.panel_Hum.Name = "panel_Hum";
			// 
			// checkBox_HumRel
			// 
			resources.ApplyResources(this.checkBox_HumRel, "checkBox_HumRel");
			this.checkBox_HumRel.Name = "checkBox_HumRel";
			this.checkBox_HumRel.UseVisualStyleBackColor = true;
			// 
			// checkBox_HumDryTemp
			// 
			resources.ApplyResources(this.checkBox_HumDryTemp, "checkBox_HumDryTemp");
			this.checkBox_HumDryTemp.Name = "checkBox_HumDryTemp";
			this.checkBox_HumDryTemp.UseVisualStyleBackColor = true;
			// 
			// chkOnlyLoaded
			// 
			resources.ApplyResources(this.chkOnlyLoaded, "chkOnlyLoaded");
			this.chkOnlyLoaded.Name = "chkOnlyLoaded";
			this.chkOnlyLoaded.UseVisualStyleBackColor = true;
			this.chkOnlyLoaded.CheckedChanged += new System.EventHandler(this.chkOnlyLoaded_CheckedChanged);
			// 
			// chkNewWindow
			// 
			resources.ApplyResources(this.chkNewWindow, "chkNewWindow");
			this.chkNewWindow.Checked = true;
			this.chkNewWindow.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkNewWindow.Name = "chkNewWindow";
			this.chkNewWindow.UseVisualStyleBackColor = true;
			// 
			// cmdPlot
			// 
			this.cmdPlot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmdPlot.FormattingEnabled = true;
			this.cmdPlot.Items.AddRange(new object[] {
            resources.GetString("cmdPlot.Items"),
            resources.GetString("cmdPlot.Items1"),
            resources.GetString("cmdPlot.Items2")});
			resources.ApplyResources(this.cmdPlot, "cmdPlot");
			this.cmdPlot.Name = "cmdPlot";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// txtMainCategory
			// 
			this.txtMainCategory.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.txtMainCategory, "txtMainCategory");
			this.txtMainCategory.Name = "txtMainCategory";
			this.txtMainCategory.ReadOnly = true;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// ultraLabel1
			// 
			resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
			this.ultraLabel1.Name = "ultraLabel1";
			// 
			// cmdApplySetting
			// 
			resources.ApplyResources(this.cmdApplySetting, "cmdApplySetting");
			this.cmdApplySetting.Name = "cmdApplySetting";
			this.cmdApplySetting.UseVisualStyleBackColor = true;
			this.cmdApplySetting.Click += new System.EventHandler(this.cmdApplySetting_Click);
			// 
			// btn_previous
			// 
			resources.ApplyResources(this.btn_previous, "btn_previous");
			this.btn_previous.Name = "btn_previous";
			this.btn_previous.UseVisualStyleBackColor = true;
			this.btn_previous.Click += new System.EventHandler(this.btn_previous_Click);
			// 
			// btn_next
			// 
			resources.ApplyResources(this.btn_next, "btn_next");
			this.btn_next.Name = "btn_next";
			this.btn_next.UseVisualStyleBackColor = true;
			this.btn_next.Click += new System.EventHandler(this.btn_next_Click);
			// 
			// GraphOptions
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btn_next);
			this.Controls.Add(this.btn_previous);
			this.Controls.Add(this.cmdApplySetting);
			this.Controls.Add(this.tabOptions);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GraphOptions";
			this.Load += new System.EventHandler(this.GraphOprions_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GraphOptions_KeyDown);
			this.tabOptions.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panelFilter.ResumeLayout(false);
			this.panelFilter.PerformLayout();
			this.panel_LubeSense.ResumeLayout(false);
			this.panel_LubeSense.PerformLayout();
			this.panel_US.ResumeLayout(false);
			this.panel_US.PerformLayout();
			this.panel_Vib.ResumeLayout(false);
			this.panel_Vib.PerformLayout();
			this.panel_Hum.ResumeLayout(false);
			this.panel_Hum.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion #Misc Code
	}
}
