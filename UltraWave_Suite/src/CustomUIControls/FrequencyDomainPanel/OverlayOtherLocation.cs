/*
 * Lists the other measurement points of the current database that a spectrum can overlay, then
 * hands the checked ones back to the caller. On load, every category of the database is read,
 * filtered against the main point passed to the constructor, and shown by its full path with its
 * node ID in the item's Tag. Pressing the button copies the IDs of the checked items into
 * SelectedMeasurementIdList and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Node;

namespace UltraWave_Suite.CustomUIControls.FrequencyDomainPanel
{
    /// <summary>
    /// Lets the user pick other measurement points of the current database, with wave files from
    /// the same kind of sensor, whose latest recording is overlaid on the spectrum.
    /// </summary>
    public class OverlayOtherLocation : System.Windows.Forms.Form
    {
        private MeasurementNode _MainCategory;
        private List<int> m_selectedMeasurementIdList = new List<int>();

        private System.Windows.Forms.ListView lstOverlay;
        private System.Windows.Forms.Button cmdApplySetting;

        public OverlayOtherLocation(MeasurementNode MainCategory)
        {
            _MainCategory = MainCategory;
            InitializeComponent();
        }

        /// <summary>
        /// Node IDs of the checked points; empty until the dialog is closed with the button.
        /// </summary>
        public List<int> SelectedMeasurementIdList
        {
            get { return m_selectedMeasurementIdList; }
        }

        private void OverlayOtherLocation_Load(object sender, EventArgs e)
        {
            // The title names the main point by its full path, so the user can see what the
            // overlays are added to.
            this.Text = NodeBusinessLogic.RetrieveFullPath(Convert.ToInt32(_MainCategory.NodeID), true);
            List<MeasurementNode> categories = new NodeBusinessLogic().RetrieveAllCategories(Convert.ToInt32(BLShared.CurrentDatabaseID), false);
            foreach (MeasurementNode category in categories)
            {
                // Skips the main point itself, categories that are not extended, and categories
                // whose sensor group type differs from the main point's.
                if (category.NodeID != _MainCategory.NodeID && category.IsExtended &&
                    category.CategoryDetail.CategorySensor.SensorGroupType == _MainCategory.CategoryDetail.CategorySensor.SensorGroupType)
                {
                    ListViewItem item = new ListViewItem(NodeBusinessLogic.RetrieveFullPath(Convert.ToInt32(category.NodeID), true));
                    // The click handler reads the node ID back from the Tag, so the displayed path
                    // text is never parsed.
                    item.Tag = category.NodeID;
                    lstOverlay.Items.Add(item);
                }
            }
        }

        private void cmdApplySetting_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lstOverlay.CheckedItems.Count; i++)
            {
                m_selectedMeasurementIdList.Add(Convert.ToInt32(lstOverlay.CheckedItems[i].Tag));
            }
            // Closing the window any other way skips the loop above, so the caller gets an empty
            // list.
            Close();
        }

        private void InitializeComponent()
        {
            this.lstOverlay = new System.Windows.Forms.ListView();
            this.cmdApplySetting = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstOverlay
            // 
            this.lstOverlay.CheckBoxes = true;
            this.lstOverlay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstOverlay.Name = "lstOverlay";
            this.lstOverlay.View = System.Windows.Forms.View.List;
            // 
            // cmdApplySetting
            // 
            this.cmdApplySetting.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cmdApplySetting.Name = "cmdApplySetting";
            this.cmdApplySetting.Text = "OK";
            this.cmdApplySetting.Click += new System.EventHandler(this.cmdApplySetting_Click);
            // 
            // OverlayOtherLocation
            // 
            this.ClientSize = new System.Drawing.Size(420, 360);
            this.Controls.Add(this.lstOverlay);
            this.Controls.Add(this.cmdApplySetting);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OverlayOtherLocation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.OverlayOtherLocation_Load);
            this.ResumeLayout(false);
        }
    }
}
