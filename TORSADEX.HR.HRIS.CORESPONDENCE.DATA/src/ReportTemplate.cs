/*
 * Stores and reads report templates in the RPT_TEMPLATE table through Enterprise Library's
 * Database. Each method creates its own Database from DatabaseFactory and trades data through an
 * IEnvelope master: a ReportTemplateSchema for writes, a string ID or module nature for lookups,
 * and a DataSet or DataTable for results. Create, Update and EditDocument build the statement
 * text, then pass it to TemplateCommand, which binds only the parameter names that appear in that
 * text. When the DatabaseNameHRMS setting is "ORACLE", the document is cut into pieces, bound as
 * :Doc00 to :Doc29 and joined again in SQL. CreateQuery builds a free-form SELECT from table,
 * column, join and filter text given by the caller.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Configuration;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;

namespace TORSADEX.HR.HRIS.CORESPONDENCE.DATA
{
    /// <summary>
    /// Has no fields, so calls share no state and can be made in any order; every method opens its
    /// database through DatabaseFactory.CreateDatabase with the default configuration.
    /// </summary>
    class ReportTemplate : IDBReportTemplate
    {
        #region ICRUDOperations Members

        /// <summary>
        /// This store does not offer activation or deactivation; each call throws
        /// NotSupportedException before it touches the database.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Inserts one RPT_TEMPLATE row from the ReportTemplateSchema in the envelope and returns
        /// the row count from ExecuteNonQuery. ID, report group, entity, active flag, number
        /// length, module and letter flags go into the text as quoted literals. Code, title, file
        /// address, remarks, entered-by, prefix, generation and the document go in as bound
        /// parameters. EnteredWhen is written into the text by GlobalVariableClass.SetDateFormat.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            try
            {
                Database dbHRMS = DatabaseFactory.CreateDatabase();
                // The cast throws if the master is not a ReportTemplateSchema; the catch below
                // then repeats the cast, fails again, and passes that failure up as a plain
                // Exception.
                ReportTemplateSchema oSchema = (ReportTemplateSchema)_envelope.GetMaster();

                #region SQL

                string sqlCommand = string.Empty;
                // This stays null on the non-Oracle path, which tells TemplateCommand to add no
                // Doc parameters.
                string[] substrings = null;
                 
                //until Oracle Data Provider for .NET(ODP.NET) fix a data clipping bug for exceeding > 4000 bytes
                //we gotta use the Micorosoft provider for the clob by dividing into multiple substrings, i.e.
                //insert clob fields with more than 4000 bytes  
                bool isOracle = System.Configuration.ConfigurationManager.AppSettings["DatabaseNameHRMS"].ToString() == "ORACLE";
                // The setting must equal "ORACLE" exactly, since the compare is case-sensitive. If
                // the DatabaseNameHRMS key is missing, ToString throws on null, and control moves
                // to the one-parameter insert in the catch block.
                if (isOracle)
                {
                    #region FOR ORACLE : divide the clob

                    // Every pair of single quotes is removed from the document before it is split,
                    // so on Oracle the stored text loses each "''" the caller sent.
                    oSchema.Document = oSchema.Document.Replace("''", "");
                 
                    // The document length divided by 22, rounded up. For a 1000-character document
                    // this gives 1000 / 22 = 45.45, so 46.
                    decimal decNoOfSubstrings = Math.Ceiling((decimal)oSchema.Document.Length / 22);
                    // Holds 50 slots, but TemplateCommand reads only the first 30. Slots the loop
                    // leaves unset stay null and are later bound as empty strings.
                    substrings = new string[50];
                    int[] Length = new int[30]; int j = 0;
                    // k is the length of each piece: the count above plus a twentieth of it, using
                    // integer division. For 1000 characters, k = 46 + 2 = 48, which gives 20
                    // pieces of 48 and a last piece of 40, 21 in all. Any text of 22 characters or
                    // fewer gets k = 1, one piece per character. The piece count can never exceed
                    // 22, because k is at least ceil(length/22).
                    int k = Convert.ToInt32(decNoOfSubstrings) + (Convert.ToInt32(decNoOfSubstrings)/20); int i = 0;
                    // Walks i forward by k on each pass. The last piece is cut down to whatever
                    // remains, and the loop ends when i lands exactly on the length. An empty
                    // document gives k = 0, one empty piece, and an immediate break.
                    while (i <= oSchema.Document.Length)
                    {
                        if (oSchema.Document.Length - i < k) k = oSchema.Document.Length - i;
                        // The check just above keeps i + k within the string, so Substring never
                        // runs past the end.
                        substrings[j] = oSchema.Document.Substring(i, k);
                        Length[j] = k;
                        j++;
                        i += k;
                        if (i == oSchema.Document.Length) break;
                        // After i += k, i is always positive, so these two lines cancel out. Each
                        // piece starts right where the previous one ended, with no overlap or gap.
                        if (i > 0) i = i - 1;
                        i = i + 1;
                    }
                 

                    // Column list and order must match the VALUES list built below item for item;
                    // both branches and the fallback insert repeat the same list.
                    sqlCommand = "INSERT INTO RPT_TEMPLATE (";
                    sqlCommand = sqlCommand + " Tmplt_Id,Tmplt_Code,Tmplt_Title,CPY_ID,DPT_ID,SEC_ID,LOC_ID,RptGrp_Id,Tmplt_FileAddress,Entity_Id,Tmplt_Active,";
                    sqlCommand = sqlCommand + "Tmplt_Remarks,Tmplt_EnteredBy,Tmplt_EnteredWhen,Tmplt_Document,Tmplt_DocGeneration,Tmplt_DocPrefix,Tmplt_DocNoLength,";
                    sqlCommand = sqlCommand + "Tmplt_AllowPadding,Module_Id,Tmplt_IsManualEntry,Tmplt_ContainsGrid,Tmplt_WarningLetter,Tmplt_AppriciationLetter,";
                    sqlCommand = sqlCommand + "Tmplt_ExplanationLetter,Tmplt_GeneralCorrespondence)";
                    sqlCommand = sqlCommand + " VALUES ( ";
                    // The ID is written into the text inside quotes and is not bound as a
                    // parameter.
                    sqlCommand = sqlCommand + "'" + oSchema.ID + "',";
                    sqlCommand = sqlCommand + dbHRMS.BuildParameterName("Tmplt_Code") + ",";
                    sqlCommand = sqlCommand + dbHRMS.BuildParameterName("Tmplt_Title") + ",";
                    // A null or empty company ID writes the literal NULL instead of a parameter
                    // name. Because TemplateCommand binds only names found in the text, no CPY_ID
                    // parameter is then added. Department, section and location follow the same
                    // rule on the next lines.
                    sqlCommand = sqlCommand + (oSchema.CompanyID == null || oSchema.CompanyID == "" ? "NULL ," : dbHRMS.BuildParameterName("CPY_ID") + ",");
                    sqlCommand = sqlCommand + (oSchema.DepartmentID == null || oSchema.DepartmentID == "" ? "NULL ," : dbHRMS.BuildParameterName("DPT_ID") + ",");
                    sqlCommand = sqlCommand + (oSchema.SectionID == null || oSchema.SectionID == "" ? "NULL ," : dbHRMS.BuildParameterName("SEC_ID") + ",");
                    sqlCommand = sqlCommand + (oSchema.LocationID == null || oSchema.LocationID == "" ? "NULL ," : dbHRMS.BuildParameterName("LOC_ID") + ",");
                    sqlCommand = sqlCommand + "'" + oSchema.ReportGroupID + "',";
                    sqlCommand = sqlCommand + dbHRMS.BuildParameterName("Tmplt_FileAddress") + ",";
                    sqlCommand = sqlCommand + "'" + oSchema.EntityID + "',";
                    sqlCommand = sqlCommand + "'" + oSchema.Active + "',";
                    sqlCommand = sqlCommand + dbHRMS.BuildParameterName("Tmplt_Remarks") + ",";
                    sqlCommand = sqlCommand + dbHRMS.BuildParameterName("Tmplt_EnteredBy") + ",";
                    // The date is built into the statement as text by SetDateFormat, which
                    // receives the Database so it can produce the form that database accepts.
                    sqlCommand = sqlCommand + GlobalVariableClass.SetDateFormat(oSchema.EnteredWhen, dbHRMS) + ",";
                    // The document is rebuilt as TO_CLOB of the first piece joined with || to the
                    // other 29. The unused pieces are bound as empty strings, which Oracle treats
                    // as NULL and which || skips, so the column gets exactly the joined pieces.
                    // The colon prefix is written out here instead of coming from
                    // BuildParameterName.
                    sqlCommand = sqlCommand + "TO_CLOB(:Doc00) || (:Doc01) || (:Doc02) || (:Doc03) || (:Doc04) || (:Doc05) || (:Doc06) || (:Doc07) || (:Doc08) ||  (:Doc09) || (:Doc10) || (:Doc11) || (:Doc12) || (:Doc13) || (:Doc14) || (:Doc15) || (:Doc16) || (:Doc17) || (:Doc18) ||  (:Doc19) || (:Doc20) || (:Doc21) || (:Doc22) || (:Doc23) || (:Doc24) || (:Doc25) || (:Doc26) || (:Doc27) || (:Doc28) || (:Doc29) , ";

                    sqlCommand = sqlCommand + dbHRMS.BuildParameterName("Tmplt_DocGeneration") + ",";
                    sqlCommand = sqlCommand + dbHRMS.BuildParameterName("Tmplt_DocPrefix") + ",";
                    // From here to the end, the values are quoted literals taken straight from the
                    // schema properties.
                    sqlCommand = sqlCommand + "'" + oSchema.DocumentNumberLength + "',";
                    sqlCommand = sqlCommand + "'" + oSchema.AllowPadding + "',";
                    sqlCommand = sqlCommand + "'" + oSchema.ModuleID + "',";
                    sqlCommand = sqlCommand + "'" + oSchema.IsManualEntry + "',";
                    sqlCommand = sqlCommand + "'" + oSchema.ContainsGrid + "',";
                    sqlCommand = sqlCommand + "'" + oSchema.WarningLetter + "',";
                    sqlCommand = sqlCommand + "'" + oSchema.AppriciationLetter + "',";
                    sqlCommand = sqlCommand + "'" + oSchema.ExplanationLetter + "',";
                    sqlCommand = sqlCommand + "'" + oSchema.GeneralCorrespondence + "'";
                    sqlCommand = sqlCommand + ")";

                    #endregion

                }
                else
                {
                    // Same columns and order as the Oracle branch, but the document is bound whole
                    // as the single Tmplt_Document parameter.
                    sqlCommand = "INSERT INTO RPT_TEMPLATE (";
                    sqlCommand = sqlCommand + " Tmplt_Id,Tmplt_Code,Tmplt_Title,CPY_ID,DPT_ID,SEC_ID,LOC_ID,RptGrp_Id,Tmplt_FileAddress,Entity_Id,Tmplt_Active,";
                    sqlCommand = sqlCommand + "Tmplt_Remarks,Tmplt_EnteredBy,Tmplt_EnteredWhen,Tmplt_Document,Tmplt_DocGeneration,Tmplt_DocPrefix,Tmplt_DocNoLength,";
                    sqlCommand = sqlCommand + "Tmplt_AllowPadding,Module_Id,Tmplt_IsManualEntry,Tmplt_ContainsGrid,Tmplt_WarningLetter,Tmplt_AppriciationLetter,";
                    sqlCommand = sqlCommand + "Tmplt_ExplanationLetter,Tmplt_GeneralCorrespondence)";
                    sqlCommand = sqlCommand + " VALUES ( ";
                    sqlCommand = sqlCommand + "'" + oSchema.ID + "',";
                    sqlCommand = sqlCommand + dbHRMS.BuildParameterName("Tmplt_Code") + ",";
                    sqlCommand = sqlCommand + dbHRMS.BuildParameterName("Tmplt_Title") + ",";
                    sqlCommand = sqlCommand + (oSchema.CompanyID == null || oSchema.CompanyID == "" ? "NULL ," : dbHRMS.BuildParameterName("CPY_ID") + ",");
                    sqlCommand = sqlCommand + (oSchema.DepartmentID == null || oSchema.DepartmentID == "" ? "NULL ," : dbHRMS.BuildParameterName("DPT_ID") + ",");
                    sqlCommand = sqlCommand + (oSchema.SectionID == null || oSchema.SectionID == "" ? "NULL ," : dbHRMS.BuildParameterName("SEC_ID") + ",");
                    sqlCommand = sqlCommand + (oSchema.LocationID == null || oSchema.LocationID == "" ? "NULL ," : dbHRMS.BuildParameterName("LOC_ID") + ",");
                    sqlCommand = sqlCommand + "'" + oSchema.ReportGroupID + "',";
                    sqlCommand = sqlCommand + dbHRMS.BuildParameterName("Tmplt_FileAddress") + ",";
                    sqlCommand = sqlCommand + "'" + oSchema.EntityID + "',";
                    sqlCommand = sqlCommand + "'" + oSchema.Active + "',";
                    sqlCommand = sqlCommand + dbHRMS.BuildParameterName("Tmplt_Remarks") + ",";
                    sqlCommand = sqlCommand + dbHRMS.BuildParameterName("Tmplt_EnteredBy") + ",";
                    sqlCommand = sqlCommand + GlobalVariableClass.SetDateFormat(oSchema.EnteredWhen, dbHRMS) + ",";
                    sqlCommand = sqlCommand + dbHRMS.BuildParameterName("Tmplt_Document") + ",";
                    sqlCommand = sqlCommand + dbHRMS.BuildParameterName("Tmplt_DocGeneration") + ",";
                    sqlCommand = sqlCommand + dbHRMS.BuildParameterName("Tmplt_DocPrefix") + ",";
                    sqlCommand = sqlCommand + "'" + oSchema.DocumentNumberLength + "',";
                    sqlCommand = sqlCommand + "'" + oSchema.AllowPadding + "',";
                    sqlCommand = sqlCommand + "'" + oSchema.ModuleID + "',";
                    sqlCommand = sqlCommand + "'" + oSchema.IsManualEntry + "',";
                    sqlCommand = sqlCommand + "'" + oSchema.ContainsGrid + "',";
                    sqlCommand = sqlCommand + "'" + oSchema.WarningLetter + "',";
                    sqlCommand = sqlCommand + "'" + oSchema.AppriciationLetter + "',";
                    sqlCommand = sqlCommand + "'" + oSchema.ExplanationLetter + "',";
                    sqlCommand = sqlCommand + "'" + oSchema.GeneralCorrespondence + "'";
                    sqlCommand = sqlCommand + ")";
                }


                #endregion

                // TemplateCommand turns the text into a command with its parameters bound;
                // ExecuteNonQuery runs it and returns the affected-row count.
                return dbHRMS.ExecuteNonQuery(TemplateCommand(dbHRMS, sqlCommand, oSchema, substrings));
            }
            catch
            {

                // This catch has no filter, so any failure in the first attempt gets one retry: a
                // bad cast, a missing setting, a splitting error or a database error. The retry
                // always uses the single-parameter document form, whatever the database.
                try
                {
                    Database dbHRMS = DatabaseFactory.CreateDatabase();
                    // The master is read again because the first attempt's locals are out of scope
                    // here.
                    ReportTemplateSchema oSchema = (ReportTemplateSchema)_envelope.GetMaster();
                    string sqlCommand = "INSERT INTO RPT_TEMPLATE (";
                    sqlCommand = sqlCommand + " Tmplt_Id,Tmplt_Code,Tmplt_Title,CPY_ID,DPT_ID,SEC_ID,LOC_ID,RptGrp_Id,Tmplt_FileAddress,Entity_Id,Tmplt_Active,";
                    sqlCommand = sqlCommand + "Tmplt_Remarks,Tmplt_EnteredBy,Tmplt_EnteredWhen,Tmplt_Document,Tmplt_DocGeneration,Tmplt_DocPrefix,Tmplt_DocNoLength,";
                    sqlCommand = sqlCommand + "Tmplt_AllowPadding,Module_Id,Tmplt_IsManualEntry,Tmplt_ContainsGrid,Tmplt_WarningLetter,Tmplt_AppriciationLetter,";
                    sqlCommand = sqlCommand + "Tmplt_ExplanationLetter,Tmplt_GeneralCorrespondence)";
                    sqlCommand = sqlCommand + " VALUES ( ";
                    sqlCommand = sqlCommand + "'" + oSchema.ID + "',";
                    sqlCommand = sqlCommand + dbHRMS.BuildParameterName("Tmplt_Code") + ",";
                    sqlCommand = sqlCommand + dbHRMS.BuildParameterName("Tmplt_Title") + ",";
                    sqlCommand = sqlCommand + (oSchema.CompanyID == null || oSchema.CompanyID == "" ? "NULL ," : dbHRMS.BuildParameterName("CPY_ID") + ",");
                    sqlCommand = sqlCommand + (oSchema.DepartmentID == null || oSchema.DepartmentID == "" ? "NULL ," : dbHRMS.BuildParameterName("DPT_ID") + ",");
                    sqlCommand = sqlCommand + (oSchema.SectionID == null || oSchema.SectionID == "" ? "NULL ," : dbHRMS.BuildParameterName("SEC_ID") + ",");
                    sqlCommand = sqlCommand + (oSchema.LocationID == null || oSchema.LocationID == "" ? "NULL ," : dbHRMS.BuildParameterName("LOC_ID") + ",");
                    sqlCommand = sqlCommand + "'" + oSchema.ReportGroupID + "',";
                    sqlCommand = sqlCommand + dbHRMS.BuildParameterName("Tmplt_FileAddress") + ",";
                    sqlCommand = sqlCommand + "'" + oSchema.EntityID + "',";
                    sqlCommand = sqlCommand + "'" + oSchema.Active + "',";
                    sqlCommand = sqlCommand + dbHRMS.BuildParameterName("Tmplt_Remarks") + ",";
                    sqlCommand = sqlCommand + dbHRMS.BuildParameterName("Tmplt_EnteredBy") + ",";
                    sqlCommand = sqlCommand + GlobalVariableClass.SetDateFormat(oSchema.EnteredWhen, dbHRMS) + ",";
                    sqlCommand = sqlCommand + dbHRMS.BuildParameterName("Tmplt_Document") + ",";
                    sqlCommand = sqlCommand + dbHRMS.BuildParameterName("Tmplt_DocGeneration") + ",";
                    sqlCommand = sqlCommand + dbHRMS.BuildParameterName("Tmplt_DocPrefix") + ",";
                    sqlCommand = sqlCommand + "'" + oSchema.DocumentNumberLength + "',";
                    sqlCommand = sqlCommand + "'" + oSchema.AllowPadding + "',";
                    sqlCommand = sqlCommand + "'" + oSchema.ModuleID + "',";
                    sqlCommand = sqlCommand + "'" + oSchema.IsManualEntry + "',";
                    sqlCommand = sqlCommand + "'" + oSchema.ContainsGrid + "',";
                    sqlCommand = sqlCommand + "'" + oSchema.WarningLetter + "',";
                    sqlCommand = sqlCommand + "'" + oSchema.AppriciationLetter + "',";
                    sqlCommand = sqlCommand + "'" + oSchema.ExplanationLetter + "',";
                    sqlCommand = sqlCommand + "'" + oSchema.GeneralCorrespondence + "'";
                    sqlCommand = sqlCommand + ")";


                    // Passing null for the pieces means only the named text parameters are bound.
                    return dbHRMS.ExecuteNonQuery(TemplateCommand(dbHRMS, sqlCommand, oSchema, null));

                }
                catch (Exception exp)
                {
                    // A second failure is rethrown as a new Exception that carries only the
                    // message, so the original exception type and stack trace are not passed on.
                    throw new Exception(exp.Message);
                }
            }
        }

        /// <summary>
        /// Overwrites the RPT_TEMPLATE row whose Tmplt_Id equals the schema ID and returns the
        /// affected-row count, which is 0 when no row matches. CPY_ID, DPT_ID, SEC_ID and LOC_ID
        /// are not in the SET list, so those columns keep their stored values.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            try
            {
                Database dbHRMS = DatabaseFactory.CreateDatabase();
                ReportTemplateSchema oSchema = (ReportTemplateSchema)_envelope.GetMaster();

                  //START OF UPDATE
                
                #region SQL
                    string sqlCommand = "UPDATE RPT_TEMPLATE SET ";
                    sqlCommand = sqlCommand + "Tmplt_Code = " + dbHRMS.BuildParameterName("Tmplt_Code") + ",";
                    sqlCommand = sqlCommand + "Tmplt_Title = " + dbHRMS.BuildParameterName("Tmplt_Title") + ",";
                    // Report group, entity and active flag are quoted literals; code and title
                    // above are bound parameters.
                    sqlCommand = sqlCommand + "RptGrp_Id = '" + oSchema.ReportGroupID + "',";
                    sqlCommand = sqlCommand + "Tmplt_FileAddress = " + dbHRMS.BuildParameterName("Tmplt_FileAddress") + ",";
                    sqlCommand = sqlCommand + "Entity_Id = '" + oSchema.EntityID + "',";
                    sqlCommand = sqlCommand + "Tmplt_Active = '" + oSchema.Active + "',";
                    sqlCommand = sqlCommand + "Tmplt_Remarks = " + dbHRMS.BuildParameterName("Tmplt_Remarks") + ",";
                    sqlCommand = sqlCommand + "Tmplt_EnteredBy =  " + dbHRMS.BuildParameterName("Tmplt_EnteredBy") + ",";
                    sqlCommand = sqlCommand + "Tmplt_EnteredWhen = " + GlobalVariableClass.SetDateFormat(oSchema.EnteredWhen, dbHRMS) + ",";

                    string[] substrings = null;
                    // As in Create, a missing setting makes ToString throw, and the catch retries
                    // with the single-parameter document form.
                    bool isOracle = System.Configuration.ConfigurationManager.AppSettings["DatabaseNameHRMS"].ToString() == "ORACLE";
                    if (isOracle)
                    {
                        #region FOR ORACLE : divide the clob

                        // The same quote stripping and splitting as in Create. For example, a
                        // 30-character document gives ceil(30/22) = 2, so k = 2 and 15 pieces.
                        oSchema.Document = oSchema.Document.Replace("''", "");

                        decimal decNoOfSubstrings = Math.Ceiling((decimal)oSchema.Document.Length / 22);
                        substrings = new string[50];
                        int[] Length = new int[30]; int j = 0;
                        int k = Convert.ToInt32(decNoOfSubstrings) + (Convert.ToInt32(decNoOfSubstrings)/20); int i = 0;
                        while (i <= oSchema.Document.Length)
                        {
                            if (oSchema.Document.Length - i < k) k = oSchema.Document.Length - i;
                            substrings[j] = oSchema.Document.Substring(i, k);
                            Length[j] = k;
                            j++;
                            i += k;
                            if (i == oSchema.Document.Length) break;
                            if (i > 0) i = i - 1;
                            i = i + 1;

                        }

                        // The fragment ends with a comma so the next SET item can follow, just as
                        // the non-Oracle form below does.
                        sqlCommand = sqlCommand + "Tmplt_Document = TO_CLOB(:Doc00) || (:Doc01) || (:Doc02) || (:Doc03) || (:Doc04) || (:Doc05) || (:Doc06) || (:Doc07) || (:Doc08) ||  (:Doc09) || (:Doc10) || (:Doc11) || (:Doc12) || (:Doc13) || (:Doc14) || (:Doc15) || (:Doc16) || (:Doc17) || (:Doc18) ||  (:Doc19) || (:Doc20) || (:Doc21) || (:Doc22) || (:Doc23) || (:Doc24) || (:Doc25) || (:Doc26) || (:Doc27) || (:Doc28) || (:Doc29) , ";
                        #endregion
                    }
                    else {
                        sqlCommand = sqlCommand + "Tmplt_Document = " + dbHRMS.BuildParameterName("Tmplt_Document") + ",";
                    }

                    sqlCommand = sqlCommand + "Tmplt_DocGeneration = " + dbHRMS.BuildParameterName("Tmplt_DocGeneration") + ",";
                    sqlCommand = sqlCommand + "Tmplt_DocPrefix = " + dbHRMS.BuildParameterName("Tmplt_DocPrefix") + ",";
                    sqlCommand = sqlCommand + "Tmplt_DocNoLength = '" + oSchema.DocumentNumberLength + "',";
                    sqlCommand = sqlCommand + "Tmplt_AllowPadding = '" + oSchema.AllowPadding + "',";
                    sqlCommand = sqlCommand + "Module_Id = '" + oSchema.ModuleID + "',";
                    sqlCommand = sqlCommand + "Tmplt_IsManualEntry = '" + oSchema.IsManualEntry + "',";
                    sqlCommand = sqlCommand + "Tmplt_ContainsGrid = '" + oSchema.ContainsGrid + "',";
                    sqlCommand = sqlCommand + "Tmplt_WarningLetter = '" + oSchema.WarningLetter + "',";
                    sqlCommand = sqlCommand + "Tmplt_AppriciationLetter = '" + oSchema.AppriciationLetter + "',";
                    sqlCommand = sqlCommand + "Tmplt_ExplanationLetter = '" + oSchema.ExplanationLetter + "',";
                    sqlCommand = sqlCommand + "Tmplt_GeneralCorrespondence = '" + oSchema.GeneralCorrespondence + "'";
                    // The row is chosen by the schema ID, written into the text in quotes.
                    sqlCommand = sqlCommand + " WHERE Tmplt_Id = '" + oSchema.ID + "'";


                #endregion

                // substrings is null here unless the Oracle branch ran, so only the matching
                // document parameter set is bound.
                return dbHRMS.ExecuteNonQuery(TemplateCommand(dbHRMS, sqlCommand, oSchema, substrings));
            }
            catch
            {

                // Retry path: the whole UPDATE is rebuilt with the document as one Tmplt_Document
                // parameter on every database kind.
                try
                {
                    Database dbHRMS = DatabaseFactory.CreateDatabase();
                    ReportTemplateSchema oSchema = (ReportTemplateSchema)_envelope.GetMaster();
                    string sqlCommand = "UPDATE RPT_TEMPLATE SET ";
                    sqlCommand = sqlCommand + "Tmplt_Code = " + dbHRMS.BuildParameterName("Tmplt_Code") + ",";
                    sqlCommand = sqlCommand + "Tmplt_Title = " + dbHRMS.BuildParameterName("Tmplt_Title") + ",";
                    sqlCommand = sqlCommand + "RptGrp_Id = '" + oSchema.ReportGroupID + "',";
                    sqlCommand = sqlCommand + "Tmplt_FileAddress = " + dbHRMS.BuildParameterName("Tmplt_FileAddress") + ",";
                    sqlCommand = sqlCommand + "Entity_Id = '" + oSchema.EntityID + "',";
                    sqlCommand = sqlCommand + "Tmplt_Active = '" + oSchema.Active + "',";
                    sqlCommand = sqlCommand + "Tmplt_Remarks = " + dbHRMS.BuildParameterName("Tmplt_Remarks") + ",";
                    sqlCommand = sqlCommand + "Tmplt_EnteredBy =  " + dbHRMS.BuildParameterName("Tmplt_EnteredBy") + ",";
                    sqlCommand = sqlCommand + "Tmplt_EnteredWhen = " + GlobalVariableClass.SetDateFormat(oSchema.EnteredWhen, dbHRMS) + ",";
                    sqlCommand = sqlCommand + "Tmplt_Document = " + dbHRMS.BuildParameterName("Tmplt_Document") + ",";
                    sqlCommand = sqlCommand + "Tmplt_DocGeneration = " + dbHRMS.BuildParameterName("Tmplt_DocGeneration") + ",";
                    sqlCommand = sqlCommand + "Tmplt_DocPrefix = " + dbHRMS.BuildParameterName("Tmplt_DocPrefix") + ",";
                    sqlCommand = sqlCommand + "Tmplt_DocNoLength = '" + oSchema.DocumentNumberLength + "',";
                    sqlCommand = sqlCommand + "Tmplt_AllowPadding = '" + oSchema.AllowPadding + "',";
                    sqlCommand = sqlCommand + "Module_Id = '" + oSchema.ModuleID + "',";
                    sqlCommand = sqlCommand + "Tmplt_IsManualEntry = '" + oSchema.IsManualEntry + "',";
                    sqlCommand = sqlCommand + "Tmplt_ContainsGrid = '" + oSchema.ContainsGrid + "',";
                    sqlCommand = sqlCommand + "Tmplt_WarningLetter = '" + oSchema.WarningLetter + "',";
                    sqlCommand = sqlCommand + "Tmplt_AppriciationLetter = '" + oSchema.AppriciationLetter + "',";
                    sqlCommand = sqlCommand + "Tmplt_ExplanationLetter = '" + oSchema.ExplanationLetter + "',";
                    sqlCommand = sqlCommand + "Tmplt_GeneralCorrespondence = '" + oSchema.GeneralCorrespondence + "'";
                    sqlCommand = sqlCommand + " WHERE Tmplt_Id = '" + oSchema.ID + "'";

                    return dbHRMS.ExecuteNonQuery(TemplateCommand(dbHRMS, sqlCommand, oSchema, null));

                }
                catch (Exception exp)
                {
                    // As in Create, only the message of the second failure is kept.
                    throw new Exception(exp.Message);
                }
            }
        }
        
        /// <summary>
        /// The master must be the template ID as a string; any other type makes the cast throw. The
        /// ID is placed in quotes in the DELETE text, and the deleted-row count is returned.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            string strMasterID = (string)_envelope.GetMaster();
            Database dbHRMS = DatabaseFactory.CreateDatabase();
            return dbHRMS.ExecuteNonQuery(CommandType.Text, "DELETE FROM RPT_TEMPLATE WHERE Tmplt_Id = '" + strMasterID.ToString() + "'");
        }

        /// <summary>
        /// Reads one template by ID, with the ID bound as a string parameter. The envelope's master
        /// is the whole DataSet, whose first table is empty when no row matches.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string strMasterID = (string)_envelope.GetMaster();
            Database dbHRMS = DatabaseFactory.CreateDatabase();
            // BuildParameterName adds the prefix the configured provider expects, so the same text
            // works on each supported database.
            DbCommand cmd = dbHRMS.GetSqlStringCommand("SELECT * FROM RPT_TEMPLATE WHERE Tmplt_Id = " + dbHRMS.BuildParameterName("Tmplt_Id"));
            dbHRMS.AddInParameter(cmd, "Tmplt_Id", DbType.String, strMasterID);
            DataSet dsReportTemplate = dbHRMS.ExecuteDataSet(cmd);
            IEnvelope oEnvelope = new Envelope();
            oEnvelope.SetMaster(dsReportTemplate);
            return oEnvelope;
        }

        /// <summary>
        /// The query has no WHERE clause and returns every RPT_TEMPLATE row, ordered by
        /// Tmplt_Title.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database dbHRMS = DatabaseFactory.CreateDatabase();

            string sp = "SELECT * From RPT_TEMPLATE Order By Tmplt_Title";
                    
            DataSet dsReportTemplate = dbHRMS.ExecuteDataSet(CommandType.Text, sp);
            IEnvelope oEnvelope = new Envelope();
            oEnvelope.SetMaster(dsReportTemplate);
            return oEnvelope;
        }

        /// <summary>
        /// Returns the highest Tmplt_Id, or 0 for an empty table.
        /// </summary>
        public int GetMaxID()
        {
            Database dbHRMS = DatabaseFactory.CreateDatabase();
            int MaxID = 0;
            // MAX over no rows still returns one row, holding NULL. Its ToString is the empty
            // string, so the checks below leave MaxID at 0. A value that is not integer text makes
            // Convert.ToInt32 throw.
            DataSet dsReportTemplate = dbHRMS.ExecuteDataSet(CommandType.Text, "Select Max(Tmplt_Id) as ID from RPT_TEMPLATE");
            if (dsReportTemplate.Tables[0].Rows.Count > 0)
                if (dsReportTemplate.Tables[0].Rows[0][0].ToString() != "")
                    MaxID = Convert.ToInt32(dsReportTemplate.Tables[0].Rows[0][0].ToString());
            return MaxID;
        }

        #endregion



        #region IDBReportTemplate Members

        /// <summary>
        /// Lists the templates of one report group together with each template's module ID and
        /// title.
        /// </summary>
        public IEnvelope GetTemplateByGroupID(int _reportGroupID)
        {
            Database dbHRMS = DatabaseFactory.CreateDatabase();
            // The comma join acts as an inner join, so a template whose MODULE_ID has no
            // SYS_SETUP_MODULE row is left out. The group number is written into the text inside
            // quotes.
            string sp = "SELECT RPT_TEMPLATE.*,SYS_SETUP_MODULE.Module_Id,SYS_SETUP_MODULE.MODULE_TITLE From RPT_TEMPLATE ,SYS_SETUP_MODULE WHERE RptGrp_Id = '" + _reportGroupID + "'  AND RPT_TEMPLATE.MODULE_ID = SYS_SETUP_MODULE.MODULE_ID";

            DataSet dsReportTemplate = dbHRMS.ExecuteDataSet(CommandType.Text, sp);
            IEnvelope oEnvelope = new Envelope();
            oEnvelope.SetMaster(dsReportTemplate);
            return oEnvelope;
        }

        /// <summary>
        /// Returns one template row by ID with its module's MODULE_NATURE added. A template with no
        /// matching module row yields an empty table.
        /// </summary>
        public IEnvelope GetCompleteInfoByID(IEnvelope _envelope)
        {
            string strMasterID = (string)_envelope.GetMaster();
            Database dbHRMS = DatabaseFactory.CreateDatabase();
            string sqlCommand = "  SELECT RPT_TEMPLATE.*, SYS_SETUP_MODULE.MODULE_NATURE ";
             sqlCommand +="   FROM RPT_TEMPLATE, ";
             sqlCommand +="        SYS_SETUP_MODULE ";
             sqlCommand += "  Where ( RPT_TEMPLATE.MODULE_ID = SYS_SETUP_MODULE.MODULE_ID ) And "; 
             sqlCommand += "        ( RPT_TEMPLATE.Tmplt_Id = " + dbHRMS.BuildParameterName("Tmplt_Id") + " )";
             DbCommand cmd = dbHRMS.GetSqlStringCommand(sqlCommand);
             // The ID is bound as a string parameter, not written into the text.
             dbHRMS.AddInParameter(cmd, "Tmplt_Id", DbType.String, strMasterID);
             DataSet dsReportTemplate = dbHRMS.ExecuteDataSet(cmd);
            IEnvelope oEnvelope = new Envelope();
            oEnvelope.SetMaster(dsReportTemplate);
            return oEnvelope;
        }

         /// <summary>
         /// Changes only the document and Entity_Id of the row with the schema ID, and returns the
         /// affected-row count. Unlike Create and Update there is no retry; any failure is rethrown
         /// at once with its message only.
         /// </summary>
         public int EditDocument(IEnvelope _envelope)
        {
            try
            {
                Database dbHRMS = DatabaseFactory.CreateDatabase();
                ReportTemplateSchema oSchema = (ReportTemplateSchema)_envelope.GetMaster();

                string sqlCommand = string.Empty;
                string[] substrings = null;

                //until Oracle Data Provider for .NET(ODP.NET) fix a data clipping bug for exceeding > 4000 bytes
                //we gotta use the Micorosoft provider for the clob by dividing into multiple substrings, i.e.
                //insert clob fields with more than 4000 bytes  
                bool isOracle = System.Configuration.ConfigurationManager.AppSettings["DatabaseNameHRMS"].ToString() == "ORACLE";
                if (isOracle)
                {
                    // The same quote stripping and splitting as in Create. For example, a
                    // 100-character document gives ceil(100/22) = 5, so k = 5 and 20 pieces.
                    oSchema.Document = oSchema.Document.Replace("''", "");

                    decimal decNoOfSubstrings = Math.Ceiling((decimal)oSchema.Document.Length / 22);
                    substrings = new string[50];
                    int[] Length = new int[30]; int j = 0;
                    int k = Convert.ToInt32(decNoOfSubstrings) + (Convert.ToInt32(decNoOfSubstrings) / 20); int i = 0;
                    while (i <= oSchema.Document.Length)
                    {
                        if (oSchema.Document.Length - i < k) k = oSchema.Document.Length - i;
                        substrings[j] = oSchema.Document.Substring(i, k);
                        Length[j] = k;
                        j++;
                        i += k;
                        if (i == oSchema.Document.Length) break;
                        if (i > 0) i = i - 1;
                        i = i + 1;

                    }

                    // Oracle form: the document comes from the joined pieces, and entity and ID
                    // are quoted literals.
                    sqlCommand = "UPDATE RPT_TEMPLATE SET ";
                    sqlCommand = sqlCommand + "Tmplt_Document = TO_CLOB(:Doc00) || (:Doc01) || (:Doc02) || (:Doc03) || (:Doc04) || (:Doc05) || (:Doc06) || (:Doc07) || (:Doc08) ||  (:Doc09) || (:Doc10) || (:Doc11) || (:Doc12) || (:Doc13) || (:Doc14) || (:Doc15) || (:Doc16) || (:Doc17) || (:Doc18) ||  (:Doc19) || (:Doc20) || (:Doc21) || (:Doc22) || (:Doc23) || (:Doc24) || (:Doc25) || (:Doc26) || (:Doc27) || (:Doc28) || (:Doc29) , ";
                    sqlCommand = sqlCommand + " Entity_Id = '" + oSchema.EntityID + "'";
                    sqlCommand = sqlCommand + " WHERE Tmplt_Id = '" + oSchema.ID + "'";

                }
                else
                {
                    // Other databases: the document is bound whole as the Tmplt_Document
                    // parameter.
                    sqlCommand = "UPDATE RPT_TEMPLATE SET ";
                    sqlCommand = sqlCommand + "Tmplt_Document = " + dbHRMS.BuildParameterName("Tmplt_Document") + ",";
                    sqlCommand = sqlCommand + " Entity_Id = '" + oSchema.EntityID + "'";
                    sqlCommand = sqlCommand + " WHERE Tmplt_Id = '" + oSchema.ID + "'";
                }
                //END OF UPDATES

                return dbHRMS.ExecuteNonQuery(TemplateCommand(dbHRMS, sqlCommand, oSchema, substrings));
            }
            catch (Exception exp)
            {
                throw new Exception(exp.Message);
            }
        }

        /// <summary>
        /// Lists the templates of the schema's report group, each with two extra columns.
        /// Tmplt_LastPrinted is the latest Doc_PrintedWhen and Tmplt_LastModified the latest
        /// Doc_Date of its RPT_Document rows; both are NULL for a template with no documents.
        /// </summary>
        public IEnvelope GetCustomDetails(IEnvelope _envelope)
        { 
            // With as, a master that is not a ReportTemplateSchema becomes null, and reading
            // ReportGroupID below then throws NullReferenceException.
            ReportTemplateSchema oSchema = _envelope.GetMaster() as ReportTemplateSchema;
            Database dbHRMS = DatabaseFactory.CreateDatabase();
          // The join with RPT_GROUP keeps only templates whose group row exists. The group ID is
          // written into the text in quotes.
          string sqlCommand = "SELECT RPT_TEMPLATE.*, "
            +" (Select Max(Doc_PrintedWhen)  From RPT_Document  Where RPT_Document.Tmplt_Id = RPT_Template.Tmplt_Id) As Tmplt_LastPrinted, "
            + " (Select Max(Doc_Date)  From RPT_Document  Where RPT_Document.Tmplt_Id = RPT_Template.Tmplt_Id) As Tmplt_LastModified "
            +"FROM RPT_TEMPLATE ,RPT_GROUP " 
            +"where  RPT_TEMPLATE.RptGrp_Id = RPT_GROUP.RptGrp_Id "
            +"AND  RPT_TEMPLATE.RptGrp_Id = '" + oSchema.ReportGroupID + "'";

            DataSet dsReportTemplate = dbHRMS.ExecuteDataSet(CommandType.Text, sqlCommand);
            IEnvelope oEnvelope = new Envelope();
            oEnvelope.SetMaster(dsReportTemplate);
            return oEnvelope;
        }

        /// <summary>
        /// Builds and runs a SELECT from caller-given text. ColumnList is a comma-separated column
        /// list, TableList goes after FROM, and Joins and Args are raw conditions joined with AND.
        /// The envelope master is the resulting DataTable; null is returned without an envelope
        /// when the columns or tables are empty.
        /// </summary>
        public IEnvelope CreateQuery(string TableList,string ColumnList,string  Joins,string Args)
        {
         DataTable dtUserQuery = new DataTable();
           string sql;
           string sql1,sql2, sql3;
           string sqlWhere = "";
            Database dbHRMS = DatabaseFactory.CreateDatabase();
            IEnvelope oEnvelope = new Envelope();
            try
            {
                #region SQL STATEMENT for Formatted Dates

                // split sql commands to make it easier to work for it
                string[] sqlWords = ColumnList.Split(',');

                //convert string array into list since lists are easier to work
                List<string> SQLWords;
                // The list holds the column names in the order they were given, so the output
                // keeps that order.
                SQLWords = new List<string>(sqlWords.Length);
                SQLWords.AddRange(sqlWords);


                //System.Text.StringBuilder to arrange sql statements to put source_sql available to all dbms (denominator of dbms statements)
                System.Text.StringBuilder strSQL = new System.Text.StringBuilder();

                //loop all commands element by element
                int len = 1;

                // Each item is rebuilt on its own; the seven employee date columns, matched after
                // trimming and without regard to case, are replaced by a formatted text
                // expression.
                for (int s = 0; s < SQLWords.Count; s++)
                {
                    // if the column is one of the employee date columns
                    if (
                        SQLWords[s].ToString().ToUpper().Trim() == "RPT_VU_EMPLOYEE.EMP_DOB" ||
                        SQLWords[s].ToString().ToUpper().Trim() == "RPT_VU_EMPLOYEE.EMP_JOINDATE" ||
                        SQLWords[s].ToString().ToUpper().Trim() == "RPT_VU_EMPLOYEE.EMP_JOINDATENEW" ||
                        SQLWords[s].ToString().ToUpper().Trim() == "RPT_VU_EMPLOYEE.EMP_PROBATION_END" ||
                        SQLWords[s].ToString().ToUpper().Trim() == "RPT_VU_EMPLOYEE.EMP_APPOINTMENTDATE" ||
                        SQLWords[s].ToString().ToUpper().Trim() == "RPT_VU_EMPLOYEE.EMP_DATERESIGN" ||
                        SQLWords[s].ToString().ToUpper().Trim() == "RPT_VU_EMPLOYEE.EMP_DATELEAVE"
                        )
                    {
                        // The provider is chosen here from the name of the Database's provider
                        // factory type, not from the DatabaseNameHRMS setting the write methods
                        // use.
                        if (dbHRMS.DbProviderFactory.ToString().Contains("OracleClient"))
                        {
                            // The alias is the item with its first 16 characters removed, which is
                            // the length of "RPT_VU_EMPLOYEE.". So "rpt_vu_employee.Emp_DOB"
                            // becomes TO_CHAR(rpt_vu_employee.Emp_DOB, ...) AS Emp_DOB, keeping
                            // the caller's casing.
                            strSQL.Append("TO_CHAR(" + SQLWords[s].ToString().Trim() + ", 'Day, dd Month yyyy') AS " + SQLWords[s].Trim().Substring(16, SQLWords[s].Trim().Length - 16)).ToString().Trim();
                        }
                        else
                        {
                            // Non-Oracle form uses FORMAT with a .NET-style pattern: full weekday
                            // name, day without leading zero, full month name and four-digit year.
                            strSQL.Append("FORMAT(" + SQLWords[s].ToString().Trim() + ", 'dddd, %d MMMM yyyy') AS " + SQLWords[s].Trim().Substring(16, SQLWords[s].Trim().Length - 16)).ToString().Trim();
                        }

                    }
                    else
                    {
                        //convert it into string and trim
                        strSQL.Append(SQLWords[s].ToString().Trim());
                    }
                    // and append comma to fill the space
                    if (len < SQLWords.Count)
                        strSQL.Append(" ,"); //append comma since our words are already chopped by comma

                    // len runs one ahead of s, so the separator test above skips the last item.
                    // Columns "a,b,c" become "a ,b ,c".
                    len++;
                }

                // The caller's column text is replaced by the rebuilt list before the statement is
                // assembled.
                ColumnList = strSQL.ToString();

                #endregion

                dtUserQuery.TableName = "Document";
                // An empty ColumnList splits into one empty item and rebuilds as an empty string,
                // so the method returns null here; a whitespace-only list ends the same way after
                // trimming.
                if (ColumnList.Length < 1) return null;
                // Each result row starts with an empty SerialNo column, placed before the caller's
                // columns.
                sql1 = " SELECT '' as SerialNo, " + ColumnList.ToString();
                if (TableList.Length < 1) return null;
                sql2 = " FROM " + TableList.ToString();

                // Joins and Args are pasted in as they are. Both present gives "Where Joins AND
                // Args", one alone gives "Where" plus that one, and neither leaves out the WHERE
                // clause.
                if (Joins.Length > 0 && Args.Length > 0) sqlWhere = " Where " + Joins + " AND " + Args;
                else
                {
                    if (Joins.Length > 0 && Args.Length < 1) sqlWhere = " Where " + Joins;
                    else
                    {
                        if (Joins.Length < 1 && Args.Length > 0) sqlWhere = " Where " + Args;
                    }
                }
                sql = sql1 + sql2 + sqlWhere;
                // Only the first table of the returned DataSet is kept.
                dtUserQuery = dbHRMS.ExecuteDataSet(CommandType.Text, sql).Tables[0];

            }
            catch (Exception exp)
            {
                // Failures, including null arguments, surface as a new Exception carrying only the
                // message.
                throw new Exception(exp.Message);
            }
            oEnvelope.SetMaster(dtUserQuery);
            return oEnvelope;
        }
        /// <summary>
        /// Returns the template with ID TemplateID, with its last-printed and last-modified dates,
        /// as a DataTable master. The ID is written into the text as a number.
        /// </summary>
        public IEnvelope GetData(Int32 ModuleID, int TemplateID)
        {
            Database dbHRMS = DatabaseFactory.CreateDatabase();

           // Same extra columns and RPT_GROUP join as GetCustomDetails, but filtered by template
           // ID instead of group.
           string sqlCommand = " SELECT RPT_TEMPLATE.*, "
            +" (Select Max(Doc_PrintedWhen)  From RPT_Document  Where RPT_Document.Tmplt_Id = RPT_Template.Tmplt_Id) As Tmplt_LastPrinted, "
            +" (Select Max(Doc_Date)  From RPT_Document  Where RPT_Document.Tmplt_Id = RPT_Template.Tmplt_Id) As Tmplt_LastModified "
            +"FROM RPT_TEMPLATE,RPT_GROUP " 
            +"where  RPT_TEMPLATE.RptGrp_Id = RPT_GROUP.RptGrp_Id "
            +"  AND RPT_TEMPLATE.Tmplt_Id = "+TemplateID;

            DataSet ds = dbHRMS.ExecuteDataSet(CommandType.Text, sqlCommand);
            IEnvelope oEnvelope = new Envelope();
            // The master is the first DataTable, not the DataSet the other readers return; callers
            // must cast it accordingly.
            if (ds != null) oEnvelope.SetMaster(ds.Tables[0]);
            else oEnvelope.SetMaster(null);
            return oEnvelope;
        }
        #endregion




        /// <summary>
        /// Lists templates whose module's MODULE_NATURE matches the string master. Lower on both
        /// sides makes the match ignore case, and the results are ordered by template title.
        /// </summary>
        public IEnvelope GetTempByModule(IEnvelope _envelope)
        {
            string strModuleNature = (string)_envelope.GetMaster();
            Database dbHRMS = DatabaseFactory.CreateDatabase();
            string sqlCommand = "    SELECT * ";
            sqlCommand += "     FROM RPT_TEMPLATE, SYS_SETUP_MODULE ";
            sqlCommand += "    WHERE ( RPT_TEMPLATE.MODULE_ID = SYS_SETUP_MODULE.MODULE_ID ) AND ";
            sqlCommand += "          ( Lower( SYS_SETUP_MODULE.MODULE_NATURE ) = Lower( " + dbHRMS.BuildParameterName("MODULE_NATURE") + " ) ) ";
            sqlCommand += " ORDER BY RPT_TEMPLATE.Tmplt_Title ";
            DbCommand cmd = dbHRMS.GetSqlStringCommand(sqlCommand);
            // The module nature is bound as a string parameter and is never placed in the text.
            dbHRMS.AddInParameter(cmd, "MODULE_NATURE", DbType.String, strModuleNature);
            DataSet dsReportTemplate = dbHRMS.ExecuteDataSet(cmd);
            IEnvelope oEnvelope = new Envelope();
            oEnvelope.SetMaster(dsReportTemplate);
            return oEnvelope;
        }

        // The command for a template statement: the text values it names (and, on Oracle, the document's
        // pieces :Doc00 .. :Doc29) are bound as parameters, a missing one as ''; the numbers and the date
        // stay written into the text.
        private static DbCommand TemplateCommand(Database dbHRMS, string sqlCommand, ReportTemplateSchema oSchema, string[] substrings)
        {
            DbCommand cmd = dbHRMS.GetSqlStringCommand(sqlCommand);
            // Keys must equal the names passed to BuildParameterName in the statements. A name
            // used there but missing here would stay unbound, and the command would fail when run.
            Dictionary<string, string> values = new Dictionary<string, string> { { "Tmplt_Code", oSchema.Code }, { "Tmplt_Title", oSchema.Title },
                { "CPY_ID", oSchema.CompanyID }, { "DPT_ID", oSchema.DepartmentID }, { "SEC_ID", oSchema.SectionID }, { "LOC_ID", oSchema.LocationID },
                { "Tmplt_FileAddress", oSchema.TemplateFileAddress }, { "Tmplt_Remarks", oSchema.Remarks }, { "Tmplt_EnteredBy", oSchema.EnteredBy },
                { "Tmplt_Document", oSchema.Document }, { "Tmplt_DocGeneration", oSchema.DocumentGeneration }, { "Tmplt_DocPrefix", oSchema.DocPrefix } };
            // Runs only when pieces were given and reads exactly 30 slots, Doc00 to Doc29. The
            // callers' arrays have 50 slots, so the index stays in range; null slots become empty
            // strings below.
            for (int n = 0; substrings != null && n < 30; n++) values.Add("Doc" + n.ToString("00"), substrings[n]);
            // Adding only the names found in the text is how one dictionary serves all statement
            // forms. A NULL-literal ID column, or the document form the text does not use, gets no
            // parameter, and a null value is bound as an empty string.
            foreach (KeyValuePair<string, string> value in values)
                if (sqlCommand.Contains(dbHRMS.BuildParameterName(value.Key)))
                    dbHRMS.AddInParameter(cmd, value.Key, DbType.String, value.Value ?? "");
            // The command is returned unexecuted; the caller runs it with ExecuteNonQuery.
            return cmd;
        }
    }
}
