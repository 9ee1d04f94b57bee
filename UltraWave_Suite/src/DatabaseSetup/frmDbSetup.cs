/*
 * Lets the user enter database connection settings, apply them, and report the outcome to the
 * caller through CurrentStatus. On load, LoadSettings fills the controls in one of two modes: from
 * the current shared connection settings plus the stored schema list, or with a single
 * license-based default schema and the language picker shown. Apply validates the host,
 * initializes and updates the database under a fixed schema code, applies the settings, saves a
 * database node and makes it the default, then closes the form. _CurrentStatus moves from None to
 * ModifyInProgress once loading ends, and to Completted after a successful Apply. The language
 * combo reacts only while ModifyInProgress, so selections the code makes itself never raise the
 * restart prompt.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using UltraWave_Suite.DatabaseSetup;
using UltraWave_Suite;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Base_Classes.License;
using UltraWave_Suite.Database;
using UltraWave_Suite.SystemConfig;
using UltraWave_Suite.Node;
using UltraWave_Suite.Persistency.DAL;

namespace UltraWave_Suite.DatabaseSetup
{
    /// <summary>
    /// Database Setup UI
    /// </summary>
    public partial class frmDbSetup : Form
    {
        #region [Constructors]

        /// <summary>
        /// Non Argumented constructor.
        /// </summary>
        public frmDbSetup()
        {
            #region [body]

            // Sets the status before the controls are built. Any failure is rethrown as a
            // GARRALIAException carrying the message, the class name and the constructor
            // signature.
            try
            {
                _CurrentStatus = BLShared.UIStatus.None;
                InitializeComponent();
            }
            catch (Exception err)
            {
                throw new GARRALIAException(err.Message, "frmDbSetup", "frmDbSetup()");
            }

            #endregion
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="LoadSettings">True, load db settings.</param>
        public frmDbSetup(bool LoadSettings)
        {
            #region [body]

            try
            {
                // This flag picks the LoadSettings branch: true loads the existing settings and
                // schema list; false builds the first-run default schema.
                _LoadSettings = LoadSettings;
				_CurrentStatus = BLShared.UIStatus.None;
                InitializeComponent();
            }
            catch (Exception err)
            {
                throw new GARRALIAException(err.Message, "frmDbSetup", "frmDbSetup(bool LoadSettings)");
            }

            #endregion
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="LoadSettings">True, load db settings.</param>
        /// <param name="DisableReInitilize">True, the settings cannot be changed.</param>
        public frmDbSetup(bool LoadSettings, bool DisableReInitilize)
        {
            #region [body]

            try
            {
                _LoadSettings = LoadSettings;
                // When true, Apply shows a different success message, Load disables chkNewDB, and
                // chkAdvanced only enables or disables grpAdvanced without overwriting any field.
                _DisableReInitilize = DisableReInitilize;
				_CurrentStatus = BLShared.UIStatus.None;
                InitializeComponent();
            }
            catch (Exception err)
            {
                throw new GARRALIAException(err.Message, "frmDbSetup", "frmDbSetup(bool LoadSettings,bool DisableReInitilize)");
            }

            #endregion
        }

        #endregion

        #region [Enumerations]

        #endregion
        #region [Properties]

		/// <summary>
		/// Callers read this after the form closes. It is Completted only after Apply ran every
		/// step, None after Escape, and otherwise ModifyInProgress once the form has loaded.
		/// </summary>
		public UltraWave_Suite.Base_Classes.BLShared.UIStatus CurrentStatus
        {
            get
            {
                #region [body]

                return _CurrentStatus;

                #endregion
            }
        }

        #endregion
        #region [Methods]

        /// <summary>
        /// Order matters: the schema is set and the config cache cleared before the database is
        /// initialized, the settings are applied after that, and the node is saved last. Any
        /// exception stops the sequence where it occurs, so the form stays open with its status
        /// unchanged.
        /// </summary>
        private void Apply()
        {
            #region [body]

            try
            {
                // A failed host check returns without a message from this method, so the form
                // stays open and the status stays unchanged.
                if (!DbSetupBusinessLogic.ValidateService(txtServerHost.Text.Trim()))
                {
                    return;
                }

                // The schema code is fixed; it evaluates to "uaslite_default", and the ucSchema
                // selection is not read here.
                string SchemaCode = "uaslite" + "_" + "default";

                // Every field value is trimmed. The port comes from a masked box whose
                // TextMaskFormat excludes prompts and literals, so only the characters the user
                // typed are passed.
                DbSetupBusinessLogic InitDbManager = new DbSetupBusinessLogic
                (
                DbSetupBusinessLogic.SetupTypes.InitDatabase, 
                cmbProvider.Text.Trim(), 
                txtServerHost.Text.Trim(),
                mTxtServerPort.Text.Trim(), 
                txtDBName.Text.Trim(), 
                SchemaCode, 
                txtUserName.Text.Trim(), 
                txtPassword.Text.Trim()
                );

                // objSysConfig is used twice: to clear its cache before the database work and to
                // set the session schema after the settings are applied.
                SysConfigBusinessLogic objSysConfig = new SysConfigBusinessLogic();

                // The shared connection schema changes before InitializeAndUpdateDatabase runs,
                // and SetDefaultDatabase later reads the same value back.
                DAShared.ConnectionSettings.Schema = SchemaCode;
                objSysConfig.ClearCache();

                DbSetupBusinessLogic.InitializeAndUpdateDatabase();

                InitDbManager.ApplySettings();

                objSysConfig.SetSessionSchema(SchemaCode);

                NodeBusinessLogic objNode = new NodeBusinessLogic();
                // The node is saved under the name "UASlite" and then looked up by that name,
                // because its NodeID is needed to mark it as the default.
                objNode.SaveDatabase("UASlite", null);

                List<Object> ls = null;
                ls = PersistenceFacade.GetInstance.Get(
                    new UltraWave_Suite.Node.DatabaseNode { NodeName = "UASlite" }, UltraWave_Suite.Node.DatabaseNode.className);

                UltraWave_Suite.Node.DatabaseNode db = null;
                // Only the first match is used. If nothing is found, no default database is set
                // and no error is raised.
                if (ls.Count > 0)
                {
                    db = (UltraWave_Suite.Node.DatabaseNode)ls[0];
                }
                if (db != null)
                {
                    objNode.SetDefaultDatabase(Convert.ToInt32(db.NodeID), DAShared.ConnectionSettings.Schema);
                }

                // Both branches use String8 as the caption. String10 is shown when
                // re-initialization is disabled, and String7 otherwise.
                if (_DisableReInitilize)
                {
                    MessageBox.Show(_ResManager.GetString("String10", BLShared.CurrentUICulture), _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(_ResManager.GetString("String7", BLShared.CurrentUICulture), _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

				// The global DBSettingsChanged flag and the Completted status are set only after
				// every step above succeeds, just before the form closes.
				_CurrentStatus = BLShared.UIStatus.Completted;
				UltraWave_Suite.Base_Classes.BLShared.DBSettingsChanged = true;
                this.Close();
            }
            catch (Exception err)
            {
                // The error is logged and then shown with the String9 prefix. Literal "\n"
                // sequences in the resource text become real line breaks. The form stays open so
                // the user can correct the fields and retry.
                Log.Instance.LogMsg(err.Message, Log.Level.Error);
                MessageBox.Show(_ResManager.GetString("String9", BLShared.CurrentUICulture).Replace(@"\n", "\n") + err.Message, _ResManager.GetString("String5", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            #endregion
        }

        private void cmdApply_Click(object sender, EventArgs e)
        {
            #region [body]

            try
            {
                Apply();
            }
            catch (Exception err)
            {
                throw new GARRALIAException(err.Message, "frmDbSetup", "cmdApply_Click(object sender, EventArgs e)");
            }

            #endregion
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            #region [body]

            if (keyData == (Keys.Control | Keys.I))
            {
                label5.Visible = true;
                ucSchema.Visible = true;
                chkNewDB.Visible = true;
                this.Height = 340;
                groupBox1.Height = 254;
            }

            return base.ProcessDialogKey(keyData);

            #endregion
        }

        /// <summary>
        /// Load the connection settings of the default database,  and fill the schema list.
        /// </summary>

        private void LoadSettings()
        {
            #region [body]

            // The first branch runs when the form was built with LoadSettings set to true; the
            // parameterless constructor leaves the flag false and uses the default-schema branch.
            try
            {
                if (_LoadSettings)
                {
                    // BeginUpdate and EndUpdate enclose the rebinding so the combo is redrawn
                    // once. ValueMember and DisplayMember name the designer columns: SchemaCode,
                    // which is hidden, and SchemaText, which is shown.
                    ucSchema.BeginUpdate();
                    SysConfigBusinessLogic objSysConfig = new SysConfigBusinessLogic();
                    ucSchema.SetDataBinding(objSysConfig.RetrieveSchemaList(), null, true);
                    ucSchema.Rows.Band.ColHeadersVisible = false;
                    ucSchema.ValueMember = "SchemaCode";
                    ucSchema.DisplayMember = "SchemaText";
                    ucSchema.EndUpdate();
                    // Fields are copied only when a provider is stored. With a null provider, the
                    // first provider entry is selected instead. The port box is not filled in
                    // either case.
                    if (DAShared.ConnectionSettings != null)
                    {
                        if (DAShared.ConnectionSettings.Provider != null)
                        {
                            cmbProvider.Text = DAShared.ConnectionSettings.Provider;
                            txtServerHost.Text = DAShared.ConnectionSettings.ServerHost;
                            txtDBName.Text = DAShared.ConnectionSettings.Database;
                            // The selected schema comes from DAShared.SessionSchema rather than
                            // from the connection settings object.
                            ucSchema.Value = DAShared.SessionSchema;
                            txtUserName.Text = DAShared.ConnectionSettings.UserName;
                            txtPassword.Text = DAShared.ConnectionSettings.Password;
                        }
                        else
                        {
                            cmbProvider.SelectedIndex = 0;
                        }
                    }
                    // The language picker is shown only in the first-run branch.
                    cmbLanguages.Visible = false;
                    lblLanguage.Visible = false;
                }
                else
                {
                    // Example: a serial number "ABC" gives a single row with code "ABC_default",
                    // shown as "default" and preselected.
                    List<Schema> SchemaLst = new List<Schema>();
                    Schema objSchema = new Schema();
                    string SchemaCode = LicenseLogic.p_SerialNumber + "_" + "default";
                    objSchema.SchemaCode = SchemaCode;
                    objSchema.SchemaText = "default";
                    SchemaLst.Add(objSchema);
                    ucSchema.BeginUpdate();
                    ucSchema.SetDataBinding(SchemaLst, null, true);
                    ucSchema.Rows.Band.ColHeadersVisible = false;
                    ucSchema.ValueMember = "SchemaCode";
                    ucSchema.DisplayMember = "SchemaText";
                    ucSchema.EndUpdate();
                    ucSchema.Value = SchemaCode;

                    // The designer fills cmbProvider from a single resource item, so index 0 is
                    // that entry.
                    cmbProvider.SelectedIndex = 0;

                    cmbLanguages.Visible = true;
                    lblLanguage.Visible = true;
                }
            }
            catch (Exception err)
            {
                throw new GARRALIAException(err.Message, "frmDbSetup", "LoadSettings()");
            }

            #endregion
        }

        /// <summary>
        /// The status is None while the combo values are set, so SelectCurrentLanguage does not
        /// trigger the restart prompt. It becomes ModifyInProgress only at the end.
        /// </summary>
        private void frmDbSetup_Load(object sender, EventArgs e)
        {
            #region [body]

            try
            {
				_CurrentStatus = BLShared.UIStatus.None;

                LoadSettings();

                // Each item's data value is the enum member's GetHashCode result, which
                // cmbLanguages_ValueChanged converts back to UILanguages.
                cmbLanguages.Items.Add(BLShared.UILanguages.English.GetHashCode(), BLShared.UILanguages.English.ToString());
                cmbLanguages.Items.Add(BLShared.UILanguages.Français.GetHashCode(), BLShared.UILanguages.Français.ToString());
                cmbLanguages.Items.Add(BLShared.UILanguages.Nederlands.GetHashCode(), BLShared.UILanguages.Nederlands.ToString());
                cmbLanguages.Items.Add(BLShared.UILanguages.German.GetHashCode(), BLShared.UILanguages.German.ToString());
                cmbLanguages.Items.Add(BLShared.UILanguages.Italian.GetHashCode(), BLShared.UILanguages.Italian.ToString());
                cmbLanguages.Items.Add(BLShared.UILanguages.Spanish.GetHashCode(), BLShared.UILanguages.Spanish.ToString());
                cmbLanguages.Items.Add(BLShared.UILanguages.Russian.GetHashCode(), BLShared.UILanguages.Russian.ToString());
                SelectCurrentLanguage();

                // When re-initialization is disabled, the user cannot request a new database.
                if (_DisableReInitilize)
                {
                    chkNewDB.Enabled = false;
                }

                // CheckedChanged fires only if the box was checked. When it does, the handler
                // either refills the fields through LoadSettings or, with re-initialization
                // disabled, leaves them alone, and then disables grpAdvanced.
                chkAdvanced.Checked = false;
                txtPassword.Focus();

                _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
            }
            catch (Exception err)
            {
                throw new GARRALIAException(err.Message, "frmDbSetup", "frmDbSetup_Load(object sender, EventArgs e)");
            }

            #endregion
        }

        /// <summary>
        /// The designer sets KeyPreview, so the form sees these keys before the focused control
        /// does. Escape closes the form with status None, and Enter runs the same Apply as the
        /// button.
        /// </summary>
        private void frmDbSetup_KeyDown(object sender, KeyEventArgs e)
        {
            #region [body]

            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    _CurrentStatus = BLShared.UIStatus.None;
                    this.Close();
                }
                else if (e.KeyCode == Keys.Enter)
                {
                    Apply();
                }
            }
            catch (Exception err)
            {
                throw new GARRALIAException(err.Message, "frmDbSetup", "frmDbSetup_KeyDown(object sender, KeyEventArgs e)");
            }

            #endregion
        }

        /// <summary>
        /// With re-initialization allowed, checking the box fills fixed local defaults, and
        /// unchecking it reloads the stored settings and rebinds the schema list. In every case
        /// grpAdvanced is enabled exactly when the box is checked.
        /// </summary>
        private void chkAdvanced_CheckedChanged(object sender, EventArgs e)
        {
            if (!_DisableReInitilize)
            {
                if (chkAdvanced.Checked)
                {
                    txtServerHost.Text = "localhost";
                    txtDBName.Text = "postgres";
                    // The schema value has the same serial-number form as the first-run default in
                    // LoadSettings.
                    ucSchema.Value = LicenseLogic.p_SerialNumber + "_" + "default";
                    txtUserName.Text = "postgres";
                    txtPassword.Text = "<db-password>";
                }
                else
                {
                    LoadSettings();
                }
            }
            grpAdvanced.Enabled = chkAdvanced.Checked;
        }

        /// <summary>
        /// Maps the current UI culture name to a combo value. A culture outside these seven leaves
        /// the selection unchanged. Errors are only logged.
        /// </summary>
        private void SelectCurrentLanguage()
        {
            #region [body]

            try
            {
                if (BLShared.CurrentUICulture.Name == "en-US")
                {
                    cmbLanguages.Value = BLShared.UILanguages.English.GetHashCode();
                }
                else if (BLShared.CurrentUICulture.Name == "fr-BE")
                {
                    cmbLanguages.Value = BLShared.UILanguages.Français.GetHashCode();
                }
                else if (BLShared.CurrentUICulture.Name == "nl-BE")
                {
                    cmbLanguages.Value = BLShared.UILanguages.Nederlands.GetHashCode();
                }
                else if (BLShared.CurrentUICulture.Name == "de-DE")
                {
                    cmbLanguages.Value = BLShared.UILanguages.German.GetHashCode();
                }
                else if (BLShared.CurrentUICulture.Name == "it-IT")
                {
                    cmbLanguages.Value = BLShared.UILanguages.Italian.GetHashCode();
                }
                else if (BLShared.CurrentUICulture.Name == "es-ES")
                {
                    cmbLanguages.Value = BLShared.UILanguages.Spanish.GetHashCode();
                }
                else if (BLShared.CurrentUICulture.Name == "ru-RU")
                {
                    cmbLanguages.Value = BLShared.UILanguages.Russian.GetHashCode();
                }
            }
            catch (Exception err)
            {
                Log.Instance.LogMsg(err.Message, Log.Level.Error);
            }

            #endregion
        }

        /// <summary>
        /// The prompt appears only while ModifyInProgress. Yes saves the new culture and exits the
        /// application. No restores the previous selection.
        /// </summary>
        private void cmbLanguages_ValueChanged(object sender, EventArgs e)
        {
            #region [body]

            try
            {
                if (_CurrentStatus == BLShared.UIStatus.ModifyInProgress)
                {
                    string Message = _ResManager.GetString("String11", BLShared.CurrentUICulture).Replace(@"\n", "\n");
                    string Caption = _ResManager.GetString("String12", BLShared.CurrentUICulture);

                    if (MessageBox.Show(Message, Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The value goes through a string to an int before the cast. A number that
                        // matches no listed member falls to the default case, which is en-US.
                        BLShared.UILanguages uiLanguage = (BLShared.UILanguages)Convert.ToInt32(cmbLanguages.Value.ToString());

                        System.Globalization.CultureInfo cultureInfo = null;
                        switch (uiLanguage)
                        {
                            case BLShared.UILanguages.Français:
                                cultureInfo = new System.Globalization.CultureInfo("fr-BE");
                                break;
                            case BLShared.UILanguages.Nederlands:
                                cultureInfo = new System.Globalization.CultureInfo("nl-BE");
                                break;
                            case BLShared.UILanguages.English:
                                cultureInfo = new System.Globalization.CultureInfo("en-US");
                                break;
                            case BLShared.UILanguages.German:
                                cultureInfo = new System.Globalization.CultureInfo("de-DE");
                                break;
                            case BLShared.UILanguages.Italian:
                                cultureInfo = new System.Globalization.CultureInfo("it-IT");
                                break;
                            case BLShared.UILanguages.Spanish:
                                cultureInfo = new System.Globalization.CultureInfo("es-ES");
                                break;
                            case BLShared.UILanguages.Russian:
                                cultureInfo = new System.Globalization.CultureInfo("ru-RU");
                                break;
                            default:
                                cultureInfo = new System.Globalization.CultureInfo("en-US");
                                break;
                        }

                        BLShared.CurrentCulture = cultureInfo;

                        // The chosen culture is saved before Application.Exit runs.
                        BLShared.SaveStartConfiguration();

                        Application.Exit();
                    }
                    else
                    {
                        // The status drops to None while the old language is reselected, so that
                        // reassignment does not re-enter this prompt. It is restored afterward.
                        _CurrentStatus = BLShared.UIStatus.None;
                        SelectCurrentLanguage();
                        _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
                    }
                }
            }
            catch (Exception err)
            {
                // Failures, including a null combo value, are only logged, and the form stays
                // open.
                Log.Instance.LogMsg(err.Message, Log.Level.Error);
            }

            #endregion
        }

        #endregion

        #region [Fields]

        private UltraWave_Suite.Base_Classes.BLShared.UIStatus _CurrentStatus = UltraWave_Suite.Base_Classes.BLShared.UIStatus.None;
        private DbSetupBusinessLogic _DbSetupManager = null;

        /// <summary>
        /// The default is false, so the parameterless constructor uses the default-schema branch of
        /// LoadSettings.
        /// </summary>
        private bool _LoadSettings = false;
        private bool _DisableReInitilize = false;
        /// <summary>
        /// Message and caption strings come from the DbSetupStrings resources and are looked up
        /// with BLShared.CurrentUICulture.
        /// </summary>
        private System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager(
            "UltraWave_Suite.DatabaseSetup.DbSetupStrings", System.Reflection.Assembly.GetExecutingAssembly());

        #endregion
    }
}
