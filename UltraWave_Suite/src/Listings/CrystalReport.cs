/*
 * Binds two embedded report layouts to typed .NET classes and gives each one a caching factory.
 * rptNodeList_Letter and rptSurveyList derive from ReportClass and name the embedded .rpt resource
 * to load. They expose that layout's sections and parameter fields through read-only properties
 * that index into ReportDefinition.Sections and DataDefinition.ParameterFields by position.
 * CachedrptNodeList_Letter and CachedrptSurveyList implement ICachedReport, so a caching report
 * source reads their fixed cache settings and calls CreateReport to build a fresh report that
 * shares the component's Site. Every setter in the file is empty, so assigned values are dropped
 * and the getters keep returning their fixed values.
 */
using System;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;


namespace UltraWave_Suite.Listings
{
    /// <summary>
    /// Typed wrapper over the embedded rptNodeList_Letter layout, with seven sections and nine
    /// parameters. Each property below reads a slot of the loaded definition by its position, so
    /// the order of sections and parameters inside the .rpt file must match these indexes.
    /// </summary>
    public class rptNodeList_Letter : ReportClass
    {
        /// <summary>
        /// The constructor does no work of its own. ReportClass locates and loads the layout
        /// through the resource name overrides below.
        /// </summary>
        public rptNodeList_Letter()
        {
        }
    
        public override string ResourceName
        {
            get
            {
                // Short file name of the report. FullResourceName below carries the
                // namespace-qualified form.
                return "rptNodeList_Letter.rpt";
            }
            // Assignments are ignored, so the getter always returns the fixed name above.
            set
            {
            }
        }
    
        public override bool NewGenerator
        {
            get
            {
                // Always true, and the empty setter below cannot change it.
                return true;
            }
            set
            {
            }
        }
    
        public override string FullResourceName
        {
            get
            {
                // Must equal the manifest resource name of the embedded .rpt, which is built from
                // the namespace, the folder and the file name. If the file is moved or renamed, or
                // the namespace changes, this string must change with it or the layout cannot be
                // found.
                return "UltraWave_Suite.Listings.rptNodeList_Letter.rpt";
            }
            set
            {
            }
        }
    
        /// <summary>
        /// Hidden from the property grid and from designer serialization, so a designer neither
        /// shows this property nor writes code to set it. The same pair of attributes on the
        /// members below has the same effect.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                // Binds by position. Index 0 is whatever section comes first in the loaded layout,
                // whatever that section is named.
                return this.ReportDefinition.Sections[0];
            }
        }
    
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }
    
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            get
            {
                // The name and the index are independent. Index 2 is the group header only while
                // the layout keeps that section in third place.
                return this.ReportDefinition.Sections[2];
            }
        }
    
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }
    
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get
            {
                // Index 4 sits after the Section3 slot (index 3), so a change to the grouping in
                // the .rpt shifts which section each of these properties returns.
                return this.ReportDefinition.Sections[4];
            }
        }
    
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[5];
            }
        }
    
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                // Index 6 is the highest section index this class reads. A layout with fewer than
                // seven sections makes this getter fail when it is read.
                return this.ReportDefinition.Sections[6];
            }
        }
    
        /// <summary>
        /// Parameter properties follow the same positional pattern as the sections. They return the
        /// field at a fixed index in DataDefinition.ParameterFields, not a lookup by parameter
        /// name.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_DbName
        {
            get
            {
                // The collection entry is cast to the shared IParameterField interface so callers
                // can work with it without engine-specific types.
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[0]));
            }
        }
    
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_SelectedNode
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[1]));
            }
        }
    
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_UserName
        {
            get
            {
                // In this report the user name parameter is third (index 2). The survey list below
                // puts its user name parameter first, so indexes cannot be reused between the two
                // classes.
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[2]));
            }
        }
    
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_PrintDate
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[3]));
            }
        }
    
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_reptitle
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[4]));
            }
        }
    
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_repdate
        {
            get
            {
                // Index 5 is repdate, which comes after PrintDate at index 3 and reptitle at index
                // 4. Values bound to these must be supplied in the slot the layout defines.
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[5]));
            }
        }
    
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_path
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[6]));
            }
        }
    
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_measurement
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[7]));
            }
        }
    
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_CompanyName
        {
            get
            {
                // Index 8 is the ninth and last parameter this class exposes. A layout that
                // defines fewer parameters makes this getter fail when it is read.
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[8]));
            }
        }
    }

    /// <summary>
    /// The toolbox icon is taken from the resource report.bmp in the assembly that defines
    /// ExportOptions. The class itself is a component that lets a caching report source create
    /// rptNodeList_Letter instances on demand.
    /// </summary>
    [global::System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedrptNodeList_Letter : global::System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        /// <summary>
        /// Holds no state. Every setting below is a constant.
        /// </summary>
        public CachedrptNodeList_Letter()
        {
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // Reports built by this factory may be cached. The empty setter means callers
                // cannot switch caching off through this property.
                return true;
            }
            set
            {
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                // Fixed at false, so a cached report does not share database logon information.
                return false;
            }
            set
            {
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual global::System.TimeSpan CacheTimeOut
        {
            get
            {
                // Uses the library's default timeout constant. Assigning a different TimeSpan has
                // no effect because the setter is empty.
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }
    
        /// <summary>
        /// Called by the caching source whenever it needs a report document. Each call returns a
        /// new rptNodeList_Letter instance, not a shared one.
        /// </summary>
        public virtual global::CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // Copies this component's Site onto the new report, so the report joins the same
            // container or designer site as its factory. Site is null when the component is not
            // sited.
            return new rptNodeList_Letter() {Site = this.Site};
        }

        public virtual string GetCustomizedCacheKey(global::CrystalDecisions.Shared.RequestContext request)
        {
            // Returns null for every request, so no request-specific part of the cache key is
            // built here.
            return null;
        }
    }

    /// <summary>
    /// Typed wrapper over the embedded rptSurveyList layout. It follows the same positional binding
    /// as rptNodeList_Letter but has its own order of sections and a larger set of parameters.
    /// </summary>
    public class rptSurveyList : ReportClass
    {
        public rptSurveyList()
        {
        }
        
        public override string ResourceName
        {
            get
            {
                // The short resource file name. It must name the same layout that FullResourceName
                // points to.
                return "rptSurveyList.rpt";
            }
            set
            {
            }
        }
        
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
        
        public override string FullResourceName
        {
            get
            {
                // The full manifest name of the embedded survey list layout. It has to follow any
                // move or rename of the .rpt file.
                return "UltraWave_Suite.Listings.rptSurveyList.rpt";
            }
            set
            {
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                // Section indexes 0 to 6 are read in ascending order. The layout needs at least
                // seven sections.
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection3
        {
            get
            {
                // DetailSection3 reads index 3 and DetailSection2 reads index 4, so the numbers in
                // these names do not give the order of the sections.
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection2
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                // Index 5 comes after both detail slots. Inserting a section in the layout moves
                // this property onto a different section.
                return this.ReportDefinition.Sections[5];
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[6];
            }
        }
        /// <summary>
        /// User name is the first parameter (index 0) in this report, unlike in rptNodeList_Letter.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_UserName
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[0]));
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_SerialNumber
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[1]));
            }
        }
        
        /// <summary>
        /// Spelled dbname here but DbName in the node list class. Each property name only labels a
        /// fixed index, so the spelling has no effect on which field is returned.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_dbname
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[2]));
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_PrintDate
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[3]));
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_repdate
        {
            get
            {
                // Index 4 is repdate in this report, while in rptNodeList_Letter repdate is at
                // index 5.
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[4]));
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_surveyname
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[5]));
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_title
        {
            get
            {
                // Title is index 6. The node list report uses reptitle at index 4 for its own
                // title slot.
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[6]));
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_CompanyName
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[7]));
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_rptSurveyDetails_showintervel
        {
            get
            {
                // This property and the ones after it carry the rptSurveyDetails_ prefix. Their
                // indexes continue from 8 upward in the same ParameterFields collection as the
                // plain parameters above.
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[8]));
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_rptSurveyDetails_showsensors
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[9]));
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_rptSurveyDetails_showsensettings
        {
            get
            {
                // Reads index 10. Like every getter here, it returns whatever parameter the layout
                // puts in that slot.
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[10]));
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_rptSurveyDetails_show170name
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[12]));
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_rptSurveyDetails_measurement
        {
            get
            {
                // Reads index 13. These rptSurveyDetails_ getters return the engine's parameter
                // objects, so callers see the parameter as it stands in the loaded report.
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[13]));
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_rptSurveyDetails_intervel
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[14]));
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_rptSurveyDetails_period
        {
            get
            {
                // Reads index 15, the period parameter with the rptSurveyDetails_ prefix.
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[15]));
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_rptSurveyDetails_sensorname
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[16]));
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_rptSurveyDetails_garralia170name
        {
            get
            {
                // Index 17, named garralia170name as it stands.
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[17]));
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_rptSurveyDetails_softid
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[18]));
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_rptSurveyDetails_unit
        {
            get
            {
                // Index 19 is the highest parameter index read in this file. A layout with fewer
                // parameters makes this getter fail when it is read.
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[19]));
            }
        }
    }

    /// <summary>
    /// Caching factory for rptSurveyList. Its settings match those of CachedrptNodeList_Letter;
    /// only the report type it creates differs.
    /// </summary>
    [global::System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedrptSurveyList : global::System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedrptSurveyList()
        {
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // Caching is always allowed, and the empty setter cannot turn it off.
                return true;
            }
            set
            {
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                // Database logon information is not shared between cached survey list reports.
                return false;
            }
            set
            {
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual global::System.TimeSpan CacheTimeOut
        {
            get
            {
                // The timeout is the library default, and assignments are ignored.
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }
    
        public virtual global::CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // Builds a new rptSurveyList on each call and hands it this component's Site, so the
            // report is placed in the same container as the factory.
            return new rptSurveyList() {Site = this.Site};
        }

        public virtual string GetCustomizedCacheKey(global::CrystalDecisions.Shared.RequestContext request)
        {
            // A null key for every request, so the key carries nothing taken from the request
            // here.
            return null;
        }
    }
}
