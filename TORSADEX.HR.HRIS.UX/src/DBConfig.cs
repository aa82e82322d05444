/*
 * Runs schema-upgrade SQL against the default Enterprise Library database and builds a few
 * backend-specific SQL fragments, choosing syntax by whether the provider factory's type name
 * contains OracleClient, SqlClient or SYBASEClient. Many statement runners take a probe query plus
 * one or more DDL or DML statements and loop over two passes: exceptions on pass 0 are mostly
 * swallowed as answers to the probe, and failures on pass 1 are reported. The runners return "1"
 * for success or nothing to do, otherwise the exception message. Apart from
 * SelectAndDropSQlContraint, reporting paths also enable the static oTextBox and put the failing
 * statement in it, with tabs turned into spaces. ExecuteCurrentScript and lastnumber_Query track
 * the last upgrade script number stored in Setup_ConfigParam through the static m_lastquery.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Transactions;

namespace TORSADEX.HR.HRIS.UX
{
    public static partial class DBConfig
    {
        /// <summary>
        /// Refreshes m_lastquery by calling ExecuteCurrentScript with script number 0 and returns
        /// it as text. The passed text runs only if the stored number is below 0, so for a stored
        /// 37 nothing executes and "37" comes back; a missing or NULL value gives "0".
        /// </summary>
        public static string lastnumber_Query()
        {
            ExecuteCurrentScript(0, "abc");
            return Convert.ToString(m_lastquery);
        }

        /// <summary>
        /// Creates a table only when its probe fails. Pass 0 runs selectQuery and breaks, so a
        /// probe that succeeds, or a blank selectQuery, ends with "1" and nothing is created. A
        /// probe that throws is swallowed, and pass 1 runs createQuery and then alterQuery, the
        /// latter only if CheckConstraint finds no primary key already on the table.
        /// </summary>
        public static string CreateTable(string selectQuery, string createQuery, string alterQuery)
        {

            string executestring = string.Empty;
            string message = string.Empty;
            // Each method asks DatabaseFactory for the default configured database, so all
            // statements here go to the same backend.
            Database olocaldb = DatabaseFactory.CreateDatabase();
            for (int i = 0; i <= 1; i++)
            {
                try
                {
                    if (i == 0)
                    {

                        if (!string.IsNullOrWhiteSpace(selectQuery))
                        {
                            executestring = selectQuery;
                            olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                        }

                        // Reached when the probe did not throw or was blank; either way the create
                        // pass never runs.
                        break;
                    }

                    if (!string.IsNullOrWhiteSpace(createQuery))
                    {
                        executestring = createQuery;
                        olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                    }
                    if (!string.IsNullOrWhiteSpace(alterQuery))
                    {
                        // CheckConstraint answers "1" only when the ALTER adds a constraint and
                        // GetPks sees a primary key already on that table. Any other answer,
                        // including an error text passed up from GetPks, counts as "no key" and
                        // lets the ALTER run.
                        message = CheckConstraint(alterQuery);
                        // When a key already exists, the else branch breaks and the method returns
                        // "1" with the ALTER skipped; the table created just above stays in place.
                        if (message == "0")
                        {
                            // Line feeds become spaces before the ALTER is sent; carriage returns
                            // are left as they are.
                            executestring = alterQuery.Replace("\n", " ");
                            olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                        }
                        else { break; }

                    }
                }
                catch (Exception ex)
                {
                    // Only pass 1 reports. On pass 0 the exception is the expected sign that the
                    // table is missing, and the loop goes on to create it.
                    if (i == 1)
                    {
                        // oTextBox is static, so one box is shared by every caller in the process;
                        // it is left enabled and holds whichever statement failed last.
                        oTextBox.Enabled = true;
                        oTextBox.Text = executestring.Replace("\t", " ");
                        return ex.Message;
                    }
                }
            }
            return "1";
        }
        /// <summary>
        /// Same probe-then-create flow as the three-argument overload. Here both ALTER statements
        /// run in order after createQuery, with no primary-key check and no line-feed replacement.
        /// The first failure on pass 1 stops the remaining statements and is reported.
        /// </summary>
        public static string CreateTable(string selectQuery, string createQuery, string alterQuery, string alterQuery2)
        {

            string executestring = string.Empty;
            Database olocaldb = DatabaseFactory.CreateDatabase();
            for (int i = 0; i <= 1; i++)
            {
                try
                {
                    if (i == 0)
                    {

                        if (!string.IsNullOrWhiteSpace(selectQuery))
                        {
                            executestring = selectQuery;
                            olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                        }
                        break;
                    }
                    if (!string.IsNullOrWhiteSpace(createQuery))
                    {
                        executestring = createQuery;
                        olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                    }
                    if (!string.IsNullOrWhiteSpace(alterQuery))
                    {
                        executestring = alterQuery;

                        olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                    }
                        // executestring always holds the last statement tried, so the box shows
                        // whichever of the four statements failed.
                        if (!string.IsNullOrWhiteSpace(alterQuery2))
                        {
                            executestring = alterQuery2;
                            olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                        }
                }
                catch (Exception ex)
                {
                    if (i == 1)
                    {
                        oTextBox.Enabled = true;
                        oTextBox.Text = executestring.Replace("\t", " ");
                        return ex.Message;
                    }
                }
            }
            return "1";
        }
        /// <summary>
        /// Extends the four-argument flow with alterQuery3, which runs last. The extra braces
        /// around it only form a block and do not change the flow.
        /// </summary>
        public static string CreateTable(string selectQuery, string createQuery, string alterQuery, string alterQuery2, string alterQuery3)
        {

            string executestring = string.Empty;
            Database olocaldb = DatabaseFactory.CreateDatabase();
            for (int i = 0; i <= 1; i++)
            {
                try
                {
                    if (i == 0)
                    {

                        if (!string.IsNullOrWhiteSpace(selectQuery))
                        {
                            executestring = selectQuery;
                            olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                        }
                        break;
                    }
                    if (!string.IsNullOrWhiteSpace(createQuery))
                    {
                        executestring = createQuery;
                        olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                    }
                    if (!string.IsNullOrWhiteSpace(alterQuery))
                    {
                        executestring = alterQuery;
                        olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                    }
                        if (!string.IsNullOrWhiteSpace(alterQuery2))
                        {
                            executestring = alterQuery2;
                            olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                        }
                    {
                        if (!string.IsNullOrWhiteSpace(alterQuery3))
                        {
                            executestring = alterQuery3;
                            olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (i == 1)
                    {
                        oTextBox.Enabled = true;
                        oTextBox.Text = executestring.Replace("\t", " ");
                        return ex.Message;
                    }
                }
            }
            return "1";
        }
        /// <summary>
        /// Inserts only when selectQuery finds nothing: any row in the first result table returns
        /// "1" at once. A blank selectQuery leaves the empty DataSet with no tables, so the insert
        /// then runs unguarded. There is a single pass, so a failure in either the select or the
        /// insert is reported through oTextBox.
        /// </summary>
        public static string InsertQuery(string selectQuery, string insertQuery)
        {

            string executestring = string.Empty;
            Database olocaldb = DatabaseFactory.CreateDatabase();
            DataSet objdataset = new DataSet();
            try
            {
                if (!string.IsNullOrWhiteSpace(selectQuery))
                {
                    executestring = selectQuery;


                    objdataset = olocaldb.ExecuteDataSet(CommandType.Text, executestring);

                }
                // Tables.Count is tested first because the DataSet created above has no tables
                // when the select was skipped, and indexing Tables[0] on it would throw.
                if (objdataset.Tables.Count > 0 && objdataset.Tables[0].Rows.Count > 0)
                    return "1";

                if (!string.IsNullOrWhiteSpace(insertQuery))
                {
                    executestring = insertQuery;
                    olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                }
                return "1";
            }
            catch (Exception ex)
            {
                oTextBox.Enabled = true;
                oTextBox.Text = executestring.Replace("\t", " ");
                return ex.Message;
            }

        }
        /// <summary>
        /// Runs one statement with no existence check. A blank statement is not sent and still
        /// yields "1".
        /// </summary>
        public static string InsertQuery(string insertQuery)
        {

            string executestring = string.Empty;
            Database olocaldb = DatabaseFactory.CreateDatabase();
            DataSet objdataset = new DataSet();
            try
            {
                if (!string.IsNullOrWhiteSpace(insertQuery))
                {
                    executestring = insertQuery;
                    olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                }
                return "1";
            }
            catch (Exception ex)
            {
                oTextBox.Enabled = true;
                oTextBox.Text = executestring.Replace("\t", " ");
                return ex.Message;
            }

        }

        /// <summary>
        /// Same contract as the single-statement InsertQuery: blank input sends nothing and returns
        /// "1", and a failure returns the message with the statement placed in oTextBox.
        /// </summary>
        public static string UpdateQuery(string updateQuery)
        {
            string executestring = string.Empty;
            Database olocaldb = DatabaseFactory.CreateDatabase();
            try
            {
                if (!string.IsNullOrWhiteSpace(updateQuery))
                {
                    executestring = updateQuery;

                    olocaldb = DatabaseFactory.CreateDatabase();
                    olocaldb.ExecuteNonQuery(CommandType.Text, executestring);


                }

                return "1";
            }
            catch (Exception ex)
            {
                oTextBox.Enabled = true;
                oTextBox.Text = executestring.Replace("\t", " ");
                return ex.Message;
            }
        }
        /// <summary>
        /// Behaves as InsertQuery(string): one statement, "1" on success or blank input, and on
        /// failure the message plus the statement in oTextBox.
        /// </summary>
        public static string InsertTempDataQuery(string insertQuery)
        {

            string executestring = string.Empty;
            Database olocaldb = DatabaseFactory.CreateDatabase();
            try
            {
                if (!string.IsNullOrWhiteSpace(insertQuery))
                {
                    executestring = insertQuery;
                    olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                }
                return "1";
            }
            catch (Exception ex)
            {
                oTextBox.Enabled = true;
                oTextBox.Text = executestring.Replace("\t", " ");
                return ex.Message;
            }

        }

        /// <summary>
        /// Drop constraints for SQL Server DB.
        /// </summary>
        /// <param name="tableName">Table name.</param>
        /// <returns>1 if success.</returns>
        public static string SelectAndDropSQlContraint(string tableName)
        {
            string selectQuery;
            string dropQuery = string.Empty;
            Database olocaldb = DatabaseFactory.CreateDatabase();
            try
            {
                // Joins the SQL Server catalog tables sysobjects, sysreferences and syscolumns to
                // list every foreign key (type 'F') whose referenced table, lowercased, equals
                // @tableName. Each row carries the key name and the table that owns the key. Only
                // the first key column of each reference is joined.
                selectQuery = "Select \tf.name foreign_key_name ,\t\t\t\r\n\t\t\t\t\t\t\tr.keycnt,\t\t\t\r\n\t\t\t\t\t\t\tc.name  foreign_table,\t\t\t\r\n\t\t\t\t\t\t\tfc.name foreign_column_1\t,\t\t\t\r\n\t\t\t\t\t\t\tp.name primary_table\t,\t\t\t\r\n\t\t\t\t\t\t\trc.name primary_column_1\r\n\t\t\t\t\t\t\tFrom sysobjects f , \tsysobjects c,sysreferences r, \t\t\r\n\t\t\t\t\t\t\tsysobjects p,syscolumns rc\t,syscolumns fc \r\n\t\t\t\t\t\t\tWhere(f.parent_obj\t=\tc.id\t )\tAnd\t\t\t\t\r\n\t\t\t\t\t\t\t(f.id\t\t\t\t=\tr.constid)\tAnd\t\t\t\t\r\n\t\t\t\t\t\t\t(r.rkeyid\t\t\t=\tp.id\t )\tAnd\t\t\t\t\r\n\t\t\t\t\t\t\t(r.rkeyid\t\t\t=\trc.id \t )\tAnd\t\t\t\t\r\n\t\t\t\t\t\t\t(r.rkey1\t\t\t=\trc.colid )\tAnd\t\t\t\t\r\n\t\t\t\t\t\t\t(r.fkeyid\t\t\t=\tfc.id \t )\tAnd\t\t\t\t\r\n\t\t\t\t\t\t\t(r.fkey1\t\t\t=\tfc.colid )\tAnd\t\t\t\t\r\n\t\t\t\t\t\t\t(f.type\t\t\t\t=\t'F' \t )\tAnd\t\t\t\t\r\n\t\t\t\t\t\t\t(Lower(p.name)\t\t=\t@tableName)\t\t\t\r\n\t\t\t\t\t\t\tOrder By p.name";
                DbCommand selectCommand = olocaldb.GetSqlStringCommand(selectQuery);
                // The name goes in as a parameter and is lowercased to match Lower(p.name), so the
                // match ignores case. A null tableName throws here and comes back as the exception
                // message.
                olocaldb.AddInParameter(selectCommand, "@tableName", DbType.String, tableName.ToLower());
                DataSet ds = olocaldb.ExecuteDataSet(selectCommand);
                // Returns "1" whether or not any keys were found. This method never touches
                // oTextBox, so its callers receive only a message.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Each key is dropped from its owning table with a separate statement. No
                        // transaction is opened here, so if one drop throws, the drops already run
                        // stay applied and the remaining ones are skipped.
                        dropQuery = "ALTER TABLE " + dr["foreign_table"].ToString() + "\r\n\t\t\t\t\t\t\t\t\tDROP CONSTRAINT " + dr["foreign_key_name"].ToString();
                        olocaldb.ExecuteNonQuery(CommandType.Text, dropQuery);

                    }
                    return "1";

                }
                else
                {
                    return "1";

                }



            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Drops a table if it exists, with syntax chosen by provider. Oracle drops it with CASCADE
        /// CONSTRAINTS, SQL Server first removes the foreign keys that point at it, and Sybase
        /// drops it directly; any other provider drops nothing. A blank name returns "1" at once.
        /// </summary>
        public static string DropTable(string tableName)
        {
            string executestring = string.Empty;
            string dropQuery = string.Empty;
            Database olocaldb = DatabaseFactory.CreateDatabase();
            try
            {
                if (!string.IsNullOrWhiteSpace(tableName))
                {
                    for (int i = 0; i <= 1; i++)
                    {
                        try
                        {
                            if (i == 0)
                            {

                                // The SELECT is sent through ExecuteNonQuery only as an existence
                                // probe. A missing table makes it throw, the catch below swallows
                                // that while still on pass 0, and the method returns "1".
                                executestring = "Select * FROM " + tableName;
                                olocaldb.ExecuteNonQuery(CommandType.Text, executestring);

                                // Any exception on this pass is caught with i at 0 and not
                                // reported, and pass 1 only breaks. A drop that throws therefore
                                // also ends in "1".
                                if (olocaldb.DbProviderFactory.ToString().Contains("OracleClient"))
                                {
                                    executestring = "DROP TABLE " + tableName + " CASCADE CONSTRAINTS\t";
                                    olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                                }
                                else if (olocaldb.DbProviderFactory.ToString().Contains("SqlClient"))
                                {
                                    // On SQL Server the referencing foreign keys must go first.
                                    // When SelectAndDropSQlContraint returns anything but "1", the
                                    // DROP TABLE is skipped and that message is not passed on.
                                    dropQuery = SelectAndDropSQlContraint(tableName);
                                    if (dropQuery == "1")
                                    {
                                        executestring = "DROP TABLE " + tableName;
                                        olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                                    }
                                }
                                else if (olocaldb.DbProviderFactory.ToString().Contains("SYBASEClient"))
                                {
                                    executestring = "DROP TABLE " + tableName;
                                    olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                                }

                            }
                            else
                            {
                                break;

                            }
                        }
                        catch (Exception ex)
                        {
                            if (i == 1)
                            {
                                oTextBox.Enabled = true;
                                oTextBox.Text = executestring.Replace("\t", " ");
                                return ex.Message;
                            }
                        }
                    }
                }

                return "1";

            }
            catch (Exception ex)
            {
                oTextBox.Enabled = true;
                oTextBox.Text = executestring.Replace("\t", " ");
                return ex.Message;
            }
        }
        /// <summary>
        /// Renames the table name. 
        /// </summary>
        /// <param name="oldtableName">Old table name.</param>
        /// <param name="newtableName">The new table name.</param>
        /// <returns>1 if success else Error message.</returns>
        public static string RenameTable(string oldtableName, string newtableName)
        {
            string executestring = string.Empty;
            string dropQuery = string.Empty;
            Database olocaldb = DatabaseFactory.CreateDatabase();
            // Pass 0 probes oldtableName and then renames it with the provider's syntax; pass 1
            // only breaks. The catch condition below tells the probe and the rename apart by the
            // text of the statement that failed.
            for (int i = 0; i <= 1; i++)
            {
                try
                {
                    if (i == 0)
                    {
                        if (!string.IsNullOrWhiteSpace(oldtableName))
                        {
                            // A missing old table makes this probe throw. That exception is
                            // swallowed, so renaming a table that does not exist returns "1".
                            executestring = "Select * FROM " + oldtableName;
                            olocaldb.ExecuteNonQuery(CommandType.Text, executestring);

                        }
                        // With a blank newtableName only the probe runs, and the method returns
                        // "1".
                        if (!string.IsNullOrWhiteSpace(oldtableName) && !string.IsNullOrWhiteSpace(newtableName))
                        {

                            if (olocaldb.DbProviderFactory.ToString().Contains("OracleClient"))
                            {
                                // Oracle uses RENAME, SQL Server calls sp_rename with both names
                                // as bare arguments, and Sybase uses ALTER TABLE ... RENAME; other
                                // providers rename nothing. The tab in the Oracle text becomes a
                                // space when the statement is shown in oTextBox.
                                executestring = "RENAME " + oldtableName + " TO \t" + newtableName + " ";
                                olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                            }
                            else if (olocaldb.DbProviderFactory.ToString().Contains("SqlClient"))
                            {
                                executestring = "sp_rename " + oldtableName + ", " + newtableName;
                                olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                            }
                            else if (olocaldb.DbProviderFactory.ToString().Contains("SYBASEClient"))
                            {
                                executestring = "ALTER TABLE " + oldtableName + " RENAME " + newtableName;
                                olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                            }
                        }
                    }
                    else
                    {
                        break;
                    }

                }
                catch (Exception ex)
                {
                    // A failing statement that is not the probe, that is the rename itself, is
                    // reported at once on pass 0, because the next pass only breaks. A rename the
                    // database rejects therefore returns the provider's message with the rename
                    // text in oTextBox.
                    if (i == 1 || !executestring.StartsWith("Select * FROM ", StringComparison.Ordinal))
                    {
                        oTextBox.Enabled = true;
                        oTextBox.Text = executestring.Replace("\t", " ");
                        return ex.Message;
                    }
                }
            }
            return "1";
        }

        /// <summary>
        /// Builds, but does not run, a SQL expression that formats three column expressions as "( a
        /// ) b c". The arguments are pasted in as raw SQL, so they must be column names or
        /// expressions, not values. Providers other than Oracle and SQL Server get an empty string.
        /// </summary>
        public static string CancatenateString(string _str1, string _str2, string _str3)
        {
            string expression = string.Empty;
            Database olocaldb = DatabaseFactory.CreateDatabase();
            if (olocaldb.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // Oracle's || treats NULL as an empty string. Note the extra ' ' piece after ' )
                // ': for a row ('7', 'A', NULL) this yields "( 7 )  A " with two spaces after the
                // parenthesis.
                expression = "'( ' || " + _str1 + " || ' ) '|| ' ' || " + _str2 + " || ' ' ||" + _str3;
            }
            else if (olocaldb.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // On SQL Server + with a NULL operand yields NULL, so each part is wrapped in
                // ISNULL(..., ''). For the same row ('7', 'A', NULL) this yields "( 7 ) A " with a
                // single space after the parenthesis.
                expression = "'( '+ ISNULL(" + _str1 + ", '') + ' ) '+ ISNULL(" + _str2 + ", '')+' '+ ISNULL(" + _str3 + ", '')";
            }
            return expression;
        }

        /// <summary>
        /// Two-part form joined by one space. On SQL Server a NULL second part gives "A " instead
        /// of NULL; Oracle gives the same through ||.
        /// </summary>
        public static string CancatenateString(string _str1, string _str2)
        {
            string expression = string.Empty;
            Database olocaldb = DatabaseFactory.CreateDatabase();
            if (olocaldb.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                expression = _str1 + " || ' ' ||" + _str2;

            }
            else if (olocaldb.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                expression = " ISNULL(" + _str1 + ", '')+' '+ ISNULL(" + _str2 + ", '')";
            }
            return expression;
        }
        /// <summary>
        /// Returns a SQL literal for 1 January 1900 in the backend's form; other providers get an
        /// empty string. On SQL Server the quoted string relies on implicit conversion, and because
        /// day and month are both 01 it reads the same under day-first and month-first date
        /// formats.
        /// </summary>
        public static string ValidateDate()
        {
            string expression = string.Empty;
            Database olocaldb = DatabaseFactory.CreateDatabase();
            if (olocaldb.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                expression = "TO_DATE('1900/01/01' , 'YYYY/MM/DD')";
                return expression;
            }
            else if (olocaldb.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                expression = "'01/01/1900'";
                return expression;
            }
            else
                return expression;
        }
        /// <summary>
        /// Runs alterQuery only when the probe fails or is blank. A probe that succeeds breaks out
        /// with "1" and the ALTER never runs. Unlike CreateTable, a blank selectQuery falls through
        /// to pass 1 here, so the ALTER then runs unguarded.
        /// </summary>
        public static string AlterTable(string selectQuery, string alterQuery)
        {

            string executestring = string.Empty;
            Database olocaldb = DatabaseFactory.CreateDatabase();
            for (int i = 0; i <= 1; i++)
            {
                try
                {
                    if (i == 0)
                    {

                        if (!string.IsNullOrWhiteSpace(selectQuery))
                        {
                            executestring = selectQuery;
                            olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                            break;
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(alterQuery))
                        {
                            executestring = alterQuery;
                            olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (i == 1)
                    {
                        oTextBox.Enabled = true;
                        oTextBox.Text = executestring.Replace("\t", " ");
                        return ex.Message;
                    }
                }
            }
            return "1";
        }


        /// <summary>
        /// Tries addAlterQuery first and stops with "1" if it succeeds. If it throws or is blank,
        /// pass 1 runs selectQuery and then alterQuery, and a failure of either is reported; the
        /// ALTER is skipped when that select fails. The probe sits on the fallback pass here, the
        /// reverse of AlterTable.
        /// </summary>
        public static string AlterColumn(string selectQuery, string addAlterQuery, string alterQuery)
        {
            string executestring = string.Empty;
            Database olocaldb = DatabaseFactory.CreateDatabase();
            for (int i = 0; i <= 1; i++)
            {
                try
                {
                    if (i == 0)
                    {
                        if (!string.IsNullOrWhiteSpace(addAlterQuery))
                        {
                            executestring = addAlterQuery;
                            olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                            break;
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(selectQuery))
                        {
                            executestring = selectQuery;
                            olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                        }
                        if (!string.IsNullOrWhiteSpace(alterQuery))
                        {
                            executestring = alterQuery;
                            olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (i == 1)
                    {
                        oTextBox.Enabled = true;
                        oTextBox.Text = executestring.Replace("\t", " ");
                        return ex.Message;
                    }
                }
            }
            return "1";
        }
        /// <summary>
        /// Runs selectQuery and then dropQuery on pass 0, where a probe that throws skips the drop.
        /// Every exception is caught while i is 0 and pass 1 only breaks. The method therefore
        /// returns "1" whether the column was dropped, was missing or the drop failed, and leaves
        /// oTextBox alone.
        /// </summary>
        public static string DropColumn(string selectQuery, string dropQuery)
        {

            string executestring = string.Empty;
            Database olocaldb = DatabaseFactory.CreateDatabase();
            for (int i = 0; i <= 1; i++)
            {
                try
                {
                    if (i == 0)
                    {

                        if (!string.IsNullOrWhiteSpace(selectQuery))
                        {
                            executestring = selectQuery;
                            olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                        }

                        if (!string.IsNullOrWhiteSpace(dropQuery))
                        {
                            executestring = dropQuery;
                            olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                        }
                    }
                    else
                    {
                        break;

                    }
                }
                catch (Exception ex)
                {
                    if (i == 1)
                    {
                        oTextBox.Enabled = true;
                        oTextBox.Text = executestring.Replace("\t", " ");
                        return ex.Message;
                    }
                }
            }
            return "1";
        }

        /// <summary>
        /// Drops the constraint.
        /// </summary>
        /// <param name="constName">Name of the const.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <returns>1 if success.</returns>
        public static string DropConstraint(string constName, string tableName)
        {
            string executestring = string.Empty;
            string massege = string.Empty;
            Database olocaldb = DatabaseFactory.CreateDatabase();
            // Pass 0 looks up the constraint name in the provider's catalog and then drops it from
            // tableName; pass 1 only breaks. Exceptions are thus caught with i at 0, and the
            // method returns "1" once the loop has run.
            for (int i = 0; i <= 1; i++)
            {
                try
                {
                    if (i == 0)
                    {
                        // Both names are required; if either is blank, no statement is sent.
                        if (!string.IsNullOrWhiteSpace(constName) && !string.IsNullOrWhiteSpace(tableName))
                        {
                            if (olocaldb.DbProviderFactory.ToString().Contains("OracleClient"))
                            {
                                // The names are pasted into the SQL text, constName inside quotes.
                                // The lookup goes through ExecuteNonQuery, so the rows it would
                                // return are never read. Oracle is checked against
                                // ALL_CONSTRAINTS, SQL Server against sysobjects and Sybase
                                // against sysforeignkey roles.
                                executestring = "SELECT ALL_CONSTRAINTS.CONSTRAINT_NAME  FROM ALL_CONSTRAINTS WHERE ALL_CONSTRAINTS.CONSTRAINT_NAME = '" + constName + "'";
                                olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                                // At this point executestring holds the lookup text, so this test
                                // passes and the drop follows whenever the lookup did not throw.
                                if (!string.IsNullOrEmpty(executestring))
                                {
                                    executestring = "ALTER TABLE " + tableName + " DROP CONSTRAINT " + constName;
                                    olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                                }
                            }
                            else if (olocaldb.DbProviderFactory.ToString().Contains("SqlClient"))
                            {
                                executestring = "SELECT sysobjects.name  FROM sysobjects  WHERE sysobjects.name = '" + constName + "'";
                                olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                                if (!string.IsNullOrEmpty(executestring))
                                {
                                    executestring = "ALTER TABLE " + tableName + " DROP CONSTRAINT " + constName;
                                    olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                                }
                            }
                            else if (olocaldb.DbProviderFactory.ToString().Contains("SYBASEClient"))
                            {
                                executestring = "SELECT sysforeignkey.role FROM sysforeignkey  WHERE sysforeignkey.role  = '" + constName + "'";
                                olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                                if (!string.IsNullOrEmpty(executestring))
                                {
                                    executestring = "ALTER TABLE " + tableName + " DROP CONSTRAINT " + constName;
                                    olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                                }
                            }
                        }
                    }
                    else
                    {
                        break;
                    }


                }
                catch (Exception ex)
                {
                    if (i == 1)
                    {
                        oTextBox.Enabled = true;
                        oTextBox.Text = executestring.Replace("\t", " ");
                        return ex.Message;
                    }
                }
            }
            return "1";
        }

        /// <summary>
        /// Checks the constraint.
        /// </summary>
        /// <param name="_alterQuery">PK alter table query.</param>
        /// <returns>1 if PK exist else 0.</returns>
        private static string CheckConstraint(string _alterQuery)
        {

            string alter = _alterQuery;
            string[] stringSeparators = new string[] { "ADD CONSTRAINT" };
            string[] strAlter;
            string constPkname = string.Empty;
            string tableName = string.Empty;


            string result = string.Empty;

            // Only an ALTER containing "ADD CONSTRAINT", matched case-sensitively, is checked. Any
            // other text returns "0", and the caller then runs it.
            if (_alterQuery.Contains("ADD CONSTRAINT"))
            {
                strAlter = alter.Split(stringSeparators, StringSplitOptions.None);
                // For "ALTER TABLE EMP ADD CONSTRAINT PK_EMP PRIMARY KEY (ID)", the split gives
                // "ALTER TABLE EMP " and " PK_EMP PRIMARY KEY (ID)". The leading space makes
                // element 1 of the space split "PK_EMP".
                constPkname = strAlter[1].Split(' ')[1];
                // Substring(12) drops the 12-character prefix "ALTER TABLE ", leaving "EMP " with
                // its trailing space, which GetPks places inside quotes. A first part shorter than
                // 12 characters throws here, and CreateTable's catch handles it.
                tableName = strAlter[0].Substring(12);
                result = GetPks(tableName);
                if (result == "1")
                    return "1";
                else
                    return "0";
            }
            else
                return "0";

        }

        /// <summary>
        /// Gets the Pk.    
        /// </summary>
        /// <param name="tableName">Table Name.</param>
        /// <returns>1 if Pk exist else 0 if Pk does not exist or error message if exception.</returns>
        private static string GetPks(string tableName)
        {
            string Query = string.Empty;
            string ConsPkName = string.Empty;
            string _PkQuery = string.Empty;
            Database olocaldb = DatabaseFactory.CreateDatabase();

            try
            {
                // Oracle needs one query for any constraint of type 'P' on the table.
                // ExecuteScalar returns null when no row matches, and that maps to "0".
                if (olocaldb.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    _PkQuery = "SELECT ALL_CONSTRAINTS.TABLE_NAME  \r\n\t\t\t\t\t\t\t\tFROM ALL_CONSTRAINTS  \r\n\t\t\t\t\t\t\t\tWHERE ALL_CONSTRAINTS.TABLE_NAME = '" + tableName + "' And\r\n\t\t\t\t\t\t\t\tALL_CONSTRAINTS.CONSTRAINT_TYPE = 'P'";
                    object result = olocaldb.ExecuteScalar(CommandType.Text, _PkQuery);
                    if (result != null)
                    {
                        if (!string.IsNullOrEmpty(result.ToString()))
                            return "1";
                        else
                            return "0";
                    }
                    else
                        return "0";
                }

                else if (olocaldb.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    // SQL Server needs two steps: resolve the table's object id, then look for a
                    // sysobjects row of xtype 'PK' whose parent is that id.
                    Query = "SELECT sysobjects.id  \r\n\t\t\t\t\t\t\t\t\t FROM sysobjects  \r\n\t\t\t\t\t\t\t\t\t WHERE sysobjects.name = '" + tableName + "'";
                    object result = olocaldb.ExecuteScalar(CommandType.Text, Query);
                    // ExecuteScalar gives null, not DBNull, when no row matches. This branch
                    // therefore also runs for an unknown table, with empty text between the quotes
                    // of parent_obj.
                    if (result != DBNull.Value)
                    {
                        _PkQuery = "SELECT sysobjects.name  \r\n\t\t\t\t\t\t\t\t  FROM sysobjects  \r\n\t\t\t\t\t\t\t\t  WHERE sysobjects.parent_obj = '" + result + "' And\r\n\t\t\t\t\t\t\t\t  sysobjects.xtype = 'PK'";
                        result = olocaldb.ExecuteScalar(CommandType.Text, _PkQuery);
                        if (result != null)
                        {
                            if (!string.IsNullOrEmpty(result.ToString()))
                                return "1";
                            else
                                return "0";
                        }
                        else
                            return "0";
                    }
                }


                else if (olocaldb.DbProviderFactory.ToString().Contains("SYBASEClient"))
                {
                    // Sybase follows the same two steps with systable and syscolumn, asking
                    // whether any column of the table has pkey 'Y'.
                    Query = "SELECT systable.table_id  \r\n\t\t\t\t\t\t\t\t\t FROM systable  \r\n\t\t\t\t\t\t\t\t\t WHERE systable.table_name = '" + tableName + "'";
                    object result = olocaldb.ExecuteScalar(CommandType.Text, Query);
                    if (result != DBNull.Value)
                    {
                        _PkQuery = "SELECT syscolumn.name  \r\n\t\t\t\t\t\t\t\t   INTO :ls_Const_Name  \r\n\t\t\t\t\t\t\t\t   FROM syscolumn  \r\n\t\t\t\t\t\t\t\t   WHERE syscolumn.table_id = '" + result + "' And\r\n\t\t\t\t\t\t\t\t   syscolumn.pkey = 'Y' ;";
                        result = olocaldb.ExecuteScalar(CommandType.Text, _PkQuery);
                        if (result != null)
                        {
                            if (!string.IsNullOrEmpty(result.ToString()))
                                return "1";
                            else
                                return "0";
                        }
                        else
                            return "0";
                    }


                }
            }
            catch (Exception ex)
            {
                // Reports through oTextBox as the public methods do. The box receives Query, the
                // id lookup text, which is still empty on the Oracle path.
                oTextBox.Enabled = true;
                oTextBox.Text = Query.Replace("\t", " ");
                return ex.Message;
            }

            // Reached when the provider matches none of the three, or when the id lookup returns
            // DBNull.
            return "0";
        }


        /// <summary>
        /// Appends the current day of month, hour and second with no separators. For example,
        /// "PK_EMP" on day 7 at hour 14, second 5 gives "PK_EMP7145". Distinct moments can give the
        /// same text: day 1 hour 12 and day 11 hour 2 both give "112" before the second.
        /// </summary>
        private static string MakePkName(string _pkname)
        {
            string _date = string.Empty;


            return _date = _pkname + DateTime.Now.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Second.ToString();
        }

        /// <summary>
        /// Same probe-then-create flow as CreateTable. A probe that succeeds, or a blank one, ends
        /// with "1" and no view created; a probe that throws lets pass 1 run createQuery. A new
        /// Database object is made for each statement.
        /// </summary>
        public static string CreateView(string selectQuery, string createQuery)
        {
            string executestring = string.Empty;

            for (int i = 0; i <= 1; i++)
            {
                try
                {

                    if (i == 0)
                    {

                        if (!string.IsNullOrWhiteSpace(selectQuery))
                        {
                            executestring = selectQuery;
                            Database olocaldb = DatabaseFactory.CreateDatabase();
                            olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                        }

                        break;
                    }
                    if (!string.IsNullOrWhiteSpace(createQuery))
                    {
                        executestring = createQuery;
                        Database olocaldb = DatabaseFactory.CreateDatabase();
                        olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                    }
                }
                catch (Exception ex)
                {
                    if (i == 1)
                    {
                        oTextBox.Enabled = true;
                        oTextBox.Text = executestring.Replace("\t", " ");
                        return ex.Message;
                    }
                }
            }
            return "1";
        }

        /// <summary>
        /// Pass 0 runs the probe, the drop and the create in that order, then breaks. The first of
        /// these to throw ends pass 0 silently, and pass 1 then runs createQuery alone and reports
        /// any failure. A missing view is therefore simply created, and an existing one is dropped
        /// and recreated.
        /// </summary>
        public static string CreateView(string selectQuery, string dropQuery, string createQuery)
        {

            string executestring = string.Empty;
            Database olocaldb = DatabaseFactory.CreateDatabase();
            for (int i = 0; i <= 1; i++)
            {
                try
                {
                    if (i == 0)
                    {
                        if (!string.IsNullOrWhiteSpace(selectQuery))
                        {
                            executestring = selectQuery;
                            olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                        }



                        if (!string.IsNullOrWhiteSpace(dropQuery))
                        {
                            executestring = dropQuery;
                            olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                        }
                        if (!string.IsNullOrWhiteSpace(createQuery))
                        {
                            executestring = createQuery;
                            olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                        }

                        break;
                    }

                    // Reached only after a pass-0 failure. If the create itself failed on pass 0,
                    // it is attempted a second time here.
                    if (!string.IsNullOrWhiteSpace(createQuery))
                    {
                        executestring = createQuery;
                        olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                    }
                }
                catch (Exception ex)
                {
                    if (i == 1)
                    {
                        oTextBox.Enabled = true;
                        oTextBox.Text = executestring.Replace("\t", " ");
                        return ex.Message;
                    }
                }
            }
            return "1";
        }

        /// <summary>
        /// Always tries both statements. Pass 0 runs the drop and ignores its failure, and pass 1
        /// runs the create and reports any failure. There is no break, so the create runs after a
        /// successful drop as well.
        /// </summary>
        public static string CreateForeignKeys(string dropQuery, string createQuery)
        {
            string executestring = string.Empty;

            for (int i = 0; i <= 1; i++)
            {
                try
                {


                    if (i == 0)
                    {
                        if (!string.IsNullOrWhiteSpace(dropQuery))
                        {
                            // CRLF pairs are removed, not replaced with spaces, so the words of
                            // the statement must be separated by other whitespace; lone tabs and
                            // line feeds stay in the text.
                            executestring = dropQuery.Replace("\r\n", "");
                            Database olocaldb = DatabaseFactory.CreateDatabase();
                            olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(createQuery))
                        {
                            executestring = createQuery.Replace("\r\n", "");
                            Database olocaldb = DatabaseFactory.CreateDatabase();
                            olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (i == 1)
                    {
                        oTextBox.Enabled = true;
                        oTextBox.Text = executestring.Replace("\t", " ");
                        return ex.Message;
                    }
                }
            }
            return "1";
        }

        /// <summary>
        /// Runs one ALTER with no probe and no constraint check, after turning line feeds into
        /// spaces. A blank query returns "1".
        /// </summary>
        public static string AlterTable(string alterQuery)
        {


            string executestring = string.Empty;
            Database olocaldb = DatabaseFactory.CreateDatabase();
            try
            {

                if (!string.IsNullOrWhiteSpace(alterQuery))
                {
                    executestring = alterQuery.Replace("\n", " ");
                    olocaldb.ExecuteNonQuery(CommandType.Text, executestring);
                }
            }
            catch (Exception ex)
            {
                oTextBox.Enabled = true;
                oTextBox.Text = executestring.Replace("\t", " ");
                return ex.Message;
            }

            return "1";
        }

        /// <summary>The number of the last upgrade script the database has run.</summary>
        static object m_lastquery;

        /// <summary>Shows the statement that failed; a page that runs scripts may put its own box here.</summary>
        public static TextBox oTextBox = new TextBox();

        /// <summary>When a page sets it, its text stands for the database's script number.</summary>
        public static Label olblLastScriptNo;

        /// <summary>
        /// Creates a Database on every read and checks the provider factory's type name. The two
        /// properties below therefore give NUMBER and MODIFY for Oracle, and INT and ALTER COLUMN
        /// for SQL Server, Sybase and any other provider.
        /// </summary>
        static bool IsOracle { get { return DatabaseFactory.CreateDatabase().DbProviderFactory.ToString().Contains("OracleClient"); } }

        /// <summary>The integer column type of the backend.</summary>
        static string i_sdtINTEGER { get { return IsOracle ? "NUMBER" : "INT"; } }

        /// <summary>The clause that changes a column's type on the backend.</summary>
        static string i_sAlterClause { get { return IsOracle ? "MODIFY" : "ALTER COLUMN"; } }

        /// <summary>
        /// Runs upgrade script number _scriptNo when the database has not run it yet and records its
        /// number (Setup_ConfigParam, code 5); m_lastquery then holds the last number the database has run.
        /// </summary>
        public static void ExecuteCurrentScript(int _scriptNo, string _script)
        {
            Database db = DatabaseFactory.CreateDatabase();
            object last = db.ExecuteScalar(CommandType.Text, "SELECT ParamValue FROM Setup_ConfigParam WHERE ParamCode='5'");
            // A missing row or a NULL value counts as 0. Convert.ToInt32 turns stored text such as
            // "41" into 41, and a non-numeric value throws to the caller, because this method has
            // no catch.
            m_lastquery = last == null || last is DBNull ? 0 : Convert.ToInt32(last);
            // With 41 stored, script 42 runs and m_lastquery becomes 42, while script 40 or 41 is
            // skipped and m_lastquery stays 41.
            if (_scriptNo > (int)m_lastquery)
            {
                // The script runs before its number is recorded. If it throws, the number is not
                // advanced and the same script is attempted again on the next call.
                db.ExecuteNonQuery(CommandType.Text, _script);
                UpdateLastScriptNo(_scriptNo.ToString());
                // m_lastquery is set directly from _scriptNo, not read back from the table after
                // UpdateLastScriptNo.
                m_lastquery = _scriptNo;
            }
        }
    }
}
