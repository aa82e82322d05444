 /*
  * Builds SQL expression fragments that join column expressions into display text or turn a
  * DateTime into a date literal, in either Oracle or SQL Server syntax. The concatenation methods
  * each create the default Enterprise Library Database and pick a syntax by looking for
  * "OracleClient" or "SqlClient" in the provider factory's type name. Any other provider gives an
  * empty string. The returned text is raw SQL to be spliced into a larger statement by the caller,
  * so arguments are expected to be column names or expressions, not values. The class also holds
  * static fields whose values are shared by every caller in the application domain.
  */
 using System.Web.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Web.Configuration;

namespace TORSADEX.HR.HRIS.CORE
{
    public class GlobalVariableClass
    {
        /// <summary>
        /// Static, so one value for the whole application domain rather than per user or request.
        /// </summary>
        static string _defaultNullDate;
        public static string DefaultNullDate
        {
            get { return _defaultNullDate; }
            set { _defaultNullDate = value; }
        }
        /// <summary>
        /// Although the name mentions a session, this is a static field: every session sees the
        /// same value.
        /// </summary>
        static string _SessionAccesGroupsId;
        public static string SessionAccesGroupsId
        {
            get { return _SessionAccesGroupsId; }
            set { _SessionAccesGroupsId = value; }
        }
        /// <summary>
        /// Created once when the class is first used and shared by all callers; List&lt;T&gt; does
        /// no locking of its own.
        /// </summary>
        public static List<dynamic> LstActorModify = new List<dynamic>();
        /// <summary>
        /// It is used to Concatenate to strings according to backend either Oracle or MSSQL.
        /// Two Strings pass in function as a parameter.
        /// </summary>
        public static string CancatenateString(string _str1, string _str2)
        {
            string _result = string.Empty;
            // A new Database is built from the default configured connection on each call, only to
            // read its provider type.
            Database _db = DatabaseFactory.CreateDatabase();

            // Provider is matched by substring of the factory's type name; if neither branch
            // matches, the method returns string.Empty.
            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // The second argument comes first, with the first in parentheses: ("CODE", "NAME")
                // gives NAME || ' ' || '( ' || CODE || ' ) ', which renders as "Ali ( 101 ) ".
                _result = _str2 + "|| ' ' || '( ' || " + _str1 + " || ' ) '";
            }
            else if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // ISNULL turns each NULL column into '' so that + does not make the whole result
                // NULL; the rendered text matches the Oracle branch.
                _result = "ISNULL(" + _str2 + ", '')+' ( '+ ISNULL(" + _str1 + ", '') + ' ) '";
            }
            return _result;
        }
        public static string CancatenateString2(string _str1, string _str2)
        {
            // Unlike the overload above, the arguments keep their order: ("CODE", "NAME") renders
            // as "101 ( Ali )".
            string _result = string.Empty;
            Database _db = DatabaseFactory.CreateDatabase();

            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _result = _str1 + " || ' ( '|| " + _str2 + "||' )'";
            }
            else if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // The SQL Server fragment begins with "+ ", so it can only follow another operand
                // in the caller's expression; the Oracle fragment has no leading operator.
                _result = "+ ISNULL(" + _str1 + ", '') + ' ( '+ ISNULL(" + _str2 + ", '')+' )'";
            }
            return _result;
        }
        /// <summary>
        /// It is used to Concatenate to strings according to backend either Oracle or MSSQL.
        /// three Strings pass in function as a parameter.
        /// </summary>
        public static string CancatenateString(string _str1, string _str2, string _str3)
        {
            // The two backends order the parts differently: Oracle renders "( A )  B C", with the
            // first argument in front, while SQL Server renders "B C ( A ) ", with it at the end.
            string _result = string.Empty;
            Database _db = DatabaseFactory.CreateDatabase();

            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _result = "'( ' || " + _str1 + " || ' ) '|| ' '  || " + _str2 + " || ' ' ||" + _str3;
            }
            else if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                _result = "ISNULL(" + _str2 + ", '')+' '+ ISNULL(" + _str3 + ", '') + ' ( '+ ISNULL(" + _str1 + ", '') + ' ) '";
            }
            return _result;
        }
        /// <summary>
        /// It is used to Concatenate to strings according to backend either Oracle or MSSQL.
        /// three Strings pass in function as a parameter.
        /// </summary>
        public static string FullName(string _str1, string _str2, string _str3)
        {
            // Oracle renders "A B (C)", while SQL Server renders "A  B----(C)", with two spaces
            // and four dashes.
            string _result = string.Empty;
            Database _db = DatabaseFactory.CreateDatabase();

            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _result = _str1 + " || ' '  || " + _str2 + " || ' ' || '(' ||" + _str3 + "|| ')'";
            }
            else if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                _result = "ISNULL(" + _str1 + ", '')+'  '+ ISNULL(" + _str2 + ", '')+ '----' + '(' + ISNULL(" + _str3 + ", '') + ')'";
            }
            return _result;
        }
        public static string EmployeeFullname(string _str1, string _str2, string _str3)
        {
            // Produces exactly the same fragments as FullName for both backends.
            string _result = string.Empty;
            Database _db = DatabaseFactory.CreateDatabase();

            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _result = _str1 + " || ' '  || " + _str2 + " || ' ' || '(' ||" + _str3 + "|| ')'";
            }
            else if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                _result = "ISNULL(" + _str1 + ", '')+'  '+ ISNULL(" + _str2 + ", '')+ '----' + '(' + ISNULL(" + _str3 + ", '') + ')'";
            }
            return _result;
        }

        public static string EmployeeFullnameDpt(string _str1, string _str2, string _str3,string _str4)
        {
            // Oracle renders "(A) B  C   - [D]"; SQL Server renders "A B (C)  - [D]" and begins
            // with "+ ", so it must follow another operand.
            string _result = string.Empty;
            Database _db = DatabaseFactory.CreateDatabase();

            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _result = " '(' ||"  + _str1 + "|| ')' || ' '  || " + _str2 + " || ' ' || ' ' ||" + _str3 + "|| '  ' || ' - [' ||" + _str4 + "|| ']'";
            }
            else if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                _result = " + ISNULL(" + _str1 + ", '') + ' ' + ISNULL(" + _str2 + ", '')+ ' ('+ ISNULL(" + _str3 + ", '')+ ')  - ' + '[' + ISNULL(" + _str4 + ", '') + ']'";
            }
            return _result;
        }
        public static string EmployeeFullname(string _str1, string _str2)
        {
            // Oracle joins the two parts with one space; SQL Server joins them with two spaces.
            string _result = string.Empty;
            Database _db = DatabaseFactory.CreateDatabase();

            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _result = _str1 + " || ' '  || " + _str2;
            }
            else if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                _result = "ISNULL(" + _str1 + ", '')+'  '+ ISNULL(" + _str2 + ", '')";
            }
            return _result;
        }

        public static string EmployeeCodeWithName(string _str1, string _str2, string _str3)
        {
            // Both backends render "A --- (B C)"; only SQL Server wraps each part in ISNULL.
            string _result = string.Empty;
            Database _db = DatabaseFactory.CreateDatabase();

            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _result = _str1 + " || ' --- (' ||" + _str2 + " || ' ' ||" + _str3 + " || ')'";
            }
            else if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                _result = " ISNULL(" + _str1 + ", '') + ' --- (' + ISNULL(" + _str2 + ", '') + ' ' + ISNULL(" + _str3 + ", '') + ')'";
            }
            return _result;
        }
        public static string CancatenateString(string _str1, string _str2, string _str3, string _str4)
        {
            // Oracle puts one space between the four parts and SQL Server puts two.
            string _result = string.Empty;
            Database _db = DatabaseFactory.CreateDatabase();

            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _result = _str1 + " || ' '  || " + _str2 + " || ' '  || " + _str3 + " || ' '  || " + _str4;
            }
            else if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                _result = "ISNULL(" + _str1 + ", '')+'  '+ ISNULL(" + _str2 + ", '')+'  '+ ISNULL(" + _str3 + ", '')+'  '+ ISNULL(" + _str4 + ", '')";
            }
            return _result;
        }

        /// <summary>
        /// It is used to set Date Format according to backend either Oracle or MSSQL
        /// </summary>
        public static string SetDateFormat(DateTime _fieldvalue, Database _db)
        {
            // Uses the caller's Database instead of creating one. DateTime.MinValue, which formats
            // as 01/01/0001, becomes the empty SQL literal ''.
            string result = string.Empty;
            string strDateFormat = string.Empty;

            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // The appSettings key must exist, because the indexer returns null for a missing
                // key and calling ToString on null throws.
                if (!string.IsNullOrEmpty(WebConfigurationManager.AppSettings["ORADateFormat"].ToString()))
                {
                    strDateFormat = WebConfigurationManager.AppSettings["ORADateFormat"].ToString();
                    if (!string.IsNullOrEmpty(_fieldvalue.ToString("MM/dd/yyyy")))
                    {
                        if (_fieldvalue.ToString("MM/dd/yyyy") != "01/01/0001")
                        {
                            // The value is always written as yyyy-MM-dd HH:mm:ss, so the
                            // ORADateFormat mask must describe that layout or TO_DATE fails at
                            // query time.
                            result = "TO_DATE('" + _fieldvalue.ToString("yyyy-MM-dd HH:mm:ss") + "', '" + strDateFormat + "')";
                            return result;
                        }
                        // The empty literal '' is what callers receive for an unset date.
                        return result = "''";
                    }
                }
            }
            else if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // The SQLDateFormat key must be present for the same reason as ORADateFormat
                // above.
                if (!string.IsNullOrEmpty(WebConfigurationManager.AppSettings["SQLDateFormat"].ToString()))
                {
                    strDateFormat = WebConfigurationManager.AppSettings["SQLDateFormat"].ToString();
                    if (!string.IsNullOrEmpty(_fieldvalue.ToString("MM/dd/yyyy")))
                    {
                        if (_fieldvalue.ToString("MM/dd/yyyy") != "01/01/0001")
                        {
                            // Here the setting is a .NET format string applied to the value
                            // itself, so with a pattern such as yyyy-MM-dd the result is that text
                            // in single quotes.
                            result = "'" + _fieldvalue.ToString(strDateFormat) + "'";
                            return result;
                        }
                        return result = "''";
                    }
                }
            }
            // Reached when the provider is not recognised or the format setting is empty, so these
            // cases also give ''.
            return result = "''";
        }
        public static string SetDateFormat(DateTime _fieldvalue)
        {
            // Same output as the overload above, but the backend is chosen from the "BackEnd"
            // appSetting, compared case-sensitively with "ORACLE" or "SQLSERVER".
            string result = string.Empty;
            string strDateFormat = string.Empty;

            // The BackEnd key must exist; any value other than the two exact names falls through
            // to ''.
            if (!string.IsNullOrEmpty(WebConfigurationManager.AppSettings["BackEnd"].ToString()))
            {
                if (WebConfigurationManager.AppSettings["BackEnd"].ToString() == "ORACLE")
                {
                    if (!string.IsNullOrEmpty(WebConfigurationManager.AppSettings["ORADateFormat"].ToString()))
                    {
                        strDateFormat = WebConfigurationManager.AppSettings["ORADateFormat"].ToString();
                        if (!string.IsNullOrEmpty(_fieldvalue.ToString("MM/dd/yyyy")))
                        {
                            if (_fieldvalue.ToString("MM/dd/yyyy") != "01/01/0001")
                            {
                                result = "TO_DATE('" + _fieldvalue.ToString("yyyy-MM-dd HH:mm:ss") + "', '" + strDateFormat + "')";
                                return result;
                            }
                            return result = "''";
                        }
                    }
                }
                else if (WebConfigurationManager.AppSettings["BackEnd"].ToString() == "SQLSERVER")
                {
                    if (!string.IsNullOrEmpty(WebConfigurationManager.AppSettings["SQLDateFormat"].ToString()))
                    {
                        strDateFormat = WebConfigurationManager.AppSettings["SQLDateFormat"].ToString();
                        if (!string.IsNullOrEmpty(_fieldvalue.ToString("MM/dd/yyyy")))
                        {
                            if (_fieldvalue.ToString("MM/dd/yyyy") != "01/01/0001")
                            {
                                result = "'" + _fieldvalue.ToString(strDateFormat) + "'";
                                return result;
                            }
                            return result = "''";
                        }

                    }
                }
            }
            // Unrecognised backend names and empty format settings both end here with ''.
            return result = "''";
        }


    }
}
