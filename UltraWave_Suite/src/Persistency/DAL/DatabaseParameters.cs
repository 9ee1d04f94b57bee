namespace UltraWave_Suite.Persistency.DAL
{
    /// <summary>
    /// Datenbankparameterklasse
    /// </summary>
    public class DatabaseParameters
    {
        #region Felder
        /// <summary>
        /// All four values start as empty strings, so an unset parameter reads as empty rather than
        /// null. The setters store null unchecked.
        /// </summary>
        private string m_host = string.Empty;
        private string m_userName = string.Empty;
        private string m_password = string.Empty;
        private string m_database = string.Empty;
        #endregion

        #region Eigenschaften
        /// <summary>
        /// Gets or sets Host
        /// </summary>
        public string p_host
        {
            get { return m_host; }
            set { m_host = value; }
        }
        /// <summary>
        /// Gets or sets Datenbanbbenutzer
        /// </summary>
        public string p_userName
        {
            get { return m_userName; }
            set { m_userName = value; }
        }
        /// <summary>
        /// Gets or sets Datenbankpasswort
        /// </summary>
        public string p_password
        {
            get { return m_password; }
            set { m_password = value; }
        }
        /// <summary>
        /// Gets or sets Datenbankname
        /// </summary>
        public string p_database
        {
            get { return m_database; }
            set { m_database = value; }
        }
        #endregion

        /// <summary>
        /// Konvertiert Instanz in einen String
        /// </summary>
        /// <returns>Eine Zeichenfolge, die die aktuelle Instanz darstellt.</returns>
        public override string ToString()
        {
            // String concatenation turns a null property into empty text, so this never throws for
            // unset or null values.
            return "DatabaseParameters:" + " host: " + p_host + " username: " + p_userName + " password: " + (string.IsNullOrEmpty(p_password) ? "" : "****") + " db: " + p_database;
        }
    }
}
