/*
 * Binds code to the embedded rptSurveyList_Letter.rpt layout through Crystal Reports' ReportClass.
 * The resource overrides name the report for the base class, and every other property is a typed
 * shortcut into the loaded definition: sections by position in ReportDefinition.Sections and
 * parameters by position in DataDefinition.ParameterFields. Because each shortcut uses a fixed
 * index, the properties stay correct only while the .rpt keeps its sections and parameters in the
 * same order. CachedrptSurveyList_Letter creates instances of this class for cached use.
 */
#pragma warning disable 1591

namespace UltraWave_Suite.Listings {
    
    
    /// <summary>
    /// Summary description for rptSurveyList_Letter.
    /// </summary>
    public class rptSurveyList_Letter : CrystalDecisions.CrystalReports.Engine.ReportClass {
        
        /// <summary>
        /// Does no setup of its own; the report comes from the resource named by the overrides
        /// below.
        /// </summary>
        public rptSurveyList_Letter() {
        }
        
        /// <summary>
        /// File name of the embedded layout; the setter discards assignments, so the name cannot be
        /// changed at run time.
        /// </summary>
        public override string ResourceName {
            get {
                return "rptSurveyList_Letter.rpt";
            }
            set {
                // do nothing
            }
        }


        /// <summary>
        /// Fixed at true, with assignments ignored like the resource names.
        /// </summary>
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
                // do nothing
            }
        }



        /// <summary>
        /// Must match the namespace-qualified name under which the .rpt is embedded, here this
        /// class's namespace followed by the file name; moving or renaming the file means changing
        /// this string too.
        /// </summary>
        public override string FullResourceName {
            get {
                return "UltraWave_Suite.Listings.rptSurveyList_Letter.rpt";
            }
            set {
                // do nothing
            }
        }
        
        /// <summary>
        /// The two attributes keep the property out of the designer's property grid and out of
        /// generated designer code; the same pair sits on every shortcut below. Section1 is
        /// position 0, the first section of the layout.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                // Position 1; each section getter reads the collection anew on every call and
                // keeps no reference of its own.
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection3 {
            get {
                // DetailSection3 is position 3 and DetailSection2 is position 4, so the digits in
                // these names do not follow layout order; check the index, not the name, when
                // editing.
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection2 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                // Section4 and Section5 take positions 5 and 6, the highest section indexes read
                // here.
                return this.ReportDefinition.Sections[5];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return this.ReportDefinition.Sections[6];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_UserName {
            get {
                // Returns the parameter field object at position 0, not a value; every parameter
                // getter below follows this same positional pattern.
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_SerialNumber {
            get {
                return this.DataDefinition.ParameterFields[1];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_dbname {
            get {
                return this.DataDefinition.ParameterFields[2];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PrintDate {
            get {
                // PrintDate is position 3 and repdate position 4, two separate entries in the
                // collection.
                return this.DataDefinition.ParameterFields[3];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_repdate {
            get {
                return this.DataDefinition.ParameterFields[4];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_surveyname {
            get {
                return this.DataDefinition.ParameterFields[5];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_title {
            get {
                return this.DataDefinition.ParameterFields[6];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_CompanyName {
            get {
                // CompanyName is position 7, the last of the parameters without the
                // rptSurveyDetails prefix; the prefixed ones start at 8.
                return this.DataDefinition.ParameterFields[7];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_rptSurveyDetails_showintervel {
            get {
                // The rptSurveyDetails_ parameters all come from the same ParameterFields
                // collection; the prefix is only part of each name.
                return this.DataDefinition.ParameterFields[8];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_rptSurveyDetails_showsensors {
            get {
                return this.DataDefinition.ParameterFields[9];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_rptSurveyDetails_showsensettings {
            get {
                return this.DataDefinition.ParameterFields[10];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_rptSurveyDetails_show170name {
            get {
                // No getter here reads position 11; this one reads 12, so from here on each index
                // is one higher than the property's place in the list suggests.
                return this.DataDefinition.ParameterFields[12];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_rptSurveyDetails_measurement {
            get {
                return this.DataDefinition.ParameterFields[13];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_rptSurveyDetails_intervel {
            get {
                // Positions 13 to 15 are read by the measurement, intervel and period getters in
                // that order.
                return this.DataDefinition.ParameterFields[14];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_rptSurveyDetails_period {
            get {
                return this.DataDefinition.ParameterFields[15];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_rptSurveyDetails_garralia170name {
            get {
                return this.DataDefinition.ParameterFields[16];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_rptSurveyDetails_sensorname {
            get {
                return this.DataDefinition.ParameterFields[17];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_rptSurveyDetails_softid {
            get {
                return this.DataDefinition.ParameterFields[18];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_rptSurveyDetails_unit {
            get {
                // Position 19 is the highest parameter index any getter here reads.
                return this.DataDefinition.ParameterFields[19];
            }
        }
    }
}
#pragma warning restore 1591
