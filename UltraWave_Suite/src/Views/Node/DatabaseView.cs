/*
 * Holds a database's nullable ID and its name, which starts as an empty string rather than null.
 */
namespace UltraWave_Suite.Views.Node
{
    public class DatabaseView
    {
        private int? _DatabaseID;
        public int? DatabaseID
        {
            get { return _DatabaseID; }
            set { _DatabaseID = value; }
        }

        private string _DatabaseName=string.Empty;
        public string DatabaseName
        {
            get { return _DatabaseName; }
            set { _DatabaseName = value; }
        }
    }
}
