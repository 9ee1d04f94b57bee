/*
 * Creates or edits a measurement category under a parent node. The user picks a sensor, static or
 * dynamic mode and heterodyned or raw signal, then fills the interval, recording time, emissivity
 * or grease inputs that apply to the sensor's group. GetSoftID turns the chosen row, mode, radio
 * buttons and accelerometer band index into the stored SoftID, and LoadCategory maps a stored
 * SoftID back onto those controls. The change handlers share _Sensor and the name parts
 * _MeasNodeName, _OutputBand and _Ext, which they join into the read-only name. Load must add the
 * mode items before binding sensors, because the handlers cast ucMode.Value. Save validates, then
 * creates or updates, and _CurrentStatus decides whether closing prompts.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Base_Classes.License;
using UltraWave_Suite.Filters;
using UltraWave_Suite.Grease;
using UltraWave_Suite.GreaseGun;
using UltraWave_Suite.Login;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.Views.Sensor;
using static UltraWave_Suite.Base_Classes.BLShared;

namespace UltraWave_Suite.Node
{
    /// <summary>
    /// Callers choose one of three constructors. The parameterless one keeps NewEntry mode and
    /// leaves both IDs null. The second sets the mode and parent. The third also sets the category
    /// ID, which LoadCategory reads when the mode is EditEntry.
    /// </summary>
    public class frmCategory : Form
    {
        /// <summary>
        /// Static is 0 and Dynamic is 1. FillucMode stores these integers as the item values, and
        /// the code treats ucMode.SelectedIndex 0 and 1 as these same modes, so the member order
        /// must match the order in which the items are added.
        /// </summary>
        public enum MeasurementMode
        {
            Static,
            Dynamic
        }

        #region Variables

        /// <summary>
        /// Chooses the form caption, whether LoadCategory runs during Load, and whether Save calls
        /// SaveCategory or UpdateCategory. Modes other than NewEntry and EditEntry get the fallback
        /// caption, and Save does nothing for them.
        /// </summary>
        private UIModes _CurrentMode;
        /// <summary>
        /// Moves from None after Load to ModifyInProgress on most edits, then to Completted just
        /// before a successful save closes the form. FormClosing asks about discarding only while
        /// it is ModifyInProgress.
        /// </summary>
        private UIStatus _CurrentStatus;
        /// <summary>
        /// Stays null for a new entry until SaveCategory stores the ID of the created node. Callers
        /// read it through MeasurementNodeID after the dialog closes.
        /// </summary>
        private int? _CategoryID;
        /// <summary>
        /// Only the two constructors with arguments set it. Convert.ToInt32 turns a null here into
        /// 0 when it is passed to the business layer.
        /// </summary>
        private int? _ParentNodeID;
        /// <summary>
        /// Read from the node in LoadCategory and passed back unchanged by UpdateCategory, so
        /// editing a category does not change its stored order.
        /// </summary>
        private int? _CategoryOrder;

        /// <summary>
        /// The sensor resolved from the current SoftID. It is replaced whenever the sensor row, the
        /// mode or the accelerometer band changes. The radio and output band handlers read its
        /// group, so those handlers expect it to be set already.
        /// </summary>
        private Sensor.Sensor _Sensor;

        /// <summary>
        /// Set only for the length of LoadSensorList's rebinding. While it is true,
        /// ucSensorList_ValueChanged returns at once.
        /// </summary>
        private bool _RelodSensors;
        /// <summary>
        /// Identity of the edited node. LoadCategory copies it from the stored node, and
        /// UpdateCategory passes it first. New entries leave it empty.
        /// </summary>
        private Guid _uid = Guid.Empty;

        /// <summary>
        /// All captions and messages on this form come from this resource set, looked up by key
        /// with BLShared.CurrentUICulture.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.Node.NodeStrings", Assembly.GetExecutingAssembly());

        private NodeBusinessLogic _NodeManager = new NodeBusinessLogic();
        private SensorBusinessLogic _SensorManager = new SensorBusinessLogic();

        /// <summary>
        /// _MeasNodeName, _OutputBand and _Ext are joined in that order to build txtCategoryName.
        /// Each handler that rebuilds the name first resets the parts it owns, so a stale extension
        /// or band text does not carry over to a new sensor.
        /// </summary>
        private string _MeasNodeName = string.Empty;
        private string _Ext = string.Empty;
        private string _OutputBand = string.Empty;

        #endregion

        /// <summary>
        /// An immutable pair of a number and its label. ucSamplerateList binds its Value and
        /// DisplayName properties. The designer declares the same two columns and hides the Value
        /// column, so only the label shows.
        /// </summary>
        private struct Samplerate
        {
            private int value;
            private string displayName;

            /// <summary>
            /// The leading underscores keep the parameter names apart from the private fields they
            /// fill.
            /// </summary>
            public Samplerate(int _value, string _displayName)
            {
                this.value = _value;
                this.displayName = _displayName;
            }

            public int Value
            {
                get
                {
                    return this.value;
                }
            }

            public string DisplayName
            {
                get
                {
                    return this.displayName;
                }
            }
        }

        /// <summary>
        /// One list per sensor kind. The constructor fills each list once with a single entry,
        /// which is why the handlers can select Rows[0] after binding one of them.
        /// </summary>
        private List<Samplerate> _samplerateList_accelero_10_1K = new List<Samplerate>();
        private List<Samplerate> _samplerateList_accelero_10_10K = new List<Samplerate>();
        private List<Samplerate> _samplerateList_US_Het = new List<Samplerate>();
        private List<Samplerate> _samplerateList_US_Raw = new List<Samplerate>();

        /// <summary>
        /// All three constructors repeat the same setup and differ only in the mode and IDs they
        /// store.
        /// </summary>
        public frmCategory()
        {
            this._CurrentMode = UIModes.NewEntry;
            this._CurrentStatus = UIStatus.None;
            this.InitializeComponent();
            // The mode combo starts disabled and both signal radio buttons start hidden. Only a
            // true LicenseLogic.p_UASLiteLicense turns them back on, so without it every category
            // stays in the default static mode.
            this.ucMode.Enabled = false;
            this.radHet.Visible = false;
            this.radRaw.Visible = false;
            if (LicenseLogic.p_UASLiteLicense == true)
            {
                this.ucMode.Enabled = true;

                this.radHet.Visible = true;
                this.radRaw.Visible = true;
            }

            // The sample rate lists have to be filled before Load, because
            // ShowDynamicSurveySettings binds them and the handlers then select their first row.
            LoadSamplerateList_accelero_10_1K();
            LoadSamplerateList_accelero_10_10K();
            LoadSamplerateList_US_Het();
            LoadSamplerateList_US_Raw();
        }

        /// <summary>
        /// Used for a new category (NewEntry) under ParentNodeID. The category ID stays null until
        /// SaveCategory succeeds.
        /// </summary>
        public frmCategory(UIModes CurrentMode, int ParentNodeID)
        {
            this._CurrentMode = CurrentMode;
            this._CurrentStatus = UIStatus.None;
            this._ParentNodeID = ParentNodeID;
            this.InitializeComponent();
            this.ucMode.Enabled = false;
            this.radHet.Visible = false;
            this.radRaw.Visible = false;
            if (LicenseLogic.p_UASLiteLicense == true)
            {
                this.ucMode.Enabled = true;

                this.radHet.Visible = true;
                this.radRaw.Visible = true;
            }

            LoadSamplerateList_accelero_10_1K();
            LoadSamplerateList_accelero_10_10K();
            LoadSamplerateList_US_Het();
            LoadSamplerateList_US_Raw();
        }

        /// <summary>
        /// Used for editing. CategoryID names the node that LoadCategory retrieves when the form
        /// loads in EditEntry mode.
        /// </summary>
        public frmCategory(UIModes CurrentMode, int ParentNodeID, int CategoryID)
        {
            this._CurrentMode = CurrentMode;
            this._CurrentStatus = UIStatus.None;
            this._ParentNodeID = ParentNodeID;
            this._CategoryID = CategoryID;
            this.InitializeComponent();
            this.ucMode.Enabled = false;
            this.radHet.Visible = false;
            this.radRaw.Visible = false;
            if (LicenseLogic.p_UASLiteLicense == true)
            {
                this.ucMode.Enabled = true;

                this.radHet.Visible = true;
                this.radRaw.Visible = true;
            }

            LoadSamplerateList_accelero_10_1K();
            LoadSamplerateList_accelero_10_10K();
            LoadSamplerateList_US_Het();
            LoadSamplerateList_US_Raw();
        }

        #region Property

        /// <summary>
        /// Holds the created node's ID after a successful save, the edited ID in edit mode, and
        /// null when nothing has been saved.
        /// </summary>
        public int? MeasurementNodeID
        {
            get { return this._CategoryID; }
        }

        /// <summary>
        /// Reads Completted only after Save succeeded and closed the form, so callers can use it to
        /// decide whether to refresh their view.
        /// </summary>
        public UIStatus CurrentStatus
        {
            get { return this._CurrentStatus; }
        }

        #endregion

        #region GetFormText()

        /// <summary>
        /// Picks one of three localized captions by mode. Load assigns the result to the form title
        /// before any controls are filled.
        /// </summary>
        private string GetFormText()
        {
            string _GetFormText = string.Empty;

            switch (this._CurrentMode)
            {
                case UIModes.NewEntry:
                    _GetFormText = this._ResManager.GetString("String1", BLShared.CurrentUICulture);
                    break;

                case UIModes.EditEntry:
                    _GetFormText = this._ResManager.GetString("String2", BLShared.CurrentUICulture);
                    break;

                default:
                    _GetFormText = this._ResManager.GetString("String3", BLShared.CurrentUICulture);
                    break;
            }

            return _GetFormText;
        }

        #endregion

        /// <summary>
        /// Fills the controls from a stored category after Load's defaults are set, so these values
        /// win. The sensor value is assigned before the mode and the radio buttons because sensor
        /// selection resets the mode to Static, and the later assignments override that reset. The
        /// result is meant to let an unchanged save reproduce the stored SoftID. Example: stored
        /// 0x0E02 becomes row 0x0C01, dynamic mode, raw signal and band index 1, and GetSoftID
        /// gives 0x0C01 + 512 + 1 = 0x0E02 again.
        /// </summary>
        private void LoadCategory()
        {

            // Built only to ask whether this category already has measurements, which decides
            // below whether the sensor controls are locked.
            MeasurementBusinessLogic _MeasManager = new MeasurementBusinessLogic(Convert.ToInt32(this._CategoryID));

            // Convert.ToInt32 on the nullable ID turns a missing ID into 0, so the edit
            // constructor must be used for this path.
            MeasurementNode _Node = this._NodeManager.RetrieveCategory(Convert.ToInt32(this._CategoryID)); string _sid = string.Empty;

            // Extended SoftIDs carry one of the dynamic offsets, so they always restore dynamic
            // mode. Basic SoftIDs restore static mode in the else branch.
            if (_Node.CategoryDetail.CategorySensor.IsExtended)
            {
                if (_Node.CategoryDetail.CategorySensor.IsDynamicHeterodyned)
                {
                    // An extended dynamic-heterodyned SoftID sits 256 above the basic sensor's
                    // SoftID; subtracting it recovers the list value. Example: 0x0302 - 256 =
                    // 0x0202. This is the inverse of the +256 in GetSoftID.
                    short _softid = Convert.ToInt16(_Node.CategoryDetail.CategorySensor.SoftID, 16); _softid -= 256;
                    _sid = string.Format("0x{0:X4}", _softid);

                    ucSensorList.Value = _sid;
                    ucSensorList.Tag = _Node.CategoryDetail.DetailID;

                    // Index 1 is Dynamic. Changing the mode runs ucMode_ValueChanged, which
                    // re-resolves the sensor, binds the sample rate list and sets a default
                    // recording time of 3. The stored record time assigned further down replaces
                    // that default.
                    ucMode.SelectedIndex = 1;
                    // Checked is set only after the mode, so radHet_CheckedChanged reads Dynamic
                    // and sets the dynamic heterodyned extension.
                    radHet.Checked = true;
                }
                else
                {
                    // An extended dynamic-raw SoftID sits 512 above the basic SoftID, the inverse
                    // of the +512 in GetSoftID. Example: 0x0402 - 512 = 0x0202.
                    short _softid = Convert.ToInt16(_Node.CategoryDetail.CategorySensor.SoftID, 16); _softid -= 512;
                    // For 0x0E02 one more is taken off, because GetSoftID adds 1 when the second
                    // accelerometer output band is chosen. 0x0E02 - 512 - 1 = 0x0C01, the single
                    // accelerometer row the list shows.
                    if (_Node.CategoryDetail.CategorySensor.SoftID == "0x0E02") { _softid -= 1; }
                    _sid = string.Format("0x{0:X4}", _softid);

                    ucSensorList.Value = _sid;
                    ucSensorList.Tag = _Node.CategoryDetail.DetailID;

                    // The output band index must agree with the extra +1 that GetSoftID will add
                    // back, or a save would change the sensor.
                    if (_Node.CategoryDetail.CategorySensor.SoftID == "0x0E01") { this.ucOutputBandAccelero.SelectedIndex = 0; }
                    if (_Node.CategoryDetail.CategorySensor.SoftID == "0x0E02") { this.ucOutputBandAccelero.SelectedIndex = 1; }

                    ucMode.SelectedIndex = 1;
                    // Checked is set after the mode for the same reason, so radRaw_CheckedChanged
                    // picks the dynamic raw extension.
                    radRaw.Checked = true;
                }
            }
            else
            {
                // A basic SoftID is used as it is, except that 0x0C02 is folded back onto its
                // visible row.
                short _softid = Convert.ToInt16(_Node.CategoryDetail.CategorySensor.SoftID, 16);
                // 0x0C02 is hidden in the sensor list, so it is shown as 0x0C01 with output band
                // index 1. GetSoftID adds the 1 back when saving.
                if (_Node.CategoryDetail.CategorySensor.SoftID == "0x0C02") { _softid -= 1; }
                _sid = string.Format("0x{0:X4}", _softid);

                ucSensorList.Value = _sid;
                ucSensorList.Tag = _Node.CategoryDetail.DetailID;

                if (_Node.CategoryDetail.CategorySensor.SoftID == "0x0C01") { this.ucOutputBandAccelero.SelectedIndex = 0; }
                if (_Node.CategoryDetail.CategorySensor.SoftID == "0x0C02") { this.ucOutputBandAccelero.SelectedIndex = 1; }

                // Index 0 is Static, so GetSoftID adds no offset when this category is saved
                // again.
                ucMode.SelectedIndex = 0;

                // Both accelerometer SoftIDs are raw only, so heterodyned is unchecked and locked
                // and raw is checked.
                if (_Node.CategoryDetail.CategorySensor.SoftID == "0x0C01" || _Node.CategoryDetail.CategorySensor.SoftID == "0x0C02")
                {
                    this.radHet.Checked = false;
                    this.radHet.Enabled = false;
                    this.radRaw.Checked = true;
                    this.radRaw.Enabled = true;
                }
                else
                {
                    // For other basic sensors, the static kind decides which radio button stays
                    // usable. Disabling the other one keeps the user from switching kinds while
                    // editing.
                    if (_Node.CategoryDetail.CategorySensor.IsStaticRaw)
                    {
                        this.radHet.Checked = false;
                        this.radHet.Enabled = false;
                        this.radRaw.Enabled = true;
                    }
                    else
                    {
                        this.radHet.Checked = true;
                        this.radHet.Enabled = true;
                        this.radRaw.Enabled = false;
                    }
                }

                // Only these two SoftIDs get emissivity here; the value is assigned again below
                // for every sensor.
                if (_Node.CategoryDetail.CategorySensor.SoftID == "0x0902" ||
                    _Node.CategoryDetail.CategorySensor.SoftID == "0x0903")
                {
                    this.txtEmissivity.Value = _Node.CategoryDetail.Emissivity;
                }
            }

            // The GUID and the node ID kept as text in txtCategoryName.Tag together identify the
            // node. UpdateCategory parses the tag back into an integer.
            _uid = _Node.m_guid;
            // The stored name replaces the one that the selection handlers generated above, so
            // existing names survive editing.
            txtCategoryName.Text = _Node.NodeName;
            txtCategoryName.Tag = _Node.NodeID.ToString();

            this._CategoryOrder = _Node.NodeOrder;

            // Once measurements or alarms exist, the sensor, mode and accelerometer band are
            // locked, since changing them would change the SoftID under existing data.
            if (_MeasManager.IsMeasurementAvailable() == true || _Node.AttachedAlarms.Count > 0)
            {
                ucSensorList.Enabled = false;
                groupBoxMode.Enabled = false;
                ucOutputBandAccelero.Enabled = false;
            }

            // The interval and its unit are restored only when one was stored. Otherwise the
            // interval stays empty and the unit keeps the Month default from Load.
            if (_Node.CategoryDetail.CategoryIntervel.HasValue)
            {
                this.txtIntervel.Value = _Node.CategoryDetail.CategoryIntervel;
                // The combo items are keyed by the enum's integer value, so the enum has to be
                // converted the same way here.
                this.cmbIntervelType.Value = _Node.CategoryDetail.IntervelType.GetHashCode();
            }

            this.txtEmissivity.Value = _Node.CategoryDetail.Emissivity;
            this.txtTimeRMS.Value = _Node.CategoryDetail.Recordtime;
            // Selects the sample rate row whose Value equals the stored rate. The mode change
            // above has already bound the matching list through ShowDynamicSurveySettings.
            this.ucSamplerateList.Value = _Node.CategoryDetail.Samplerate;

            // Grease settings are restored only for sensors flagged IsLubeSense. Null grease
            // fields leave the defaults from Load in place.
            if (_Node.CategoryDetail.CategorySensor.IsLubeSense)
            {
                if (_Node.CategoryDetail.GreaseId != null)
                {
                    // FindGrease turns the stored ID into a grease record. Its GreaseID becomes
                    // the combo value, which matches the item values added in Load.
                    this.cmbGreaseType.Value = GreaseBusinessLogic.FindGrease((int)_Node.CategoryDetail.GreaseId).GreaseID;
                }
                if (_Node.CategoryDetail.MaxGreaseQty != null)
                {
                    // The stored quantity is in internal units. The false argument converts it
                    // back for display, the reverse of the true used when saving.
                    this.txtGreaseQty.Value = MeasurementBusinessLogic.ConvertGreaseValue((double)_Node.CategoryDetail.MaxGreaseQty, false);
                }

                // The checkbox stays enabled either way; only the quantity field follows the delay
                // flag.
                if (_Node.CategoryDetail.DelayActivated == true)
                {
                    this.checkBox_delayActivated.Checked = true;
                    this.checkBox_delayActivated.Enabled = true;
                }
                else
                {
                    this.checkBox_delayActivated.Checked = false;
                    this.checkBox_delayActivated.Enabled = true;
                    this.txtGreaseQtyBeforeStart.Enabled = false;
                }
                if (_Node.CategoryDetail.GreaseQtyBeforeStart != null)
                {
                    // The pre-start quantity is restored even when the delay flag is off, and it
                    // stays visible in the disabled field.
                    txtGreaseQtyBeforeStart.Value = MeasurementBusinessLogic.ConvertGreaseValue((double)_Node.CategoryDetail.GreaseQtyBeforeStart, false);
                }

                if (_Node.CategoryDetail.GreaseGunId != null)
                {
                    // Restored the same way as the grease type, through the matching GreaseGunID
                    // item value.
                    this.cmbGreaseGunType.Value = GreaseGunBusinessLogic.FindGreaseGun((int)_Node.CategoryDetail.GreaseGunId).GreaseGunID;
                }
            }
        }

        #region LoadSensorList()

        /// <summary>
        /// Rebinds the sensor combo to basic or extended sensor views. When the user has owned
        /// SoftIDs, unowned rows are disabled and owned rows are moved to the top in ownership
        /// order. Some SoftIDs are hidden, and the first usable row is then selected.
        /// </summary>
        private void LoadSensorList(bool IsExtended, bool IsRaw)
        {
            // Suppresses ucSensorList_ValueChanged while the data source is being rebound, so
            // rebinding does not reset the mode or the name.
            _RelodSensors = true;

            // Filled below from either the basic or the extended views, then bound as the combo's
            // data source.
            List<SensorView> _SensorViewList = new List<SensorView>();
            LoginUserManager _LoginManager = new LoginUserManager();
            List<string> _SensorSoftIDs = new List<string>();

            // Only the extended retrieval takes the IsRaw argument. The basic views are the same
            // for either signal kind.
            if (IsExtended)
            {
                _SensorViewList = this._SensorManager.RetrieveExtendedSensorViews(IsRaw);
                _SensorSoftIDs = _LoginManager.UserOwnedExtendedSensorSoftIDs((int)BLShared.CurrentUser.UserID);

                List<string> _SoftIDsToRemove = new List<string>();
                // These extended SoftIDs are removed from both lists, so they can neither be shown
                // nor count as owned.
                _SoftIDsToRemove.Add("0x0319");
                _SoftIDsToRemove.Add("0x0329");

                _SensorViewList.RemoveAll(delegate(SensorView _view) { return _SoftIDsToRemove.Contains(_view.SoftID); });
                _SensorSoftIDs.RemoveAll(delegate(string _softid) { return _SoftIDsToRemove.Contains(_softid); });
            }
            else
            {
                _SensorViewList = this._SensorManager.RetrieveBasicSensorViews();
                // The basic branch removes nothing, so every basic view and every owned basic
                // SoftID is kept.
                _SensorSoftIDs = _LoginManager.UserOwnedBasicSensorSoftIDs((int)BLShared.CurrentUser.UserID);
            }

            // With SoftID as the value member, ucSensorList.Value is the hex SoftID text that
            // GetSoftID parses, and SensorName is what the user sees.
            this.ucSensorList.ValueMember = "SoftID";
            this.ucSensorList.DisplayMember = "SensorName";

            this.ucSensorList.DataSource = _SensorViewList;

            // Layout is suspended while rows are disabled, moved, hidden and renamed, and it
            // resumes once after all those changes.
            this.ucSensorList.SuspendLayout();

            // Without any owned SoftIDs, every row stays enabled and in source order.
            if (_LoginManager.IsUserOwnedSoftIDsExists((int)BLShared.CurrentUser.UserID))
            {
                // Rows whose SoftID the user does not own are disabled, so they stay visible but
                // cannot be chosen.
                for (int i = 0; i < this.ucSensorList.Rows.Count; i++)
                {
                    if (!_SensorSoftIDs.Contains(this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString()))
                    {
                        this.ucSensorList.Rows[i].Activation = Activation.Disabled;
                    }
                }

                // Moves are made in owned-list order, so the i-th owned SoftID ends up at row i.
                // Example: owned [B, A] over rows [A, B, C] first moves B to 0, giving [B, A, C],
                // and then moves A to 1, which leaves that order unchanged.
                for (int i = 0; i < _SensorSoftIDs.Count; i++)
                {
                    for (int j = 0; j < this.ucSensorList.Rows.Count; j++)
                    {
                        if (_SensorSoftIDs[i] == this.ucSensorList.Rows[j].Cells["SoftID"].Value.ToString())
                        {
                            // Moving row j to position i places owned sensors first. A duplicated
                            // SoftID in the owned list would move the same row twice.
                            this.ucSensorList.Rows.Move(this.ucSensorList.Rows[j], i);
                        }
                    }
                }
            }

            // Hiding and renaming run over every row, whether or not it is owned, so they apply
            // even when no ownership data exists.
            for (int i = 0; i < this.ucSensorList.Rows.Count; i++)
            {
                // 0x0C02 is hidden because it is reached through 0x0C01 plus the accelerometer
                // output band. The other SoftIDs listed here are never offered in this dialog.
                if (this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0206" ||
                    this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0207" ||
                    this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0306" ||
                    this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0307" ||
                    this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0209" ||
                    this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0309" ||
                    this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0C02" ||
                    this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0A00")
                {
                    this.ucSensorList.Rows[i].Hidden = true;
                }

                if (this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0C01")
                {
                    // Only the displayed name of the bound row is changed; the SoftID value stays
                    // the same.
                    this.ucSensorList.Rows[i].Cells["SensorName"].Value = "AC1";
                }
            }

            // Resumes the layout suspended above, now that all row changes are done.
            this.ucSensorList.ResumeLayout();

            // Clears the generated name. Selecting a row below regenerates it through
            // ValueChanged, because _RelodSensors is false again by then.
            this.txtCategoryName.Text = string.Empty;

            // Cleared before the row selection below, so the selection handler runs normally
            // again.
            _RelodSensors = false;

            // Selects the first row that is neither disabled nor hidden. If no such row exists,
            // nothing is selected and Save later warns that no sensor is chosen.
            for (int i = 0; i < this.ucSensorList.Rows.Count; i++)
            {
                if (this.ucSensorList.Rows[i].Activation != Activation.Disabled && this.ucSensorList.Rows[i].Hidden == false)
                {
                    if (i < this.ucSensorList.Rows.Count) {
                        this.ucSensorList.Rows[i].Selected = true;
                        break;
                    }
                }
            }
        }
        #endregion

        #region frmCategory_Load()

        /// <summary>
        /// The order of steps matters. The mode items must exist before sensors are loaded, because
        /// ValueChanged casts ucMode.Value. Edit data is loaded last, so it overrides the defaults,
        /// and the status is reset at the end so these programmatic changes do not count as user
        /// edits.
        /// </summary>
        private void frmCategory_Load(object sender, EventArgs e)
        {
            // The caption depends on the mode alone, so it is set before any data is loaded.
            this.Text = this.GetFormText();

            // The ultrasound band starts hidden. The accelerometer band starts shown at index 0,
            // so GetSoftID adds nothing for the band until index 1 is chosen.
            this.lblOutputBand.Visible = false;
            this.ucOutputBand.Visible = false;
            this.ucOutputBand.SelectedIndex = 0;

            this.lbl_OutputBandAccelero.Visible = true;
            this.ucOutputBandAccelero.Visible = true;
            this.ucOutputBandAccelero.SelectedIndex = 0;

            // The sensor list is loaded as basic and not raw. Extended views are never requested
            // from this form's code, and stored extended SoftIDs are mapped back to basic rows by
            // LoadCategory.
            FillucMode();
            this.LoadSensorList(false,false);

            // Each interval unit is keyed by its enum integer, so cmbIntervelType.Value can be
            // cast straight back to CategoryIntervels in SaveCategory and UpdateCategory.
            this.cmbIntervelType.Items.Add(NodeBusinessLogic.CategoryIntervels.Hour.GetHashCode(), this._ResManager.GetString("String77", BLShared.CurrentUICulture));
            this.cmbIntervelType.Items.Add(NodeBusinessLogic.CategoryIntervels.Day.GetHashCode(), this._ResManager.GetString("String78", BLShared.CurrentUICulture));
            this.cmbIntervelType.Items.Add(NodeBusinessLogic.CategoryIntervels.Week.GetHashCode(), this._ResManager.GetString("String79", BLShared.CurrentUICulture));
            this.cmbIntervelType.Items.Add(NodeBusinessLogic.CategoryIntervels.Month.GetHashCode(), this._ResManager.GetString("String80", BLShared.CurrentUICulture));

            // SelectedIndex is set from the enum's integer value. This works only while the Month
            // value matches its position in the items added above.
            this.cmbIntervelType.SelectedIndex = NodeBusinessLogic.CategoryIntervels.Month.GetHashCode();

            // Grease items use GreaseID as the value and GreaseType as the text. The grease gun
            // items below follow the same pattern with GreaseGunID and GreaseGunName.
            List<Grease.Grease> grease_list = GreaseBusinessLogic.GreaseList;
            for (int i = 0; i < grease_list.Count; i++)
            {
                this.cmbGreaseType.Items.Add(grease_list[i].GreaseID, grease_list[i].GreaseType);
            }
            // Grease and grease gun start with no selection. Save then refuses a LUBEsense
            // category until both are chosen.
            this.cmbGreaseType.SelectedIndex = -1;

            List<GreaseGun.GreaseGun> grease_gun_list = GreaseGunBusinessLogic.GreaseGunList;
            for (int i = 0; i < grease_gun_list.Count; i++)
            {
                this.cmbGreaseGunType.Items.Add(grease_gun_list[i].GreaseGunID, grease_gun_list[i].GreaseGunName);
            }
            this.cmbGreaseGunType.SelectedIndex = -1;

            // Both unit labels show the same unit. A result of exactly "g" selects the gram
            // formula texts, and any other result selects the other pair.
            this.labelGreaseQtyUnit.Text = SensorBusinessLogic.GreaseMeasureUnit();
            this.labelQtyBeforeStartupUnit.Text = SensorBusinessLogic.GreaseMeasureUnit();
            if (SensorBusinessLogic.GreaseMeasureUnit() == "g")
            {
                this.labelReplenishmentFormula1.Text = this._ResManager.GetString("labelSideReplenishmentGrams", BLShared.CurrentUICulture);
                this.labelReplenishmentFormula2.Text = this._ResManager.GetString("labelGroovesReplenishmentGrams", BLShared.CurrentUICulture);
            }
            else
            {
                this.labelReplenishmentFormula1.Text = this._ResManager.GetString("labelSideReplenishmentOnces", BLShared.CurrentUICulture);
                this.labelReplenishmentFormula2.Text = this._ResManager.GetString("labelGroovesReplenishmentOnces", BLShared.CurrentUICulture);
            }

            // Sets Static as the starting mode before any edit data is applied. LoadCategory may
            // then switch it to Dynamic.
            this.ucMode.SelectedIndex = 0;

            // Runs after every default above, so the stored values overwrite them.
            if (this._CurrentMode.Equals(UIModes.EditEntry))
            {
                this.LoadCategory();
            }

            this._CurrentStatus = UIStatus.None;
        }

        #endregion

        /// <summary>
        /// Item values are the enum integers, so ucMode.Value can be cast directly to
        /// MeasurementMode.
        /// </summary>
        private void FillucMode()
        {
            this.ucMode.Items.Add(MeasurementMode.Static.GetHashCode(), this._ResManager.GetString("String81", BLShared.CurrentUICulture));

            this.ucMode.Items.Add(MeasurementMode.Dynamic.GetHashCode(), this._ResManager.GetString("String82", BLShared.CurrentUICulture));
        }

        /// <summary>
        /// Rebuilds every sensor-dependent control and the generated category name whenever the
        /// user picks a sensor.
        /// </summary>
        private void ucSensorList_ValueChanged(object sender, EventArgs e)
        {
            if (this._RelodSensors == true) { return; }

            // The name parts owned by this handler are cleared before the new sensor's parts are
            // worked out. _OutputBand is cleared only on the non-signal branch below.
            this._Ext = string.Empty;
            this._MeasNodeName = string.Empty;

            // The previous mode is captured before it is forced back to Static. Dynamic settings
            // are shown only if the mode was already Static.
            int _p_Mode = this.ucMode.SelectedIndex;
            this.ucMode.SelectedIndex = 0;

            // Heterodyned is the default kind. Accelerometers and the raw-only SoftIDs switch to
            // raw just below.
            this.radHet.Checked = true;
            this.radHet.Enabled = true;
            this.radRaw.Enabled = false;

          
            // The mode was reset to Static first, so GetSoftID returns the plain list SoftID
            // without the +256 or +512 offset.
            this._Sensor = this._SensorManager.RetrieveSensor(this.GetSoftID());

            if (_p_Mode == 0)
            {
                ShowDynamicSurveySettings(this._Sensor);
            }        
       
            // Accelerometer basic sensors are raw only, so the heterodyned button is checked off
            // and locked.
            if (this._Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
            {
                this.radRaw.Checked = true;
                this.radRaw.Enabled = true;
                this.radHet.Enabled = false;
            }

            // These SoftIDs support only raw mode, and ucMode is also made read-only for them
            // below.
            if (this._Sensor.SoftID == "0x0209" || this._Sensor.SoftID == "0x0219" || this._Sensor.SoftID == "0x0229")
            {
                this.radRaw.Checked = true;
                this.radRaw.Enabled = true;
                this.radHet.Enabled = false;
            }

            // _Sensor was already dereferenced above, so this check can only guard the code that
            // follows it.
            if (this._Sensor != null)
            {
                // The sensor name becomes the first part of the generated category name.
                this._MeasNodeName = this._Sensor.SensorName;

                // Accelerometer, acoustic and ultrasound basic groups show the mode box and the
                // recording time. Every other group takes the else branch, which hides them.
                if (this._Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic ||
                    this._Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Acoustic_Basic ||
                    this._Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
                {
                    panel3.Visible = true;
                    groupBoxMode.Visible = true;

                    this.panelEmissivity.Visible = false;

                    this.panelTimeRMS.Visible = true;

                    // The expandable group box with the ultrasound band and the sample rate stays
                    // hidden in both branches. Its values are set from code only.
                    this.ultraExpandableGroupBox1.Visible = false;

                    FilterBusinessLogic _FilterBusinesslogic = new FilterBusinessLogic();
                    // Both band combos are cleared before rebinding, so an old sensor's items
                    // never remain.
                    this.ucOutputBand.Clear();
                    this.ucOutputBandAccelero.Clear();
                    if (this._Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                    {
                        // Band items are valued by p_FilterOrder, and SaveCategory stores that
                        // value as the output band type. GetSoftID looks only at the index.
                        this.ucOutputBandAccelero.ValueMember = "p_FilterOrder";
                        this.ucOutputBandAccelero.DisplayMember = "p_FilterName";
                        this.ucOutputBandAccelero.DataSource = _FilterBusinesslogic.GetFilterListVibration();

                        // Index 0 is the first band, so the SoftID stays at the list row's own
                        // value.
                        this.ucOutputBandAccelero.SelectedIndex = 0;
                        // This assumes the sample rate list has at least one row. Every built-in
                        // list holds exactly one entry.
                        this.ucSamplerateList.Rows[0].Selected = true;

                        this.lbl_OutputBandAccelero.Visible = true;
                        this.ucOutputBandAccelero.Visible = true;

                        this.lblOutputBand.Visible = false;
                        this.ucOutputBand.Visible = false;

                        this.panelGreaseType.Visible = false;
                        this.panelGreaseGun.Visible = false;
                        this.panelMaxGreaseShot.Visible = false;
                        this.panelDelayBeforeStart.Visible = false;
                    }
                    else if (this._Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
                    {
                        ucOutputBand.ValueMember = "p_FilterOrder";
                        ucOutputBand.DisplayMember = "p_FilterName";
                        // The ultrasound band is filled with the heterodyned list (true) but stays
                        // hidden. SaveCategory still reads its value as the output band type for
                        // ultrasound basic sensors.
                        ucOutputBand.DataSource = _FilterBusinesslogic.GetFilterListUltrasound(true);

                        this.ucOutputBand.SelectedIndex = 0;
                        this.ucSamplerateList.Rows[0].Selected = true;

                        this.lblOutputBand.Visible = false;
                        this.ucOutputBand.Visible = false;

                        this.lbl_OutputBandAccelero.Visible = false;
                        this.ucOutputBandAccelero.Visible = false;

                        // Grease panels are shown only for ultrasound sensors flagged IsLubeSense.
                        // Accelerometers always hide them.
                        if (this._Sensor.IsLubeSense)
                        {
                            this.panelGreaseType.Visible = true;
                            this.panelGreaseGun.Visible = true;
                            this.panelMaxGreaseShot.Visible = true;
                            this.panelDelayBeforeStart.Visible = true;
                        }
                        else
                        {
                            this.panelGreaseType.Visible = false;
                            this.panelGreaseGun.Visible = false;
                            this.panelMaxGreaseShot.Visible = false;
                            this.panelDelayBeforeStart.Visible = false;
                        }
                    }

                    // The mode is usable again for every signal sensor except the four raw-only
                    // SoftIDs below.
                    ucMode.ReadOnly = false;
                    if (_Sensor.SoftID == "0x0209" ||
                        _Sensor.SoftID == "0x0219" ||
                        _Sensor.SoftID == "0x0229" ||
                        _Sensor.SoftID == "0x0239")
                    {
                        ucMode.ReadOnly = true;
                    }

                    // The static extension follows the sensor's own static flags. Example: a
                    // static heterodyned sensor gives the name SensorName + "(ST-Ht)".
                    if (this._Sensor.IsStaticHeterodyned)
                    {
                        this._Ext = "(ST-Ht)";
                    }
                    else if (this._Sensor.IsStaticRaw)
                    {
                        this._Ext = "(ST-Rw)";
                    }
                    else
                    {
                        // An empty _Ext stops the output band handlers from rebuilding the name.
                        this._Ext = "";
                    }
                }
                else
                {
                    // Non-signal groups clear and hide the ultrasound band and hide the mode and
                    // recording time panels.
                    ucOutputBand.Clear();
                    this.lblOutputBand.Visible = false;
                    this.ucOutputBand.Visible = false;

                    panel3.Visible = false;

                    this.panelTimeRMS.Visible = false;

                    // Temperature sensors show the emissivity field, the only value SaveCategory
                    // collects for the temperature group.
                    if (this._Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture)
                    {
                        this.panelEmissivity.Visible = true;
                    }

                    this.lbl_OutputBandAccelero.Visible = false;
                    this.ucOutputBandAccelero.Visible = false;

                    // Clearing the band text keeps an earlier ultrasound band out of this sensor's
                    // name.
                    this._OutputBand = string.Empty;

                    // Non-signal sensors such as temperature have no static or dynamic choice and
                    // no name extension.
                    ucMode.ReadOnly = true;
                    this._Ext = string.Empty;

                    this.groupBoxMode.Visible = false;

                    this.ultraExpandableGroupBox1.Visible = false;

                    this.panelGreaseType.Visible = false;
                    this.panelGreaseGun.Visible = false;
                    this.panelMaxGreaseShot.Visible = false;
                    this.panelDelayBeforeStart.Visible = false;
                }

                // The picture follows the resolved sensor, and an unknown SoftID hides the whole
                // sensor panel.
                this.LoadSensorPic(this._Sensor);
            }

            // Marks the form as changed, so closing now prompts. Load resets this at its end for
            // selections made while loading.
            this._CurrentStatus = UIStatus.ModifyInProgress;
            // The generated name is the sensor name plus the output band text plus the mode
            // extension, for example "Name" + "" + "(ST-Ht)".
            this.txtCategoryName.Text = this._MeasNodeName + this._OutputBand + this._Ext;
        }

        /// <summary>
        /// Derives the stored SoftID from the chosen list row. In dynamic mode, heterodyned adds
        /// 256 and raw adds 512; the accelerometer's second output band adds 1. Example: 0x0C01 in
        /// dynamic raw mode with band index 1 gives 0x0C01 + 512 + 1 = 0x0E02.
        /// </summary>
        private string GetSoftID()
        {
            string _SoftID = string.Empty;

            // This throws if ucMode has no value, so it must only be called after the mode items
            // exist and one is selected.
            if ((MeasurementMode)ucMode.Value == MeasurementMode.Dynamic)
            {
                // Heterodyned dynamic adds 256. Example: row 0x0202 becomes 0x0302.
                if (this.radHet.Checked == true)
                {
                    // Convert.ToInt16 with base 16 accepts the "0x" prefix. The result must stay
                    // within short range, which holds for these small IDs.
                    short _softid = Convert.ToInt16(ucSensorList.Value.ToString(), 16); _softid += 256;
                    _SoftID = string.Format("0x{0:X4}", _softid);
                }
                else
                {
                    // Raw dynamic adds 512. Example: row 0x0202 becomes 0x0402.
                    short _softid = Convert.ToInt16(ucSensorList.Value.ToString(), 16); _softid += 512;

                    // The band adjustment reads the group from the selected row, so a row has to
                    // be selected whenever the mode, sensor or band changes.
                    if (this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Accelerometer_Basic.ToString() && this.ucOutputBandAccelero.SelectedIndex == 1)
                    {
                        _softid += 1;
                    }

                    _SoftID = string.Format("0x{0:X4}", _softid);
                }
            }
            else
            {
                // Static mode keeps the list value, apart from the accelerometer band step below.
                short _softid = Convert.ToInt16(ucSensorList.Value.ToString(), 16);

                if (this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Accelerometer_Basic.ToString() && this.ucOutputBandAccelero.SelectedIndex == 1) 
                {
                    _softid += 1;
                }

                // X4 gives four uppercase hex digits, which matches the case-sensitive comparisons
                // with literals such as "0x0C01" throughout this form.
                _SoftID = string.Format("0x{0:X4}", _softid);
            }
            return _SoftID;
        }

        #region SaveCategory()
        /// <summary>
        /// Collects the values relevant to the selected sensor group. Values that do not apply stay
        /// null. Creates the category, returns true only when a node comes back, and records its
        /// new ID.
        /// </summary>
        private bool SaveCategory()
        {
            bool _SaveCategory = false;
            MeasurementNode _Node = null;

            // Every optional value starts null, so any group that does not set a value sends null
            // for it.
            int? _Samplerate = null, _OutputBandType = null, _RecordTime = null, _GreaseType = null, _MaxGreaseQty = null, _ReplenishmentQty = null, _GreaseGunType = null, _GreaseQtyBeforeStart = null, _ReplenishmentQtyOfDelay = null;
            double? _Emissivity = null;
            bool _DelayActivated = false;

            // Only the accelerometer and ultrasound basic groups send an output band, a sample
            // rate and a recording time.
            if (this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Accelerometer_Basic.ToString() || this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Ultrasound_Basic.ToString())
            {
                // The group decides which of the two band combos supplies the band value, so at
                // most one of the two assignments happens.
                if (this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Accelerometer_Basic.ToString() && this.ucOutputBandAccelero.Value != null)
                {
                    _OutputBandType = System.Convert.ToInt32(this.ucOutputBandAccelero.Value);
                }
                if (this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Ultrasound_Basic.ToString() && this.ucOutputBand.Value != null)
                {
                    _OutputBandType = System.Convert.ToInt32(this.ucOutputBand.Value);
                }
                if (this.ucSamplerateList.Value != null)
                {
                    // The value is the Samplerate.Value integer. Example: the row shown as 8K
                    // gives 8.
                    _Samplerate = System.Convert.ToInt32(this.ucSamplerateList.Value);
                }
                if (this.txtTimeRMS.Value != null && this.txtTimeRMS.Value.ToString() != string.Empty)
                {
                    // An empty recording time stays null instead of reaching Convert.ToInt32.
                    _RecordTime = System.Convert.ToInt32(this.txtTimeRMS.Value);
                }
            }

            if (this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Tempreture.ToString())
            {
                if (this.txtEmissivity.Value == null || this.txtEmissivity.Value.ToString() == string.Empty)
                {
                    // An empty emissivity defaults to 1 and is written back to the editor, so the
                    // user sees the value that will be saved.
                    this.txtEmissivity.Value = 1;
                }
                if (this.txtEmissivity.Value != null)
                {
                    _Emissivity = Convert.ToDouble(this.txtEmissivity.Value);
                }
            }

            // Computed once here. The same text picks the grease branch and is stored as the
            // node's SoftID.
            string _SensorSoftID = GetSoftID();
            // Grease settings apply only to the LUBEsense SoftIDs. Save has already checked that a
            // grease, a grease gun and a quantity are present for them.
            if (_SensorSoftID == "0x0222" || _SensorSoftID == "0x0322" || _SensorSoftID == "0x0422")
            {
                // Save has already refused a missing grease or grease gun, so SelectedItem is set
                // whenever this branch runs.
                if (this.cmbGreaseType.SelectedItem.DataValue != null)
                {
                    _GreaseType = Convert.ToInt32(this.cmbGreaseType.SelectedItem.DataValue);
                }
                if (this.cmbGreaseGunType.SelectedItem.DataValue != null)
                {
                    _GreaseGunType = Convert.ToInt32(this.cmbGreaseGunType.SelectedItem.DataValue);
                }
                if (this.txtGreaseQty.Value != null)
                {
                    // The true argument converts the entered display unit to the stored unit,
                    // which is then rounded to a whole number.
                    _MaxGreaseQty = Convert.ToInt32(Math.Round(MeasurementBusinessLogic.ConvertGreaseValue(Convert.ToDouble(this.txtGreaseQty.Value), true)));
                }
                // Save has already refused a grease gun with a null or zero half-stroke amount, so
                // the division below has a nonzero divisor.
                double? _AmountOfGreasePerStroke = Convert.ToDouble(GreaseGunBusinessLogic.FindGreaseGun(Convert.ToInt32(_GreaseGunType)).AmountOfGreaseHalfStroke);
                if (_MaxGreaseQty != null && _AmountOfGreasePerStroke != null)
                {
                    // A zero quantity gives zero strokes without dividing.
                    if (_MaxGreaseQty == 0 || _AmountOfGreasePerStroke == 0)
                    {
                        _ReplenishmentQty = 0;
                    }
                    else
                    {
                        // Strokes = quantity / amount per half stroke, rounded. Example: 50 / 4 =
                        // 12.5, which rounds to 12 because Math.Round uses banker's rounding by
                        // default.
                        _ReplenishmentQty = Convert.ToInt32(Math.Round(((double)_MaxGreaseQty / (double)_AmountOfGreasePerStroke)));
                    }
                }

                // The pre-start quantity is read only when the delay is checked, so an unchecked
                // delay saves nulls for it.
                if (this.checkBox_delayActivated.Checked)
                {
                    // The delay flag is true only while the box is checked. Unchecked, it stays
                    // false and both pre-start values stay null.
                    _DelayActivated = true;
                    if (this.txtGreaseQtyBeforeStart.Value != null)
                    {
                        _GreaseQtyBeforeStart = Convert.ToInt32(Math.Round(MeasurementBusinessLogic.ConvertGreaseValue(Convert.ToDouble(this.txtGreaseQtyBeforeStart.Value), true)));
                    }
                    if (_GreaseQtyBeforeStart != null && _AmountOfGreasePerStroke != null)
                    {
                        if (_GreaseQtyBeforeStart == 0 || _AmountOfGreasePerStroke == 0)
                        {
                            _ReplenishmentQtyOfDelay = 0;
                        }
                        else
                        {
                            // Example: 30 stored units with 4 per half stroke gives 7.5, which
                            // Math.Round makes 8.
                            _ReplenishmentQtyOfDelay = Convert.ToInt32(Math.Round(((double)_GreaseQtyBeforeStart / (double)_AmountOfGreasePerStroke)));
                        }
                    }
                }
            }

            // Without an interval the overload with no interval and type is used. The argument
            // positions differ between the two calls, so they must not be swapped.
            if (this.txtIntervel.Value == null || this.txtIntervel.Value.ToString() == string.Empty)
            {
                _Node = this._NodeManager.SaveAndRetrieveCategory(this.txtCategoryName.Text, Convert.ToInt32(this._ParentNodeID), _SensorSoftID, _Samplerate, _OutputBandType, null, null, _Emissivity, _RecordTime, null, null, _GreaseType, _MaxGreaseQty, _ReplenishmentQty, _DelayActivated, _GreaseQtyBeforeStart, _ReplenishmentQtyOfDelay, _GreaseGunType);
            }
            else
            {
                _Node = this._NodeManager.SaveAndRetrieveCategory(this.txtCategoryName.Text, Convert.ToInt32(this._ParentNodeID), _SensorSoftID, Convert.ToInt32(this.txtIntervel.Value.ToString()), (NodeBusinessLogic.CategoryIntervels)this.cmbIntervelType.Value, _Samplerate, _OutputBandType, null, _Emissivity, _RecordTime, null, null, _GreaseType, _MaxGreaseQty, _ReplenishmentQty, _DelayActivated, _GreaseQtyBeforeStart, _ReplenishmentQtyOfDelay, _GreaseGunType);
            }

            // A null node means nothing was created. The method then returns false, and Save
            // leaves the form open.
            if (_Node != null)
            {
                // MeasurementNodeID now reports the new node to the caller.
                this._CategoryID = _Node.NodeID;
                _SaveCategory = true;
            }

            return _SaveCategory;
        }
        #endregion

        #region UpdateCategory()
        /// <summary>
        /// Mirrors SaveCategory for an existing node, identified by _uid and the node ID kept in
        /// txtCategoryName.Tag. Unlike saving, the pre-start quantity is sent even when the delay
        /// is unchecked.
        /// </summary>
        private bool UpdateCategory()
        {
            int? _Samplerate = null, _OutputBandType = null, _RecordTime = null, _GreaseType = null, _MaxGreaseQty = null, _ReplenishmentQty = null, _GreaseGunType = null, _GreaseQtyBeforeStart = null, _ReplenishmentQtyOfDelay = null;
            double? _Emissivity = null;
            bool _DelayActivated = false;

            // The same rules as SaveCategory decide which values each sensor group sends.
            if (this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Accelerometer_Basic.ToString() || this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Ultrasound_Basic.ToString())
            {
                if (this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Accelerometer_Basic.ToString() && this.ucOutputBandAccelero.Value != null)
                {
                    _OutputBandType = System.Convert.ToInt32(this.ucOutputBandAccelero.Value);
                }
                if (this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Ultrasound_Basic.ToString() && this.ucOutputBand.Value != null)
                {
                    _OutputBandType = System.Convert.ToInt32(this.ucOutputBand.Value);
                }
                if (this.ucSamplerateList.Value != null)
                {
                    _Samplerate = System.Convert.ToInt32(this.ucSamplerateList.Value);
                }
                if (this.txtTimeRMS.Value != null && this.txtTimeRMS.Value.ToString() != string.Empty)
                {
                    _RecordTime = System.Convert.ToInt32(this.txtTimeRMS.Value);
                }
            }

            if (this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Tempreture.ToString())
            {
                if (this.txtEmissivity.Value == null || this.txtEmissivity.Value.ToString() == string.Empty)
                {
                    // The same default of 1 as in SaveCategory, also written back to the editor.
                    this.txtEmissivity.Value = 1;
                }
                if (this.txtEmissivity.Value != null)
                {
                    _Emissivity = Convert.ToDouble(this.txtEmissivity.Value);
                }
            }

            // Grease values are collected for the same three SoftIDs as in SaveCategory.
            string _SensorSoftID = GetSoftID();
            if (_SensorSoftID == "0x0222" || _SensorSoftID == "0x0322" || _SensorSoftID == "0x0422")
            {
                if (this.cmbGreaseType.SelectedItem.DataValue != null)
                {
                    _GreaseType = Convert.ToInt32(this.cmbGreaseType.SelectedItem.DataValue);
                }
                if (this.cmbGreaseGunType.SelectedItem.DataValue != null)
                {
                    _GreaseGunType = Convert.ToInt32(this.cmbGreaseGunType.SelectedItem.DataValue);
                }
                if (this.txtGreaseQty.Value != null)
                {
                    _MaxGreaseQty = Convert.ToInt32(Math.Round(MeasurementBusinessLogic.ConvertGreaseValue(Convert.ToDouble(this.txtGreaseQty.Value), true)));
                }
                double? _AmountOfGreasePerStroke = Convert.ToDouble(GreaseGunBusinessLogic.FindGreaseGun(Convert.ToInt32(_GreaseGunType)).AmountOfGreaseHalfStroke);
                if (_MaxGreaseQty != null && _AmountOfGreasePerStroke != null)
                {
                    // A zero stroke amount leaves the replenishment null here, where saving would
                    // store 0.
                    if (_AmountOfGreasePerStroke != 0) {
                        _ReplenishmentQty = Convert.ToInt32(Math.Round(((double)_MaxGreaseQty / (double)_AmountOfGreasePerStroke)));
                    }
                }
                // The checkbox state is copied as it is, so an unchecked box stores false while
                // the quantity below is still read.
                _DelayActivated = this.checkBox_delayActivated.Checked;
                if (this.txtGreaseQtyBeforeStart.Value != null)
                {
                    _GreaseQtyBeforeStart = Convert.ToInt32(Math.Round(MeasurementBusinessLogic.ConvertGreaseValue(Convert.ToDouble(this.txtGreaseQtyBeforeStart.Value), true)));
                }
                if (_GreaseQtyBeforeStart != null && _AmountOfGreasePerStroke != null)
                {
                    if (_AmountOfGreasePerStroke != 0) {
                        _ReplenishmentQtyOfDelay = Convert.ToInt32(Math.Round(((double)_GreaseQtyBeforeStart / (double)_AmountOfGreasePerStroke)));
                    }
                }
            }

            // Only null is checked here. An empty interval is turned into null by
            // txtIntervel_ValueChanged.
            if (this.txtIntervel.Value == null)
            {
                // The node ID comes from the tag text set by LoadCategory. The stored order sits
                // just before the sample rate here, but after the interval and unit in the other
                // overload, so the argument lists are not interchangeable.
                return this._NodeManager.UpdateCategory(this._uid, Convert.ToInt32(txtCategoryName.Tag.ToString()), this.txtCategoryName.Text, Convert.ToInt32(this._ParentNodeID), this.GetSoftID(), Convert.ToInt32(this._CategoryOrder), _Samplerate, _OutputBandType, null, null, _Emissivity, _RecordTime, null, null, _GreaseType, _MaxGreaseQty, _ReplenishmentQty, _DelayActivated, _GreaseQtyBeforeStart, _ReplenishmentQtyOfDelay, _GreaseGunType);
            }
            else
            {
                // The interval branch converts the editor text to an integer and casts the unit
                // item's value back to CategoryIntervels.
                return this._NodeManager.UpdateCategory(this._uid, Convert.ToInt32(txtCategoryName.Tag.ToString()), this.txtCategoryName.Text, Convert.ToInt32(this._ParentNodeID), this.GetSoftID(), Convert.ToInt32(this.txtIntervel.Value.ToString()), (NodeBusinessLogic.CategoryIntervels)this.cmbIntervelType.Value, Convert.ToInt32(this._CategoryOrder), _Samplerate, _OutputBandType, null, _Emissivity, _RecordTime, null, null, _GreaseType, _MaxGreaseQty, _ReplenishmentQty, _DelayActivated, _GreaseQtyBeforeStart, _ReplenishmentQtyOfDelay, _GreaseGunType);
            }
        }
        #endregion

        /// <summary>
        /// Validates the input, then creates or updates the category according to the mode. The
        /// form closes only on success, with the status set to Completted first, so FormClosing
        /// does not ask about unsaved changes.
        /// </summary>
        private void Save()
        {
            try
            {
                // A null value means no sensor is chosen, for example when LoadSensorList found no
                // row that is both enabled and visible.
                if (this.ucSensorList.Value == null)
                {
                    MessageBox.Show(this._ResManager.GetString("String4", BLShared.CurrentUICulture), this._ResManager.GetString("String5", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The grease checks apply only to LUBEsense SoftIDs, matching the condition in
                // SaveCategory and UpdateCategory.
                if (this.GetSoftID() == "0x0222" || GetSoftID() == "0x0322" || GetSoftID() == "0x0422")
                {
                    // The checks run in order: grease, grease gun, quantity, then stroke amount.
                    // The first failure shows its message and stops the save.
                    if (this.cmbGreaseType.Value == null)
                    {
                        MessageBox.Show(this._ResManager.GetString("String84", BLShared.CurrentUICulture), this._ResManager.GetString("String83", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (this.cmbGreaseGunType.Value == null)
                    {
                        MessageBox.Show(this._ResManager.GetString("String90", BLShared.CurrentUICulture), this._ResManager.GetString("String89", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (this.txtGreaseQty.Value == null)
                    {
                        MessageBox.Show(this._ResManager.GetString("String86", BLShared.CurrentUICulture), this._ResManager.GetString("String85", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // The grease gun is looked up by the selected item's value to read its
                    // half-stroke amount before anything is written.
                    double? _AmountOfGreasePerStroke = GreaseGunBusinessLogic.FindGreaseGun(Convert.ToInt32(this.cmbGreaseGunType.SelectedItem.DataValue)).AmountOfGreaseHalfStroke;
                    // This rejects a grease gun whose half-stroke amount would make the
                    // strokes-per-quantity division meaningless.
                    if (_AmountOfGreasePerStroke == null || _AmountOfGreasePerStroke == 0)
                    {
                        // The resource text holds a literal backslash-n, which is turned into a
                        // real line break here.
                        MessageBox.Show(this._ResManager.GetString("String88", BLShared.CurrentUICulture).Replace("\\n", "\n"), this._ResManager.GetString("String87", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                // Only NewEntry creates and only EditEntry updates. Any other mode passes
                // validation and then does nothing.
                if (this._CurrentMode.Equals(UIModes.NewEntry))
                {
                    if (this.SaveCategory() == true)
                    {
                        this._CurrentStatus = UIStatus.Completted;
                        // The status is set before Close, so FormClosing sees Completted and does
                        // not prompt.
                        this.Close();
                    }
                }
                else if (this._CurrentMode.Equals(UIModes.EditEntry))
                {
                    if (this.UpdateCategory() == true)
                    {
                        this._CurrentStatus = UIStatus.Completted;
                        this.Close();
                    }
                }

            }
            catch (Exception exp)
            {
                // Any failure in validation or saving is rethrown as GARRALIAException, carrying
                // the message plus a form and method label.
                throw new GARRALIAException(exp.Message, "frmCategory", "SaveCategory()");
            }
        }

        #region Events

        /// <summary>
        /// The button and the Return key both reach Save, so both follow the same validation and
        /// close rules.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                this.Save();
            }
            catch (Exception exp)
            {
                throw new GARRALIAException(exp.Message, "frmCategory", "SaveCategory()");
            }
        }

        private void txtIntervel_ValueChanged(object sender, EventArgs e)
        {
            // An empty entry becomes null, so saving treats it as "no interval" instead of failing
            // in Convert.ToInt32.
            if (this.txtIntervel.Value.ToString() == string.Empty)
            {
                this.txtIntervel.Value = null;
            }

            this._CurrentStatus = UIStatus.ModifyInProgress;
        }

        /// <summary>
        /// Shared handler attached to txtCategoryName. Because it marks the form as modified, every
        /// name change counts, including generated ones, which is why Load resets the status.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            this._CurrentStatus = UIStatus.ModifyInProgress;
        }

        /// <summary>
        /// KeyPreview is on in the designer, so the form sees these keys before the focused
        /// control. Escape closes and still goes through the discard prompt in FormClosing, and
        /// Return saves.
        /// </summary>
        private void frmCategory_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }

                else if (e.KeyCode == Keys.Return)
                {
                    this.Save();
                }
            }
            catch (Exception exp)
            {
                throw new GARRALIAException(exp.Message, "frmCategory", "frmCategory_KeyDown(object sender, KeyEventArgs e)");
            }
        }

        /// <summary>
        /// Only a ModifyInProgress status triggers the discard prompt. Answering No cancels the
        /// close.
        /// </summary>
        private void frmCategory_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // None and Completted close without asking, so a freshly loaded form or one just
                // saved closes silently.
                if (this._CurrentStatus == UIStatus.ModifyInProgress)
                {
                    if (MessageBox.Show(this._ResManager.GetString("String6", BLShared.CurrentUICulture), this._ResManager.GetString("String7", BLShared.CurrentUICulture), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        // Cancelling the event keeps the form open with its edits intact.
                        e.Cancel = true;
                    }
                }

            }
            catch (Exception exp)
            {
                throw new GARRALIAException(exp.Message, "frmCategory", "frmCategory_FormClosing(object sender, FormClosingEventArgs e)");
            }
        }

        #endregion

        #region ShowDynamicSurveySettings()
        /// <summary>
        /// Binds the sample rate list that matches the sensor's group and signal kind. For other
        /// sensors the previous data source stays bound.
        /// </summary>
        private void ShowDynamicSurveySettings(Sensor.Sensor selectedSensor)
        {   
            // The members are set on every call, so each binding below shows DisplayName and
            // stores Value.
            this.ucSamplerateList.ValueMember = "Value";
            this.ucSamplerateList.DisplayMember = "DisplayName";
            if (selectedSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended || selectedSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
            {
                // Matching is by exact SoftID. 0x0C01 and its dynamic raw form 0x0E01 share one
                // list, and 0x0C02 and 0x0E02 share the other. Example: 0x0C01 + 512 = 0x0E01.
                if (selectedSensor.SoftID == "0x0C01" || selectedSensor.SoftID == "0x0E01")
                {
                    this.ucSamplerateList.DataSource = this._samplerateList_accelero_10_1K;
                }
                else if (selectedSensor.SoftID == "0x0C02" || selectedSensor.SoftID == "0x0E02")
                {
                    this.ucSamplerateList.DataSource = this._samplerateList_accelero_10_10K;
                }
            }
            else if (selectedSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
            {
                // Extended ultrasound sensors pick their list by dynamic kind. A sensor with
                // neither flag keeps the previous binding.
                if (selectedSensor.IsDynamicHeterodyned)
                {
                    this.ucSamplerateList.DataSource = this._samplerateList_US_Het;
                }
                else if (selectedSensor.IsDynamicRaw)
                {
                    this.ucSamplerateList.DataSource = this._samplerateList_US_Raw;
                }
            }
            else if (selectedSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
            {
                // Basic ultrasound sensors always use the heterodyned list, whichever radio button
                // is checked.
                this.ucSamplerateList.DataSource = this._samplerateList_US_Het;
            }

            // The group box holding the sample rate stays hidden, so the rate is chosen by code,
            // not by the user.
            this.ultraExpandableGroupBox1.Visible = false;
        }
        #endregion ShowDynamicSurveySettings()

        #region LoadSamplerateList()
        /// <summary>
        /// Each list holds one entry, with value 8, 32, 8 and 128 in turn, and its label is that
        /// number followed by K.
        /// </summary>
        private void LoadSamplerateList_accelero_10_1K()
        {
            _samplerateList_accelero_10_1K.Add(new Samplerate(8, "8K"));
        }
        private void LoadSamplerateList_accelero_10_10K()
        {
            _samplerateList_accelero_10_10K.Add(new Samplerate(32, "32K"));
        }
        private void LoadSamplerateList_US_Het()
        {
            _samplerateList_US_Het.Add(new Samplerate(8, "8K"));
        }
        private void LoadSamplerateList_US_Raw()
        {
            _samplerateList_US_Raw.Add(new Samplerate(128, "128K"));
        }
        #endregion LoadSamplerateList()

        /// <summary>
        /// The output band text is appended to the name only when the name, the band and the
        /// extension are all non-empty.
        /// </summary>
        private void ucOutputBand_ValueChanged(object sender, EventArgs e)
        {
            this._OutputBand = string.Empty;

            // A negative index means nothing is selected, so the band text stays empty and the
            // name is left as it was.
            if (this.ucOutputBand.SelectedIndex < 0) { return; }

            if (this._Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
            {
                this._OutputBand = this.ucOutputBandAccelero.Items[this.ucOutputBandAccelero.SelectedIndex].DataValue.ToString();
            }
            else
            {
                this._OutputBand = "";
            }

            // With an empty extension, as for non-signal sensors, the name is not rebuilt here.
            if (this._MeasNodeName != string.Empty && this._OutputBand != string.Empty && this._Ext != string.Empty)
            {
                this.txtCategoryName.Text = this._MeasNodeName + this._OutputBand + this._Ext;
            }

            this._CurrentStatus = UIStatus.ModifyInProgress;
        }

        /// <summary>
        /// Keeps the two radio buttons mutually exclusive by disabling the other one, sets the mode
        /// extension and, for basic ultrasound, reloads the heterodyned filter list.
        /// </summary>
        private void radHet_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radHet.Checked == true)
            {
                // Unchecking radRaw also runs radRaw_CheckedChanged. With its own box off, that
                // handler only marks the form as modified.
                this.radRaw.Checked = false;
                this.radRaw.Enabled = false;
                this.radHet.Enabled = true;

                // This casts ucMode.Value, so the mode items must already exist when the radio
                // buttons change state.
                if ((MeasurementMode)ucMode.Value == MeasurementMode.Static)
                {
                    this._Ext = "(ST-Ht)";
                }
                else
                {
                    this._Ext = "(DY-Ht)";
                }

                // _Sensor must be set before this runs. Only basic ultrasound rebuilds its band
                // list, with true for heterodyned.
                if (_Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
                {
                    FilterBusinessLogic _FilterBusinesslogic = new FilterBusinessLogic();
                    this.ucOutputBand.Clear();
                    this.ucOutputBand.ValueMember = "p_FilterOrder";
                    this.ucOutputBand.DisplayMember = "p_FilterName";
                    this.ucOutputBand.DataSource = _FilterBusinesslogic.GetFilterListUltrasound(true);
                }

                // Index 0 resets the ultrasound band to its first item after the reload.
                this.ucOutputBand.SelectedIndex = 0;
                this.txtCategoryName.Text = this._MeasNodeName + this._OutputBand + this._Ext;
            }

            this._CurrentStatus = UIStatus.ModifyInProgress;
        }

        /// <summary>
        /// Mirrors radHet_CheckedChanged with the raw extensions (ST-Rw) and (DY-Rw) and the raw
        /// filter list.
        /// </summary>
        private void radRaw_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radRaw.Checked == true)
            {
                // Unchecking radHet runs its handler too, which then only sets the status.
                this.radHet.Checked = false;
                this.radHet.Enabled = false;
                this.radRaw.Enabled = true;

                if ((MeasurementMode)ucMode.Value == MeasurementMode.Static)
                {
                    this._Ext = "(ST-Rw)";
                }
                else
                {
                    this._Ext = "(DY-Rw)";
                }

                if (_Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
                {
                    FilterBusinessLogic _FilterBusinesslogic = new FilterBusinessLogic();
                    this.ucOutputBand.Clear();
                    this.ucOutputBand.ValueMember = "p_FilterOrder";
                    this.ucOutputBand.DisplayMember = "p_FilterName";
                    // The raw filter list is requested with false, the heterodyned list with true.
                    this.ucOutputBand.DataSource = _FilterBusinesslogic.GetFilterListUltrasound(false);
                }


                this.ucOutputBand.SelectedIndex = 0;
                this.txtCategoryName.Text = this._MeasNodeName + this._OutputBand + this._Ext;
            }

            this._CurrentStatus = UIStatus.ModifyInProgress;
        }

        /// <summary>
        /// Resets the signal kind for the new mode, re-resolves the sensor from the new SoftID,
        /// shows grease panels for LUBEsense sensors and sets the recording time default: 1 for
        /// static, 3 for dynamic.
        /// </summary>
        private void ucMode_ValueChanged(object sender, EventArgs e)
        {
                if ((MeasurementMode)ucMode.Value == MeasurementMode.Static)
                {
                    // Both modes keep a minimum recording time of 1. Only the default value
                    // differs.
                    this.txtTimeRMS.MinValue = 1;

                    // The sensor is fetched again after each change that alters the SoftID,
                    // because mode and signal kind both feed GetSoftID.
                    this._Sensor = this._SensorManager.RetrieveSensor(this.GetSoftID());

                    if (this._Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic ||
                        this._Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Acoustic_Basic ||
                        this._Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
                    {
                        // Accelerometers are raw only, and the other basic groups default to
                        // heterodyned.
                        if (this._Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                        {
                            this.radRaw.Checked = true;
                            this.radRaw.Enabled = true;
                            this.radHet.Enabled = false;
                        }
                        else
                        {
                            this.radHet.Checked = true;
                            this.radHet.Enabled = true;
                            this.radRaw.Enabled = false;
                        }

                        this._Sensor = this._SensorManager.RetrieveSensor(this.GetSoftID());

                        // Grease panels are only shown here, never hidden, so visibility for other
                        // sensors remains as ucSensorList_ValueChanged left it.
                        if (this._Sensor.IsLubeSense)
                        {
                            this.panelGreaseType.Visible = true;
                            this.panelGreaseGun.Visible = true;
                            this.panelMaxGreaseShot.Visible = true;
                            this.panelDelayBeforeStart.Visible = true;
                        }

                        // Any static sensor that is not heterodyned gets the raw extension.
                        if (this._Sensor.IsStaticHeterodyned)
                        {
                            this._Ext = "(ST-Ht)";
                        }
                        else
                        {
                            this._Ext = "(ST-Rw)";
                        }

                        // Default static recording time. LoadCategory overwrites it with the
                        // stored value when editing.
                        this.txtTimeRMS.Value = 1;
                    }
                    else
                    {
                        // Non-signal groups have no signal kind, so the extension is cleared and
                        // the name becomes the sensor name alone.
                        this.radHet.Checked = true;
                        this.radHet.Enabled = true;
                        this.radRaw.Enabled = false;

                        this._Ext = string.Empty;
                    }
                }
                else
                {
                    // Accelerometer rows are raw only in dynamic mode too. Every other group
                    // defaults to heterodyned.
                    if (this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Accelerometer_Basic.ToString())
                    {
                        this.radRaw.Checked = true;
                        this.radRaw.Enabled = true;
                        this.radHet.Enabled = false;
                    }
                    else
                    {
                        this.radHet.Checked = true;
                        this.radHet.Enabled = true;
                        this.radRaw.Enabled = false;
                    }
                    // With Dynamic selected, GetSoftID now adds 256 or 512 according to the radio
                    // button just set, so this resolves the extended sensor. Example: row 0x0202
                    // with heterodyned gives 0x0302.
                    this._Sensor = this._SensorManager.RetrieveSensor(this.GetSoftID());
                    if (this._Sensor.IsLubeSense)
                    {
                        this.panelGreaseType.Visible = true;
                        this.panelGreaseGun.Visible = true;
                        this.panelMaxGreaseShot.Visible = true;
                        this.panelDelayBeforeStart.Visible = true;
                    }

                    // The dynamic extension follows the extended sensor's flags: (DY-Ht) for
                    // heterodyned, otherwise (DY-Rw).
                    if (this._Sensor.IsDynamicHeterodyned)
                    {
                        this._Ext = "(DY-Ht)";
                    }
                    else
                    {
                        this._Ext = "(DY-Rw)";
                    }

                    this.txtTimeRMS.MinValue = 1;
                    this.txtTimeRMS.Value = 3;
                }

                // Resolved once more after both branches, so the sample rate list is chosen for
                // the final SoftID.
                this._Sensor = this._SensorManager.RetrieveSensor(this.GetSoftID());

                this.ShowDynamicSurveySettings(this._Sensor);
                if (this._Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic ||
                    this._Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Acoustic_Basic ||
                    this._Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
                {
                    // The basic groups always get their first sample rate row. The built-in lists
                    // each hold one row.
                    this.ucSamplerateList.Rows[0].Selected = true;
                }

                // The band part is kept from earlier handlers, and the extension comes from this
                // mode change.
                this.txtCategoryName.Text = this._MeasNodeName + this._OutputBand + this._Ext;
                this._CurrentStatus = UIStatus.ModifyInProgress;
        }

        /// <summary>
        /// A different accelerometer band changes the SoftID by 1, so the sensor and its sample
        /// rate list are resolved again.
        /// </summary>
        private void ucOutputBandAccelero_ValueChanged(object sender, EventArgs e)
        {
            this._OutputBand = string.Empty;
            this._OutputBand = "";

            // A negative index leaves the sensor and the name unchanged.
            if (this.ucOutputBandAccelero.SelectedIndex < 0) { return; }

            if (this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Accelerometer_Basic.ToString())
            {
                // Band index 1 adds 1 to the SoftID. Example: row 0x0C01 becomes 0x0C02 in static
                // mode and 0x0E02 in dynamic raw mode.
                this._Sensor = this._SensorManager.RetrieveSensor(this.GetSoftID());
                this._MeasNodeName = this._Sensor.SensorName;

                // The new SoftID can switch between the two accelerometer sample rate lists, so
                // the first row of the new binding is selected.
                this.ShowDynamicSurveySettings(this._Sensor);
                this.ucSamplerateList.Rows[0].Selected = true;
            }

            // The band is reflected through the new sensor's name, so no band text is inserted
            // between the name and the extension.
            if (this._MeasNodeName != string.Empty && this._Ext != string.Empty)
            {
                this.txtCategoryName.Text = this._MeasNodeName + "" + this._Ext;
            }

            this._CurrentStatus = UIStatus.ModifyInProgress;
        }

        #region LoadSensorPic

        /// <summary>
        /// Maps the SoftID to a picture in the application resources. Several SoftIDs share one
        /// image. An unknown SoftID clears the picture and hides panel5, which also holds the
        /// sensor list itself.
        /// </summary>
        void LoadSensorPic(Sensor.Sensor selectedSensor)
        {
            // Images are read by name from the application's resource set in the running assembly.
            System.Resources.ResourceManager _manager = new System.Resources.ResourceManager("UltraWave_Suite.Properties.Resources", System.Reflection.Assembly.GetExecutingAssembly());

            string _ImageName = string.Empty;

            // Matching is exact and case-sensitive, so SoftIDs must keep the uppercase X4 form
            // that GetSoftID produces.
            switch (selectedSensor.SoftID)
            {
                case "0x020A":
                case "0x030A":
                case "0x040A":
                    _ImageName = "intSensorUS"; break;
                case "0x0208":
                case "0x0308":
                case "0x0408":
                    _ImageName = "extSensorSherlog"; break;
                case "0x0220":
                case "0x0320":
                case "0x0420":
                    _ImageName = "extSensorFlexID2"; break;
                case "0x0225":
                case "0x0325":
                    _ImageName = "extSensorFlexID2"; break;
                case "0x020B":
                case "0x030B":
                    _ImageName = "extSensorPara"; break;
                case "0x0211":
                case "0x0311":
                case "0x0411":
                    _ImageName = "extSensorParaDish2"; break;
                case "0x0203":
                case "0x0303":
                case "0x0403":
                    _ImageName = "extSensorClosed18"; break;
                case "0x0202":
                case "0x0302":
                case "0x0402":
                    _ImageName = "extSensorClosed08"; break;
                case "0x0204":
                case "0x0304":
                case "0x0404":
                    _ImageName = "extSensorOpen10mm"; break;
                case "0x0205":
                case "0x0305":
                case "0x0405":
                    _ImageName = "extSensorOpen16mm"; break;
                case "0x0201":
                case "0x0301":
                case "0x0401":
                    _ImageName = "newextSensorCableLemoBnc"; break;
                case "0x0219":
                case "0x0229":
                case "0x0239":
                case "0x0319":
                case "0x0329":
                case "0x0339":
                    _ImageName = "extSensNeedle"; break;
                case "0x020C":
                case "0x030C":
                case "0x040C":
                case "0x020E":
                case "0x030E":
                case "0x040E":
                case "0x020F":
                case "0x030F":
                case "0x040F":
                case "0x0210":
                case "0x0310":
                case "0x0410":
                case "0x0214":
                case "0x0314":
                case "0x0414":
                case "0x0215":
                case "0x0315":
                case "0x0415":
                case "0x0216":
                case "0x0316":
                case "0x0416":
                case "0x0217":
                case "0x0317":
                case "0x0417":
                    _ImageName = "extSensRS1Needle"; break;
                case "0x020D":
                case "0x030D":
                case "0x040D":
                case "0x0221":
                case "0x0321":
                case "0x0421":
                    _ImageName = "extSensorRS1Threaded"; break;
                case "0x0222":
                case "0x0322":
                case "0x0422":
                    _ImageName = "extSensorLUBEsense1"; break;
                case "0x0C01":
                case "0x0E01":
                case "0x0C02":
                case "0x0E02":
                    _ImageName = "accelerometer"; break;
                case "0x0801":
                    _ImageName = "extSensorRPM"; break;
                case "0x0802":
                    _ImageName = "intSensorRPM"; break;
                case "0x0902":
                    _ImageName = "extSensorPyro"; break;
                case "0x0903":
                    _ImageName = "intSensorPyro"; break;
                case "0x0A01":
                case "0x0A02":
                case "0x0A03":
                    _ImageName = "extSensorMflLowPres"; break;
                case "0x0A04":
                case "0x0A05":
                    _ImageName = "extSensorMflHighPres"; break;
                case "0x0601":
                    _ImageName = "extSensordBA"; break;
                case "0x0901":
                    _ImageName = "extSensorThermocoupleIF"; break;
            }

            System.Drawing.Image _image = default(System.Drawing.Image);

            if (_ImageName != string.Empty)
            {
                // GetObject returns null for a name missing from the resources. The cast then
                // gives null and the picture box shows nothing while the panel stays visible.
                _image = (System.Drawing.Image)_manager.GetObject(_ImageName);
                this.sensorPictureBox.Image = _image;
                this.panel5.Visible = true;
            }
            else
            {
                this.sensorPictureBox.Image = null;
                this.panel5.Visible = false;
            }
        }

        #endregion LoadSensorPic

        /// <summary>
        /// Only enables or disables the pre-start quantity field. It does not change
        /// _CurrentStatus, so toggling alone does not trigger the discard prompt.
        /// </summary>
        private void checkBox_delayActivated_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_delayActivated.Checked)
            {
                this.txtGreaseQtyBeforeStart.Enabled = true;

            }
            else
            {
                this.txtGreaseQtyBeforeStart.Enabled = false;
            }
        }

        /// <summary>
        /// Disposes the designer's component container together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the layout and attaches the handlers. The interval accepts 0 to 9999 and can be
        /// empty, the recording time accepts 0 to 80, emissivity accepts 0 to 1 starting at 1, and
        /// both grease quantities accept 0 to 100000. radHet is checked before its CheckedChanged
        /// handler is attached, so no handler runs during construction. Both grid combos declare
        /// hidden value columns, so only names and labels show.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCategory));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Samplerate", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Value");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DisplayName");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("SensorViews", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorGroupID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorGroupName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SoftID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HardID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorGroupUnit");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorGroupType");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.txtCategoryName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panelInterval = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbIntervelType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.txtIntervel = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.panelTimeRMS = new System.Windows.Forms.Panel();
            this.labelTimeRmsUnit = new System.Windows.Forms.Label();
            this.labelTimeRMS = new System.Windows.Forms.Label();
            this.txtTimeRMS = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.panelEmissivity = new System.Windows.Forms.Panel();
            this.labelEmissivity = new System.Windows.Forms.Label();
            this.txtEmissivity = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.panelGreaseType = new System.Windows.Forms.Panel();
            this.cmbGreaseType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.labelGreaseType = new System.Windows.Forms.Label();
            this.panelGreaseGun = new System.Windows.Forms.Panel();
            this.cmbGreaseGunType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.labelGreaseGun = new System.Windows.Forms.Label();
            this.panelMaxGreaseShot = new System.Windows.Forms.Panel();
            this.labelReplenishmentFormula2 = new System.Windows.Forms.Label();
            this.labelReplenishmentFormula1 = new System.Windows.Forms.Label();
            this.labelGreaseQtyUnit = new System.Windows.Forms.Label();
            this.txtGreaseQty = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.labelGreaseReplenishmentQty = new System.Windows.Forms.Label();
            this.panelDelayBeforeStart = new System.Windows.Forms.Panel();
            this.groupBoxDelayBeforeStart = new System.Windows.Forms.GroupBox();
            this.labelQtyBeforeStartupUnit = new System.Windows.Forms.Label();
            this.txtGreaseQtyBeforeStart = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBox_delayActivated = new System.Windows.Forms.CheckBox();
            this.ultraExpandableGroupBox1 = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.ulExpertWarning = new Infragistics.Win.Misc.UltraLabel();
            this.ucOutputBand = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblOutputBand = new System.Windows.Forms.Label();
            this.ucSamplerateList = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.labelSamplerate = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBoxMode = new System.Windows.Forms.GroupBox();
            this.radRaw = new System.Windows.Forms.RadioButton();
            this.radHet = new System.Windows.Forms.RadioButton();
            this.ucMode = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.ucSensorList = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.ucOutputBandAccelero = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lbl_OutputBandAccelero = new System.Windows.Forms.Label();
            this.sensorPictureBox = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.cmdSave = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCategoryName)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panelInterval.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIntervelType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIntervel)).BeginInit();
            this.panelTimeRMS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeRMS)).BeginInit();
            this.panelEmissivity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmissivity)).BeginInit();
            this.panelGreaseType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGreaseType)).BeginInit();
            this.panelGreaseGun.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGreaseGunType)).BeginInit();
            this.panelMaxGreaseShot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtGreaseQty)).BeginInit();
            this.panelDelayBeforeStart.SuspendLayout();
            this.groupBoxDelayBeforeStart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtGreaseQtyBeforeStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox1)).BeginInit();
            this.ultraExpandableGroupBox1.SuspendLayout();
            this.ultraExpandableGroupBoxPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucOutputBand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucSamplerateList)).BeginInit();
            this.panel3.SuspendLayout();
            this.groupBoxMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucMode)).BeginInit();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucSensorList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucOutputBandAccelero)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.panel4);
            this.ultraGroupBox1.Controls.Add(this.panel3);
            this.ultraGroupBox1.Controls.Add(this.panel5);
            resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.ViewStyle = (Infragistics.Win.Misc.GroupBoxViewStyle)4;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Controls.Add(this.txtCategoryName);
            this.panel4.Controls.Add(this.label1);
            this.panel4.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // txtCategoryName
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            this.txtCategoryName.Appearance = appearance1;
            this.txtCategoryName.BackColor = System.Drawing.Color.White;
            this.txtCategoryName.BorderStyle = (Infragistics.Win.UIElementBorderStyle)15;
            this.txtCategoryName.DisplayStyle = (Infragistics.Win.EmbeddableElementDisplayStyle)7;
            resources.ApplyResources(this.txtCategoryName, "txtCategoryName");
            this.txtCategoryName.MaxLength = 50;
            this.txtCategoryName.Name = "txtCategoryName";
            this.txtCategoryName.ReadOnly = true;
            this.txtCategoryName.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.flowLayoutPanel1);
            this.groupBox1.Controls.Add(this.ultraExpandableGroupBox1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.SystemColors.Menu;
            this.flowLayoutPanel1.Controls.Add(this.panelInterval);
            this.flowLayoutPanel1.Controls.Add(this.panelTimeRMS);
            this.flowLayoutPanel1.Controls.Add(this.panelEmissivity);
            this.flowLayoutPanel1.Controls.Add(this.panelGreaseType);
            this.flowLayoutPanel1.Controls.Add(this.panelGreaseGun);
            this.flowLayoutPanel1.Controls.Add(this.panelMaxGreaseShot);
            this.flowLayoutPanel1.Controls.Add(this.panelDelayBeforeStart);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // panelInterval
            // 
            this.panelInterval.Controls.Add(this.label2);
            this.panelInterval.Controls.Add(this.cmbIntervelType);
            this.panelInterval.Controls.Add(this.txtIntervel);
            resources.ApplyResources(this.panelInterval, "panelInterval");
            this.panelInterval.Name = "panelInterval";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cmbIntervelType
            // 
            this.cmbIntervelType.BorderStyle = (Infragistics.Win.UIElementBorderStyle)15;
            this.cmbIntervelType.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)20;
            this.cmbIntervelType.DisplayStyle = (Infragistics.Win.EmbeddableElementDisplayStyle)7;
            this.cmbIntervelType.DropDownStyle = (Infragistics.Win.DropDownStyle)1;
            resources.ApplyResources(this.cmbIntervelType, "cmbIntervelType");
            this.cmbIntervelType.Name = "cmbIntervelType";
            // 
            // txtIntervel
            // 
            this.txtIntervel.BorderStyle = (Infragistics.Win.UIElementBorderStyle)15;
            this.txtIntervel.DisplayStyle = (Infragistics.Win.EmbeddableElementDisplayStyle)7;
            resources.ApplyResources(this.txtIntervel, "txtIntervel");
            this.txtIntervel.MaxValue = 9999;
            this.txtIntervel.MinValue = 0;
            this.txtIntervel.Name = "txtIntervel";
            this.txtIntervel.Nullable = true;
            this.txtIntervel.PromptChar = ' ';
            this.txtIntervel.Value = null;
            this.txtIntervel.ValueChanged += new System.EventHandler(this.txtIntervel_ValueChanged);
            // 
            // panelTimeRMS
            // 
            this.panelTimeRMS.Controls.Add(this.labelTimeRmsUnit);
            this.panelTimeRMS.Controls.Add(this.labelTimeRMS);
            this.panelTimeRMS.Controls.Add(this.txtTimeRMS);
            resources.ApplyResources(this.panelTimeRMS, "panelTimeRMS");
            this.panelTimeRMS.Name = "panelTimeRMS";
            // 
            // labelTimeRmsUnit
            // 
            resources.ApplyResources(this.labelTimeRmsUnit, "labelTimeRmsUnit");
            this.labelTimeRmsUnit.Name = "labelTimeRmsUnit";
            // 
            // labelTimeRMS
            // 
            resources.ApplyResources(this.labelTimeRMS, "labelTimeRMS");
            this.labelTimeRMS.Name = "labelTimeRMS";
            // 
            // txtTimeRMS
            // 
            this.txtTimeRMS.BorderStyle = (Infragistics.Win.UIElementBorderStyle)15;
            this.txtTimeRMS.DisplayStyle = (Infragistics.Win.EmbeddableElementDisplayStyle)7;
            resources.ApplyResources(this.txtTimeRMS, "txtTimeRMS");
            this.txtTimeRMS.MaxValue = 80;
            this.txtTimeRMS.MinValue = 0;
            this.txtTimeRMS.Name = "txtTimeRMS";
            this.txtTimeRMS.PromptChar = ' ';
            // 
            // panelEmissivity
            // 
            this.panelEmissivity.Controls.Add(this.labelEmissivity);
            this.panelEmissivity.Controls.Add(this.txtEmissivity);
            resources.ApplyResources(this.panelEmissivity, "panelEmissivity");
            this.panelEmissivity.Name = "panelEmissivity";
            // 
            // labelEmissivity
            // 
            resources.ApplyResources(this.labelEmissivity, "labelEmissivity");
            this.labelEmissivity.Name = "labelEmissivity";
            // 
            // txtEmissivity
            // 
            this.txtEmissivity.BorderStyle = (Infragistics.Win.UIElementBorderStyle)15;
            this.txtEmissivity.DisplayStyle = (Infragistics.Win.EmbeddableElementDisplayStyle)7;
            resources.ApplyResources(this.txtEmissivity, "txtEmissivity");
            this.txtEmissivity.MaxValue = 1;
            this.txtEmissivity.MinValue = 0;
            this.txtEmissivity.Name = "txtEmissivity";
            this.txtEmissivity.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.txtEmissivity.PromptChar = ' ';
            this.txtEmissivity.Value = 1D;
            // 
            // panelGreaseType
            // 
            this.panelGreaseType.Controls.Add(this.cmbGreaseType);
            this.panelGreaseType.Controls.Add(this.labelGreaseType);
            resources.ApplyResources(this.panelGreaseType, "panelGreaseType");
            this.panelGreaseType.Name = "panelGreaseType";
            // 
            // cmbGreaseType
            // 
            this.cmbGreaseType.BorderStyle = (Infragistics.Win.UIElementBorderStyle)15;
            this.cmbGreaseType.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)20;
            this.cmbGreaseType.DisplayStyle = (Infragistics.Win.EmbeddableElementDisplayStyle)7;
            this.cmbGreaseType.DropDownStyle = (Infragistics.Win.DropDownStyle)1;
            resources.ApplyResources(this.cmbGreaseType, "cmbGreaseType");
            this.cmbGreaseType.Name = "cmbGreaseType";
            // 
            // labelGreaseType
            // 
            resources.ApplyResources(this.labelGreaseType, "labelGreaseType");
            this.labelGreaseType.Name = "labelGreaseType";
            // 
            // panelGreaseGun
            // 
            this.panelGreaseGun.Controls.Add(this.cmbGreaseGunType);
            this.panelGreaseGun.Controls.Add(this.labelGreaseGun);
            resources.ApplyResources(this.panelGreaseGun, "panelGreaseGun");
            this.panelGreaseGun.Name = "panelGreaseGun";
            // 
            // cmbGreaseGunType
            // 
            this.cmbGreaseGunType.BorderStyle = (Infragistics.Win.UIElementBorderStyle)15;
            this.cmbGreaseGunType.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)20;
            this.cmbGreaseGunType.DisplayStyle = (Infragistics.Win.EmbeddableElementDisplayStyle)7;
            this.cmbGreaseGunType.DropDownStyle = (Infragistics.Win.DropDownStyle)1;
            resources.ApplyResources(this.cmbGreaseGunType, "cmbGreaseGunType");
            this.cmbGreaseGunType.Name = "cmbGreaseGunType";
            // 
            // labelGreaseGun
            // 
            resources.ApplyResources(this.labelGreaseGun, "labelGreaseGun");
            this.labelGreaseGun.Name = "labelGreaseGun";
            // 
            // panelMaxGreaseShot
            // 
            this.panelMaxGreaseShot.Controls.Add(this.labelReplenishmentFormula2);
            this.panelMaxGreaseShot.Controls.Add(this.labelReplenishmentFormula1);
            this.panelMaxGreaseShot.Controls.Add(this.labelGreaseQtyUnit);
            this.panelMaxGreaseShot.Controls.Add(this.txtGreaseQty);
            this.panelMaxGreaseShot.Controls.Add(this.labelGreaseReplenishmentQty);
            resources.ApplyResources(this.panelMaxGreaseShot, "panelMaxGreaseShot");
            this.panelMaxGreaseShot.Name = "panelMaxGreaseShot";
            // 
            // labelReplenishmentFormula2
            // 
            resources.ApplyResources(this.labelReplenishmentFormula2, "labelReplenishmentFormula2");
            this.labelReplenishmentFormula2.Name = "labelReplenishmentFormula2";
            // 
            // labelReplenishmentFormula1
            // 
            resources.ApplyResources(this.labelReplenishmentFormula1, "labelReplenishmentFormula1");
            this.labelReplenishmentFormula1.Name = "labelReplenishmentFormula1";
            // 
            // labelGreaseQtyUnit
            // 
            resources.ApplyResources(this.labelGreaseQtyUnit, "labelGreaseQtyUnit");
            this.labelGreaseQtyUnit.Name = "labelGreaseQtyUnit";
            // 
            // txtGreaseQty
            // 
            this.txtGreaseQty.BorderStyle = (Infragistics.Win.UIElementBorderStyle)15;
            this.txtGreaseQty.DisplayStyle = (Infragistics.Win.EmbeddableElementDisplayStyle)7;
            resources.ApplyResources(this.txtGreaseQty, "txtGreaseQty");
            this.txtGreaseQty.MaxValue = 100000;
            this.txtGreaseQty.MinValue = 0;
            this.txtGreaseQty.Name = "txtGreaseQty";
            this.txtGreaseQty.PromptChar = ' ';
            // 
            // labelGreaseReplenishmentQty
            // 
            resources.ApplyResources(this.labelGreaseReplenishmentQty, "labelGreaseReplenishmentQty");
            this.labelGreaseReplenishmentQty.Name = "labelGreaseReplenishmentQty";
            // 
            // panelDelayBeforeStart
            // 
            this.panelDelayBeforeStart.Controls.Add(this.groupBoxDelayBeforeStart);
            resources.ApplyResources(this.panelDelayBeforeStart, "panelDelayBeforeStart");
            this.panelDelayBeforeStart.Name = "panelDelayBeforeStart";
            // 
            // groupBoxDelayBeforeStart
            // 
            this.groupBoxDelayBeforeStart.Controls.Add(this.labelQtyBeforeStartupUnit);
            this.groupBoxDelayBeforeStart.Controls.Add(this.txtGreaseQtyBeforeStart);
            this.groupBoxDelayBeforeStart.Controls.Add(this.label4);
            this.groupBoxDelayBeforeStart.Controls.Add(this.checkBox_delayActivated);
            resources.ApplyResources(this.groupBoxDelayBeforeStart, "groupBoxDelayBeforeStart");
            this.groupBoxDelayBeforeStart.Name = "groupBoxDelayBeforeStart";
            this.groupBoxDelayBeforeStart.TabStop = false;
            // 
            // labelQtyBeforeStartupUnit
            // 
            resources.ApplyResources(this.labelQtyBeforeStartupUnit, "labelQtyBeforeStartupUnit");
            this.labelQtyBeforeStartupUnit.Name = "labelQtyBeforeStartupUnit";
            // 
            // txtGreaseQtyBeforeStart
            // 
            this.txtGreaseQtyBeforeStart.BorderStyle = (Infragistics.Win.UIElementBorderStyle)15;
            this.txtGreaseQtyBeforeStart.DisplayStyle = (Infragistics.Win.EmbeddableElementDisplayStyle)7;
            resources.ApplyResources(this.txtGreaseQtyBeforeStart, "txtGreaseQtyBeforeStart");
            this.txtGreaseQtyBeforeStart.MaxValue = 100000;
            this.txtGreaseQtyBeforeStart.MinValue = 0;
            this.txtGreaseQtyBeforeStart.Name = "txtGreaseQtyBeforeStart";
            this.txtGreaseQtyBeforeStart.PromptChar = ' ';
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // checkBox_delayActivated
            // 
            resources.ApplyResources(this.checkBox_delayActivated, "checkBox_delayActivated");
            this.checkBox_delayActivated.Name = "checkBox_delayActivated";
            this.checkBox_delayActivated.UseVisualStyleBackColor = true;
            this.checkBox_delayActivated.CheckedChanged += new System.EventHandler(this.checkBox_delayActivated_CheckedChanged);
            // 
            // ultraExpandableGroupBox1
            // 
            this.ultraExpandableGroupBox1.Controls.Add(this.ultraExpandableGroupBoxPanel1);
            this.ultraExpandableGroupBox1.ExpandedSize = new System.Drawing.Size(372, 124);
            resources.ApplyResources(this.ultraExpandableGroupBox1, "ultraExpandableGroupBox1");
            this.ultraExpandableGroupBox1.Name = "ultraExpandableGroupBox1";
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.ulExpertWarning);
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.ucOutputBand);
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.lblOutputBand);
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.ucSamplerateList);
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.labelSamplerate);
            resources.ApplyResources(this.ultraExpandableGroupBoxPanel1, "ultraExpandableGroupBoxPanel1");
            this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            // 
            // ulExpertWarning
            // 
            resources.ApplyResources(this.ulExpertWarning, "ulExpertWarning");
            this.ulExpertWarning.Name = "ulExpertWarning";
            // 
            // ucOutputBand
            // 
            this.ucOutputBand.DisplayStyle = (Infragistics.Win.EmbeddableElementDisplayStyle)7;
            this.ucOutputBand.DropDownStyle = (Infragistics.Win.DropDownStyle)1;
            resources.ApplyResources(this.ucOutputBand, "ucOutputBand");
            this.ucOutputBand.Name = "ucOutputBand";
            // 
            // lblOutputBand
            // 
            resources.ApplyResources(this.lblOutputBand, "lblOutputBand");
            this.lblOutputBand.Name = "lblOutputBand";
            // 
            // ucSamplerateList
            // 
            appearance2.BackColor = System.Drawing.SystemColors.Window;
            appearance2.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ucSamplerateList.DisplayLayout.Appearance = appearance2;
            ultraGridBand1.ColHeadersVisible = false;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2});
            this.ucSamplerateList.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ucSamplerateList.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ucSamplerateList.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance3.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance3.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance3.BorderColor = System.Drawing.SystemColors.Window;
            this.ucSamplerateList.DisplayLayout.GroupByBox.Appearance = appearance3;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ucSamplerateList.DisplayLayout.GroupByBox.BandLabelAppearance = appearance4;
            this.ucSamplerateList.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance5.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance5.BackColor2 = System.Drawing.SystemColors.Control;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance5.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ucSamplerateList.DisplayLayout.GroupByBox.PromptAppearance = appearance5;
            this.ucSamplerateList.DisplayLayout.MaxColScrollRegions = 1;
            this.ucSamplerateList.DisplayLayout.MaxRowScrollRegions = 1;
            appearance6.BackColor = System.Drawing.SystemColors.Window;
            appearance6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ucSamplerateList.DisplayLayout.Override.ActiveCellAppearance = appearance6;
            appearance7.BackColor = System.Drawing.SystemColors.Highlight;
            appearance7.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ucSamplerateList.DisplayLayout.Override.ActiveRowAppearance = appearance7;
            this.ucSamplerateList.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ucSamplerateList.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance8.BackColor = System.Drawing.SystemColors.Window;
            this.ucSamplerateList.DisplayLayout.Override.CardAreaAppearance = appearance8;
            appearance9.BorderColor = System.Drawing.Color.Silver;
            appearance9.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ucSamplerateList.DisplayLayout.Override.CellAppearance = appearance9;
            this.ucSamplerateList.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ucSamplerateList.DisplayLayout.Override.CellPadding = 0;
            appearance10.BackColor = System.Drawing.SystemColors.Control;
            appearance10.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance10.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance10.BorderColor = System.Drawing.SystemColors.Window;
            this.ucSamplerateList.DisplayLayout.Override.GroupByRowAppearance = appearance10;
            resources.ApplyResources(appearance11, "appearance11");
            this.ucSamplerateList.DisplayLayout.Override.HeaderAppearance = appearance11;
            this.ucSamplerateList.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ucSamplerateList.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance12.BackColor = System.Drawing.SystemColors.Window;
            appearance12.BorderColor = System.Drawing.Color.Silver;
            this.ucSamplerateList.DisplayLayout.Override.RowAppearance = appearance12;
            this.ucSamplerateList.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance13.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ucSamplerateList.DisplayLayout.Override.TemplateAddRowAppearance = appearance13;
            this.ucSamplerateList.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ucSamplerateList.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ucSamplerateList.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ucSamplerateList.DisplayStyle = (Infragistics.Win.EmbeddableElementDisplayStyle)7;
            this.ucSamplerateList.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            resources.ApplyResources(this.ucSamplerateList, "ucSamplerateList");
            this.ucSamplerateList.Name = "ucSamplerateList";
            // 
            // labelSamplerate
            // 
            resources.ApplyResources(this.labelSamplerate, "labelSamplerate");
            this.labelSamplerate.Name = "labelSamplerate";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.groupBoxMode);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // groupBoxMode
            // 
            this.groupBoxMode.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxMode.Controls.Add(this.radRaw);
            this.groupBoxMode.Controls.Add(this.radHet);
            this.groupBoxMode.Controls.Add(this.ucMode);
            resources.ApplyResources(this.groupBoxMode, "groupBoxMode");
            this.groupBoxMode.Name = "groupBoxMode";
            this.groupBoxMode.TabStop = false;
            // 
            // radRaw
            // 
            resources.ApplyResources(this.radRaw, "radRaw");
            this.radRaw.Name = "radRaw";
            this.radRaw.UseVisualStyleBackColor = true;
            this.radRaw.CheckedChanged += new System.EventHandler(this.radRaw_CheckedChanged);
            // 
            // radHet
            // 
            resources.ApplyResources(this.radHet, "radHet");
            this.radHet.Checked = true;
            this.radHet.Name = "radHet";
            this.radHet.TabStop = true;
            this.radHet.UseVisualStyleBackColor = true;
            this.radHet.CheckedChanged += new System.EventHandler(this.radHet_CheckedChanged);
            // 
            // ucMode
            // 
            this.ucMode.DisplayStyle = (Infragistics.Win.EmbeddableElementDisplayStyle)7;
            this.ucMode.DropDownStyle = (Infragistics.Win.DropDownStyle)1;
            resources.ApplyResources(this.ucMode, "ucMode");
            this.ucMode.Name = "ucMode";
            this.ucMode.ValueChanged += new System.EventHandler(this.ucMode_ValueChanged);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Transparent;
            this.panel5.Controls.Add(this.label3);
            this.panel5.Controls.Add(this.ucSensorList);
            this.panel5.Controls.Add(this.ucOutputBandAccelero);
            this.panel5.Controls.Add(this.lbl_OutputBandAccelero);
            this.panel5.Controls.Add(this.sensorPictureBox);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // ucSensorList
            // 
            this.ucSensorList.BorderStyle = (Infragistics.Win.UIElementBorderStyle)15;
            appearance14.BackColor = System.Drawing.SystemColors.Window;
            appearance14.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ucSensorList.DisplayLayout.Appearance = appearance14;
            ultraGridColumn9.AutoCompleteMode = (Infragistics.Win.AutoCompleteMode)1;
            ultraGridColumn9.Header.VisiblePosition = 0;
            ultraGridColumn9.Hidden = true;
            ultraGridColumn10.AutoCompleteMode = (Infragistics.Win.AutoCompleteMode)1;
            ultraGridColumn10.Header.VisiblePosition = 1;
            ultraGridColumn10.Hidden = true;
            ultraGridColumn11.AutoCompleteMode = (Infragistics.Win.AutoCompleteMode)1;
            resources.ApplyResources(ultraGridColumn11.Header, "ultraGridColumn11.Header");
            ultraGridColumn11.Header.VisiblePosition = 2;
            ultraGridColumn11.Hidden = true;
            ultraGridColumn11.Width = 77;
            ultraGridColumn11.ForceApplyResources = "Header";
            ultraGridColumn12.AutoCompleteMode = (Infragistics.Win.AutoCompleteMode)1;
            resources.ApplyResources(ultraGridColumn12.Header, "ultraGridColumn12.Header");
            ultraGridColumn12.Header.VisiblePosition = 3;
            ultraGridColumn12.Width = 127;
            ultraGridColumn12.ForceApplyResources = "Header";
            ultraGridColumn13.AutoCompleteMode = (Infragistics.Win.AutoCompleteMode)1;
            ultraGridColumn13.Header.VisiblePosition = 4;
            ultraGridColumn13.Hidden = true;
            ultraGridColumn14.AutoCompleteMode = (Infragistics.Win.AutoCompleteMode)1;
            ultraGridColumn14.Header.VisiblePosition = 5;
            ultraGridColumn14.Hidden = true;
            ultraGridColumn15.AutoCompleteMode = (Infragistics.Win.AutoCompleteMode)1;
            ultraGridColumn15.Header.VisiblePosition = 6;
            ultraGridColumn15.Hidden = true;
            ultraGridColumn16.Header.VisiblePosition = 7;
            ultraGridColumn16.Hidden = true;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn9,
            ultraGridColumn10,
            ultraGridColumn11,
            ultraGridColumn12,
            ultraGridColumn13,
            ultraGridColumn14,
            ultraGridColumn15,
            ultraGridColumn16});
            this.ucSensorList.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.ucSensorList.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ucSensorList.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance15.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance15.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance15.BorderColor = System.Drawing.SystemColors.Window;
            this.ucSensorList.DisplayLayout.GroupByBox.Appearance = appearance15;
            appearance16.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ucSensorList.DisplayLayout.GroupByBox.BandLabelAppearance = appearance16;
            this.ucSensorList.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance17.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance17.BackColor2 = System.Drawing.SystemColors.Control;
            appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance17.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ucSensorList.DisplayLayout.GroupByBox.PromptAppearance = appearance17;
            this.ucSensorList.DisplayLayout.MaxColScrollRegions = 1;
            this.ucSensorList.DisplayLayout.MaxRowScrollRegions = 1;
            appearance18.BackColor = System.Drawing.SystemColors.Window;
            appearance18.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ucSensorList.DisplayLayout.Override.ActiveCellAppearance = appearance18;
            appearance19.BackColor = System.Drawing.SystemColors.Highlight;
            appearance19.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ucSensorList.DisplayLayout.Override.ActiveRowAppearance = appearance19;
            this.ucSensorList.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ucSensorList.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance20.BackColor = System.Drawing.SystemColors.Window;
            this.ucSensorList.DisplayLayout.Override.CardAreaAppearance = appearance20;
            appearance21.BorderColor = System.Drawing.Color.Silver;
            appearance21.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ucSensorList.DisplayLayout.Override.CellAppearance = appearance21;
            this.ucSensorList.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ucSensorList.DisplayLayout.Override.CellPadding = 0;
            appearance22.BackColor = System.Drawing.SystemColors.Control;
            appearance22.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance22.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance22.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance22.BorderColor = System.Drawing.SystemColors.Window;
            this.ucSensorList.DisplayLayout.Override.GroupByRowAppearance = appearance22;
            resources.ApplyResources(appearance23, "appearance23");
            this.ucSensorList.DisplayLayout.Override.HeaderAppearance = appearance23;
            this.ucSensorList.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ucSensorList.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance24.BackColor = System.Drawing.SystemColors.Window;
            appearance24.BorderColor = System.Drawing.Color.Silver;
            this.ucSensorList.DisplayLayout.Override.RowAppearance = appearance24;
            this.ucSensorList.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance25.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ucSensorList.DisplayLayout.Override.TemplateAddRowAppearance = appearance25;
            this.ucSensorList.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ucSensorList.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ucSensorList.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ucSensorList.DisplayStyle = (Infragistics.Win.EmbeddableElementDisplayStyle)7;
            this.ucSensorList.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            resources.ApplyResources(this.ucSensorList, "ucSensorList");
            this.ucSensorList.Name = "ucSensorList";
            this.ucSensorList.ValueChanged += new System.EventHandler(this.ucSensorList_ValueChanged);
            // 
            // ucOutputBandAccelero
            // 
            this.ucOutputBandAccelero.DisplayStyle = (Infragistics.Win.EmbeddableElementDisplayStyle)7;
            this.ucOutputBandAccelero.DropDownStyle = (Infragistics.Win.DropDownStyle)1;
            resources.ApplyResources(this.ucOutputBandAccelero, "ucOutputBandAccelero");
            this.ucOutputBandAccelero.Name = "ucOutputBandAccelero";
            this.ucOutputBandAccelero.ValueChanged += new System.EventHandler(this.ucOutputBandAccelero_ValueChanged);
            // 
            // lbl_OutputBandAccelero
            // 
            resources.ApplyResources(this.lbl_OutputBandAccelero, "lbl_OutputBandAccelero");
            this.lbl_OutputBandAccelero.Name = "lbl_OutputBandAccelero";
            // 
            // sensorPictureBox
            // 
            this.sensorPictureBox.BorderShadowColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.sensorPictureBox, "sensorPictureBox");
            this.sensorPictureBox.Name = "sensorPictureBox";
            // 
            // cmdSave
            // 
            this.cmdSave.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)20;
            resources.ApplyResources(this.cmdSave, "cmdSave");
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // frmCategory
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.ultraGroupBox1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCategory";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCategory_FormClosing);
            this.Load += new System.EventHandler(this.frmCategory_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmCategory_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCategoryName)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panelInterval.ResumeLayout(false);
            this.panelInterval.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIntervelType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIntervel)).EndInit();
            this.panelTimeRMS.ResumeLayout(false);
            this.panelTimeRMS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeRMS)).EndInit();
            this.panelEmissivity.ResumeLayout(false);
            this.panelEmissivity.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmissivity)).EndInit();
            this.panelGreaseType.ResumeLayout(false);
            this.panelGreaseType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGreaseType)).EndInit();
            this.panelGreaseGun.ResumeLayout(false);
            this.panelGreaseGun.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGreaseGunType)).EndInit();
            this.panelMaxGreaseShot.ResumeLayout(false);
            this.panelMaxGreaseShot.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtGreaseQty)).EndInit();
            this.panelDelayBeforeStart.ResumeLayout(false);
            this.groupBoxDelayBeforeStart.ResumeLayout(false);
            this.groupBoxDelayBeforeStart.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtGreaseQtyBeforeStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox1)).EndInit();
            this.ultraExpandableGroupBox1.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucOutputBand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucSamplerateList)).EndInit();
            this.panel3.ResumeLayout(false);
            this.groupBoxMode.ResumeLayout(false);
            this.groupBoxMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucMode)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucSensorList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucOutputBandAccelero)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Nothing in this form adds to it, so Dispose finds it null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.Misc.UltraButton cmdSave;
        /// <summary>
        /// Holds the sensor combo, the accelerometer band combo and the sensor picture.
        /// </summary>
        private System.Windows.Forms.Panel panel5;
        private Infragistics.Win.UltraWinEditors.UltraPictureBox sensorPictureBox;
        /// <summary>
        /// Holds groupBoxMode. Non-signal sensors hide it along with the mode choice.
        /// </summary>
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.GroupBox groupBoxMode;
        /// <summary>
        /// Only one of radRaw and radHet is enabled at a time. The handlers disable whichever one
        /// is not checked.
        /// </summary>
        private System.Windows.Forms.RadioButton radRaw;
        private System.Windows.Forms.RadioButton radHet;
        /// <summary>
        /// Its item values are the MeasurementMode integers, and GetSoftID and the radio handlers
        /// cast its Value directly.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ucMode;
        private System.Windows.Forms.Panel panel4;
        /// <summary>
        /// Read-only and limited to 50 characters. Its Tag carries the node ID as text in edit
        /// mode.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtCategoryName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panelEmissivity;
        private System.Windows.Forms.Label labelEmissivity;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtEmissivity;
        private System.Windows.Forms.Panel panelTimeRMS;
        private System.Windows.Forms.Label labelTimeRmsUnit;
        private System.Windows.Forms.Label labelTimeRMS;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtTimeRMS;
        private System.Windows.Forms.Panel panelInterval;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Items are keyed by CategoryIntervels integers. Month is the default selection.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbIntervelType;
        /// <summary>
        /// Nullable. An empty entry is turned into null by its ValueChanged handler.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtIntervel;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox1;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        private Infragistics.Win.Misc.UltraLabel ulExpertWarning;
        /// <summary>
        /// Kept hidden, but it still supplies the output band value for ultrasound basic sensors.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ucOutputBand;
        private System.Windows.Forms.Label lblOutputBand;
        /// <summary>
        /// Bound to one of the four Samplerate lists. Its value is the integer that is saved.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraCombo ucSamplerateList;
        private System.Windows.Forms.Label labelSamplerate;
        private System.Windows.Forms.Panel panelGreaseType;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbGreaseType;
        private System.Windows.Forms.Label labelGreaseType;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel panelMaxGreaseShot;
        /// <summary>
        /// Entered in the display unit and converted with ConvertGreaseValue before saving.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtGreaseQty;
        private System.Windows.Forms.Label labelGreaseReplenishmentQty;
        private System.Windows.Forms.Label labelGreaseQtyUnit;
        private System.Windows.Forms.Panel panelDelayBeforeStart;
        private System.Windows.Forms.GroupBox groupBoxDelayBeforeStart;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox checkBox_delayActivated;
        private System.Windows.Forms.Label labelQtyBeforeStartupUnit;
        /// <summary>
        /// Enabled only while checkBox_delayActivated is checked.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtGreaseQtyBeforeStart;
        private System.Windows.Forms.Label labelReplenishmentFormula2;
        private System.Windows.Forms.Label labelReplenishmentFormula1;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Bound to SensorView rows. Only SensorName is visible, and SoftID is the value.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraCombo ucSensorList;
        /// <summary>
        /// Its index 0 or 1 decides whether GetSoftID adds 1 for accelerometer rows.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ucOutputBandAccelero;
        private System.Windows.Forms.Label lbl_OutputBandAccelero;
        private System.Windows.Forms.Panel panelGreaseGun;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbGreaseGunType;
        private System.Windows.Forms.Label labelGreaseGun;
    }
}
