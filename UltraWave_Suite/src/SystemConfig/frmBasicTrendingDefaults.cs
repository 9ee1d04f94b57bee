/*
 * Declares the fields of a Windows Forms form that holds trending-graph defaults. It has a few
 * state fields (a mode, a status, five SysConfig lists and one MeasurementNode), then the
 * Infragistics and standard controls the form uses. Most controls come in repeated per-measurement
 * blocks: a show check box, color picker, NumericUpDown thickness, line-style combo, major and
 * minor grid checks, and a check editor paired with a numeric editor, with labels in between. That
 * block set appears on a main side and again, with Over in the names, on an overlay side. No field
 * has an initializer, so every reference here is null until something assigns it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolTip;
using static UltraWave_Suite.SystemConfig.SysConfigBusinessLogic;
using static UltraWave_Suite.Base_Classes.BLShared;
using UltraWave_Suite.Node;
using UltraWave_Suite.Reports;
namespace UltraWave_Suite.SystemConfig;

public partial class frmBasicTrendingDefaults : Form
{
    /// <summary>
    /// Kept as a field rather than a local, so the value set by one event handler is what the next
    /// handler sees.
    /// </summary>
    private StaticTrendModes _CurrentMode;

    /// <summary>
    /// Shared by the form's handlers in the same way. It holds the UIStatus default until code
    /// assigns a value.
    /// </summary>
    private UIStatus _CurrentStatus;

    /// <summary>
    /// First of five SysConfig lists. Each starts as null, not empty, so Count, Add or a foreach on
    /// it throws NullReferenceException until a list is assigned.
    /// </summary>
    private List<SysConfig> _GeneralSettings;

    /// <summary>
    /// A separate List field. Records added here are not visible through _GeneralSettings unless
    /// both fields point to the same list object.
    /// </summary>
    private List<SysConfig> _GraphSettings;

    /// <summary>
    /// One list field per overlay slot, three in all, so holding a fourth overlay's settings would
    /// need another field.
    /// </summary>
    private List<SysConfig> _OverlayOneSettings;

    private List<SysConfig> _OverlayTwoSettings;

    private List<SysConfig> _OverlayThreeSettings;

    /// <summary>
    /// A single node reference, not a collection, so only one main category is held at a time. It
    /// is null until assigned.
    /// </summary>
    private MeasurementNode _MainCategory;

    /// <summary>
    /// The container Windows Forms designer code uses for non-visual components. Components added
    /// to it are disposed when it is disposed.
    /// </summary>
    private IContainer components;

    /// <summary>
    /// The tab control for the pages below. The shared-controls page shows its child controls on
    /// every tab, while each UltraTabPageControl holds one tab's own controls.
    /// </summary>
    private UltraTabControl utabGraphOptions;

    private UltraTabSharedControlsPage ultraTabSharedControlsPage1;

    private UltraTabPageControl ultraTabPageControl1;

    private UltraTabPageControl ultraTabPageControl2;

    private UltraTabPageControl ultraTabPageControl3;

    /// <summary>
    /// The time and date check editors are independent, so both, either or neither may be checked.
    /// </summary>
    private UltraCheckEditor uchkShowTime;

    private UltraCheckEditor uchkShowDate;

    /// <summary>
    /// Read as a color, not text. This picker is declared apart from the per-measurement color
    /// pickers.
    /// </summary>
    private UltraColorPicker ucpEventColor;

    private UltraLabel ultraLabel23;

    private UltraCheckEditor uchkShowCursors;

    private UltraLabel ulBackColor;

    private UltraColorPicker ucpBackColor;

    /// <summary>
    /// Despite the txt prefix this is an UltraNumericEditor, not a TextBox, so read its value
    /// rather than parsing Text.
    /// </summary>
    private UltraNumericEditor txtMostResNumber;

    /// <summary>
    /// optAllMes, optDateRange and optMostRecent are WinForms RadioButtons. With AutoCheck on,
    /// checking one clears the others only when all three share the same parent control.
    /// </summary>
    private RadioButton optAllMes;

    private Label label24;

    private Label label23;

    private Label label22;

    private RadioButton optDateRange;

    private RadioButton optMostRecent;

    /// <summary>
    /// dtpMesFrom and dtpMesTo are two independent editors. Nothing in their types keeps From
    /// before To, so code using them as a range must compare them itself.
    /// </summary>
    private UltraDateTimeEditor dtpMesFrom;

    private UltraDateTimeEditor dtpMesTo;

    /// <summary>
    /// A component rather than a control, so it is not in any Controls collection. Tooltips are
    /// attached through it one control at a time.
    /// </summary>
    private UltraToolTipManager uTooTip;

    private UltraPanel ultraPanel1;

    private UltraPanel ultraPanelUS;

    private GroupBox groupBox3;

    /// <summary>
    /// Starts the first measurement block. Each main and overlay block below declares the same
    /// eleven kinds of field, though not always in this order.
    /// </summary>
    private UltraNumericEditor unMainUSCrestY;

    private UltraCheckEditor ucMainUSCrestY;

    private UltraComboEditor ucUSCrestLineStyle;

    private UltraCheckEditor ucUSCrestMinor;

    private UltraCheckEditor ucUSCrestMajor;

    private UltraCheckEditor ucShowUSCrest;

    private UltraLabel ultraLabel7;

    /// <summary>
    /// NumericUpDown returns Value as decimal and keeps it between Minimum and Maximum. Setting
    /// Value outside that range throws ArgumentOutOfRangeException, so a stored thickness must be
    /// fitted to the range before it is written.
    /// </summary>
    private NumericUpDown nUSCrestThikness;

    private UltraLabel ultraLabel8;

    private UltraColorPicker ucpUSCrestColor;

    private UltraLabel ultraLabel9;

    private GroupBox groupBox2;

    private UltraNumericEditor unMainUSMaxRMSY;

    private UltraCheckEditor ucMainUSMaxRMSY;

    private UltraComboEditor ucUSMaxRMSLineStyle;

    private UltraCheckEditor ucUSMaxRMSMinor;

    private UltraCheckEditor ucUSMaxRMSMajor;

    private UltraCheckEditor ucShowUSMaxRMS;

    private UltraLabel ultraLabel4;

    private NumericUpDown nUSMaxRMSThikness;

    private UltraLabel ultraLabel5;

    private UltraColorPicker ucpUSMaxRMSColor;

    private UltraLabel ultraLabel6;

    private GroupBox groupBox4;

    private UltraNumericEditor unMainUSRmsY;

    private UltraCheckEditor ucMainUSRMSY;

    private UltraComboEditor ucUSRMSLineStyle;

    private UltraCheckEditor ucUSRmsMinor;

    private UltraCheckEditor ucUSRmsMajor;

    private UltraCheckEditor ucShowUSRMS;

    private UltraLabel ultraLabel10;

    private NumericUpDown nUSRMSThikness;

    private UltraLabel ultraLabel11;

    private UltraColorPicker ucpUSRMSColor;

    private UltraLabel ultraLabel12;

    private UltraPanel ultraPanelBottom;

    /// <summary>
    /// One of two save buttons; cmdSaveOlay below is the other, declared with the overlay controls.
    /// </summary>
    private UltraButton cmdSaveMain;

    private GroupBox groupBox8;

    private UltraNumericEditor unMainUSPeakY;

    private UltraCheckEditor ucMainUSPeakY;

    private UltraComboEditor ucUSPeakLineStyle;

    private UltraCheckEditor ucUSPeakMinor;

    private UltraCheckEditor ucUSPeakMajor;

    private UltraCheckEditor ucShowUSPeak;

    private UltraLabel ultraLabel24;

    private NumericUpDown nUSPeakThikness;

    private UltraLabel ultraLabel25;

    private UltraColorPicker ucpUSPeakColor;

    private UltraLabel ultraLabel26;

    /// <summary>
    /// Like ultraPanelUS, this panel precedes its own blocks (four here). The overlay side has a
    /// matching Over panel for each main panel.
    /// </summary>
    private UltraPanel ultraPanelAccelero;

    private GroupBox groupBox9;

    private UltraNumericEditor unMainVibAccPeakY;

    private UltraCheckEditor ucMainVibAccPeakY;

    private UltraComboEditor ucVibPeakAccLineStyle;

    private UltraCheckEditor ucVibAccPeakMinor;

    private UltraCheckEditor ucVibAccPeakMajor;

    private UltraCheckEditor ucShowVibAccPeak;

    private UltraLabel ultraLabel27;

    private NumericUpDown nVibPeakAccThikness;

    private UltraLabel ultraLabel28;

    private UltraColorPicker ucpVibAccPeakColor;

    private UltraLabel ultraLabel29;

    private GroupBox groupBox10;

    private UltraNumericEditor unMainVibAccCrestY;

    private UltraCheckEditor ucMainVibAccCrestY;

    private UltraComboEditor ucVibCFAccLineStyle;

    private UltraCheckEditor ucVibAccCrestMinor;

    private UltraCheckEditor ucVibAccCrestMajor;

    private UltraCheckEditor ucShowVibAccCrest;

    private UltraLabel ultraLabel30;

    /// <summary>
    /// This block's thickness and line-style fields use CF where its check editors use Crest, so
    /// search for both spellings when renaming.
    /// </summary>
    private NumericUpDown nVibCFAccThikness;

    private UltraLabel ultraLabel31;

    private UltraColorPicker ucpVibAccCrestColor;

    private UltraLabel ultraLabel32;

    private GroupBox groupBox11;

    private UltraNumericEditor unMainVibVeloRMSY;

    private UltraCheckEditor ucMainVibVeloRMSY;

    /// <summary>
    /// The line style is named RMSVelo while the grid and show checks use VeloRMS, so search for
    /// both word orders.
    /// </summary>
    private UltraComboEditor ucVibRMSVeloLineStyle;

    private UltraCheckEditor ucVibVeloRMSMinor;

    private UltraCheckEditor ucVibVeloRMSMajor;

    private UltraCheckEditor ucShowVibVeloRMS;

    private UltraLabel ultraLabel33;

    private NumericUpDown nVibRmsVeloThikness;

    private UltraLabel ultraLabel34;

    private UltraColorPicker ucpVibVeloRMSColor;

    private UltraLabel ultraLabel35;

    private GroupBox groupBox12;

    private UltraNumericEditor unMainVibAccRMSY;

    private UltraCheckEditor ucMainVibAccRMSY;

    private UltraComboEditor ucVibRMSAccLineStyle;

    private UltraCheckEditor ucVibAccRMSMinor;

    private UltraCheckEditor ucVibAccRMSMajor;

    private UltraCheckEditor ucShowVibAccRMS;

    private UltraLabel ultraLabel36;

    private NumericUpDown nVibRMSAccThikness;

    private UltraLabel ultraLabel37;

    private UltraColorPicker ucpVibAccRMSColor;

    private UltraLabel ultraLabel38;

    /// <summary>
    /// The humidity panel precedes two blocks, dry temperature and relative humidity, mirrored by
    /// two overlay blocks.
    /// </summary>
    private UltraPanel ultraPanelHumidity;

    private GroupBox groupBox14;

    private UltraNumericEditor unMainHumDryTempY;

    private UltraCheckEditor ucMainHumDryTempY;

    private UltraComboEditor ucHumDryTempLineStyle;

    private UltraCheckEditor ucHumDryTempMinor;

    private UltraCheckEditor ucHumDryTempMajor;

    private UltraCheckEditor ucShowHumDryTemp;

    private UltraLabel ultraLabel42;

    private NumericUpDown nHumDryTempThikness;

    private UltraLabel ultraLabel43;

    private UltraColorPicker ucpHumDryTempColor;

    private UltraLabel ultraLabel44;

    private GroupBox groupBox13;

    private UltraNumericEditor unMainHumRelHumY;

    private UltraCheckEditor ucMainHumRelHumY;

    private UltraComboEditor ucHumRelHumLineStyle;

    private UltraCheckEditor ucHumRelHumMinor;

    private UltraCheckEditor ucHumRelHumMajor;

    private UltraCheckEditor ucShowHumRelHum;

    private UltraLabel ultraLabel39;

    private NumericUpDown nHumRelHumThikness;

    private UltraLabel ultraLabel40;

    private UltraColorPicker ucpHumRelHumColor;

    private UltraLabel ultraLabel41;

    private UltraPanel ultraPanelTemperature;

    private GroupBox groupBox15;

    /// <summary>
    /// Temperature, RPM and MFL each have a single block, against four for US and accelerometer and
    /// two for humidity. The overlay side uses the same counts.
    /// </summary>
    private UltraNumericEditor unMainTempValueY;

    private UltraCheckEditor ucMainTempValueY;

    private UltraComboEditor ucTempLineStyle;

    private UltraCheckEditor ucTempValueMinor;

    private UltraCheckEditor ucTempValueMajor;

    private UltraCheckEditor ucShowTempValue;

    private UltraLabel ultraLabel45;

    private NumericUpDown nTempThikness;

    private UltraLabel ultraLabel46;

    private UltraColorPicker ucpTempValueColor;

    private UltraLabel ultraLabel47;

    private UltraPanel ultraPanelRPM;

    private GroupBox groupBox16;

    private UltraNumericEditor unMainRPMValueY;

    private UltraCheckEditor ucMainRPMValueY;

    private UltraComboEditor ucRPMLineStyle;

    private UltraCheckEditor ucRPMValueMinor;

    private UltraCheckEditor ucRPMValueMajor;

    private UltraCheckEditor ucShowRPMValue;

    private UltraLabel ultraLabel48;

    private NumericUpDown nRPMThikness;

    private UltraLabel ultraLabel49;

    private UltraColorPicker ucpRPMValueColor;

    private UltraLabel ultraLabel50;

    private UltraPanel ultraPanelMFL;

    private GroupBox groupBox17;

    private UltraNumericEditor unMainMFLValueY;

    private UltraCheckEditor ucMainMFLValueY;

    private UltraComboEditor ucMFLLineStyle;

    private UltraCheckEditor ucMFLValueMinor;

    private UltraCheckEditor ucMFLValueMajor;

    private UltraCheckEditor ucShowMFLValue;

    private UltraLabel ultraLabel51;

    private NumericUpDown nMFLThikness;

    private UltraLabel ultraLabel52;

    private UltraColorPicker ucpMFLValueColor;

    private UltraLabel ultraLabel53;

    /// <summary>
    /// The alarm and event checks and the sensor-group combo follow this panel rather than a
    /// measurement block. The overlay side repeats them as ucOverShowAlarm, ucOverShowEvents and
    /// uceOverSensorGroup.
    /// </summary>
    private UltraPanel ultraPanelAll;

    private UltraCheckEditor ucShowAlarm;

    private UltraCheckEditor ucShowEvents;

    private UltraLabel ultraLabel54;

    private UltraComboEditor uceSensorGroup;

    /// <summary>
    /// The X-axis grid block has eight fields, with no show check and no numeric-editor pair. Code
    /// that walks the measurement blocks cannot treat it the same way.
    /// </summary>
    private GroupBox groupBox1;

    private UltraComboEditor ucXLineStyle;

    private UltraCheckEditor ucXMinorGrid;

    private UltraCheckEditor ucXMajorGrid;

    private UltraLabel ultraLabel3;

    private NumericUpDown nXThikness;

    private UltraLabel ultraLabel2;

    private UltraColorPicker ucpXLineColor;

    private UltraLabel ultraLabel1;

    private UltraPanel ultraPanel3;

    private UltraComboEditor uceOverSensorGroup;

    private UltraLabel ultraLabel55;

    private UltraPanel ultraPanel4;

    private UltraLabel ultraLabel13;

    /// <summary>
    /// Only one set of overlay controls is declared while three overlay lists exist, so showing
    /// another overlay's settings means reloading these same controls.
    /// </summary>
    private UltraComboEditor ucOverlayList;

    private UltraButton cmdSaveOlay;

    private UltraCheckEditor ucOverShowEvents;

    private UltraCheckEditor ucOverShowAlarm;

    private GroupBox gFullPath;

    /// <summary>
    /// A plain WinForms TextBox, so its content is an unchecked string with no numeric or date
    /// validation.
    /// </summary>
    private TextBox txtFullPath;

    private UltraPanel ultraPanelOverlayUS;

    private GroupBox groupBox5;

    /// <summary>
    /// The overlay blocks mirror the main ones with Over in each name. This one uses CFY where its
    /// main counterpart is named CrestY.
    /// </summary>
    private UltraNumericEditor unOverUSCFY;

    private UltraCheckEditor ucOverUSCFY;

    private UltraComboEditor ucOverUSCrestLineStyle;

    private UltraCheckEditor ucOverUSCrestMinor;

    private UltraCheckEditor ucOverUSCrestMajor;

    private UltraCheckEditor ucShowOverUSCrest;

    private UltraLabel ultraLabel14;

    private NumericUpDown nOverUSCrestThikness;

    private UltraLabel ultraLabel15;

    private UltraColorPicker ucpOverUSCrestColor;

    private UltraLabel ultraLabel16;

    private GroupBox groupBox6;

    private UltraNumericEditor unOverUSPeakY;

    private UltraCheckEditor ucOverUSPeakY;

    private UltraComboEditor ucOverUSPeakLineStyle;

    private UltraCheckEditor ucOverUSPeakMinor;

    private UltraCheckEditor ucOverUSPeakMajor;

    private UltraCheckEditor ucShowOverUSPeak;

    private UltraLabel ultraLabel17;

    private NumericUpDown nOverUSPeakThikness;

    private UltraLabel ultraLabel18;

    private UltraColorPicker ucpOverUSPeakColor;

    private UltraLabel ultraLabel19;

    private GroupBox groupBox7;

    private UltraNumericEditor unOverUSRMSY;

    private UltraCheckEditor ucOverUSRMSY;

    private UltraComboEditor ucOverlayUSRMSLineStyle;

    private UltraCheckEditor ucOverUSRMSMinor;

    private UltraCheckEditor ucOverUSRMSMajor;

    private UltraCheckEditor ucShowOverUSRMS;

    private UltraLabel ultraLabel20;

    private NumericUpDown nOverUSRMSThikness;

    private UltraLabel ultraLabel21;

    private UltraColorPicker ucpOverUSRMSColor;

    private UltraLabel ultraLabel22;

    private GroupBox groupBox18;

    private UltraNumericEditor unOverUSMaxRMSY;

    private UltraCheckEditor ucOverUSMaxRMSY;

    private UltraComboEditor ucOverUSMaxRMSLineStyle;

    private UltraCheckEditor ucOverUSMaxRMSMinor;

    private UltraCheckEditor ucOverUSMaxRMSMajor;

    private UltraCheckEditor ucShowOverUSMaxRMS;

    private UltraLabel ultraLabel56;

    private NumericUpDown nOverUSMaxRMSThikness;

    private UltraLabel ultraLabel57;

    private UltraColorPicker ucpOverUSMaxRMSColor;

    private UltraLabel ultraLabel58;

    private UltraPanel ultraPanelOverAccelero;

    private GroupBox groupBox19;

    /// <summary>
    /// Accelerometer overlay blocks match the main ones in kind and count: peak, crest, velocity
    /// RMS and acceleration RMS.
    /// </summary>
    private UltraNumericEditor unOverVibAccPeakY;

    private UltraCheckEditor ucOverVibAccPeakY;

    private UltraComboEditor ucOverVibAccPeakLineStyle;

    private UltraCheckEditor ucOverVibAccPeakMinor;

    private UltraCheckEditor ucOverVibAccPeakMajor;

    private UltraCheckEditor ucShowOverVibAccPeak;

    private UltraLabel ultraLabel59;

    private NumericUpDown nOverVibAccPeakThikness;

    private UltraLabel ultraLabel60;

    private UltraColorPicker ucpOverVibAccPeakColor;

    private UltraLabel ultraLabel61;

    private GroupBox groupBox20;

    private UltraNumericEditor unOverVibAccCrestY;

    private UltraCheckEditor ucOverVibAccCrestY;

    /// <summary>
    /// Here too the line-style and thickness names use CF while the checks and picker use Crest.
    /// </summary>
    private UltraComboEditor ucOverVibAccCFLineStyle;

    private UltraCheckEditor ucOverVibAccCrestMinor;

    private UltraCheckEditor ucOverVibAccCrestMajor;

    private UltraCheckEditor ucShowOverVibAccCrest;

    private UltraLabel ultraLabel62;

    private NumericUpDown nOverVibAccCFThikness;

    private UltraLabel ultraLabel63;

    private UltraColorPicker ucpOverVibAccCrestColor;

    private UltraLabel ultraLabel64;

    private GroupBox groupBox21;

    private UltraNumericEditor unOverVibVeloRMSY;

    private UltraCheckEditor ucOverVibVeloRMSY;

    private UltraComboEditor ucOverVibVeloRMSLineStyle;

    private UltraCheckEditor ucOverVibVeloRMSMinor;

    private UltraCheckEditor ucOverVibVeloRMSMajor;

    private UltraCheckEditor ucShowOverVibVeloRMS;

    private UltraLabel ultraLabel65;

    private NumericUpDown nOverVibVeloRMSThikness;

    private UltraLabel ultraLabel66;

    private UltraColorPicker ucpOverVibVeloRMSColor;

    private UltraLabel ultraLabel67;

    private GroupBox groupBox22;

    private UltraNumericEditor unOverVibAccRMSY;

    private UltraCheckEditor ucOverVibAccRMSY;

    private UltraComboEditor ucOverVibRMSAccLineStyle;

    private UltraCheckEditor ucOverVibAccRMSMajor;

    private UltraCheckEditor ucShowOverVibAccRMS;

    private UltraLabel ultraLabel68;

    private NumericUpDown nOverVibRMSAccThikness;

    private UltraLabel ultraLabel69;

    private UltraColorPicker ucpOverVibAccRMSColor;

    private UltraLabel ultraLabel70;

    /// <summary>
    /// In this block the minor-grid check is declared last, after the labels, but the set of fields
    /// matches the others.
    /// </summary>
    private UltraCheckEditor ucOverVibAccRMSMinor;

    private UltraPanel ultraPanelOverMFL;

    private GroupBox groupBox23;

    /// <summary>
    /// MFL, RPM and temperature overlays each hold one block, as on the main side.
    /// </summary>
    private UltraNumericEditor unOverMFLY;

    private UltraCheckEditor ucOverMFLY;

    private UltraComboEditor ucOverMFLLineStyle;

    private UltraCheckEditor ucOverMFLMinor;

    private UltraCheckEditor ucOverMFLMajor;

    private UltraCheckEditor ucShowOverMFL;

    private UltraLabel ultraLabel71;

    private NumericUpDown nOverMFLThikness;

    private UltraLabel ultraLabel72;

    private UltraColorPicker ucpOverMFLColor;

    private UltraLabel ultraLabel73;

    private UltraPanel ultraPanelOverRPM;

    private GroupBox groupBox24;

    private UltraNumericEditor unOverRPMY;

    private UltraCheckEditor ucOverRPMY;

    private UltraComboEditor ucOverRPMLineStyle;

    private UltraCheckEditor ucOverRPMMinor;

    private UltraCheckEditor ucOverRPMMajor;

    private UltraCheckEditor ucShowOverRPM;

    private UltraLabel ultraLabel74;

    private NumericUpDown nOverRPMThikness;

    private UltraLabel ultraLabel75;

    private UltraColorPicker ucpOverRPMColor;

    private UltraLabel ultraLabel76;

    private UltraPanel ultraPanelOverTemperature;

    private GroupBox groupBox25;

    private UltraNumericEditor unOverTempValueY;

    private UltraCheckEditor ucOverTempValueY;

    private UltraComboEditor ucOverTempLineStyle;

    private UltraCheckEditor ucOverTempValueMinor;

    private UltraCheckEditor ucOverTempValueMajor;

    private UltraCheckEditor ucShowOverTempValue;

    private UltraLabel ultraLabel77;

    private NumericUpDown nOverTempThikness;

    private UltraLabel ultraLabel78;

    private UltraColorPicker ucpOverTempValueColor;

    private UltraLabel ultraLabel79;

    private UltraPanel ultraPanelOverHumidity;

    private GroupBox groupBox26;

    private UltraNumericEditor unOverHumDryTempY;

    private UltraCheckEditor ucOverHumDryTempY;

    private UltraComboEditor ucOverHumDryTempLineStyle;

    private UltraCheckEditor ucOverHumDryTempMinor;

    private UltraCheckEditor ucOverHumDryTempMajor;

    private UltraCheckEditor ucShowOverHumDryTemp;

    private UltraLabel ultraLabel80;

    private NumericUpDown nOverHumDryTempThikness;

    private UltraLabel ultraLabel81;

    private UltraColorPicker ucpOverHumDryTempColor;

    private UltraLabel ultraLabel82;

    private GroupBox groupBox27;

    private UltraNumericEditor unOverHumRelHumY;

    private UltraCheckEditor ucOverHumRelHumY;

    private UltraComboEditor ucOverHumRelHumLineStyle;

    private UltraCheckEditor ucOverHumRelHumMinor;

    /// <summary>
    /// The lowercase rel differs from ucOverHumRelHumMinor's casing. C# identifiers are
    /// case-sensitive, so both spellings must be used exactly.
    /// </summary>
    private UltraCheckEditor ucOverHumrelHumMajor;

    private UltraCheckEditor ucShowOverHumRelHum;

    private UltraLabel ultraLabel83;

    private NumericUpDown nOverHumRelHumThikness;

    private UltraLabel ultraLabel84;

    private UltraColorPicker ucpOverHumRelHumColor;

    private UltraLabel ultraLabel85;

    /// <summary>
    /// A plain WinForms Panel, unlike the UltraPanel containers above. Its children go straight
    /// into Controls, whereas an UltraPanel keeps them in ClientArea.Controls.
    /// </summary>
    private Panel panelGeneral;

    private Label label1;
}
