/*
 * Exercises the grid, tree and list view next to the plain WinForms view each converts to. The
 * grid is bound to a DataTable through a band declared beforehand, the tree has keyed nodes moved
 * between parents, and the list view has check boxes and a hidden item. Each test compares the
 * Infragistics state (rows, active row, nodes by key, checked items) with what the DataGridView,
 * TreeView or ListView holds. Selection is driven through that view to confirm the Infragistics
 * events and properties follow it.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTree;
using Xunit;

namespace UltraWave.Tests
{
    public class InfragisticsPart2Tests
    {
        [Fact]
        public void GridBoundToDataTableReportsRowsCellsHiddenColumnsAndTheSelectedRow()
        {
            DataTable table = new DataTable("Sensors");
            table.Columns.Add("SoftID", typeof(string));
            table.Columns.Add("SensorName", typeof(string));
            table.Columns.Add("Serial", typeof(int));
            table.Rows.Add("0x0101", "Ultrasound", 11);
            table.Rows.Add("0x0201", "Accelerometer", 22);
            table.Rows.Add("0x0301", "Temperature", 33);
            using (Form form = new Form())
            {
                UltraGrid grid = new UltraGrid();
                form.Controls.Add(grid);
                // The band is named after the DataTable and added before binding, so the hidden
                // flag set on Serial is the one the bound Serial column carries.
                UltraGridBand band = new UltraGridBand("Sensors", -1);
                band.Columns.AddRange(new object[] { new UltraGridColumn("Serial") { Hidden = true } });
                grid.DisplayLayout.BandsSerializer.Add(band);
                grid.SetDataBinding(table, null, false);

                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal("Accelerometer", grid.Rows[1].Cells["SensorName"].Value);
                // Hiding a column does not hide its data: the cell of row 1 still returns 22.
                Assert.Equal(22, grid.Rows[1].Cells["Serial"].Value);
                Assert.True(grid.DisplayLayout.Bands[0].Columns["Serial"].Hidden);
                Assert.False(grid.DisplayLayout.Bands[0].Columns["SoftID"].Hidden);
                // No row is active before the form is shown and a row is selected.
                Assert.Null(grid.ActiveRow);

                form.Show();
                Application.DoEvents();
                DataGridView view = grid;
                Assert.False(view.Columns["Serial"].Visible);
                // Hooked only after the form is shown, so no activation during binding or showing
                // is counted; exactly one is expected from the selection below.
                int activated = 0;
                grid.AfterRowActivate += (s, e) => activated++;
                // Clearing first leaves row 2 as the only selected row, which the last assertion
                // relies on.
                view.ClearSelection();
                view.Rows[2].Selected = true;
                view.CurrentCell = view.Rows[2].Cells["SoftID"];

                Assert.Equal(1, activated);
                Assert.Equal("0x0301", grid.ActiveRow.Cells["SoftID"].Value);
                Assert.Equal(new[] { "Temperature" }, grid.Selected.Rows.Select(r => r.Cells["SensorName"].Value));
            }
        }

        [Fact]
        public void TreeFindsNodeByKeyRepositionsItAndRaisesAfterSelect()
        {
            using (Form form = new Form())
            {
                UltraTree tree = new UltraTree();
                form.Controls.Add(tree);
                UltraTreeNode plant = new UltraTreeNode("1", "Plant"), pump = new UltraTreeNode("2", "Pump");
                UltraTreeNode motor = new UltraTreeNode("3", "Motor"), bearing = new UltraTreeNode("4", "Bearing");
                tree.Nodes.Add(plant);
                plant.Nodes.Add(pump);
                plant.Nodes.Add(motor);
                // Plant holds Pump and Motor, and Pump holds Bearing.
                pump.Nodes.Add(bearing);
                form.Show();
                Application.DoEvents();

                Assert.Same(bearing, tree.GetNodeByKey("4"));
                // Bearing moves into Motor's children, emptying Pump; Pump is then placed right
                // after Motor, so Plant's keys read 3, 2.
                bearing.Reposition(motor.Nodes);
                pump.Reposition(motor, NodePosition.Next);
                Assert.Same(motor, tree.GetNodeByKey("4").Parent);
                Assert.Equal(0, pump.Nodes.Count);
                Assert.Equal(new[] { "3", "2" }, plant.Nodes.Select(n => n.Key));
                // The displayed TreeView must follow the moves: its first root's first child is
                // now Motor, with Bearing beneath it.
                TreeNode shownMotor = ((TreeView)tree).Nodes[0].Nodes[0];
                Assert.Equal("Motor", shownMotor.Text);
                Assert.Equal("Bearing", shownMotor.Nodes[0].Text);

                UltraTreeNode selected = null;
                // Single throws unless exactly one node is selected when AfterSelect fires.
                tree.AfterSelect += (s, e) => selected = tree.SelectedNodes.Single();
                ((TreeView)tree).SelectedNode = shownMotor.Nodes[0];

                Assert.Same(bearing, tree.ActiveNode);
                Assert.Same(bearing, selected);
            }
        }

        [Fact]
        public void ListViewReturnsTheCheckedItems()
        {
            UltraListView list = new UltraListView();
            list.ViewSettingsList.CheckBoxStyle = CheckBoxStyle.CheckBox;
            list.View = UltraListViewStyle.List;
            foreach (string key in new[] { "SoftID", "SensorName", "Serial" })
                list.Items.Add(new UltraListViewItem(key + " caption") { Key = key });
            // One item is checked through the Infragistics item and one through the ListView, so
            // both paths must reach CheckedItems.
            list.Items["SoftID"].CheckState = CheckState.Checked;
            // The hidden item stays in Items (3) but leaves the ListView (2), which is why index 1
            // there is SensorName.
            list.Items["Serial"].Visible = false;
            ((ListView)list).Items[1].Checked = true;

            Assert.Equal(new[] { "SoftID", "SensorName" }, list.CheckedItems.Select(i => i.Key));
            Assert.Equal(3, list.Items.Count);
            Assert.Equal(2, ((ListView)list).Items.Count);
        }
    }
}
