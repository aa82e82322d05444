/*
 * Stores and reads generated letters in RPT_DOCUMENT, joined where needed to templates, report
 * entities, report groups and employee placement data. Every method gets the Enterprise Library
 * default Database from DatabaseFactory and builds its SQL text by concatenation. It then runs the
 * text with ExecuteNonQuery, returning the affected-row count, or with ExecuteDataSet, wrapping
 * the result as the master of a new Envelope. Most text values pass through EscapeQuotes, and
 * comma-separated lists pass through QuoteList, before they enter the SQL. Oracle and SQL Server
 * differ here in letter storage, null handling, name concatenation and date comparison. Some
 * methods choose the dialect from appSettings and others from the provider factory's type name,
 * and the class keeps no state between calls.
 */
using System;
using System.Data;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;
using System.Linq;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;

using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TORSADEX.HR.HRIS.CORESPONDENCE.DATA
{
    /// <summary>
    /// Has no fields, so each call stands alone, and the Database object and SQL text are rebuilt
    /// on every call.
    /// </summary>
    class Document : IDBDocument, ICRUDOperations
    {
        # region IDBDocument Members

        /// <summary>
        /// Activation is not handled here; both Activate and Deactivate throw NotSupportedException
        /// for any envelope.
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
        /// Inserts one RPT_DOCUMENT row from the DocumentSchema held as the envelope's master and
        /// returns ExecuteNonQuery's count, which is 1 when the insert succeeds.
        /// </summary>
        public int Create( IEnvelope _envelope )
        {
            try
            {
                StringBuilder ls_Sql = new StringBuilder();
                Database _Database = DatabaseFactory.CreateDatabase();
                // The master must be a DocumentSchema; any other type throws InvalidCastException
                // inside the try and comes back as a plain Exception.
                DocumentSchema oItem = (DocumentSchema)_envelope.GetMaster(); ;

                ls_Sql.Append( "INSERT INTO RPT_DOCUMENT( DOC_ID, TMPLT_ID, DOC_NUMBER, DOC_DATE, DOC_LETTER, DOC_KEYCOLUMNS, DOC_KEYVALUES," );
                ls_Sql.Append( "DOC_PRINTEDBY, DOC_PRINTEDWHEN, MODULE_ID, DOC_SENDERID, DOC_RECIPIENTID ) VALUES ( " );

                // ID, TemplateID and ModuleID are written as quoted literals without escaping.
                // DocumentNumber is escaped inline, so a null DocumentNumber throws here.
                ls_Sql.Append( "'" + oItem.ID + "', " );
                ls_Sql.Append( "'" + oItem.TemplateID + "', " );
                ls_Sql.Append( "'" + oItem.DocumentNumber.Replace( "'", "''" ) + "', " );
                // Whatever SetDateFormat returns is appended bare, so it must already be a
                // complete SQL date expression for the current database.
                ls_Sql.Append( GlobalVariableClass.SetDateFormat( oItem.DocumentDate, _Database ) + ", " );

                // The appSettings key DatabaseNameHRMS must exist, because calling ToString on a
                // missing key's null value throws; any value other than ORACLE takes the
                // plain-literal branch.
                if( System.Configuration.ConfigurationManager.AppSettings["DatabaseNameHRMS"].ToString() == "ORACLE" )
                {
                    // Deletes every pair of adjacent single quotes outright rather than collapsing
                    // them, so an already escaped O''Neil becomes ONeil before chunking.
                    oItem.Letter = oItem.Letter.Replace( "''", "" );
                    // The chunk size is about one twenty-second of the letter plus five percent.
                    // For a 2200-character letter, Ceiling(2200 / 22) = 100, and 100 + 100 / 20 =
                    // 105 characters per chunk, which gives 21 chunks.
                    decimal ldc_RepeatNoOfTimeGetDataLetter = System.Math.Ceiling( oItem.Letter.Count() / (decimal)22 );

                    // The chunk count never exceeds 22. With c = Ceiling(n / 22), n is at most 22c
                    // and each chunk has at least c characters, so there are at most 22 chunks and
                    // the 30 slots used below always suffice.
                    string[] ls_LetterData = new string[50];
                    int[] ldc_lengthStr = new int[30];
                    int ldc_noOfITerate = 0;
                    int ldc_NoOfCharEveryIterate = Convert.ToInt32( ldc_RepeatNoOfTimeGetDataLetter ) + Convert.ToInt32( ldc_RepeatNoOfTimeGetDataLetter ) / 20;
                    int ldc_StartingIndex = 0;

                    // Walks the letter in fixed-size chunks. The for-loop's own increment is
                    // cancelled by the decrement at the bottom, so each pass advances exactly one
                    // chunk length.
                    for( ldc_StartingIndex = 0; ldc_StartingIndex <= oItem.Letter.Count(); ldc_StartingIndex++ )
                    {
                        // Shrinks only the final chunk to the characters left. For 2200 characters
                        // in 105-character chunks, the 21st chunk starts at 2100 and takes 100.
                        if( oItem.Letter.Length - ldc_StartingIndex < ldc_NoOfCharEveryIterate )
                            ldc_NoOfCharEveryIterate = oItem.Letter.Length - ldc_StartingIndex;

                        // Each chunk is escaped after it is cut, so a doubled quote always stays
                        // inside one literal and is never split across two.
                        ls_LetterData[ldc_noOfITerate] = EscapeQuotes( oItem.Letter.Substring( ldc_StartingIndex, ldc_NoOfCharEveryIterate ) );
                        ldc_lengthStr[ldc_noOfITerate] = ldc_NoOfCharEveryIterate;
                        ldc_noOfITerate = ldc_noOfITerate + 1;

                        ldc_StartingIndex = ldc_StartingIndex + ldc_NoOfCharEveryIterate;
                        // Stops as soon as the whole letter is consumed. An empty letter gives a
                        // chunk size of 0 and one empty chunk, then breaks here on the first pass.
                        if( ldc_StartingIndex == oItem.Letter.Count() )
                            break;

                        if( ldc_StartingIndex > 0 )
                            ldc_StartingIndex--;
                    }

                    // TO_CLOB turns the first piece into a CLOB so the || chain builds a CLOB
                    // instead of one oversized character literal. Unfilled slots are null, and C#
                    // concatenates them as empty text, giving harmless '' pieces.
                    ls_Sql.Append( "TO_CLOB('" + ls_LetterData[0] + "') || ('" + ls_LetterData[1] + "') || ('" + ls_LetterData[2] + "') || ('" + ls_LetterData[3] + "') || ('" + ls_LetterData[4] + "') || ('" + ls_LetterData[5] + "') || ('" + ls_LetterData[6] + "') || ('" + ls_LetterData[7] + "') || ('" + ls_LetterData[8] + "') ||  ('" + ls_LetterData[9] + "') || ('" + ls_LetterData[10] + "') || ('" + ls_LetterData[11] + "') || ('" + ls_LetterData[12] + "') || ('" + ls_LetterData[13] + "') || ('" + ls_LetterData[14] + "') || ('" + ls_LetterData[15] + "') || ('" + ls_LetterData[16] + "') || ('" + ls_LetterData[17] + "') || ('" + ls_LetterData[18] + "') ||  ('" + ls_LetterData[19] + "') || ('" + ls_LetterData[20] + "') || ('" + ls_LetterData[21] + "') || ('" + ls_LetterData[22] + "') || ('" + ls_LetterData[23] + "') || ('" + ls_LetterData[24] + "') || ('" + ls_LetterData[25] + "') || ('" + ls_LetterData[26] + "') || ('" + ls_LetterData[27] + "') || ('" + ls_LetterData[28] + "') || ('" + ls_LetterData[29] + "') , " );
                }
                else
                {
                    // On the non-Oracle path the whole letter goes in as one literal with its
                    // quotes doubled.
                    ls_Sql.Append( "'" + oItem.Letter.Replace( "'", "''" ) + "', " );
                }

                // EscapeQuotes turns a null into an empty literal, so these six columns receive ''
                // rather than NULL when the schema value is missing.
                ls_Sql.Append( "'" + EscapeQuotes( oItem.KeyColumns ) + "', " );
                ls_Sql.Append( "'" + EscapeQuotes( oItem.KeyValues ) + "', " );
                ls_Sql.Append( "'" + EscapeQuotes( oItem.PrintedBy ) + "', " );
                ls_Sql.Append( GlobalVariableClass.SetDateFormat( oItem.PrintedWhen, _Database ) + ", " );
                ls_Sql.Append( "'" + oItem.ModuleID + "', " );
                ls_Sql.Append( "'" + EscapeQuotes( oItem.LetterSenderId ) + "', " );
                ls_Sql.Append( "'" + EscapeQuotes( oItem.LetterRecipientId ) + "' " );
                ls_Sql.Append( " ) " );

                // Runs as plain command text with no parameters, so everything above must already
                // be valid SQL for the configured database.
                return _Database.ExecuteNonQuery( CommandType.Text, ls_Sql.ToString() );
            }
            catch( Exception exp )
            {
                // Rethrowing only the message drops the original exception type and stack trace,
                // so callers see a plain Exception.
                throw new Exception( exp.Message );
            }
        }

        /// <summary>
        /// Rewrites only DOC_LETTER for the row whose DOC_ID equals the schema's ID; all other
        /// columns keep their stored values.
        /// </summary>
        public int Update( IEnvelope _envelope )
        {
            try
            {
                Database _Database = DatabaseFactory.CreateDatabase();
                DocumentSchema oItem = (DocumentSchema)_envelope.GetMaster(); ;
                string szSqlText = "";

                szSqlText += " Update RPT_DOCUMENT set ";

                // Uses the same appSettings key and the same quote removal and chunking as Create,
                // so a change to either method's splitting must be made in both.
                if( System.Configuration.ConfigurationManager.AppSettings["DatabaseNameHRMS"].ToString() == "ORACLE" )
                {
                    oItem.Letter = oItem.Letter.Replace( "''", "" );
                    decimal RepeatNoOfTimeGetDataLetter = System.Math.Ceiling( oItem.Letter.Count() / (decimal)22 );

                    string[] ls_LetterData = new string[50];
                    int[] ldc_lengthStr = new int[30];
                    int ldc_noOfITerate = 0;
                    int ldc_NoOfCharEveryIterate = Convert.ToInt32( RepeatNoOfTimeGetDataLetter ) + Convert.ToInt32( RepeatNoOfTimeGetDataLetter ) / 20;
                    int ldc_StartingIndex = 0;

                    for( ldc_StartingIndex = 0; ldc_StartingIndex <= oItem.Letter.Count(); ldc_StartingIndex++ )
                    {
                        if( oItem.Letter.Length - ldc_StartingIndex < ldc_NoOfCharEveryIterate )
                            ldc_NoOfCharEveryIterate = oItem.Letter.Length - ldc_StartingIndex;

                        ls_LetterData[ldc_noOfITerate] = EscapeQuotes( oItem.Letter.Substring( ldc_StartingIndex, ldc_NoOfCharEveryIterate ) );
                        ldc_lengthStr[ldc_noOfITerate] = ldc_NoOfCharEveryIterate;
                        ldc_noOfITerate = ldc_noOfITerate + 1;

                        ldc_StartingIndex = ldc_StartingIndex + ldc_NoOfCharEveryIterate;
                        if( ldc_StartingIndex == oItem.Letter.Count() )
                            break;

                        if( ldc_StartingIndex > 0 )
                            ldc_StartingIndex--;
                    }

                    // Builds the same 30-piece CLOB chain as Create, this time as the right side
                    // of the assignment.
                    szSqlText += " RPT_DOCUMENT.DOC_LETTER = TO_CLOB('" + ls_LetterData[0] + "') || ('" + ls_LetterData[1] + "') || ('" + ls_LetterData[2] + "') || ('" + ls_LetterData[3] + "') || ('" + ls_LetterData[4] + "') || ('" + ls_LetterData[5] + "') || ('" + ls_LetterData[6] + "') || ('" + ls_LetterData[7] + "') || ('" + ls_LetterData[8] + "') ||  ('" + ls_LetterData[9] + "') || ('" + ls_LetterData[10] + "') || ('" + ls_LetterData[11] + "') || ('" + ls_LetterData[12] + "') || ('" + ls_LetterData[13] + "') || ('" + ls_LetterData[14] + "') || ('" + ls_LetterData[15] + "') || ('" + ls_LetterData[16] + "') || ('" + ls_LetterData[17] + "') || ('" + ls_LetterData[18] + "') ||  ('" + ls_LetterData[19] + "') || ('" + ls_LetterData[20] + "') || ('" + ls_LetterData[21] + "') || ('" + ls_LetterData[22] + "') || ('" + ls_LetterData[23] + "') || ('" + ls_LetterData[24] + "') || ('" + ls_LetterData[25] + "') || ('" + ls_LetterData[26] + "') || ('" + ls_LetterData[27] + "') || ('" + ls_LetterData[28] + "') || ('" + ls_LetterData[29] + "')  ";
                }
                else
                {
                    szSqlText += " RPT_DOCUMENT.DOC_LETTER = '" + oItem.Letter.Replace( "'", "''" ) + "'";
                }
                // The ID is placed unquoted, so it must render as a number for the WHERE clause to
                // be valid.
                szSqlText += "  Where ( RPT_DOCUMENT.DOC_ID =  " + oItem.ID.ToString() + " )";

                // Returns 0 when no row has that DOC_ID, because an UPDATE that matches nothing is
                // not an error.
                return _Database.ExecuteNonQuery( CommandType.Text, szSqlText );
            }
            catch( Exception exp )
            {
                throw new Exception( exp.Message );
            }
        }
        /// <summary>
        /// Deletes nothing and reports 0 affected rows for every envelope.
        /// </summary>
        public int Delete( IEnvelope _envelope )
        {
            return 0;
        }

        /// <summary>
        /// Despite the class's table, this reads SYS_RPT_ENTITY and returns the whole DataSet for
        /// one ENTITY_ID as the new envelope's master.
        /// </summary>
        public IEnvelope SelectByID( IEnvelope _envelope )
        {
            // The master must be a string. A null master casts successfully, but the ToString call
            // below then throws NullReferenceException.
            string iID = (string)_envelope.GetMaster();
            Database _Database = DatabaseFactory.CreateDatabase();

            DataSet llstRecord = _Database.ExecuteDataSet( CommandType.Text, "SELECT * FROM SYS_RPT_ENTITY WHERE ENTITY_ID = '" + EscapeQuotes( iID.ToString() ) + "'" );
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster( llstRecord );
            return _newEnvelope;
        }

        /// <summary>
        /// The status argument is not used, so every SYS_RPT_ENTITY row is returned regardless of
        /// its value.
        /// </summary>
        public IEnvelope SelectAll( RecordStatus _status )
        {
            Database _Database = DatabaseFactory.CreateDatabase();
            string szSqlText = "SELECT * From SYS_RPT_ENTITY";

            DataSet llstRecord = _Database.ExecuteDataSet( CommandType.Text, szSqlText );
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster( llstRecord );
            return _newEnvelope;
        }

        /// <summary>
        /// Returns the highest DOC_ID, or 0 when the table is empty or no rows come back.
        /// </summary>
        public int GetMaxID()
        {
            Database _Database = DatabaseFactory.CreateDatabase();
            DataSet _DataSet = new DataSet();
            _DataSet = _Database.ExecuteDataSet( CommandType.Text, "Select MAX(DOC_ID) as ID from RPT_DOCUMENT" );
            if( _DataSet != null )
            {
                if( _DataSet.Tables[0].Rows.Count > 0 )
                {
                    int iMaxID;
                    // MAX over an empty table yields one row holding DBNull, whose ToString is
                    // empty, so an empty RPT_DOCUMENT gives 0 here.
                    if( _DataSet.Tables[0].Rows[0]["ID"].ToString() != "" )
                        iMaxID = Convert.ToInt32( _DataSet.Tables[0].Rows[0]["ID"].ToString() );
                    else
                        iMaxID = 0;
                    return iMaxID;
                }
                else
                    return 0;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Finds the greatest document number that starts with the given prefix. MAX compares text,
        /// so with prefix HR- the value HR-9 ranks above HR-10.
        /// </summary>
        public string GetMaxDocNo( string _DocPrefix )
        {
            Database _Database = DatabaseFactory.CreateDatabase();
            string sMaxDocNo = "";

            try
            {
                string szSqlQuery;
                string szDocPrefix = EscapeQuotes( _DocPrefix );
                // The factory's type name picks the dialect. Oracle filters with Substr and
                // returns the full number, while SQL Server uses Left to filter and Right to strip
                // the prefix from the maximum, so HR-0042 comes back as 0042.
                if( _Database.DbProviderFactory.ToString().Contains( "OracleClient" ) )
                    szSqlQuery = "Select Max( Doc_Number ) As MaxDocumentNo From RPT_Document Where Substr( Doc_Number, 1, Length('" + szDocPrefix + "'  ) ) = '" + szDocPrefix + "'";
                else
                    szSqlQuery = "Select Right(Max(Doc_Number), Len(Max(Doc_Number)) - Len('" + szDocPrefix + "') ) As MaxDocumentNo From RPT_Document Where Left( Doc_Number, Len('" + szDocPrefix + "') ) = '" + szDocPrefix + "';";

                DataSet _DataSet = _Database.ExecuteDataSet( CommandType.Text, szSqlQuery );
                if( _DataSet != null && _DataSet.Tables[0].Rows.Count > 0 )
                {
                    // When nothing matches, MAX still returns one row holding DBNull. It is not
                    // null but renders as empty, so the method returns an empty string.
                    if( _DataSet.Tables[0].Rows[0]["MaxDocumentNo"] != null && _DataSet.Tables[0].Rows[0]["MaxDocumentNo"].ToString() != "" )
                        // The SQL Server query gives the number without its prefix; it is put back, as the
                        // Oracle query keeps it and the callers cut the prefix off.
                        sMaxDocNo = ( _Database.DbProviderFactory.ToString().Contains( "OracleClient" ) ? "" : _DocPrefix ) + _DataSet.Tables[0].Rows[0]["MaxDocumentNo"].ToString();
                    else
                        return sMaxDocNo;
                }
                else
                    return sMaxDocNo;
            }
            catch( Exception exp )
            {
                throw new Exception( exp.Message );
            }

            return sMaxDocNo;
        }

        /// <summary>
        /// Returns the documents whose IDs are listed in the master, each joined to its template,
        /// as a DataSet master.
        /// </summary>
        public IEnvelope GetAllDocuments( IEnvelope _envelope )
        {
            IEnvelope _successMessage = new Envelope();
            Database _Database = DatabaseFactory.CreateDatabase();
            string szSqlText = "";

            try
            {
                szSqlText += "  SELECT * ";
                szSqlText += "    FROM RPT_DOCUMENT, ";
                szSqlText += "         RPT_TEMPLATE ";
                // The master's text is read as a comma-separated list of DOC_IDs. For example,
                // "12, 15" becomes IN ('12', '15').
                szSqlText += "  WHERE ( RPT_DOCUMENT.DOC_ID IN (" + QuoteList( _envelope.GetMaster().ToString() ) + ") ) And ";
                szSqlText += "        ( RPT_DOCUMENT.TMPLT_ID = RPT_TEMPLATE.TMPLT_ID ) ";

                DataSet _DataSet = _Database.ExecuteDataSet( CommandType.Text, szSqlText );
                _successMessage.SetMaster( _DataSet );
            }
            catch( Exception exp )
            {
                throw new Exception( exp.Message.ToString() );
            }
            return _successMessage;
        }

        /// <summary>
        /// Returns one module's documents as a DataTable master, unlike most methods here, which
        /// return a whole DataSet.
        /// </summary>
        public IEnvelope GetData( int ModuleID, int ID, int TemplateID )
        {
            Database _Database = DatabaseFactory.CreateDatabase();

            string SqlQuery = "Select * from RPT_DOCUMENT where MODULE_ID = '" + ModuleID + "'";

            // -1 switches off the ID and TemplateID filters. GetData(3, -1, 7) adds only TMPLT_ID
            // = '7' to MODULE_ID = '3'.
            if( ID != -1 )
                SqlQuery = SqlQuery + " AND DOC_ID = '" + ID + "'";
            if( TemplateID != -1 )
                SqlQuery = SqlQuery + " AND TMPLT_ID = '" + TemplateID + "' ";

            DataSet _DataSet = _Database.ExecuteDataSet( CommandType.Text, SqlQuery );
            IEnvelope _successMessage = new Envelope();
            // When no DataSet comes back, the master is set to null, so callers must check for
            // null before using the table.
            if( _DataSet != null ) _successMessage.SetMaster( _DataSet.Tables[0] );
            else _successMessage.SetMaster( null );
            return _successMessage;
        }


        /// <summary>
        /// Builds a comma-separated, quoted list of the distinct document numbers for one template
        /// whose key values are in Key. It returns an empty string when nothing matches.
        /// </summary>
        public string GetDocumentList( int TemplateID, string Key )
        {
            Database _Database = DatabaseFactory.CreateDatabase();
            string NoList = "";

            // Key is a comma-separated list of DOC_KEYVALUES entries, and QuoteList quotes and
            // escapes each entry.
            string szSqlText = "Select Distinct Doc_Number From RPT_Document Where Tmplt_Id = '" + TemplateID + "' AND Doc_KeyValues IN( " + QuoteList( Key ) + ")";

            DataSet _DataSet = _Database.ExecuteDataSet( CommandType.Text, szSqlText );

            if( _DataSet != null && _DataSet.Tables[0].Rows.Count > 0 )
            {
                for( int i = 0; i <= _DataSet.Tables[0].Rows.Count - 1; i++ )
                {
                    if( NoList.Length > 0 )
                        NoList += ",";
                    // A null Doc_Number is written as '0'. Stored numbers are quoted but not
                    // escaped, so two rows give 'HR-1','HR-2' with no spaces.
                    NoList = NoList + "'" + (_DataSet.Tables[0].Rows[i].IsNull( "Doc_Number" ) ? "0" : _DataSet.Tables[0].Rows[i]["Doc_Number"].ToString()) + "'";
                }

                if( NoList.Length <= 0 )
                    NoList = "'0'";

            }
            return NoList;
        }

        /// <summary>
        /// Maps document numbers to DOC_IDs and returns them unquoted and joined by a comma and a
        /// space, for example "12, 15".
        /// </summary>
        public string GetDocIdsByDocCodes( string _DocCodes )
        {
            IEnvelope _successMessage = new Envelope();
            Database _Database = DatabaseFactory.CreateDatabase();
            string szDocumentCodes = "";
            // QuoteList trims and re-quotes each code, so input already in the 'HR-1','HR-2' form
            // from GetDocumentList is accepted without double quoting.
            string szSqlText = "Select DOC_ID From RPT_DOCUMENT where DOC_NUMBER in ( " + QuoteList( _DocCodes ) + " )";

            DataSet _DataSet = _Database.ExecuteDataSet( CommandType.Text, szSqlText );
            if( _DataSet != null && _DataSet.Tables.Count > 0 && _DataSet.Tables[0].Rows.Count > 0 )
            {
                for( int i = 0; i <= _DataSet.Tables[0].Rows.Count - 1; i++ )
                {
                    // The first row with a missing DOC_ID ends the scan, and the method returns
                    // only the IDs gathered before it.
                    if( _DataSet.Tables[0].Rows[i]["DOC_ID"] != null && _DataSet.Tables[0].Rows[i]["DOC_ID"].ToString() != "" )
                    {
                        if( szDocumentCodes == "" )
                        {
                            szDocumentCodes = _DataSet.Tables[0].Rows[i]["DOC_ID"].ToString();
                        }
                        else
                        {
                            szDocumentCodes = szDocumentCodes + ", " + _DataSet.Tables[0].Rows[i]["DOC_ID"].ToString();
                        }
                    }
                    else
                        return szDocumentCodes;
                }
            }
            else
            {
                return szDocumentCodes;
            }


            return szDocumentCodes;
        }

        /// <summary>
        /// Adds one to DOC_PRINTCOUNT for every listed DOC_ID, treating a NULL count as 0, and
        /// returns the number of rows changed.
        /// </summary>
        public int UpdatePrintCounter( string _DocCodes )
        {
            try
            {
                Database _Database = DatabaseFactory.CreateDatabase();
                string szSqlText = "";

                // Reads the dialect from HCMDatabaseName, a different key from the
                // DatabaseNameHRMS key used by Create and Update. The key must exist, or the
                // ToString call throws.
                if( ConfigurationManager.AppSettings["HCMDatabaseName"].ToString() == "ORACLE" )
                {
                    szSqlText += " Update RPT_DOCUMENT ";
                    szSqlText += "    Set RPT_DOCUMENT.DOC_PRINTCOUNT = NVL( RPT_DOCUMENT.DOC_PRINTCOUNT, 0 ) + 1 ";
                    // The ", "-separated output of GetDocIdsByDocCodes parses here, because
                    // QuoteList trims each item before quoting it.
                    szSqlText += "  Where RPT_DOCUMENT.DOC_ID in ( " + QuoteList( _DocCodes ) + " )";
                }

                if( ConfigurationManager.AppSettings["HCMDatabaseName"].ToString() == "SQLSERVER" )
                {
                    szSqlText += " Update RPT_DOCUMENT ";
                    szSqlText += "    Set RPT_DOCUMENT.DOC_PRINTCOUNT = IsNull( RPT_DOCUMENT.DOC_PRINTCOUNT, 0 ) + 1 ";
                    szSqlText += "  Where RPT_DOCUMENT.DOC_ID in ( " + QuoteList( _DocCodes ) + " )";
                }

                // If HCMDatabaseName is neither ORACLE nor SQLSERVER, no statement is built and
                // the command text sent is empty.
                return _Database.ExecuteNonQuery( CommandType.Text, szSqlText );
            }
            catch( Exception exp )
            {
                throw new Exception( exp.Message );
            }
        }

        /// <summary>
        /// Lists documents with each matched employee's current department, location, section and
        /// job title, filtered by the DocumentSchema master. It returns the rows as a DataTable
        /// master.
        /// </summary>
        public IEnvelope GetData_PrintDocument( IEnvelope _envelope )
        {
            Database _Database = DatabaseFactory.CreateDatabase();

            DocumentSchema oItem = (DocumentSchema)_envelope.GetMaster();

            IEnvelope _successMessage = new Envelope();
            string szSqlQuery = "";
            try
            {

                #region "For Documents accourding to Given Selection. ( End )"


                szSqlQuery += "   SELECT SETUP_EMPLOYEE.EMP_CODE, ";

                // The combined name is aliased EMP_FIRSTNAME so the final ORDER BY works on both
                // dialects; other providers get no such column.
                if( _Database.DbProviderFactory.ToString().Contains( "OracleClient" ) )
                {
                    szSqlQuery += "      Nvl( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) || ' ' || Nvl( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As EMP_FIRSTNAME, ";
                }
                else
                {
                    if( _Database.DbProviderFactory.ToString().Contains( "SqlClient" ) )
                    {
                        szSqlQuery += "      IsNULL( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) + ' ' + IsNULL( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As EMP_FIRSTNAME, ";
                    }
                }

                szSqlQuery += "          SETUP_DEPARTMENT.DPT_TITLE, ";
                szSqlQuery += "          SETUP_LOCATION.LOC_TITLE, ";
                szSqlQuery += "          SETUP_SECTION.SEC_TITLE, ";
                szSqlQuery += "          JPFL_JD.JD_TITLE, ";
                szSqlQuery += "          RPT_TEMPLATE.Tmplt_Title, ";
                szSqlQuery += "          SYS_RPT_ENTITY.ENTITY_NAME, ";
                szSqlQuery += "          SYS_RPT_ENTITY.ENTITY_TITLE, ";
                szSqlQuery += "          RPT_DOCUMENT.* ";

                szSqlQuery += "     FROM SETUP_EMPLOYEE, ";
                szSqlQuery += "          SETUP_EMPLOYEEPLACEMENT LEFT OUTER JOIN JPFL_JD On ";
                szSqlQuery += "               ( SETUP_EMPLOYEEPLACEMENT.JD_ID = JPFL_JD.JD_ID ), ";
                szSqlQuery += "          SETUP_DEPARTMENT, ";
                szSqlQuery += "          SETUP_LOCATION,  ";
                szSqlQuery += "          SETUP_SECTION,  ";
                szSqlQuery += "          RPT_DOCUMENT, ";
                szSqlQuery += "          RPT_TEMPLATE,  ";
                szSqlQuery += "          SYS_RPT_ENTITY ";
                szSqlQuery += "    Where ( SETUP_EMPLOYEE.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID ) and ";
                // Keeps only each employee's placement with the highest PL_PERIOD, so every
                // employee contributes one placement row.
                szSqlQuery += "          ( SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = ( Select MAX( a.PL_PERIOD ) ";
                szSqlQuery += "                                                    From SETUP_EMPLOYEEPLACEMENT a ";
                szSqlQuery += "                                                   Where a.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID ) ) and ";
                szSqlQuery += "          ( SETUP_DEPARTMENT.DPT_ID = SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT ) and ";
                szSqlQuery += "          ( SETUP_LOCATION.LOC_ID = SETUP_EMPLOYEEPLACEMENT.PL_LOCATION ) and ";
                szSqlQuery += "          ( SETUP_SECTION.SEC_ID = SETUP_EMPLOYEEPLACEMENT.PL_DIVISION ) and ";
                // A document is tied to an employee by comparing DOC_KEYVALUES with EMP_ID, so
                // only documents keyed by a single employee ID can appear.
                szSqlQuery += "          ( SETUP_EMPLOYEE.EMP_ID = RPT_DOCUMENT.DOC_KEYVALUES ) and ";
                szSqlQuery += "          ( RPT_DOCUMENT.TMPLT_ID = RPT_TEMPLATE.Tmplt_Id ) AND ";
                szSqlQuery += "          ( RPT_TEMPLATE.Entity_Id = SYS_RPT_ENTITY.ENTITY_ID ) ";

                // Here -1 means "any template". A TemplateID of 0 is still applied as a filter.
                if( oItem.TemplateID != -1 )
                {
                    szSqlQuery = szSqlQuery + "      and ( RPT_TEMPLATE.TMPLT_ID = " + oItem.TemplateID.ToString() + " ) ";
                }
                // Each optional filter is skipped when its value is null, empty or "0", so "0"
                // works as "all" in the selection fields.
                if( oItem.DeptId != null && oItem.DeptId.ToString() != "" && oItem.DeptId.ToString() != "0" )
                {
                    szSqlQuery = szSqlQuery + "      and ( SETUP_DEPARTMENT.DPT_ID = '" + EscapeQuotes( oItem.DeptId ) + "' ) ";
                }
                if( oItem.SecId != null && oItem.SecId.ToString() != "" && oItem.SecId.ToString() != "0" )
                {
                    szSqlQuery = szSqlQuery + "      and ( SETUP_SECTION.SEC_ID = '" + EscapeQuotes( oItem.SecId ) + "' ) ";
                }
                if( oItem.LocId != null && oItem.LocId.ToString() != "" && oItem.LocId.ToString() != "0" )
                {
                    szSqlQuery = szSqlQuery + "      and ( SETUP_LOCATION.LOC_ID = '" + EscapeQuotes( oItem.LocId ) + "' ) ";
                }
                if( oItem.EmpId != null && oItem.EmpId.ToString() != "" && oItem.EmpId.ToString() != "0" )
                {
                    szSqlQuery = szSqlQuery + "      and ( SETUP_EMPLOYEE.EMP_ID = '" + EscapeQuotes( oItem.EmpId ) + "' ) ";
                }

                szSqlQuery += " Order By EMP_FIRSTNAME ";

                DataSet _dataSet = _Database.ExecuteDataSet( CommandType.Text, szSqlQuery );
                _successMessage.SetMaster( _dataSet.Tables[0] );

                #endregion
            }
            catch( Exception )
            {

            }

            // Any failure is swallowed, and the envelope comes back with no master set, which
            // callers cannot tell apart from a query that never ran.
            return _successMessage;
        }

		/// <summary>
		/// Returns the letters addressed to the schema's LetterRecipientId, with template, report
		/// group, recipient and current job title, as a DataSet master.
		/// </summary>
		public IEnvelope GetInbox_ByEmpId( IEnvelope _envelope )
		{
			Database _Database = DatabaseFactory.CreateDatabase();

			DocumentSchema oItem = (DocumentSchema)_envelope.GetMaster();

			IEnvelope _successMessage = new Envelope();
			string szSqlQuery = "";
			try
			{
				szSqlQuery += "  SELECT RPT_GROUP.RptGrp_Title, ";
				szSqlQuery += "         RPT_TEMPLATE.Tmplt_Title, ";
				szSqlQuery += "         SETUP_EMPLOYEE.EMP_CODE, ";

				if( _Database.DbProviderFactory.ToString().Contains( "OracleClient" ) )
				{
					// Builds a display name such as [E001] Jane Smith, with missing name parts
					// replaced by empty text.
					szSqlQuery += "     '[' || SETUP_EMPLOYEE.EMP_CODE || '] ' || Nvl( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) || ' ' || Nvl( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As EMP_FIRSTNAME, ";
				}
				else
				{
					if( _Database.DbProviderFactory.ToString().Contains( "SqlClient" ) )
					{
						szSqlQuery += "     '[' + SETUP_EMPLOYEE.EMP_CODE + '] ' + IsNULL( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) + ' ' + IsNULL( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As EMP_FIRSTNAME, ";
					}
				}

				szSqlQuery += "         SETUP_EMPLOYEE.EMP_CELL, ";
				szSqlQuery += "         SETUP_EMPLOYEE.EMP_EMAIL, ";
				szSqlQuery += "         JPFL_JD.JD_TITLE, ";
				szSqlQuery += "         RPT_DOCUMENT.DOC_ID, ";
				szSqlQuery += "         RPT_DOCUMENT.DOC_NUMBER, ";
				szSqlQuery += "         RPT_DOCUMENT.DOC_DATE ";
				szSqlQuery += "    FROM RPT_DOCUMENT, ";
				szSqlQuery += "         RPT_TEMPLATE, ";
				szSqlQuery += "         RPT_GROUP, ";
				szSqlQuery += "         SETUP_EMPLOYEE, ";
				szSqlQuery += "         SETUP_EMPLOYEEPLACEMENT LEFT OUTER JOIN JPFL_JD ON ";
				szSqlQuery += "              ( SETUP_EMPLOYEEPLACEMENT.JD_ID = JPFL_JD.JD_ID ) ";
				// Only LetterRecipientId is read from the schema; none of its other fields narrow
				// the inbox.
				szSqlQuery += "   WHERE ( RPT_DOCUMENT.DOC_RECIPIENTID = '" + EscapeQuotes( oItem.LetterRecipientId ) + "' ) and ";
				szSqlQuery += "         ( RPT_DOCUMENT.TMPLT_ID = RPT_TEMPLATE.Tmplt_Id ) AND ";
				szSqlQuery += "         ( RPT_TEMPLATE.RptGrp_Id = RPT_GROUP.RptGrp_Id ) and ";
				// The recipient must also be an employee with at least one placement, or the
				// document is left out of the inbox.
				szSqlQuery += "         ( SETUP_EMPLOYEE.EMP_ID = RPT_DOCUMENT.DOC_RECIPIENTID )  and ";
				szSqlQuery += "         ( SETUP_EMPLOYEEPLACEMENT.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) and ";
				szSqlQuery += "         ( SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = ( Select MAX( a.PL_PERIOD ) ";
				szSqlQuery += "                                                   From SETUP_EMPLOYEEPLACEMENT a ";
				szSqlQuery += "                                                  Where a.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID ) ) ";
				// Sorting starts with DOC_DATE ascending, so the oldest letters come first.
				szSqlQuery += " ORDER BY RPT_DOCUMENT.DOC_DATE, ";
				szSqlQuery += "          EMP_FIRSTNAME, ";
				szSqlQuery += "          RPT_GROUP.RptGrp_Description, ";
				szSqlQuery += "          RPT_TEMPLATE.Tmplt_Title ";

				DataSet _dataSet = _Database.ExecuteDataSet( CommandType.Text, szSqlQuery );

				_successMessage.SetMaster( _dataSet );
			}
			catch( Exception )
			{
				// Unlike the print and sent-items queries, a failure here returns null rather than
				// an empty envelope.
				return null;
			}

			return _successMessage;
		}

		/// <summary>
		/// Returns the letters sent by LetterSenderId with optional filters, showing for each the
		/// recipient's name and current job.
		/// </summary>
		public IEnvelope GetSentItems_ByEmpId( IEnvelope _envelope )
		{
			Database _Database = DatabaseFactory.CreateDatabase();

			DocumentSchema oItem = (DocumentSchema)_envelope.GetMaster();

			IEnvelope _successMessage = new Envelope();
			string szSqlQuery = "";
			try
			{
				szSqlQuery += "  SELECT RPT_GROUP.RptGrp_Title, ";
				szSqlQuery += "         RPT_TEMPLATE.Tmplt_Title, ";
				szSqlQuery += "         SETUP_EMPLOYEE.EMP_CODE, ";

				if( _Database.DbProviderFactory.ToString().Contains( "OracleClient" ) )
				{
					szSqlQuery += "     Nvl( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) || ' ' || Nvl( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As EMP_FIRSTNAME, ";
				}
				else
				{
					if( _Database.DbProviderFactory.ToString().Contains( "SqlClient" ) )
					{
						szSqlQuery += "     IsNULL( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) + ' ' + IsNULL( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As EMP_FIRSTNAME, ";
					}
				}

				szSqlQuery += "         JPFL_JD.JD_TITLE, ";
				szSqlQuery += "         RPT_DOCUMENT.DOC_ID, ";
				szSqlQuery += "         RPT_DOCUMENT.DOC_NUMBER, ";
				szSqlQuery += "         RPT_DOCUMENT.DOC_DATE ";
				szSqlQuery += "    FROM RPT_DOCUMENT, ";
				szSqlQuery += "         RPT_TEMPLATE, ";
				szSqlQuery += "         RPT_GROUP, ";
				szSqlQuery += "         SETUP_EMPLOYEE, ";
				szSqlQuery += "         SETUP_EMPLOYEEPLACEMENT LEFT OUTER JOIN JPFL_JD ON ";
				szSqlQuery += "              ( SETUP_EMPLOYEEPLACEMENT.JD_ID = JPFL_JD.JD_ID ) ";
				szSqlQuery += "   WHERE ( RPT_DOCUMENT.DOC_SENDERID = '" + EscapeQuotes( oItem.LetterSenderId ) + "' ) and ";
				szSqlQuery += "         ( RPT_DOCUMENT.TMPLT_ID = RPT_TEMPLATE.Tmplt_Id ) AND ";
				szSqlQuery += "         ( RPT_TEMPLATE.RptGrp_Id = RPT_GROUP.RptGrp_Id ) and ";
				// The employee columns describe the recipient, not the sender, so the filters
				// below apply to the recipient's current placement.
				szSqlQuery += "         ( SETUP_EMPLOYEE.EMP_ID = RPT_DOCUMENT.DOC_RECIPIENTID )  and ";
				szSqlQuery += "         ( SETUP_EMPLOYEEPLACEMENT.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) and ";
				szSqlQuery += "         ( SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = ( Select MAX( a.PL_PERIOD ) ";
				szSqlQuery += "                                                   From SETUP_EMPLOYEEPLACEMENT a ";
				szSqlQuery += "                                                  Where a.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID ) ) ";


				// CategoryId filters by report group and is skipped when empty or "0"; these two
				// checks have no null test.
				if( oItem.CategoryId.ToString() != "" && oItem.CategoryId.ToString() != "0" )
				{
					szSqlQuery = szSqlQuery + "      and ( RPT_GROUP.RptGrp_Id = '" + EscapeQuotes( oItem.CategoryId ) + "' ) ";
				}

				// Here 0, not -1, means "any template", which differs from GetData_PrintDocument.
				if( oItem.TemplateID.ToString() != "" && oItem.TemplateID.ToString() != "0" )
				{
					szSqlQuery = szSqlQuery + "      and ( RPT_TEMPLATE.Tmplt_Id = " + oItem.TemplateID.ToString() + " ) ";
				}

				if( oItem.EmpId != null && oItem.EmpId.ToString() != "" && oItem.EmpId.ToString() != "0" )
				{
					szSqlQuery = szSqlQuery + "      and ( SETUP_EMPLOYEEPLACEMENT.EMP_ID = '" + EscapeQuotes( oItem.EmpId ) + "' ) ";
				}

				if( oItem.JdId != null && oItem.JdId.ToString() != "" && oItem.JdId.ToString() != "0" )
				{
					szSqlQuery = szSqlQuery + "      and ( SETUP_EMPLOYEEPLACEMENT.JD_ID = '" + EscapeQuotes( oItem.JdId ) + "' ) ";
				}

				if( _Database.DbProviderFactory.ToString().Contains( "OracleClient" ) )
				{
					// A date range applies only when both ends are set. An unset DateTime formats
					// as 01/01/0001, so giving only one end turns the range off entirely.
					if( oItem.DateFrom.ToString( "dd/MM/yyyy" ) != "01/01/0001" && oItem.DateTo.ToString( "dd/MM/yyyy" ) != "01/01/0001" )
					{
						szSqlQuery += "  and ( Trunc( RPT_DOCUMENT.DOC_DATE ) Between ";
						szSqlQuery = szSqlQuery + "        To_Date( '" + oItem.DateFrom.ToString( "dd/MM/yyyy" ) + "', 'dd/MM/yyyy' ) and ";
						szSqlQuery = szSqlQuery + "        To_Date( '" + oItem.DateTo.ToString( "dd/MM/yyyy" ) + "', 'dd/MM/yyyy' ) ) ";
					}
				}
				else
				{
					if( _Database.DbProviderFactory.ToString().Contains( "SqlClient" ) )
					{
						if( oItem.DateFrom.ToString( "dd/MM/yyyy" ) != "01/01/0001" && oItem.DateTo.ToString( "dd/MM/yyyy" ) != "01/01/0001" )
						{
							// Style 103 is dd/mm/yyyy, so the round trip through Char drops the
							// time. A document at 15:30 on the DateTo day still falls inside the
							// inclusive BETWEEN.
							szSqlQuery += "  and ( Convert( DateTime, Convert( Char, RPT_DOCUMENT.DOC_DATE, 103 ), 103 ) Between ";
							szSqlQuery = szSqlQuery + "        Convert( DateTime, '" + oItem.DateFrom.ToString( "dd/MM/yyyy" ) + "', 103 ) and ";
							szSqlQuery = szSqlQuery + "        Convert( DateTime, '" + oItem.DateTo.ToString( "dd/MM/yyyy" ) + "', 103 ) ) ";
						}
					}
				}

				// These filters match against the recipient's latest placement row, so moving an
				// employee changes which older letters match.
				if( oItem.DeptId != null && oItem.DeptId.ToString() != "" && oItem.DeptId.ToString() != "0" )
				{
					szSqlQuery = szSqlQuery + "      and ( SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT = '" + EscapeQuotes( oItem.DeptId ) + "' ) ";
				}
				if( oItem.LocId != null && oItem.LocId.ToString() != "" && oItem.LocId.ToString() != "0" )
				{
					szSqlQuery = szSqlQuery + "      and ( SETUP_EMPLOYEEPLACEMENT.PL_LOCATION = '" + EscapeQuotes( oItem.LocId ) + "' ) ";
				}
				if( oItem.SecId != null && oItem.SecId.ToString() != "" && oItem.SecId.ToString() != "0" )
				{
					szSqlQuery = szSqlQuery + "      and ( SETUP_EMPLOYEEPLACEMENT.PL_DIVISION = '" + EscapeQuotes( oItem.SecId ) + "' ) ";
				}
				if( oItem.EmpGradeId != null && oItem.EmpGradeId.ToString() != "" && oItem.EmpGradeId.ToString() != "0" )
				{
					szSqlQuery = szSqlQuery + "      and ( SETUP_EMPLOYEEPLACEMENT.PL_GRADE = '" + EscapeQuotes( oItem.EmpGradeId ) + "' ) ";
				}
				if( oItem.EmpTypeId != null && oItem.EmpTypeId.ToString() != "" && oItem.EmpTypeId.ToString() != "0" )
				{
					szSqlQuery = szSqlQuery + "      and ( SETUP_EMPLOYEEPLACEMENT.PL_EMPLOYEE_TYPE = '" + EscapeQuotes( oItem.EmpTypeId ) + "' ) ";
				}



				szSqlQuery += " ORDER BY RPT_DOCUMENT.DOC_DATE, ";
				szSqlQuery += "          EMP_FIRSTNAME, ";
				szSqlQuery += "          RPT_GROUP.RptGrp_Description, ";
				szSqlQuery += "          RPT_TEMPLATE.Tmplt_Title ";

				DataSet _dataSet = _Database.ExecuteDataSet( CommandType.Text, szSqlQuery );

				_successMessage.SetMaster( _dataSet );
			}
			catch( Exception )
			{

			}

			// Failures are swallowed, so an error returns an envelope with no master, just as in
			// GetData_PrintDocument.
			return _successMessage;
		}


        #endregion

        /// <summary>
        /// Produces text for a single-quoted SQL literal: null becomes empty and each ' is doubled,
        /// so O'Neil becomes O''Neil.
        /// </summary>
        private static string EscapeQuotes( object _value )
        {
            return _value == null ? "" : _value.ToString().Replace( "'", "''" );
        }

        /// <summary>
        /// Turns a comma-separated list into quoted, escaped SQL list items joined by ", ". Blank
        /// items are dropped, and null or empty input gives an empty string.
        /// </summary>
        private static string QuoteList( object _list )
        {
            StringBuilder ls_List = new StringBuilder();
            foreach( string ls_Part in (_list == null ? "" : _list.ToString()).Split( ',' ) )
            {
                string ls_Item = ls_Part.Trim();
                if( ls_Item.Length == 0 )
                    continue;
                // Unwraps an item that is already quoted and undoubles its inner quotes before it
                // is escaped again. For example, "12, 'HR-0042',,x'y" becomes '12', 'HR-0042',
                // 'x''y'; a comma inside a value still splits it.
                if( ls_Item.Length >= 2 && ls_Item.StartsWith( "'" ) && ls_Item.EndsWith( "'" ) )
                    ls_Item = ls_Item.Substring( 1, ls_Item.Length - 2 ).Replace( "''", "'" );
                if( ls_List.Length > 0 )
                    ls_List.Append( ", " );
                ls_List.Append( "'" ).Append( EscapeQuotes( ls_Item ) ).Append( "'" );
            }
            return ls_List.ToString();
        }
    }
}
