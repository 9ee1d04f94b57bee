using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Base_Classes.License;
using UltraWave_Suite.Base_Classes.XML;

namespace UltraWave_Suite.Base_Forms
{
    /// <summary>
    /// Shows the hardware code of this PC and takes serial number, licence number, user and
    /// company, which OK stores in the licence file. Nothing is checked here: LicenseLogic decides
    /// afterwards whether the stored licence is valid. Cancel and Ignore store nothing.
    /// </summary>
    public partial class LicenceForm : Form
    {
        /// <summary>
        /// The cultures the program has strings for (the same list frmDbSetup offers).
        /// </summary>
        private static readonly string[] _Cultures = { "en-US", "fr-BE", "nl-BE", "de-DE", "it-IT", "es-ES", "ru-RU" };

        private bool _ShowLanguageList = false;

        public LicenceForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the language choice (first start). The chosen culture is stored as the start
        /// configuration's CultureID when OK is pressed.
        /// </summary>
        public bool ShowLanguageList
        {
            get { return _ShowLanguageList; }
            set { _ShowLanguageList = value; lblLanguage.Visible = value; cmbLanguage.Visible = value; }
        }

        private void LicenceForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Under Mono and on PCs without WMI the code cannot be read; the field stays empty
                // and LicenseLogic refuses the licence.
                int hwc;
                new LicenseEncrypt().GenerateHardwareCode(out hwc);
                txtHardwareCode.Text = hwc.ToString();
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Cannot read hardware code: " + ex.Message, Log.Level.Error);
            }

            try
            {
                LicenseInfo licInfo = new LicenseInfo();
                XMLLicenseInfo xmlDoc = new XMLLicenseInfo();
                xmlDoc.OpenDocument();
                xmlDoc.LoadLicenceParameters(ref licInfo);
                xmlDoc.LoadUASLiteLicenceParameters(ref licInfo);
                txtSerialNr.Text = licInfo.p_SerialNr;
                txtLicenceNr.Text = licInfo.p_UASLiteLicenseNr;
                txtUsername.Text = licInfo.p_Username;
                txtCompany.Text = licInfo.p_Company;
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Cannot load licence information: " + ex.Message, Log.Level.Warning);
            }

            cmbLanguage.DisplayMember = "NativeName";
            foreach (string name in _Cultures)
            {
                CultureInfo culture = new CultureInfo(name);
                cmbLanguage.Items.Add(culture);
                if (BLShared.CurrentUICulture != null && culture.Name == BLShared.CurrentUICulture.Name)
                    cmbLanguage.SelectedItem = culture;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            LicenseInfo licInfo = new LicenseInfo();
            licInfo.p_HardwareCode = txtHardwareCode.Text;
            licInfo.p_SerialNr = txtSerialNr.Text.Trim();
            licInfo.p_UASLiteLicenseNr = txtLicenceNr.Text.Trim();
            licInfo.p_Username = txtUsername.Text.Trim();
            licInfo.p_Company = txtCompany.Text.Trim();

            XMLLicenseInfo xmlDoc = new XMLLicenseInfo();
            xmlDoc.OpenDocument();
            xmlDoc.StoreLicenceParameters(licInfo);
            xmlDoc.StoreUASLiteLicenceParameters(licInfo);

            if (ShowLanguageList && cmbLanguage.SelectedItem != null)
            {
                BLShared.CurrentCulture = (CultureInfo)cmbLanguage.SelectedItem;
                BLShared.CurrentUICulture = BLShared.CurrentCulture;
                Thread.CurrentThread.CurrentUICulture = BLShared.CurrentUICulture;
                BLShared.SaveStartConfiguration();
            }

            DialogResult = DialogResult.OK;
        }
    }
}
