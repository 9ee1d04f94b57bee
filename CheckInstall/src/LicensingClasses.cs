/*
 * Holds license-related text values in two plain data classes, LicenseInfo and LicenseInfoRecheck,
 * which declare the same fourteen string members under matching names. Neither class contains
 * logic: each property reads and writes one private field directly, with no validation, trimming
 * or change notification. The classes share no base type or interface, so code that moves values
 * from one to the other must copy each property on its own. A property added to one class does not
 * appear in the other unless it is added there too.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace CheckInstall.Base_Classes.License
{
    /// <summary>
    /// Mutable container whose fourteen properties each wrap one private string; a new instance has
    /// every value null until a caller assigns it.
    /// </summary>
    internal class LicenseInfo
    {
        /// <summary>
        /// Ten fields have names ending in LicenseNr; each is reached only through the p_ property
        /// with the same suffix, and any string, including null or empty, is stored as given.
        /// </summary>
        private string m_DealerLicenseNr;
        private string m_StaticLicenseNr;
        private string m_StaticKMUSLicenseNr;
        private string m_DynamicLicenseNr;
        private string m_DynamicKMUSLicenseNr;
        private string m_DevelopmentLicenseNr;
        private string m_StaticNetworkLicenseNr;
        private string m_StaticNetworkKMUSLicenseNr;
        private string m_DynamicNetworkLicenseNr;
        private string m_DynamicNetworkKMUSLicenseNr;
        /// <summary>
        /// The remaining four fields hold serial number, hardware code, user name and company text
        /// under the same direct get/set pattern.
        /// </summary>
        private string m_SerialNr;
        private string m_HardwareCode;
        private string m_Username;
        private string m_Company;

        #region Property-Procedures
        /// <summary>
        /// Every property follows this shape, setter first and then getter, and reads back exactly
        /// the reference last assigned; reading before any assignment yields null.
        /// </summary>
        public string p_DealerLicenseNr
        {
            set { m_DealerLicenseNr = value; }
            get { return m_DealerLicenseNr; }
        }
        public string p_StaticLicenseNr
        {
            set { m_StaticLicenseNr = value; }
            get { return m_StaticLicenseNr; }
        }
        public string p_StaticKMUSLicenseNr
        {
            set { m_StaticKMUSLicenseNr = value; }
            get { return m_StaticKMUSLicenseNr; }
        }
        public string p_DynamicLicenseNr
        {
            set { m_DynamicLicenseNr = value; }
            get { return m_DynamicLicenseNr; }
        }
        public string p_DynamicKMUSLicenseNr
        {
            set { m_DynamicKMUSLicenseNr = value; }
            get { return m_DynamicKMUSLicenseNr; }
        }
        public string p_DevelopmentLicenseNr
        {
            set { m_DevelopmentLicenseNr = value; }
            get { return m_DevelopmentLicenseNr; }
        }
        public string p_StaticNetworkLicenseNr
        {
            set { m_StaticNetworkLicenseNr = value; }
            get { return m_StaticNetworkLicenseNr; }
        }
        public string p_StaticNetworkKMUSLicenseNr
        {
            set { m_StaticNetworkKMUSLicenseNr = value; }
            get { return m_StaticNetworkKMUSLicenseNr; }
        }
        public string p_DynamicNetworkLicenseNr
        {
            set { m_DynamicNetworkLicenseNr = value; }
            get { return m_DynamicNetworkLicenseNr; }
        }
        public string p_DynamicNetworkKMUSLicenseNr
        {
            set { m_DynamicNetworkKMUSLicenseNr = value; }
            get { return m_DynamicNetworkKMUSLicenseNr; }
        }
        public string p_SerialNr
        {
            set { m_SerialNr = value; }
            get { return m_SerialNr; }
        }
        public string p_HardwareCode
        {
            set { m_HardwareCode = value; }
            get { return m_HardwareCode; }
        }
        public string p_Username
        {
            set { m_Username = value; }
            get { return m_Username; }
        }
        public string p_Company
        {
            set { m_Company = value; }
            get { return m_Company; }
        }
        #endregion Property-Procedures
    }

    /// <summary>
    /// Has the same members as LicenseInfo, field for field and property for property, yet is a
    /// separate type, so an instance of one cannot be passed where the other is expected.
    /// </summary>
    internal class LicenseInfoRecheck
    {
        /// <summary>
        /// Defaults and storage rules match those of LicenseInfo: each value is null until set, and
        /// assigned values are not checked.
        /// </summary>
        private string m_DealerLicenseNr;
        private string m_StaticLicenseNr;
        private string m_StaticKMUSLicenseNr;
        private string m_DynamicLicenseNr;
        private string m_DynamicKMUSLicenseNr;
        private string m_DevelopmentLicenseNr;
        private string m_StaticNetworkLicenseNr;
        private string m_StaticNetworkKMUSLicenseNr;
        private string m_DynamicNetworkLicenseNr;
        private string m_DynamicNetworkKMUSLicenseNr;
        private string m_SerialNr;
        private string m_HardwareCode;
        private string m_Username;
        private string m_Company;


        #region Property-Procedures
        /// <summary>
        /// Property names here are identical to those of LicenseInfo, so a copy between the two can
        /// be written as matching p_ assignments, one per member.
        /// </summary>
        public string p_DealerLicenseNr
        {
            set { m_DealerLicenseNr = value; }
            get { return m_DealerLicenseNr; }
        }
        public string p_StaticLicenseNr
        {
            set { m_StaticLicenseNr = value; }
            get { return m_StaticLicenseNr; }
        }
        public string p_StaticKMUSLicenseNr
        {
            set { m_StaticKMUSLicenseNr = value; }
            get { return m_StaticKMUSLicenseNr; }
        }
        public string p_DynamicLicenseNr
        {
            set { m_DynamicLicenseNr = value; }
            get { return m_DynamicLicenseNr; }
        }
        public string p_DynamicKMUSLicenseNr
        {
            set { m_DynamicKMUSLicenseNr = value; }
            get { return m_DynamicKMUSLicenseNr; }
        }
        public string p_DevelopmentLicenseNr
        {
            set { m_DevelopmentLicenseNr = value; }
            get { return m_DevelopmentLicenseNr; }
        }
        public string p_StaticNetworkLicenseNr
        {
            set { m_StaticNetworkLicenseNr = value; }
            get { return m_StaticNetworkLicenseNr; }
        }
        public string p_StaticNetworkKMUSLicenseNr
        {
            set { m_StaticNetworkKMUSLicenseNr = value; }
            get { return m_StaticNetworkKMUSLicenseNr; }
        }
        public string p_DynamicNetworkLicenseNr
        {
            set { m_DynamicNetworkLicenseNr = value; }
            get { return m_DynamicNetworkLicenseNr; }
        }
        public string p_DynamicNetworkKMUSLicenseNr
        {
            set { m_DynamicNetworkKMUSLicenseNr = value; }
            get { return m_DynamicNetworkKMUSLicenseNr; }
        }
        public string p_SerialNr
        {
            set { m_SerialNr = value; }
            get { return m_SerialNr; }
        }
        public string p_HardwareCode
        {
            set { m_HardwareCode = value; }
            get { return m_HardwareCode; }
        }
        public string p_Username
        {
            set { m_Username = value; }
            get { return m_Username; }
        }
        /// <summary>
        /// Last of the fourteen properties; keeping this list in step with LicenseInfo's keeps the
        /// names of the two types matched one to one.
        /// </summary>
        public string p_Company
        {
            set { m_Company = value; }
            get { return m_Company; }
        }
        #endregion Property-Procedures
    }
}
