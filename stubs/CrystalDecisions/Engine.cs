// Plain stand-in for CrystalDecisions.CrystalReports.Engine (the Crystal Reports runtime, a report
// renderer): a report document keeps the data, parameters and formula texts it is given; there is no
// report layout to render.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : System.ComponentModel.Component
    {
        readonly SubreportsCollection subreports = new SubreportsCollection();

        public ReportDocument()
        {
            Data = new DataSet();
            SummaryInfo = new SummaryInfo();
            DataDefinition = new DataDefinition();
            ReportDefinition = new ReportDefinition();
            Database = new Database();
        }

        /// <summary>The data the report shows.</summary>
        public DataSet Data { get; private set; }
        public string FileName { get; private set; }
        public SummaryInfo SummaryInfo { get; private set; }
        public DataDefinition DataDefinition { get; private set; }
        public ReportDefinition ReportDefinition { get; private set; }
        public Database Database { get; private set; }
        public SubreportsCollection Subreports { get { return subreports; } }

        /// <summary>
        /// Here Load only records the file name and accepts any path, even a missing file. The
        /// Crystal Reports runtime opens the .rpt file instead and throws when it cannot load it.
        /// </summary>
        public virtual void Load(string filename) { FileName = filename; }

        public void SetDataSource(DataSet dataSet)
        {
            Data = dataSet;
        }

        public void SetDataSource(DataTable dataTable)
        {
            DataSet data = new DataSet();
            data.Tables.Add(dataTable.Copy());
            Data = data;
        }

        public void SetParameterValue(string name, object value) { DataDefinition.ParameterFields.Set(name, value); }
        public void SetParameterValue(int index, object value) { DataDefinition.ParameterFields[index].CurrentValue = value; }

        /// <summary>
        /// Does nothing in this stub, whereas the real Close releases the loaded report.
        /// </summary>
        public void Close() { }
    }

    /// <summary>Base of the typed report classes generated for each report file.</summary>
    public class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }
        public virtual bool NewGenerator { get; set; }
        public virtual string FullResourceName { get; set; }
    }

    public class SubreportsCollection : IEnumerable
    {
        readonly Dictionary<string, ReportDocument> byName = new Dictionary<string, ReportDocument>();
        readonly List<ReportDocument> byIndex = new List<ReportDocument>();

        public IEnumerator GetEnumerator() { return byIndex.GetEnumerator(); }

        public ReportDocument this[string name]
        {
            get
            {
                ReportDocument report;
                if (!byName.TryGetValue(name, out report)) { byName[name] = report = new ReportDocument(); byIndex.Add(report); }
                return report;
            }
        }

        public ReportDocument this[int index]
        {
            get
            {
                while (byIndex.Count <= index) byIndex.Add(new ReportDocument());
                return byIndex[index];
            }
        }
    }

    public class SummaryInfo
    {
        public string ReportTitle { get; set; }
        public string ReportComments { get; set; }
    }

    public class FormulaFieldDefinition
    {
        public string Text { get; set; }
    }

    public class FormulaFieldDefinitions
    {
        readonly Dictionary<string, FormulaFieldDefinition> fields = new Dictionary<string, FormulaFieldDefinition>();
        public FormulaFieldDefinition this[string name]
        {
            get { FormulaFieldDefinition f; if (!fields.TryGetValue(name, out f)) fields[name] = f = new FormulaFieldDefinition(); return f; }
        }
    }

    public class ParameterFieldDefinition : IParameterField
    {
        public string Name { get; set; }
        public object CurrentValue { get; set; }
    }

    public class ParameterFieldDefinitions
    {
        readonly List<ParameterFieldDefinition> fields = new List<ParameterFieldDefinition>();

        public ParameterFieldDefinition this[int index]
        {
            get { while (fields.Count <= index) fields.Add(new ParameterFieldDefinition()); return fields[index]; }
        }

        internal void Set(string name, object value)
        {
            ParameterFieldDefinition field = fields.Find(f => f.Name == name);
            if (field == null) fields.Add(field = new ParameterFieldDefinition { Name = name });
            field.CurrentValue = value;
        }
    }

    public class DataDefinition
    {
        public DataDefinition() { FormulaFields = new FormulaFieldDefinitions(); ParameterFields = new ParameterFieldDefinitions(); }
        public FormulaFieldDefinitions FormulaFields { get; private set; }
        public ParameterFieldDefinitions ParameterFields { get; private set; }
    }

    public class SectionFormat
    {
        public bool EnableSuppress { get; set; }
    }

    public class ReportObject
    {
        public ReportObjectKind Kind { get; protected set; }
    }

    public class SubreportObject : ReportObject
    {
        public SubreportObject() { Kind = ReportObjectKind.SubreportObject; }
        public string SubreportName { get; set; }
        /// <summary>
        /// Ignores subreportName and returns a new blank document on each call, whereas the real
        /// method opens the named subreport of the loaded report.
        /// </summary>
        public ReportDocument OpenSubreport(string subreportName) { return new ReportDocument(); }
    }

    public class ReportObjects : List<ReportObject> { }

    public class Section
    {
        public Section() { SectionFormat = new SectionFormat(); ReportObjects = new ReportObjects(); }
        public SectionFormat SectionFormat { get; private set; }
        public ReportObjects ReportObjects { get; private set; }
    }

    /// <summary>Sections are made as the typed report classes ask for them by position, and as the screens ask for them by name.</summary>
    public class Sections : IEnumerable
    {
        readonly List<Section> sections = new List<Section>();
        readonly Dictionary<string, Section> byName = new Dictionary<string, Section>();
        public Section this[int index] { get { while (sections.Count <= index) sections.Add(new Section()); return sections[index]; } }
        public Section this[string name] { get { Section s; if (!byName.TryGetValue(name, out s)) byName[name] = s = new Section(); return s; } }
        public IEnumerator GetEnumerator() { return sections.GetEnumerator(); }
    }

    public class ReportDefinition
    {
        public ReportDefinition() { Sections = new Sections(); }
        public Sections Sections { get; private set; }
    }

    public class Table
    {
        public Table() { LogOnInfo = new TableLogOnInfo(); }
        public TableLogOnInfo LogOnInfo { get; private set; }
        public void ApplyLogOnInfo(TableLogOnInfo logOnInfo) { LogOnInfo = logOnInfo; }
    }

    public class Tables : List<Table> { }

    public class Database
    {
        public Database() { Tables = new Tables(); }
        public Tables Tables { get; private set; }
    }
}
