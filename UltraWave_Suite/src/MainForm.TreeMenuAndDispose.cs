using System;
using System.ComponentModel;
using UltraWave_Suite.Node;
using UltraWave_Suite.Views.TreeView;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using UltraWave_Suite.Properties;

namespace UltraWave_Suite
{
    /// <summary>
    /// Основное окно программы.
    /// </summary>
    public partial class MainForm : Form
    {
        #region event methods

        /// <summary>
        /// Runs each time the tree's context menu is about to open. It assumes an active node whose
        /// Key is a decimal index into NodeBusinessLogic.TreeNodes.
        /// </summary>
        private void cntTreeView_Opening(object sender, CancelEventArgs e)
        {
            // The "as … != null" test is false both for other node types and for a null entry.
            // Such nodes get edit, paste and expand entries but no create entry.
            bool isDatabaseView = NodeBusinessLogic.TreeNodes[
                    Convert.ToInt32(utMainTree.ActiveNode.Key)
                ] as DatabaseView != null;

            bool isCategoryView = NodeBusinessLogic.TreeNodes[
                    Convert.ToInt32(utMainTree.ActiveNode.Key)
                ] as CategoryView != null;

            cntAddNew.Visible = isDatabaseView; // Пункт "СОЗДАТЬ/СПРАВКА"
            mnuSeparator5.Visible = isDatabaseView; // Разделитель

            // Separators share their items' visibility so that hiding the items for a category
            // leaves no stray dividers.
            cntEdit.Visible = !isCategoryView; // Пункт "Переименовать/Задать БД и КА"
            mnuSeparator2.Visible = !isCategoryView; // Разделитель 2
            mnuSeparator24.Visible = !isCategoryView; // Разделитель перед удалением не категории
            cntPaste.Visible = !isCategoryView; // Пункт "Вставить"
            mnuSeparator16.Visible = !isCategoryView; // Разделитель 3

            mnuExpandAll.Visible = !isCategoryView; //"Развернуть всё"
            mnuCollapseAll.Visible = !isCategoryView; //"Свернуть всё"
            mnuSeparator14.Visible = !isCategoryView; // Разделитель 4
        }


        /// <summary>
        /// Applies the same rules to the main menu's node dropdown each time it opens, so it
        /// matches the current selection.
        /// </summary>
        private void mnuTreeNode_DropDownOpening(object sender, EventArgs e)
        {
            bool isDatabaseView = NodeBusinessLogic.TreeNodes[Convert.ToInt32(utMainTree.ActiveNode.Key)] is DatabaseView;
            bool isCategoryView = NodeBusinessLogic.TreeNodes[Convert.ToInt32(utMainTree.ActiveNode.Key)] is CategoryView;

            mnuTvCreateNode.Visible = isDatabaseView; // Пункт "СОЗДАТЬ/СПРАВКА"
            mnuTvEdit.Visible = !isCategoryView; // Переименовать/Задать БД и КА
            mnuSeparator8.Visible = cntAddNew.Visible || mnuTvEdit.Visible; // Разделитель
            mnuTvPaste.Visible =
                !isCategoryView; // Вставить
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Освобождает все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">Значение <b>true</b> - освободить управляемые ресурсы(<b>managed resources</b>); в противном случае - <b>false</b>.</param>
        protected override void Dispose(bool disposing)
        {
            // components is null when the designer created no components. With disposing false,
            // managed objects are left alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        //Установка свойств для отображения сеток по умолчанию.
        #region TreeView default mode bands

        /// <summary>
        /// Установка значений свойств для отображения сеток, по умолчанию.
        /// </summary>
        protected void SetBandsLayout()
        {
            var balExtCat = new UltraGridBand("BasicCat1", 0);
            var ExtCat = new UltraGridBand("ExtCat", 0);
            var balBasicCat2 = new UltraGridBand("BasicCat2", 0);
            var balBasicCat3 = new UltraGridBand("BasicCat3", 0);

            var ALDet = new UltraGridBand("AlDet", 0);
            var ALDetG = new UltraGridBand("AlDetG", 0);
            var ALDetR = new UltraGridBand("AlDetR", 0);
        }

        #endregion
    }
}
