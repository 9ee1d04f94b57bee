/*
 * Holds the serial number, product code and up to five licence numbers as plain strings, with no
 * validation or parsing. Each value is null until it is assigned, and the five licence slots are
 * independent of each other.
 */
namespace UltraWave_Suite.Base_Classes.License
{
	/// <summary>
	/// Summary description for UpdateAuth.
	/// </summary>
	public class UpdateAuth
	{
		#region Properties

		/// <summary>
		/// The serial is stored as text. Nothing here requires it to be numeric, unlike the
		/// Convert.ToInt32 parsing in LicenseLogic.
		/// </summary>
		private string m_serialNr;
		private string m_productCode;
		/// <summary>
		/// The five licence numbers are separate slots. None of them needs to be filled for the
		/// others to be set.
		/// </summary>
		private string m_LicenseNr1;
		private string m_LicenseNr2;
        private string m_LicenseNr3;
        private string m_LicenseNr4;
        private string m_LicenseNr5;

		public string p_serialNr
		{
			get {return this.m_serialNr;}
			set {this.m_serialNr = value;}
		}

		public string p_productCode
		{
			get {return this.m_productCode;}
			set {this.m_productCode = value;}
		}

        public string p_LicenseNr1
		{
            get { return this.m_LicenseNr1; }
            set { this.m_LicenseNr1 = value; }
		}
		
		public string p_LicenseNr2
		{
            get { return this.m_LicenseNr2; }
            set { this.m_LicenseNr2 = value; }
		}

        public string p_LicenseNr3
        {
            get { return this.m_LicenseNr3; }
            set { this.m_LicenseNr3 = value; }
        }

        public string p_LicenseNr4
        {
            get { return this.m_LicenseNr4; }
            set { this.m_LicenseNr4 = value; }
        }

        public string p_LicenseNr5
        {
            get { return this.m_LicenseNr5; }
            set { this.m_LicenseNr5 = value; }
        }

		#endregion Properties
	}
}
