namespace UltraWave_Suite.Listings
{
    /// <commentsComplete DateOfComment="181109-1724" />  
    #region AlarmLevels

    /// <comments Level="0">
    /// <cTag>summary</cTag>This class contains all the Header properties that is going to be displayed in the report
    /// </comments>
    public class AlarmLevels
    {
        /// <comments Level="0">
        /// <cTag>summary</cTag>Constructor
        /// </comments>
        public AlarmLevels()
        {

        }

        #region Private Variables

        /// <comments Level="0">
        /// <cTag>summary</cTag>Variable for holding DetailID
        /// </comments>
        private int _DetID;
        /// <comments Level="0">
        /// <cTag>summary</cTag>Variable for holding Header ID
        /// </comments>
        private string _HeaderID;
        /// <comments Level="0">
        /// <cTag>summary</cTag>Variable for holding AlarmLevel
        /// </comments>
        private string _AlarmLevel = string.Empty;
        /// <comments Level="0">
        /// <cTag>summary</cTag>Variable for holding AlarmColor
        /// </comments>
        private string _AlarmColor = string.Empty;
        /// <comments Level="0">
        /// <cTag>summary</cTag>Variable for holding ValueRange
        /// </comments>
        private string _ValueRange = string.Empty;
        /// <comments Level="0">
        /// <cTag>summary</cTag>Variable for holding ValidOn
        /// </comments>
        private string _ValidOn = string.Empty;
        /// <comments Level="0">
        /// <cTag>summary</cTag>Variable for holding Unit
        /// </comments>
        private string _Unit = string.Empty;
        /// <comments Level="0">
        /// <cTag>summary</cTag>Variable for holding RelativeMode
        /// </comments>
        private string _RelativeMode = string.Empty;
        /// <comments Level="0">
        /// <cTag>summary</cTag>Variable for holding ReferenceValue
        /// </comments>
        private string _ReferenceValue = string.Empty;
        /// <comments Level="0">
        /// <cTag>summary</cTag>Variable for holding ReferenceNode
        /// </comments>
        private string _RefNodePath = string.Empty;
        /// <comments Level="0">
        /// <cTag>summary</cTag>Variable for holding ReferenceMesureDate
        /// </comments>
        private string _RefMesureDate = string.Empty;
        /// <comments Level="0">
        /// <cTag>summary</cTag>Variable for holding AlarmText
        /// </comments>
        private string _AlarmText = string.Empty;


        #endregion

        #region Public Properties

        /// <comments Level="0">
        /// <cTag>summary</cTag>To access _DetID
        /// </comments>
        public int DetailID
        {
            // DetailID reads 0 until it is set.
            get { return _DetID; }
            set { _DetID = value; }
        }

        /// <comments Level="0">
        /// <cTag>summary</cTag>To access _HeaderID
        /// </comments>
        public string HeaderID
        {
            // HeaderID has no initial value, so it reads null until set, unlike the other text
            // fields which start empty.
            get { return _HeaderID; }
            set { _HeaderID = value; }
        }

        /// <comments Level="0">
        /// <cTag>summary</cTag>To access _AlarmLevel
        /// </comments>
        public string AlarmLevel
        {
            get { return _AlarmLevel; }
            set { _AlarmLevel = value; }
        }

        /// <comments Level="0">
        /// <cTag>summary</cTag>To access _AlarmColor
        /// </comments>
        public string AlarmColor
        {
            get { return _AlarmColor; }
            set { _AlarmColor = value; }
        }

        /// <comments Level="0">
        /// <cTag>summary</cTag>To access _ValueRange
        /// </comments>
        public string ValueRange
        {
            // The range is held as text, unparsed, and shown in the report as given.
            get { return _ValueRange; }
            set { _ValueRange = value; }
        }

        /// <comments Level="0">
        /// <cTag>summary</cTag>To access _ValidOn
        /// </comments>
        public string ValidOn
        {
            get { return _ValidOn; }
            set { _ValidOn = value; }
        }

        /// <comments Level="0">
        /// <cTag>summary</cTag>To access _Unit
        /// </comments>
        public string Unit
        {
            get { return _Unit; }
            set { _Unit = value; }
        }

        /// <comments Level="0">
        /// <cTag>summary</cTag>To access _RelativeMode
        /// </comments>
        public string RelativeMode
        {
            get { return _RelativeMode; }
            set { _RelativeMode = value; }
        }

        /// <comments Level="0">
        /// <cTag>summary</cTag>To access _ReferenceValue
        /// </comments>
        public string ReferenceValue
        {
            get { return _ReferenceValue; }
            set { _ReferenceValue = value; }
        }

        /// <comments Level="0">
        /// <cTag>summary</cTag>To access _RefNodePath
        /// </comments>
        public string ReferenceNodePath
        {
            get { return _RefNodePath; }
            set { _RefNodePath = value; }
        }

        /// <comments Level="0">
        /// <cTag>summary</cTag>To access _RefMesureDate
        /// </comments>
        public string ReferenceMesureDate
        {
            // The reference date is held as text, so no date parsing or format check happens here.
            get { return _RefMesureDate; }
            set { _RefMesureDate = value; }
        }

        /// <comments Level="0">
        /// <cTag>summary</cTag>To access _AlarmText
        /// </comments>
        public string AlarmText
        {
            // The setters do no checks, so any field, including AlarmText, can be set back to
            // null.
            get { return _AlarmText; }
            set { _AlarmText = value; }
        }


        #endregion
    }
    #endregion
}
