// Stand-in for Crystal Reports' report engine (CrystalDecisions.CrystalReports.Engine): no layout, it keeps data and parameters and writes them out as plain text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : Component
    {
        public DataDefinition DataDefinition { get; } = new DataDefinition();
        public ReportDefinition ReportDefinition { get; } = new ReportDefinition();
        /// <summary>The rows given by SetDataSource, one table per source table.</summary>
        internal DataSet Data { get; private set; } = new DataSet();

        public SubreportCollection Subreports { get; } = new SubreportCollection();

        /// <summary>Takes a DataSet, a DataTable or any list of objects (one row per object, one column per public property).</summary>
        public void SetDataSource(object dataSource)
        {
            if (dataSource is DataSet)
            {
                Data = (DataSet)dataSource;
                return;
            }
            Data = new DataSet();
            if (dataSource is DataTable)
            {
                Data.Tables.Add(((DataTable)dataSource).Copy());
                return;
            }
            DataTable table = Data.Tables.Add("Table");
            foreach (object item in (IEnumerable)dataSource)
            {
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(item);
                if (table.Columns.Count == 0)
                    foreach (PropertyDescriptor property in properties)
                        table.Columns.Add(property.Name, typeof(object));
                DataRow row = table.NewRow();
                foreach (DataColumn column in table.Columns)
                    row[column] = properties[column.ColumnName]?.GetValue(item) ?? DBNull.Value;
                table.Rows.Add(row);
            }
        }

        /// <summary>Sets a parameter by name; a name not met before is added after the others.</summary>
        public void SetParameterValue(string name, object value)
        {
            foreach (IParameterField field in DataDefinition.ParameterFields)
            {
                if (string.Equals(field.Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    field.Value = value;
                    return;
                }
            }
            DataDefinition.ParameterFields.Add(new ParameterField { Name = name, Value = value });
        }

        public void SetParameterValue(string name, object value, string subreportName)
        {
            Subreports[subreportName].SetParameterValue(name, value);
        }

        /// <summary>Writes plain text whatever the format: "name=value" per parameter, then one tab-separated line per row; each subreport follows the same way.</summary>
        public void ExportToDisk(ExportFormatType formatType, string fileName)
        {
            using (StreamWriter writer = new StreamWriter(fileName))
                Write(writer);
        }

        private void Write(TextWriter writer)
        {
            foreach (IParameterField field in DataDefinition.ParameterFields)
                writer.WriteLine(field.Name + "=" + field.Value);
            foreach (DataTable table in Data.Tables)
                foreach (DataRow row in table.Rows)
                    writer.WriteLine(string.Join("\t", row.ItemArray));
            foreach (ReportDocument subreport in Subreports.Items.Values)
                subreport.Write(writer);
        }
    }

    /// <summary>Subreports by name; a name not met before gets a new, empty subreport.</summary>
    public class SubreportCollection
    {
        internal readonly Dictionary<string, ReportDocument> Items = new Dictionary<string, ReportDocument>(StringComparer.OrdinalIgnoreCase);

        public ReportDocument this[string name]
        {
            get
            {
                ReportDocument subreport;
                if (!Items.TryGetValue(name, out subreport))
                    Items[name] = subreport = new ReportDocument();
                return subreport;
            }
        }
    }

    /// <summary>Base of the generated report classes, which name their embedded .rpt.</summary>
    public class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }
        public virtual string FullResourceName { get; set; }
        public virtual bool NewGenerator { get; set; }
    }

    public class DataDefinition
    {
        /// <summary>Parameters in the order they were first set.</summary>
        public List<IParameterField> ParameterFields { get; } = new List<IParameterField>();
    }

    public class ReportDefinition
    {
        /// <summary>No layout is loaded, so there are no sections.</summary>
        public List<Section> Sections { get; } = new List<Section>();
    }

    public class Section
    {
    }

    internal class ParameterField : IParameterField
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }
}
