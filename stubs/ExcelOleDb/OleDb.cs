// Stand-in for System.Data.OleDb as the candidate import uses it with the ACE provider (Microsoft.Ace.OLEDB.12.0,
// not on this host): the connection names a .xls/.xlsx workbook (Data Source), the command selects a sheet
// ("SELECT * FROM [Sheet1$]"), and the adapter fills a table from that sheet through ExcelDataReader, the
// first row giving the column names as the provider does by default (HDR=Yes).
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using ExcelDataReader;

namespace ExcelOleDb
{
    public sealed class OleDbConnection
    {
        public OleDbConnection(string connectionString) { ConnectionString = connectionString; }

        public string ConnectionString { get; set; }

        internal string DataSource
        {
            get { return (string)new DbConnectionStringBuilder { ConnectionString = ConnectionString }["Data Source"]; }
        }
    }

    public sealed class OleDbCommand
    {
        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public string CommandText { get; set; }
        public OleDbConnection Connection { get; set; }
    }

    public sealed class OleDbDataAdapter
    {
        readonly OleDbCommand command;

        public OleDbDataAdapter(OleDbCommand selectCommand) { command = selectCommand; }

        /// <summary>Adds a table "Table" with the selected sheet's rows to the data set; returns the number of rows.</summary>
        public int Fill(DataSet dataSet)
        {
            Match sheet = Regex.Match(command.CommandText, @"FROM\s+\[([^\]]+)\$\]", RegexOptions.IgnoreCase);
            if (!sheet.Success) throw new NotSupportedException("Only SELECT * FROM [Sheet$] is read: " + command.CommandText);
            DataTable table = new DataTable("Table");
            using (FileStream stream = File.OpenRead(command.Connection.DataSource))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                while (!string.Equals(reader.Name, sheet.Groups[1].Value, StringComparison.OrdinalIgnoreCase))
                    if (!reader.NextResult()) throw new ArgumentException("The workbook has no sheet " + sheet.Groups[1].Value + "$.");
                if (reader.Read())
                {
                    var rows = new System.Collections.Generic.List<object[]>();
                    for (int i = 0; i < reader.FieldCount; i++)
                        table.Columns.Add(reader.IsDBNull(i) ? "F" + (i + 1) : Convert.ToString(reader.GetValue(i)));
                    while (reader.Read())
                    {
                        object[] values = new object[table.Columns.Count];
                        bool empty = true;
                        for (int i = 0; i < values.Length; i++)
                        {
                            values[i] = i < reader.FieldCount && !reader.IsDBNull(i) ? reader.GetValue(i) : DBNull.Value;
                            empty &= values[i] == DBNull.Value;
                        }
                        if (!empty) rows.Add(values);
                    }
                    // A column takes the type of its first value (numbers read as double), as the provider guesses it;
                    // a value of another type that does not convert is left empty.
                    foreach (DataColumn column in table.Columns)
                        foreach (object[] values in rows)
                            if (values[column.Ordinal] != DBNull.Value) { column.DataType = values[column.Ordinal].GetType(); break; }
                    foreach (object[] values in rows)
                    {
                        for (int i = 0; i < values.Length; i++)
                            if (values[i] != DBNull.Value && values[i].GetType() != table.Columns[i].DataType)
                                try { values[i] = Convert.ChangeType(values[i], table.Columns[i].DataType); } catch (Exception) { values[i] = DBNull.Value; }
                        table.Rows.Add(values);
                    }
                }
            }
            dataSet.Tables.Add(table);
            return table.Rows.Count;
        }
    }
}
