/*
 * Runs SQL through the configured Enterprise Library database on MariaDB to check the text helpers
 * of GlobalVariableClass, SetDateFormat, the SystemParameters lookup and a range of T-SQL forms.
 * Each check executes real SQL and compares the first value returned, read as invariant-culture
 * text, with the expected text.
 */
using System;
using System.Data;
using System.Globalization;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using Xunit;

public class CoreTests
{
    /// <summary>
    /// One database handle is shared by every test in the class.
    /// </summary>
    static readonly Database Db = DatabaseFactory.CreateDatabase();

    static string Scalar(string sql)
    {
        // Invariant culture keeps numbers and dates in one form, whatever the culture of the
        // machine.
        return Convert.ToString(Db.ExecuteScalar(CommandType.Text, sql), CultureInfo.InvariantCulture);
    }

    // The text that GlobalVariableClass builds for the SQL Server backend, run on the replacement: a NULL
    // column reads as empty text, + joins the pieces. Columns: a = 'E01', b = NULL, c = 'John', d = 'Smith'.
    [Theory]
    [InlineData("CancatenateString", "John ( E01 ) ", "a", "c")]
    [InlineData("CancatenateString", "John (  ) ", "b", "c")]
    [InlineData("CancatenateString", "John Smith ( E01 ) ", "a", "c", "d")]
    [InlineData("CancatenateString", "E01    John  Smith", "a", "b", "c", "d")]
    [InlineData("FullName", "John  ----(E01)", "c", "b", "a")]
    [InlineData("EmployeeFullname", "John  Smith", "c", "d")]
    [InlineData("EmployeeCodeWithName", "E01 --- (John Smith)", "a", "c", "d")]
    [InlineData("CancatenateString2", "E01John ( Smith )", "c", "d")] // follows another expression
    public void GlobalVariableClassSqlGivesTheTextOfTSql(string method, string expected, params string[] columns)
    {
        // One string parameter per column selects the overload with that many arguments.
        Type[] types = Array.ConvertAll(columns, c => typeof(string));
        string expression = (string)typeof(GlobalVariableClass).GetMethod(method, types).Invoke(null, columns);
        // An expression that starts with + continues another one, so column a is put before it;
        // CancatenateString2 thus gives E01 followed by John ( Smith ).
        if (expression.TrimStart().StartsWith("+")) expression = "a " + expression;
        DataSet ds = Db.ExecuteDataSet(CommandType.Text,
            "SELECT " + expression + " AS V FROM (SELECT 'E01' AS a, NULL AS b, 'John' AS c, 'Smith' AS d) t");
        Assert.Equal(expected, ds.Tables[0].Rows[0]["V"]);
    }

    [Fact]
    public void SetDateFormatGivesADateLiteral()
    {
        // Thirty days from the first to the last day of a 31-day month shows that the literal is
        // read as the intended date.
        Assert.Equal("30", Scalar("SELECT DATEDIFF(d, " + GlobalVariableClass.SetDateFormat(new DateTime(2020, 5, 1)) + ", '2020-05-31')"));
        // DateTime.MinValue gives an empty quoted literal instead of a date.
        Assert.Equal("''", GlobalVariableClass.SetDateFormat(DateTime.MinValue));
    }

    [Fact]
    public void GetSysParmsReadsTheSettingByCode()
    {
        string code = "T" + Guid.NewGuid().ToString("N").Substring(0, 20);
        // The value is stored with a space on each side.
        Db.ExecuteNonQuery(CommandType.Text, "INSERT INTO SYS_SYSTEMPARMS (SysPrm_Code, SysPrm_RefData) VALUES ('" + code + "', ' Y ')");
        try
        {
            // The setting comes back trimmed, and an unknown code yields empty text rather than
            // null.
            Assert.Equal("Y", new SystemParameters().GetSysParms(code));
            Assert.Equal("", new SystemParameters().GetSysParms(code + "X"));
        }
        finally { Db.ExecuteNonQuery(CommandType.Text, "DELETE FROM SYS_SYSTEMPARMS WHERE SysPrm_Code = '" + code + "'"); }
    }

    // Each T-SQL form the replacement rewrites, run on MariaDB, gives what SQL Server gives.
    [Theory]
    [InlineData("SELECT TOP 1 n FROM (SELECT 1 AS n UNION SELECT 2) t ORDER BY n DESC", "2")]
    [InlineData("SELECT COUNT(*) FROM (SELECT 1 AS n UNION SELECT 2 UNION SELECT 3) t WHERE n IN (SELECT TOP 2 n FROM (SELECT 1 AS n UNION SELECT 2 UNION SELECT 3) s ORDER BY n)", "2")]
    [InlineData("SELECT ISNULL((SELECT TOP (1) 'q'), 'none') + ISNULL(NULL, 'x')", "qx")]
    [InlineData("SELECT ISNULL('a' + NULL, 'null'), 1 + 2", "null")]
    [InlineData("SELECT CAST(5 AS VARCHAR) + 'x' + CAST(CAST('7' AS INT) + 1 AS VARCHAR(3))", "5x8")]
    [InlineData("SELECT CONVERT(VARCHAR(10), CAST('2024-01-05 13:04:05' AS DATETIME), 101) + ' ' + CONVERT(VARCHAR(10), CAST('2024-01-05' AS DATETIME), 103) + ' ' + CONVERT(VARCHAR(10), CAST('2024-01-05' AS DATETIME), 105)", "01/05/2024 05/01/2024 05-01-2024")]
    [InlineData("SELECT CONVERT(CHAR(11), CAST('2024-01-05 13:04:05' AS DATETIME), 113) + CONVERT(VARCHAR(8), CAST('13:04:05' AS TIME), 108)", "05 Jan 202413:04:05")]
    [InlineData("SELECT CONVERT(CHAR(4), CAST('2024-01-05' AS DATETIME), 100) + CONVERT(CHAR(3), CAST('2024-01-05' AS DATETIME), 103)", "Jan 05/")]
    [InlineData("SELECT CONVERT(VARCHAR(10), Convert( DateTime, Convert( Char, CAST('2024-01-05' AS DATE), 103 ), 103), 120) + CONVERT(VARCHAR(10), '2024-01-05', 101)", "2024-01-052024-01-05")]
    [InlineData("SELECT CONVERT(int, '42') + 1", "43")]
    [InlineData("SELECT DATEDIFF(d, GETDATE() - 3, GETDATE()) + DATEDIFF( YEAR, '2019-12-31', '2020-01-01')", "4")]
    [InlineData("SELECT CONVERT(VARCHAR(10), DATEADD(MONTH, -2, '2024-03-31'), 120)", "2024-01-31")]
    [InlineData("SELECT DATEPART(M, '2024-05-06') + LEN('ab  ') + LEN(NEWID())", "43")]
    [InlineData("SELECT [n] FROM (SELECT 'C:\\new' AS n) [t]", "C:\\new")]
    [InlineData("SELECT COUNT(*) FROM dbo.SYS_SYSTEMPARMS a, [dbo].[SYS_SYSTEMPARMS] b WHERE 1 = 0", "0")]
    public void TSqlFormRunsOnMariaDB(string sql, string expected)
    {
        // Worked case: DATEPART(M, ...) gives 5, LEN('ab  ') gives 2 because trailing spaces are
        // not counted, and LEN(NEWID()) gives 36, for a sum of 43. Likewise, DATEDIFF gives 3 days
        // plus 1 crossed year boundary, for a total of 4.
        Assert.Equal(expected, Scalar(sql));
    }
}
