/*
 * Lists the categories returned for a chosen period and lets the user copy selected rows into
 * survey lists of two kinds, GARRALIA270 and GARRALIA170. Picking a period in the combo reloads
 * the list view from NodeBusinessLogic, one row per category keyed by its ID and showing its path,
 * last date and next date. A right click on selected rows opens a context menu whose two submenus
 * FillSurveyList builds, each with a new-list entry, a separator and the existing lists of its
 * kind. The menu handlers check write rights, save each selected row into the chosen list and set
 * the public UpdateSurvey flag.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Login;

namespace UltraWave_Suite.Node
{
	public partial class frmToDoList : Form
	{
		#region Variables and Constants
		/// <summary>
		/// Texts for the period entries and the new-list menu entry come from the NodeStrings
		/// resources and are looked up with BLShared.CurrentUICulture, so they follow the user's
		/// chosen UI language.
		/// </summary>
		System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("UltraWave_Suite.Node.NodeStrings", System.Reflection.Assembly.GetExecutingAssembly());
		/// <summary>
		/// FillSurveyList declares a local of the same name but of type SurveyListBusinessLogic,
		/// which hides this field inside that method.
		/// </summary>
		NodeBusinessLogic _NodeManager = new NodeBusinessLogic();
		
		/// <summary>
		/// Reset to false in Load and set to true after any handler saves at least one selected
		/// row, so it stays false when nothing was saved.
		/// </summary>
		public bool UpdateSurvey;
		#endregion
	
		#region Constructor
		public frmToDoList()
		{
			InitializeComponent();
		}
		#endregion
		
		#region Private Events
		private void frmToDoList_Load(object sender, EventArgs e)
		{
			cmbPeriods.Items.Add(Convert.ToInt32(NodeBusinessLogic.ToDOPeriods.Current_Week), _ResManager.GetString("String37", BLShared.CurrentUICulture));
            cmbPeriods.Items.Add(Convert.ToInt32(NodeBusinessLogic.ToDOPeriods.Next_Week), _ResManager.GetString("String38", BLShared.CurrentUICulture));
            cmbPeriods.Items.Add(Convert.ToInt32(NodeBusinessLogic.ToDOPeriods.Current_Month), _ResManager.GetString("String39", BLShared.CurrentUICulture));
            cmbPeriods.Items.Add(Convert.ToInt32(NodeBusinessLogic.ToDOPeriods.Next_Month), _ResManager.GetString("String40", BLShared.CurrentUICulture));
            
            // No period is preselected, so the user must choose one before any rows are loaded.
            cmbPeriods.SelectedIndex = -1;
            
            // Both survey submenus are built here once and rebuilt only after a new list has been
            // created.
            FillSurveyList();
            UpdateSurvey = false;
		}
		
		private void cmbPeriods_ValueChanged(object sender, EventArgs e)
		{
			// Clearing first keeps rows from a previously chosen period from mixing with the new
			// result.
			ulvCategoryAlarms.Items.Clear();
			
			List<Views.Node.ToDoListView> _MailAlarmList = NodeBusinessLogic.RetrieveToDoList((NodeBusinessLogic.ToDOPeriods)Convert.ToInt32(cmbPeriods.Value.ToString()));
			for(int a = 0; a < _MailAlarmList.Count; a++)
			{
				Infragistics.Win.UltraWinListView.UltraListViewSubItem _SubItem1 = new Infragistics.Win.UltraWinListView.UltraListViewSubItem();
                _SubItem1.Value = _MailAlarmList[a].LastDate;
                Infragistics.Win.UltraWinListView.UltraListViewSubItem _SubItem2 = new Infragistics.Win.UltraWinListView.UltraListViewSubItem();
                _SubItem2.Value = _MailAlarmList[a].NextDate;
                // The order must match the list's sub-item columns, kLastDate then kNextDate, or
                // the dates land under the wrong headers.
                Infragistics.Win.UltraWinListView.UltraListViewSubItem[] _ArSubItems = { _SubItem1, _SubItem2 };

                // The item's value is the category path, which the save handlers later read back
                // as the element name.
                Infragistics.Win.UltraWinListView.UltraListViewItem _Item = new Infragistics.Win.UltraWinListView.UltraListViewItem(_MailAlarmList[a].CategoryPath, _ArSubItems);
                // The key holds the category ID as text; the save handlers parse it with
                // Convert.ToInt32, so it must stay numeric.
                _Item.Key = _MailAlarmList[a].CategoryID.ToString();
                ulvCategoryAlarms.Items.Add(_Item);
			}

            // Focus moves to the list so rows can be selected right away for the context menu.
            ulvCategoryAlarms.Select();
		}
		
		private void frmToDoList_Resize(object sender, EventArgs e)
		{
			// The main column takes the width left after both date columns plus 32 pixels; with
			// both date columns at 110 and a form 640 wide it becomes 640 - (110 + 110 + 32) =
			// 388.
			ulvCategoryAlarms.MainColumn.Width = this.Width - (ulvCategoryAlarms.SubItemColumns["kLastDate"].Width + ulvCategoryAlarms.SubItemColumns["kNextDate"].Width + 32);
		}

        private void FillSurveyList()
        {
            try
            {
                // Clearing drops the designer-made entries as well as lists from an earlier build,
                // so repeated calls do not duplicate menu items.
                garraLia270ToolStripMenuItem.DropDownItems.Clear();
                garraLia170ToolStripMenuItem.DropDownItems.Clear();
				
                //Create new list
                ToolStripMenuItem _NewList = new ToolStripMenuItem(_ResManager.GetString("String41", BLShared.CurrentUICulture));
				// These new-list entries take over the click handlers the designer had attached to
				// the entries just cleared.
				_NewList.Click += new System.EventHandler(this.newSurveyToolStripMenuItem_Click);
				garraLia270ToolStripMenuItem.DropDownItems.Add(_NewList);
				
                ToolStripMenuItem _NewList1 = new ToolStripMenuItem(_ResManager.GetString("String41", BLShared.CurrentUICulture));
                _NewList1.Click += new System.EventHandler(this.newSurveyToolStripMenuItem1_Click);
                garraLia170ToolStripMenuItem.DropDownItems.Add(_NewList1);

                // Two separator instances are needed because a ToolStripItem can sit in only one
                // drop-down at a time.
                ToolStripSeparator _Separator = new ToolStripSeparator();
                ToolStripSeparator _Separator1 = new ToolStripSeparator();
				garraLia270ToolStripMenuItem.DropDownItems.Add(_Separator);
				garraLia170ToolStripMenuItem.DropDownItems.Add(_Separator1);
                
                List<UltraWave_Suite.SurveyList.SurveyList> _NodeList = new List<UltraWave_Suite.SurveyList.SurveyList>();
                UltraWave_Suite.SurveyList.SurveyListBusinessLogic _NodeManager = new UltraWave_Suite.SurveyList.SurveyListBusinessLogic(UltraWave_Suite.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);
                _NodeList = _NodeManager.RetrieveSurveyLists();
                for(int a = 0; a < _NodeList.Count; a++)
                {
                    ToolStripMenuItem _List = new ToolStripMenuItem(_NodeList[a].SurverListName);
                    // The Tag carries the list ID that the select handlers parse back to know
                    // which list to save into.
                    _List.Tag = _NodeList[a].SurverListID;
                    _List.Click += new System.EventHandler(this.SelectList_AddToList_GARRALIA270);
					garraLia270ToolStripMenuItem.DropDownItems.Add(_List);
                }

                UltraWave_Suite.SurveyList.SurveyListBusinessLogic _NodeManager1 = new UltraWave_Suite.SurveyList.SurveyListBusinessLogic(UltraWave_Suite.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA170);
                _NodeList = _NodeManager1.RetrieveSurveyLists();
                for (int a = 0; a < _NodeList.Count; a++)
                {
                    ToolStripMenuItem _List = new ToolStripMenuItem(_NodeList[a].SurverListName);
                    _List.Tag = _NodeList[a].SurverListID;
                    _List.Click += new System.EventHandler(this.SelectList_AddToList_GARRALIA170);
                    garraLia170ToolStripMenuItem.DropDownItems.Add(_List);
                }
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as GARRALIAException with only the original message plus
                // the form and method names.
                throw new GARRALIAException(ex.Message, "frmToDoList", "FillSurveyList()");
            }
        }
        
        /// <summary>
        /// Adds every selected point to the clicked GARRALIA270 list. It returns silently when the
        /// user lacks write rights, and nothing is saved if no row is selected.
        /// </summary>
        private void SelectList_AddToList_GARRALIA270(object sender, EventArgs e)
        {
            try
            {
                // The rights check comes before any save, so a user without write rights gets no
                // change and no message.
                if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                    return;
				
                int? _ElementID = null;
                string _ElementName = string.Empty;
                // The sender is a list entry built in FillSurveyList, whose Tag holds the survey
                // list ID.
                int _ListID = Convert.ToInt32(((ToolStripMenuItem)sender).Tag.ToString());
                
                UltraWave_Suite.SurveyList.SurveyListBusinessLogic _SurveyManager = new UltraWave_Suite.SurveyList.SurveyListBusinessLogic(UltraWave_Suite.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);
                // Every selected row is saved one by one; with no rows selected the loop does
                // nothing and UpdateSurvey is left unchanged.
                for(int a = 0; a < ulvCategoryAlarms.SelectedItems.Count; a++)
                {
                    _ElementID = Convert.ToInt32(ulvCategoryAlarms.SelectedItems[a].Key);
                    _ElementName = ulvCategoryAlarms.SelectedItems[a].Value.ToString();
                    _SurveyManager.SaveSurveyListItem(_ListID, Convert.ToInt32(_ElementID), _ElementName);
                    UpdateSurvey = true;
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmToDoList", "SelectList_AddToList_GARRALIA270(object sender, EventArgs e)");
            }
        }
		
		/// <summary>
		/// Same as the GARRALIA270 handler, but it uses a GARRALIA170 survey manager so items go
		/// into a list of that model.
		/// </summary>
		private void SelectList_AddToList_GARRALIA170(object sender, EventArgs e)
        {
            try
            {
                if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                    return;

				int? _ElementID = null;
                string _ElementName = string.Empty;
                int _ListID = Convert.ToInt32(((ToolStripMenuItem)sender).Tag.ToString());
                
                // Same loop as the GARRALIA270 handler, but this manager is made for the
                // GARRALIA170 type.
                UltraWave_Suite.SurveyList.SurveyListBusinessLogic _SurveyManager = new UltraWave_Suite.SurveyList.SurveyListBusinessLogic(UltraWave_Suite.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA170);
                for(int a = 0; a < ulvCategoryAlarms.SelectedItems.Count; a++)
                {
                    _ElementID = Convert.ToInt32(ulvCategoryAlarms.SelectedItems[a].Key);
                    _ElementName = ulvCategoryAlarms.SelectedItems[a].Value.ToString();
                    _SurveyManager.SaveSurveyListItem(_ListID, Convert.ToInt32(_ElementID), _ElementName);
                    UpdateSurvey = true;
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmToDoList", "SelectList_AddToList_GARRALIA170(object sender, EventArgs e)");
            }
        }
        
        private void ulvCategoryAlarms_MouseClick(object sender, MouseEventArgs e)
        {
            // Without a selected row there is nothing to add, so the menu is not offered.
            if (ulvCategoryAlarms.SelectedItems.Count == 0)
                return;

            if (e.Button == MouseButtons.Right)
            {
                // The click location is relative to the list, so the list is passed as the control
                // the menu is placed against.
                cntAddSurvey.Show(ulvCategoryAlarms, e.Location);
            }
        }

        /// <summary>
        /// Opens the new-list dialog for GARRALIA270. Only when it finishes as Completted are the
        /// selected points added to the list it last saved, and the menus rebuilt so the new list
        /// shows up.
        /// </summary>
        private void newSurveyToolStripMenuItem_Click(object sender, EventArgs e)
        {

            try
            {
                if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                    return;

                int? _ElementID = null;
                string _ElementName = string.Empty;
                UltraWave_Suite.SurveyList.frmSurveyList _AddMonitorVisibility = new UltraWave_Suite.SurveyList.frmSurveyList(UltraWave_Suite.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);
                // The dialog is modal, so the code below runs only after the user closes it.
                _AddMonitorVisibility.ShowDialog();

                // Any other status, such as a cancelled dialog, skips both the save and the menu
                // rebuild.
                if (_AddMonitorVisibility.CurrentStatus == BLShared.UIStatus.Completted)
                {
                    UltraWave_Suite.SurveyList.SurveyListBusinessLogic _SurveyManager = new UltraWave_Suite.SurveyList.SurveyListBusinessLogic(UltraWave_Suite.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);
                    for (int a = 0; a < ulvCategoryAlarms.SelectedItems.Count; a++)
                    {
                        _ElementID = Convert.ToInt32(ulvCategoryAlarms.SelectedItems[a].Key);
                        _ElementName = ulvCategoryAlarms.SelectedItems[a].Value.ToString();
                        // Rows go into the list the dialog reports it saved last, not into any
                        // entry picked from the menu.
                        _SurveyManager.SaveSurveyListItem(Convert.ToInt32(_AddMonitorVisibility.LastSavedListID), Convert.ToInt32(_ElementID), _ElementName);
                        UpdateSurvey = true;
                    }

                    // Rebuilding both submenus makes the newly created list appear as a menu
                    // entry.
                    FillSurveyList();
                }

                // A form shown with ShowDialog is not disposed when it closes, so it is released
                // here.
                _AddMonitorVisibility.Dispose();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmToDoList", "newSurveyToolStripMenuItem_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// The GARRALIA170 counterpart of the new-list handler, using the same flow with the other
        /// list type.
        /// </summary>
        private void newSurveyToolStripMenuItem1_Click(object sender, EventArgs e)
        {

            try
            {
                if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                    return;

                int? _ElementID = null;
                string _ElementName = string.Empty;
                UltraWave_Suite.SurveyList.frmSurveyList _AddMonitorVisibility = new UltraWave_Suite.SurveyList.frmSurveyList(UltraWave_Suite.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA170);
                _AddMonitorVisibility.ShowDialog();

                if (_AddMonitorVisibility.CurrentStatus == BLShared.UIStatus.Completted)
                {
                    UltraWave_Suite.SurveyList.SurveyListBusinessLogic _SurveyManager = new UltraWave_Suite.SurveyList.SurveyListBusinessLogic(UltraWave_Suite.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA170);
                    for (int a = 0; a < ulvCategoryAlarms.SelectedItems.Count; a++)
                    {
                        _ElementID = Convert.ToInt32(ulvCategoryAlarms.SelectedItems[a].Key);
                        _ElementName = ulvCategoryAlarms.SelectedItems[a].Value.ToString();
                        // As in the GARRALIA270 handler, the target is the list the GARRALIA170
                        // dialog saved last.
                        _SurveyManager.SaveSurveyListItem(Convert.ToInt32(_AddMonitorVisibility.LastSavedListID), Convert.ToInt32(_ElementID), _ElementName);
                        UpdateSurvey = true;
                    }

                    FillSurveyList();
                }

                _AddMonitorVisibility.Dispose();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmToDoList", "newSurveyToolStripMenuItem1_Click(object sender, EventArgs e)");
            }
        }
        
        private void frmToDoList_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The form has KeyPreview on, so Escape reaches this handler even while the list
                // view has focus.
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmToDoList", "frmToDoList_KeyDown(object sender, KeyEventArgs e)");
            }
        }
		#endregion
	}
}
