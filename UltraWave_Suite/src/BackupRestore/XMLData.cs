/*
 * Holder for a TreeStructure and a MeasureList, kept together as one object.
 */
namespace UltraWave_Suite.BackupRestore
{
    public class XMLData
    {
        #region Private Members / Constants
        private TreeStructure treeStructure;

        private MeasureList measureList;
        #endregion

        #region Constructor

        /// <summary>
        /// Sets nothing, so both properties stay null until assigned.
        /// </summary>
        public XMLData()
        {
        }
        #endregion

        #region Publicly Exposed Properties

        public TreeStructure TreeStructure
        {
            set { treeStructure = value; }
            get { return treeStructure; }
        }

        public MeasureList MeasureList
        {
            set { measureList = value; }
            get { return measureList; }
        }

        #endregion
    }
}
