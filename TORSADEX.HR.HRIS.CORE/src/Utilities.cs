/*
 * Provides static helpers for an ASP.NET HR application. It hashes strings into "certificates" and
 * compares them, parses CSV text into a generic DataTable, and writes a DataSet's first table out
 * as comma-separated text. It copies values between objects and DataRows by reflection, formats
 * times and label messages, and maps database error text to user messages. CurrentUserID,
 * CurrentUserName and Count live in HttpContext.Current.Session, so they need a live request with
 * session state. Every other property is backed by a static field shared by all requests in the
 * application domain. ParseCsvFile feeds ParseCsv, and the array overload of VerifyCertificate
 * calls GenerateCertificate.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Web.Security;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Reflection;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using System.Management;
using System.Collections;

namespace TORSADEX.HR.HRIS.CORE
{
    public static class Utilities
    {
        #region Certificates
        /// <summary>
        /// Joins all values in array order with no separator, hashes the ASCII bytes with MD5 and
        /// decodes the 16-byte digest back through ASCII, so the result is always 16 characters
        /// long. Because there is no separator, {"ab","c"} and {"a","bc"} give the same
        /// certificate.
        /// </summary>
        public static string GenerateCertificate(string[] values)
        {
            string result = "";
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            foreach (string s in values)
            {
                // String concatenation treats a null element as empty, so null entries add nothing
                // to the hashed text.
                result += s;
            }
            // ASCII encoding turns any non-ASCII input character into '?' before hashing, and any
            // digest byte above 127 into '?' when decoding.
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            result = encoding.GetString(md5.ComputeHash(encoding.GetBytes(result)));
            return result;
        }
        /// <summary>
        /// Rebuilds the certificate from the same values through GenerateCertificate and compares
        /// it with ordinal string equality, so values must be passed in the same order they were
        /// hashed in.
        /// </summary>
        public static bool VerifyCertificate(string[] Values, string existingCertificate)
        {
            string result = "";
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            result = GenerateCertificate(Values);
            return (result == existingCertificate);
        }
        /// <summary>
        /// Hashes one string exactly as GenerateCertificate hashes a one-element array, so for a
        /// non-null Value this matches VerifyCertificate(new[] { Value }, existingCertificate).
        /// </summary>
        public static bool VerifyCertificate(string Value, string existingCertificate)
        {
            string result = Value;
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            result = encoding.GetString(md5.ComputeHash(encoding.GetBytes(result)));
            return (result == existingCertificate);
        }
        #endregion

        /// <summary>
        /// Stored per user in the ASP.NET session; a missing key reads as null, and a non-string
        /// value under the key makes the cast throw InvalidCastException.
        /// </summary>
        public static string CurrentUserID
        {
            get { return (string)HttpContext.Current.Session["CurrentUserID"]; }
            set { HttpContext.Current.Session["CurrentUserID"] = value; }
        }

        /// <summary>
        /// Same session storage rules as CurrentUserID, under its own key.
        /// </summary>
        public static string CurrentUserName
        {
            get { return (string)HttpContext.Current.Session["CurrentUserName"]; }
            set { HttpContext.Current.Session["CurrentUserName"] = value; }
        }

        /// <summary>
        /// Static, so one DataSet instance is seen by every request and user in the application
        /// domain.
        /// </summary>
        private static DataSet _ds;
        public static DataSet ds
        {
            get { return _ds; }
            set { _ds = value; }
        }
        
        /// <summary>
        /// Equal only when both arrays have the same length and the same byte at every index. For
        /// example {0,1} against {0,2} returns false at index 1, and arrays of lengths 8 and 7
        /// return false without comparing bytes. Either argument being null throws.
        /// </summary>
        public static bool CompareTimeStamps(byte[] FetchTimeStamp, byte[] ExistingTimeStamp)
        {
            if (FetchTimeStamp.Length != ExistingTimeStamp.Length)
            { return false; }
            else
            {
                int index = 0;
                foreach (byte b in FetchTimeStamp)
                {
                    // The lengths were checked equal above, so indexing ExistingTimeStamp with the
                    // position in FetchTimeStamp stays in range.
                    if (!b.Equals(ExistingTimeStamp[index]))
                        return false;
                    index++;
                }
            }

            return true;
        }

        #region Csv Parser

        /// <summary>
        /// A missing file is not an error: the content stays empty, and ParseCsv then returns a
        /// table with a single "NoData" column and one empty row.
        /// </summary>
        public static DataTable ParseCsvFile(string path)
        {
            string strCSVContent = "";
            if (File.Exists(path))
            {
                StreamReader sr = new StreamReader(path);
                strCSVContent = sr.ReadToEnd();
                sr.Close();
            }
            return ParseCsv(strCSVContent);
        }

        /// <summary> 
        /// Short string for description
        /// </summary> 
        public static string GetShortString(string note, int RequiredLength)
        {
            if (note.Length < RequiredLength)
            {
                return note;
            }
            return note.Substring(0, RequiredLength);
        }

        /// <summary>
        /// Turns CSV text into a table with generic columns col000, col001 and so on, as many as
        /// the widest row. Every line, including the first, becomes a data row, and cells beyond a
        /// shorter row's length stay DBNull.
        /// </summary>
        static private DataTable ParseCsv(string inputString)
        {
            DataTable result = new DataTable();
            // Each match is one field followed by a comma or a row break (CRLF, LF or end of
            // input). The field is either unquoted text without quotes, commas or line breaks, or
            // quoted text where a doubled quote stands for one quote. A field needs at least one
            // character, so in "a,,b" the empty middle field produces no match and the row holds
            // only a and b.
            Regex rx_parser = new Regex(@"((?<field>[^"",\r\n]+)|""(?<field>([^""]|"""")+)"")(,|(?<rowbreak>\r\n|\n|$))");
            ArrayList lstRow = new ArrayList();
            ArrayList lstAllRows = new ArrayList();
            // charCount holds the number of fields in the row being built; maxCharCount keeps the
            // largest row width seen, which sets the column count.
            int charCount = 0;
            int maxCharCount = 0;

            string val = "";
            string strMatchValue = "";

            foreach (Match m in rx_parser.Matches(inputString))
            {
                // Un-escapes doubled quotes captured inside a quoted field, so "a""b" becomes a"b.
                strMatchValue = m.Result("${field}").Replace("\"\"", "\"");
                // The rowbreak group is non-empty only when the field ended with a line break; at
                // end of input $ matches an empty string, so val stays empty for the last field of
                // unterminated text.
                val = m.Result("${rowbreak}");

                if (strMatchValue.Length > 0)
                {
                    lstRow.Add(strMatchValue);
                    charCount++;
                }
                // A line break closes the current row and starts a fresh list, so the next match
                // begins a new row.
                if (val.Length > 0)
                {
                    lstAllRows.Add(lstRow.ToArray());
                    lstRow = new ArrayList();
                    if (charCount > maxCharCount) maxCharCount = charCount;
                    charCount = 0;
                }
            }

            // Adds the final row when the text did not end with a line break. For "a,b\nc" the
            // loop closes [a,b], and this adds [c]; for "a,b\n" the last val is "\n", so no extra
            // empty row is added. With no matches at all, val is empty and one empty row is added.
            if (val.Length == 0)
            {
                lstAllRows.Add(lstRow.ToArray());
                if (charCount > maxCharCount) maxCharCount = charCount;
            }

            for (int j = 0; j < maxCharCount; j++)
            {
                // The "000" format pads the index to three digits, so three fields give col000,
                // col001 and col002.
                result.Columns.Add(string.Format("col{0:000}", j));
            }

            object[] Array_list = lstAllRows.ToArray();
            for (int j = 0; j < Array_list.Length; j++)
            {
                DataRow dr = result.NewRow();
                System.Array arr = (System.Array)Array_list.GetValue(j);

                // Values are copied by position; a row with fewer fields than the widest leaves
                // its trailing columns DBNull.
                for (int i = 0; i < arr.Length; i++)
                {
                    dr[i] = arr.GetValue(i);
                }

                result.Rows.Add(dr);
            }

            // Ensures the returned table has at least one column even when no field was found.
            // Rows already added then show DBNull in it.
            if (result.Columns.Count == 0)
                result.Columns.Add("NoData");

            return result;
        }

        #endregion


        #region Conversion Methods

        /// <summary>
        /// Returns "" for null, including a Nullable&lt;T&gt; with no value, which boxes to null.
        /// Any other value goes through its ToString, so non-nullable value types never take the
        /// null branch.
        /// </summary>
        public static string ParseValueIntoString<T>(T value)
        {
            if (value == null)
            {
                return "";
            }
            return value.ToString();
        }
        #endregion


        #region Data Functions
        #region Export Functions

        /// <summary>
        /// Writes the first table of the DataSet returned by objMessage.GetMaster() as text. It
        /// writes one header line of comma-joined column names, then one line per row.
        /// FileMode.Create overwrites any existing file at path.
        /// </summary>
        public static void Export(string path, IEnvelope objMessage)
        {
            FileStream os = new FileStream(path, FileMode.Create);
            StreamWriter sw1 = new StreamWriter(os);
            DataSet dstemp = (DataSet)objMessage.GetMaster();
            string text = "";
            // Insert Columns
            for (int i = 0; i < dstemp.Tables[0].Columns.Count; i++)
            {
                // The header leaves out any column named TSTAMP, in any letter case.
                if (dstemp.Tables[0].Columns[i].ColumnName.ToUpper() != "TSTAMP")
                {
                    if (text == "")
                    { text += dstemp.Tables[0].Columns[i].ColumnName; }
                    else
                    { text = text + "," + dstemp.Tables[0].Columns[i].ColumnName; }
                }
            }

            sw1.WriteLine(text);
            text = "";

            // Insert Rows
            for (int i = 0; i < dstemp.Tables[0].Rows.Count; i++)
            {
                for (int j = 0; j < dstemp.Tables[0].Columns.Count; j++)
                {
                    // A cell is left out only when it holds a byte array and its column is named
                    // TSTAMP (any case); every other cell is written.
                    if ((dstemp.Tables[0].Rows[i][j].GetType().Name != "Byte[]") || (dstemp.Tables[0].Columns[j].ColumnName.ToUpper() != "TSTAMP"))
                    {
                        try
                        {
                            if (text == "")
                            {
                                // Strings and DateTimes are wrapped in single quotes, and other
                                // values use ToString, which gives "" for DBNull. For example a
                                // row (5, "Ali") is written as 5,'Ali'. A DateTime is rendered
                                // with the current culture's default format.
                                if (dstemp.Tables[0].Rows[i][j].GetType().Name == "String" || dstemp.Tables[0].Rows[i][j].GetType().Name == "DateTime")
                                { text = text + "'" + dstemp.Tables[0].Rows[i][j] + "'"; }
                                else text += dstemp.Tables[0].Rows[i][j].ToString();
                            }
                            else
                            {
                                if (dstemp.Tables[0].Rows[i][j].GetType().Name == "String" || dstemp.Tables[0].Rows[i][j].GetType().Name == "DateTime")
                                { text = text + "," + "'" + dstemp.Tables[0].Rows[i][j] + "'"; }
                                else text = text + "," + dstemp.Tables[0].Rows[i][j];
                            }
                        }
                        catch
                        {
                            // If reading or formatting a cell throws, only a separator comma is
                            // appended for it.
                            text += ",";
                        }
                    }
                }

                // Each row is written as one line, and text is reset so the next row starts
                // without a leading comma.
                sw1.WriteLine(text);
                text = "";
            }

            // Flushes and closes the writer before closing the underlying FileStream, so buffered
            // text reaches the file.
            sw1.Flush();
            sw1.Close();
            os.Close();
        }

        #endregion


        #region Object to DataTable Conversion

        // used to convert object to datatable

        public static DataTable ConvertToDataTable(object TableObject, string TableName)
        {
            // Builds a one-row table whose columns are the object's public properties, named and
            // typed after them, and whose single row holds their current values.
            DataTable dt = new DataTable();

            dt.TableName = TableName;

            //creating columns
            System.Reflection.PropertyInfo[] arrayProperty = null;

            // A null object gives a table that has the name but no columns and no rows.
            if (TableObject == null) return dt;

            arrayProperty = TableObject.GetType().GetProperties();

            // following foreach loop will create column the data table using vlass properties

            foreach (PropertyInfo propertyInfo in arrayProperty)
            {
                Type a = propertyInfo.PropertyType;

                // if Nullable (int?, decimal?, double?....) then added default null in datatable
                if (a.IsGenericType && a.GetGenericTypeDefinition() == typeof(Nullable<>))
                {
                    // DataColumn does not accept Nullable<T> types, so the underlying type is used
                    // and missing values are stored as DBNull instead.
                    a = a.GetGenericArguments()[0];
                }

                dt.Columns.Add(new DataColumn(propertyInfo.Name, a));
            }


            DataRow dr = dt.NewRow();

            // following foreach loop will insert the class properties values into datatable row

            foreach (PropertyInfo propertyInfo in arrayProperty)
            {
                // Property values that are null are written as DBNull.Value, since a DataRow cell
                // cannot hold a CLR null.
                dr[propertyInfo.Name] = propertyInfo.GetValue(TableObject, null) == null ? DBNull.Value : propertyInfo.GetValue(TableObject, null);
            }

            dt.Rows.Add(dr);

            return dt;
        }
        #endregion


        #region Clone Objects

        /// <summary>
        /// Makes a shallow copy. It creates a new instance of the same runtime type through its
        /// parameterless constructor, then copies every non-null public property value.
        /// Reference-type values are shared, not duplicated, and each property with a non-null
        /// value must be writable.
        /// </summary>
        public static object CloneObject(object objClone)
        {
            System.Reflection.PropertyInfo[] arrayPropertyClone = null;

            object objReturn = Activator.CreateInstance(objClone.GetType());

            arrayPropertyClone = objClone.GetType().GetProperties();

            // Both property arrays come from the same runtime type, so index Count in the source
            // list names the same property in the target list.
            PropertyInfo[] arrayPropertyReturn = objReturn.GetType().GetProperties();

            int Count = 0;

            foreach (PropertyInfo propertyInfo in arrayPropertyClone)
            {
                if (propertyInfo.GetValue(objClone, null) != null)
                    arrayPropertyReturn[Count].SetValue(objReturn, propertyInfo.GetValue(objClone, null), null);

                Count++;
            }

            return objReturn;
        }
        #endregion

        #region Convert Datatable to Object

        /// <summary>
        /// Fills the given object from the first row only and returns that same instance, or null
        /// when the table has no rows. A property is set only when a column with its exact name
        /// exists and the cell is not DBNull, so other properties keep their current values. The
        /// cell's type must be assignable to the property, because SetValue does not convert.
        /// </summary>
        public static object ConvertDataTableToObject(DataTable dtObject, Object _object)
        {
            if (dtObject.Rows.Count < 1) return null;

            DataRow drData = dtObject.Rows[0];

            PropertyInfo[] arrayProperty = null;

            arrayProperty = _object.GetType().GetProperties();

            foreach (PropertyInfo propertyInfo in arrayProperty)
            {
                if (drData.Table.Columns.Contains(propertyInfo.Name))
                {
                    if (!drData[propertyInfo.Name].GetType().Name.Equals("DBNull"))
                        propertyInfo.SetValue(_object, drData[propertyInfo.Name], null);
                }
            }
            return _object;
        }

        /// <summary>
        /// Fills _object[i] from row i and returns the same array; an empty table returns it
        /// untouched. The array must hold a non-null element for every row, and matching follows
        /// the same name and DBNull rules as ConvertDataTableToObject.
        /// </summary>
        public static object[] ConvertDataTableToObjectArray(DataTable dtObject, object[] _object)
        {
            if (dtObject.Rows.Count < 1) return _object;

            int Count = 0;

            foreach (DataRow drData in dtObject.Rows)
            {

                PropertyInfo[] arrayProperty = null;

                arrayProperty = _object[Count].GetType().GetProperties();

                foreach (PropertyInfo propertyInfo in arrayProperty)
                {
                    if (drData.Table.Columns.Contains(propertyInfo.Name))
                    {
                        if (!drData[propertyInfo.Name].GetType().Name.Equals("DBNull"))
                            propertyInfo.SetValue(_object[Count], drData[propertyInfo.Name], null);
                    }
                }
                Count++;
            }

            return _object;
        }

        /// <summary>
        /// Works like ConvertDataTableToObjectArray, but any null slot is first filled with a new
        /// instance of _Createobject's runtime type, created through its parameterless constructor.
        /// The array still needs at least as many slots as the table has rows.
        /// </summary>
        public static object[] ConvertDataTableToObjectArrayWithObject(DataTable dtObject, object[] _object, object _Createobject)
        {
            if (dtObject.Rows.Count < 1) return _object;

            int Count = 0;

            foreach (DataRow drData in dtObject.Rows)
            {

                PropertyInfo[] arrayProperty = null;

                if (_object[Count] == null)
                    _object[Count] = Activator.CreateInstance(_Createobject.GetType());

                arrayProperty = _object[Count].GetType().GetProperties();

                foreach (PropertyInfo propertyInfo in arrayProperty)
                {
                    if (drData.Table.Columns.Contains(propertyInfo.Name))
                    {
                        if (!drData[propertyInfo.Name].GetType().Name.Equals("DBNull"))
                            propertyInfo.SetValue(_object[Count], drData[propertyInfo.Name], null);
                    }
                }
                Count++;
            }

            return _object;
        }

        #endregion
        #endregion

        #region Reflection Functions
        /// <summary>
        /// Returns one string per public property, in GetProperties order, so index i lines up with
        /// property i. Properties whose lower-cased name contains "digital" or "stamp", and
        /// properties whose value is null, stay null in the array. If the array is hashed with
        /// GenerateCertificate, those null entries contribute nothing.
        /// </summary>
        public static string[] GetValuesInStringArray(Object _object)
        {
            System.Reflection.PropertyInfo[] arrayProperty = null;

            arrayProperty = _object.GetType().GetProperties();

            string[] arrReturn = new string[arrayProperty.Count()];

            int Count = 0;

            foreach (PropertyInfo propertyInfo in arrayProperty)
            {
                if (!propertyInfo.Name.ToLower().Contains("digital") && !propertyInfo.Name.ToLower().Contains("stamp"))
                {
                    if (propertyInfo.GetValue(_object, null) != null)
                        arrReturn[Count] = propertyInfo.GetValue(_object, null).ToString();
                }
                else { }
                Count++;
            }

            return arrReturn;
        }

        /// <summary>
        /// Builds &lt;name&gt;value&lt;/name&gt; for each parameter from its declared default
        /// value, not from the argument actually passed. A parameter without a default reports
        /// DBNull.Value, which concatenates as empty, so M(int a, string b = "x") gives
        /// "&lt;a&gt;&lt;/a&gt;&lt;b&gt;x&lt;/b&gt;".
        /// </summary>
        public static string GetMethodParameters(System.Reflection.MethodBase currentMethod)
        {
            ParameterInfo[] parameters = currentMethod.GetParameters();

            string resultStringXml = "";

            foreach (ParameterInfo parameter in parameters)
            {
                resultStringXml = resultStringXml + "<" + parameter.Name + ">" + parameter.DefaultValue + "</" + parameter.Name + ">";
            }

            return resultStringXml;
        }

        /// <summary>
        /// Returns "" for a null table or a table with no rows. Otherwise it writes each column of
        /// the first row as an element named after the column.
        /// </summary>
        public static string GetCurrentRecordInString(DataTable _dataTable)
        {
            if (_dataTable == null) return "";

            string resultStringXml = "";

            if (_dataTable.Rows.Count == 0) return resultStringXml;

            foreach (DataColumn dataColumn in _dataTable.Columns)
            {
                resultStringXml = resultStringXml + "<" + dataColumn.ColumnName + ">" + _dataTable.Rows[0][dataColumn.ColumnName] + "</" + dataColumn.ColumnName + ">";
            }

            return resultStringXml.Remove(resultStringXml.Length - 1);
        }


        /// <summary>
        /// Sets Count value to a filled Table 
        /// </summary>
        public static DataTable SetCountToTable(int tbCount)
        {
            // The Count column is added without a type, so it is a string column and the integer
            // is stored as its text, for example "5".
            DataTable tbCountTable = new DataTable();
            tbCountTable.TableName = "TBCount";
            tbCountTable.Columns.Add("Count");

            DataRow row = tbCountTable.NewRow();
            row["Count"] = tbCount;
            tbCountTable.Rows.Add(row);

            return tbCountTable;
        }

        #endregion

        /// <summary>
        /// Converts DateTime Until Miliseconds to simple date 
        /// </summary>
        public static DateTime ToDate(DateTime date)
        {
            // Drops the time part by formatting the date with the current culture's short date
            // pattern and parsing it back, so the result is midnight of the same day with
            // DateTimeKind.Unspecified.
            return DateTime.Parse(date.ToShortDateString());
        }

        public static DateTime ToDate(DateTime? date)
        {
            // Reads date.Value, so a null argument throws InvalidOperationException instead of
            // returning a value.
            return DateTime.Parse(date.Value.ToShortDateString());
        }

        /// <summary>
        /// Converts integer to time format
        /// </summary>
        public static string FormatTime(int pTime)
        {
            // The branch depends on the number of digits. 45 gives "04:50", because the first
            // digit is left-padded and the second right-padded; 930 gives "09:30"; 1230 gives
            // "12:30" through the "00:00" custom format, where the colon is a literal; 5 gives
            // "00:05".
            string strFirst = string.Empty;
            string strSecond = string.Empty;
            if (pTime.ToString().Length == 2)
            {
                strFirst = pTime.ToString().Substring(0, 1).PadLeft(2, '0');
                strSecond = pTime.ToString().Substring(1, 1).PadRight(2, '0');
                return strFirst + ":" + strSecond;
            }
            else if (pTime.ToString().Length == 3)
            {
                strFirst = pTime.ToString().Substring(0, 1).PadLeft(2, '0');
                strSecond = pTime.ToString().Substring(1, 2);
                return strFirst + ":" + strSecond;
            }
            else
            {
                return pTime.ToString("00:00");
            }
        }

        public static void SetMessage(Label lblMessage, string message, MessageType type)
        {
            // Only MessageType.Error is treated specially; every other type takes the else branch.
            if (type == MessageType.Error)
            {
                // An empty or null error message returns without touching the label, so any
                // previous text stays visible.
                if (!String.IsNullOrEmpty(message))
                {
                    // Any error text mentioning System.Web.Services or Invalid User is replaced by
                    // one fixed message before display.
                    if (message.Contains("System.Web.Services") || message.Contains("Invalid User"))
                        message = "Invalid User, Contact to System Administrator";

                    lblMessage.Text = message;
                    lblMessage.ForeColor = Color.Red;
                }
                else
                    return;
            }
            else
            {
                // Non-error messages always overwrite the label, even when empty, and use navy
                // text.
                lblMessage.Text = message;
                lblMessage.ForeColor = Color.Navy;
            }
        }


        public static string GetExceptionMessage(string message)
        {
            // Checks the substrings in this order, and the first one found wins; a message
            // containing both "FK_" and "UNIQUE_CODE" returns the duplicate-codes text. When
            // nothing matches the result is null, which callers must handle, and a null message
            // throws.
            if (message.Contains("UNIQUE_CODE"))
                return "Duplicate Codes are not allowed";
            else if (message.Contains("UNIQUE_TITLE"))
                return "Duplicate Titles are not allowed";
            else if (message.Contains("PK_MEMBERS"))
                return "Employee already exists";
            else if (message.Contains("FK_"))
                return "Record can not be due to referential integrity";
            else if (message.Contains("UNIQUE_TABLENAME"))
                return "Duplicate Table is not allowed";
            else if (message.Contains("UNIQUE_PREFIX"))
                return "Duplicate Prefix is not allowed";
            else if (message.Contains("Cannot insert duplicate key in object"))
                return "Record of this primary key is already exists";

            else if (message.Contains("Could not find file"))
                return "File not found on disk";

            else
                return null;
        }

        /// <summary>
        /// Returns 1 when the database text says the table cannot be dropped, otherwise 0.
        /// </summary>
        public static int GetExceptionMessageForDropTable(string message)
        {
            if (message.Contains("Cannot drop the table"))
                return 1;
            return 0;
        }

        /// <summary>
        /// Returns 0 when the text reports a missing table, either as the SQL Server "Invalid
        /// object name" message or as the Oracle ORA-00942 message, and 1 for anything else,
        /// including unrelated errors.
        /// </summary>
        public static int GetExceptionMessageFoExitsTable(string message)
        {
            if (message.Contains("Invalid object name"))
                return 0;
            else if (message.Contains("ORA-00942: table or view does not exist"))
                return 0;
            return 1;
        }

        /// <summary>
        /// Reports through an exception rather than the return value: any '&lt;' or '&gt;' throws,
        /// and otherwise the result is always null.
        /// </summary>
        public static string CheckInvalidCharacters(string str1)
        {
            if (str1.Contains("<") || str1.Contains(">"))
                throw new Exception("Invalid Characters are not allowed.");
            return null;
        }

        public static string CheckSpecialCharacters(string str)
        {
            // Allows only ASCII letters, digits and spaces; the * quantifier lets an empty string
            // pass, and a null string throws ArgumentNullException from IsMatch.
            Regex regx = new Regex("^[a-zA-Z0-9 ]*$");
            if (!regx.IsMatch(str))
            {
                throw new Exception("Special Characters are not allowed.");
            }
            return null;
        }


        #region New Functions



        /// <summary>
        /// Returns the constant 1 on every call; it reads neither CompanyId nor the session.
        /// </summary>
        public static int GetCurrentCompanyID()
        {
            return 1;

        } // end method GetCurrentCompanyID

        /// <summary>
        /// Throws when the trimmed code is a run of one to ten zeros, so " 000 " and ten zeros are
        /// rejected, while eleven zeros or "00A" pass. A null code throws NullReferenceException
        /// from Trim.
        /// </summary>
        public static void CheckCode(string _code)
        {
            string strZeroString = "";
            for (int i = 1; i <= 10; i++)
            {
                strZeroString += "0";
                // strZeroString grows by one zero on each pass, so together the passes compare the
                // code against every length from 1 to 10.
                if (_code.Trim() == strZeroString)
                {
                    throw new Exception("Mnemonic cannot be zero");
                }
            }


        }


        #endregion



        #region Miscellaneous Functions

        /// <summary>
        /// Queries WMI for the Win32_NetworkAdapterConfiguration instances and keeps the MacAddress
        /// of the first IP-enabled adapter in enumeration order, with colons removed. It returns an
        /// empty string when no adapter is IP-enabled.
        /// </summary>
        public static string GetMACAddress()
        {

            ManagementClass managementClass = new ManagementClass("Win32_NetworkAdapterConfiguration");

            ManagementObjectCollection instances = managementClass.GetInstances();

            string result = String.Empty;

            //retrieving first found id
            foreach (ManagementObject managementObject in instances)
            {
                // Once result is set, later adapters are still enumerated, only so that each one
                // is disposed.
                if (result == String.Empty)
                    if ((bool)managementObject["IPEnabled"])
                        result = managementObject["MacAddress"].ToString();

                managementObject.Dispose();
            }

            result = result.Replace(":", "");

            return result;

        }

        /// <summary>
        /// Returns the same fixed name for every caller and never looks at the request.
        /// </summary>
        public static string GetClientName()
        {

            return "HRMS-PC";
        }

        #endregion

        #region Constant Declaration

        /// <summary>
        /// These fields are static, so a value set for one user's request is read by every other
        /// request in the application domain until it is overwritten.
        /// </summary>
        private static string companyId;
        public static string CompanyId
        {
            get { return companyId; }
            set { companyId = value; }
        }

        private static string planId;
        public static string PlanId
        {
            get { return planId; }
            set { planId = value; }
        }

        private static string assessmentId;
        public static string AssessmentId
        {
            get { return assessmentId; }
            set { assessmentId = value; }
        }

        private static string assessmentStageId;
        public static string AssessmentStageId
        {
            get { return assessmentStageId; }
            set { assessmentStageId = value; }
        }

        private static string pSctId;
        public static string PlnSctId
        {
            get { return pSctId; }
            set { pSctId = value; }
        }

        private static string departmentId;
        public static string DepartmentId
        {
            get { return departmentId; }
            set { departmentId = value; }
        }

        private static string jobProfileId;
        public static string JobProfileId
        {
            get { return jobProfileId; }
            set { jobProfileId = value; }
        }

        private static string candidateId;
        public static string CandidateId
        {
            get { return candidateId; }
            set { candidateId = value; }
        }

        /// <summary>
        /// DateTime fields read as DateTime.MinValue until they are first set.
        /// </summary>
        private static DateTime dateStart;
        public static DateTime DateStart
        {
            get { return dateStart; }
            set { dateStart = value; }
        }

        private static DateTime dateEnd;
        public static DateTime DateEnd
        {
            get { return dateEnd; }
            set { dateEnd = value; }
        }

        /// <summary>
        /// Reads 0 until set, as do the int-backed properties such as SectionId and Index below.
        /// </summary>
        private static double rating;
        public static double Rating
        {
            get { return rating; }
            set { rating = value; }
        }

        private static string objtDtId;
        public static string ObjtDtId
        {
            get { return objtDtId; }
            set { objtDtId = value; }
        }

        private static string plStgId;
        public static string PlnStgId
        {
            get { return plStgId; }
            set { plStgId = value; }
        }

        private static string periodId;
        public static string PeriodId
        {
            get { return periodId; }
            set { periodId = value; }
        }

        private static int secId;
        public static int SectionId
        {
            get { return secId; }
            set { secId = value; }
        }

        private static string gWideTitle;
        public static string Title
        {
            get { return gWideTitle; }
            set { gWideTitle = value; }
        }

        /// <summary>
        /// Unlike its neighbours, Count is stored in the session; Convert.ToInt32 turns a missing
        /// key (null) into 0.
        /// </summary>
        public static int Count
        {
            get { return Convert.ToInt32(HttpContext.Current.Session["gWideCount"]); }
            set { HttpContext.Current.Session["gWideCount"] = value; }
        }

        private static int gWideIndex;
        public static int Index
        {
            get { return gWideIndex; }
            set { gWideIndex = value; }
        }

        private static string gWideScore;
        public static string Score
        {
            get { return gWideScore; }

            set { gWideScore = value; }
        }

        private static int gwStageId;
        public static int PlanStageId
        {
            get { return gwStageId; }
            set { gwStageId = value; }
        }

        private static int gwObjReviewType;
        public static int ObjectiveType
        {
            get { return gwObjReviewType; }
            set { gwObjReviewType = value; }
        }

        private static string gwActionId;
        public static string ActionId
        {
            get { return gwActionId; }
            set { gwActionId = value; }
        }

        private static string gwYear;
        public static string Year
        {
            get { return gwYear; }
            set { gwYear = value; }
        }

        private static string gwGridActionMessage;
        public static string GridActionMessage
        {
            get { return gwGridActionMessage; }
            set { gwGridActionMessage = value; }
        }

        private static int gwGridMessageFlag;
        public static int GridMessageFlag
        {
            get { return gwGridMessageFlag; }
            set { gwGridMessageFlag = value; }
        }

        private static int gwGridSaveFlag;

        public static int GridSaveFlag
        {
            get { return gwGridSaveFlag; }
            set { gwGridSaveFlag = value; }
        }

        private static int gwGridDeleteFlag;
        public static int GridDeleteFlag
        {
            get { return gwGridDeleteFlag; }
            set { gwGridDeleteFlag = value; }
        }

        private static int gwGridErrorFlag;
        public static int GridErrorFlag
        {
            get { return gwGridErrorFlag; }
            set { gwGridErrorFlag = value; }
        }

        private static string ratingId;
        public static string RatingId
        {
            get { return ratingId; }
            set { ratingId = value; }
        }
        private static string _CityId;
        public static string CityId
        {
            get { return _CityId; }
            set { _CityId = value; }
        }

        private static string _DesignationId;
        public static string DesignationId
        {
            get { return _DesignationId; }
            set { _DesignationId = value; }
        }
        private static string _GradeId;
        public static string GradeId
        {
            get { return _GradeId; }
            set { _GradeId = value; }
        }
        private static string _ShiftId;
        public static string ShiftId
        {
            get { return _ShiftId; }
            set { _ShiftId = value; }
        }



        private static string _TrainingStatus;
        public static string TrainingStatus
        {
            get { return _TrainingStatus; }
            set { _TrainingStatus = value; }
        }

        private static string _TrainingType;
        public static string TrainingType
        {
            get { return _TrainingType; }
            set { _TrainingType = value; }
        }
        private static string _DivisionId;
        public static string DivisionId
        {
            get { return _DivisionId; }
            set { _DivisionId = value; }
        }
        private static string _ActiveCheck;
        public static string ActiveCheck
        {
            get { return _ActiveCheck; }
            set { _ActiveCheck = value; }
        }
        /// <summary>
        /// Like ds, these DataSets are single static instances shared by all users rather than per
        /// session.
        /// </summary>
        private static DataSet _dsEmpGrade;
        public static DataSet dsEmpGrade
        {
            get { return _dsEmpGrade; }
            set { _dsEmpGrade = value; }
        }
        private static DataSet _dsEmpJD;
        public static DataSet dsEmpJD
        {
            get { return _dsEmpJD; }
            set { _dsEmpJD = value; }
        }
        private static string _LeaveTemplates;
        public static string LeaveTemplates
        {
            get { return _LeaveTemplates; }
            set { _LeaveTemplates = value; }
        }
        private static string _EmployeeFrom;
        public static string EmployeeFrom
        {
            get { return _EmployeeFrom; }
            set { _EmployeeFrom = value; }
        }
        private static string _EmployeeTo;
        public static string EmployeeTo
        {
            get { return _EmployeeTo; }
            set { _EmployeeTo = value; }
        }
        private static string _UC;
        public static string UC
        {
            get { return _UC; }
            set { _UC = value; }
        }
        private static string _Town;
        public static string Town
        {
            get { return _Town; }
            set { _Town = value; }

        }
        private static string _ContractType;
        public static string ContractType
        {
            get { return _ContractType; }
            set { _ContractType = value; }

        }
        private static string _Designation;
        public static string Designation
        {
            get { return _Designation; }
            set { _Designation = value; }

        }
        private static string _Department;
        public static string Department
        {
            get { return _Department; }
            set { _Department = value; }

        }
        private static string _Approver;
        public static string Approver
        {
            get { return _Approver; }
            set { _Approver = value; }

        }
        /// <summary>
        /// Leave date ranges read as DateTime.MinValue until they are first assigned.
        /// </summary>
        private static DateTime _LeaveApplicateDateFrom;
        public static DateTime LeaveApplicateDateFrom
        {
            get { return _LeaveApplicateDateFrom; }
            set { _LeaveApplicateDateFrom = value; }

        }
        private static DateTime _LeaveApplicateDateto;
        public static DateTime LeaveApplicateDateto
        {
            get { return _LeaveApplicateDateto; }
            set { _LeaveApplicateDateto = value; }

        }
        private static DateTime _LeaveDateFrom;
        public static DateTime LeaveDateFrom
        {
            get { return _LeaveDateFrom; }
            set { _LeaveDateFrom = value; }

        }
        private static DateTime _LeaveDateto;
        public static DateTime LeaveDateto
        {
            get { return _LeaveDateto; }
            set { _LeaveDateto = value; }

        }
        private static string _LeaveReason;

        public static string LeaveReason
        {
            get { return _LeaveReason; }
            set { _LeaveReason = value; }
        }

        private static string _ActiveEmployees;

        public static string ActiveEmployees
        {
            get { return _ActiveEmployees; }
            set { _ActiveEmployees = value; }
        }
        /// <summary>
        /// Stored statically like the fields above, so one value is shared by every request in the
        /// application domain.
        /// </summary>
        private static string _LastStage;

        public static string LastStage
        {
            get { return _LastStage; }
            set { _LastStage = value; }
        }







        #endregion
    }
}
