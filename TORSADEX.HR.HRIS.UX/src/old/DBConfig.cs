/*
 * Static helpers that bring the configured database's schema up to date by running raw SQL through
 * Enterprise Library's default Database from DatabaseFactory.CreateDatabase(). Most methods use a
 * two-pass pattern: a probe statement runs first, and only if it throws does a second pass run the
 * create, alter or drop statements. Script methods return "1" on success and a "Message : ..."
 * string on failure, often with the failing script, so callers compare against "1" instead of
 * catching exceptions. Provider-specific SQL is chosen by matching the provider factory's type
 * name.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;
using System.Data.OracleClient;


namespace TORSADEX.HR.HRIS.UX.old
{
   public static class DBConfig
   {
       /// <summary>
       /// Pass 0 runs selectQuery; if it succeeds the table is taken to exist, the loop breaks and
       /// "1" is returned. If it throws, the exception is swallowed and pass 1 runs createQuery
       /// then alterQuery with no transaction, so when alterQuery fails the new table stays. Only
       /// pass-1 errors are returned, and query then names whichever statement failed.
       /// </summary>
       public static string CreateTable(string selectQuery, string createQuery, string alterQuery)
       {
           string query = string.Empty;

           for (int i = 0; i <= 1; i++)
           {
               try
               {
                   if (i == 0)
                   {
                       query = selectQuery;
                       Database database = DatabaseFactory.CreateDatabase();
                       database.ExecuteNonQuery(CommandType.Text, query);
                       break;
                   }
                   else
                   {
                       query = createQuery;
                       Database database = DatabaseFactory.CreateDatabase();
                       database.ExecuteNonQuery(CommandType.Text, query);
                       // Newlines in alterQuery become spaces, so "ALTER TABLE T\nADD C INT" runs
                       // as one line; createQuery is sent unchanged.
                       query = alterQuery.Replace("\n"," ");
                       database.ExecuteNonQuery(CommandType.Text, query);

                   }
               }
               catch (Exception ex)
               {
                   if (i == 1)
                       return "Message : " + ex.Message + ".\n Script : " + query;
               }
           }
           return "1";

       }

       /// <summary>
       /// Same two-pass flow as the three-argument overload with a second alter statement, and here
       /// no newlines are replaced in any statement.
       /// </summary>
       public static string CreateTable(string selectQuery, string createQuery, string alterQuery , string alterQuery2)
       {
           string query = string.Empty;

           for (int i = 0; i <= 1; i++)
           {
               try
               {
                   if (i == 0)
                   {
                       query = selectQuery;
                       Database database = DatabaseFactory.CreateDatabase();
                       database.ExecuteNonQuery(CommandType.Text, query);
                       break;
                   }
                   else
                   {
                       query = createQuery;
                       Database database = DatabaseFactory.CreateDatabase();
                       database.ExecuteNonQuery(CommandType.Text, query);
                       query = alterQuery;
                       database.ExecuteNonQuery(CommandType.Text, query);
                       query = alterQuery2;
                       database.ExecuteNonQuery(CommandType.Text, query);

                   }
               }
               catch (Exception ex)
               {
                   if (i == 1)
                       return "Message : " + ex.Message + ".\n Script : " + query;
               }
           }
           return "1";

       }

       /// <summary>
       /// Same flow with three alter statements run in order after createQuery; the first one that
       /// throws stops the rest and is named in the returned message.
       /// </summary>
       public static string CreateTable(string selectQuery, string createQuery, string alterQuery, string alterQuery2 , string alterQuery3)
       {
           string query = string.Empty;

           for (int i = 0; i <= 1; i++)
           {
               try
               {
                   if (i == 0)
                   {
                       query = selectQuery;
                       Database database = DatabaseFactory.CreateDatabase();
                       database.ExecuteNonQuery(CommandType.Text, query);
                       break;
                   }
                   else
                   {
                       query = createQuery;
                       Database database = DatabaseFactory.CreateDatabase();
                       database.ExecuteNonQuery(CommandType.Text, query);
                       query = alterQuery;
                       database.ExecuteNonQuery(CommandType.Text, query);
                       query = alterQuery2;
                       database.ExecuteNonQuery(CommandType.Text, query);
                       query = alterQuery3;
                       database.ExecuteNonQuery(CommandType.Text, query);

                   }
               }
               catch (Exception ex)
               {
                   if (i == 1)
                       return "Message : " + ex.Message + ".\n Script : " + query;
               }
           }
           return "1";

       }

       /// <summary>
       /// Inserts seed data only when missing: selectQuery runs as a DataSet, and any row in its
       /// first table means the data exists, so "1" is returned without inserting; with zero rows
       /// insertQuery runs. An error from the select is not swallowed here but returned with the
       /// select script.
       /// </summary>
       public static string InsertQuery(string selectQuery, string insertQuery)
       {
           string query = selectQuery;
           try
           {
               Database database = DatabaseFactory.CreateDatabase();
         DataSet ds =       database.ExecuteDataSet(CommandType.Text, query);
         if (ds.Tables[0].Rows.Count > 0)
            return "1";
         else
         {
             query = insertQuery;
             database = DatabaseFactory.CreateDatabase();
             database.ExecuteNonQuery(CommandType.Text, query);
             return "1";
         }
               
           }
           catch(Exception ex)
           {
               return "Message : " + ex.Message + ".\n Script : " + query;
           }

       }

       /// <summary>
       /// Runs insertQuery unconditionally with no existence check, so each call inserts the rows
       /// again unless the database rejects them.
       /// </summary>
       public static string InsertTempDataQuery(string insertQuery)
       {
           string query = insertQuery;
           try
           {
               Database database = DatabaseFactory.CreateDatabase();
               database.ExecuteNonQuery(CommandType.Text, query);
               return "1";

           }
           catch (Exception ex)
           {
               return "Message : " + ex.Message + ".\n Script : " + query;
           }          

       }

       

    
       /// <summary>
       /// Drops every foreign key that references tableName so SQL Server will allow that table to
       /// be dropped. It reads the sysobjects, sysreferences and syscolumns catalogs, binds the
       /// name as a parameter, compares it case-insensitively, and joins only the first key column,
       /// giving one row per key. Returns "1" both when keys were dropped and when none exist.
       /// </summary>
       public static string SelectAndDropSQlContraint(string tableName)
       {
           string query;  
           string resultDropQuery  = string.Empty;
           Database database;
   
            database = DatabaseFactory.CreateDatabase();
               
            try
            {
                //Get all foreign constraint of passing table
                query = @"Select 	f.name foreign_key_name ,			
                            r.keycnt,			
                            c.name  foreign_table,			
                            fc.name foreign_column_1		,			
                            p.name primary_table	,			
                            rc.name primary_column_1
                            From sysobjects f , 	sysobjects c,sysreferences r, 		
                            sysobjects p,syscolumns rc	,syscolumns fc 
                            Where(f.parent_obj	=	c.id	 )	And				
                            (f.id				=	r.constid)	And				
                            (r.rkeyid			=	p.id	 )	And				
                            (r.rkeyid			=	rc.id 	 )	And				
                            (r.rkey1			=	rc.colid )	And				
                            (r.fkeyid			=	fc.id 	 )	And				
                            (r.fkey1			=	fc.colid )	And				
                            (f.type				=	'F' 	 )	And				
                            (Lower(p.name)		=	Lower(@tableName))			
                            Order By p.name";

                DbCommand command = database.GetSqlStringCommand(query);
                database.AddInParameter(command, "@tableName", DbType.String, tableName);
                DataSet ds = database.ExecuteDataSet(command);

                if (ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Each drop targets the referencing table named in the row; a failing drop
                        // ends the loop and the catch returns the message without the script,
                        // leaving earlier drops applied.
                        resultDropQuery = "ALTER TABLE " + dr["foreign_table"].ToString() +
                                    " DROP CONSTRAINT " + dr["foreign_key_name"].ToString();
                        database.ExecuteNonQuery(CommandType.Text, resultDropQuery);
                    }

                    return "1";
                    
                }
                else               

                return "1";
        } 
        catch(Exception ex)
        {
            return "Message : " + ex.Message ;
        }
     }


       //Drop a table
       public static string DropTable(string tableName)
       {
           string query;  

           string resultDropQuery  = string.Empty;
           Database database = DatabaseFactory.CreateDatabase();
           for (int i = 0; i <= 1; i++)
           {
               try
               {
                
                   if (i == 0)
                   {
                       query = "Select * FROM " + tableName;                       
                       database.ExecuteNonQuery(CommandType.Text, query);
                       break;
                   }
                   else
                   {
                       // The provider is detected from the factory's type name, e.g.
                       // System.Data.SqlClient.SqlClientFactory matches "SqlClient"; a provider
                       // matching none of the three runs no drop and the method still returns "1".
                       if(database.DbProviderFactory.ToString().Contains("OracleClient"))
                       {
                           // Oracle's CASCADE CONSTRAINTS removes foreign keys in other tables
                           // that point at this one, so no separate cleanup is needed.
                           query = "DROP TABLE " + tableName + " CASCADE CONSTRAINTS	";
                           database.ExecuteNonQuery(CommandType.Text, query);                     
                       }
                       else if(database.DbProviderFactory.ToString().Contains("SqlClient"))
                       {
                          // SQL Server's DROP TABLE has no cascade option, so referencing foreign
                          // keys are dropped first; if that helper returns anything but "1" the
                          // DROP TABLE is skipped.
                          resultDropQuery = SelectAndDropSQlContraint(tableName);
                          if (resultDropQuery == "1")
                          {
                              query = "DROP TABLE " + tableName;
                              database.ExecuteNonQuery(CommandType.Text, query);

                          }
                         
                          
                       }
                       else if (database.DbProviderFactory.ToString().Contains("SYBASEClient"))
                       {
                           query = "DROP TABLE " + tableName;
                           database.ExecuteNonQuery(CommandType.Text, query);

                       }
                       
                   }
               }
               catch (Exception ex)
               {
                   if (i == 1)
                       return "Message : " + ex.Message ;
               }
           }
           return "1";

       }

       /// <summary>
       /// Renames a table with the form each provider needs: Oracle RENAME x TO y, SQL Server's
       /// sp_rename procedure, and ALTER TABLE ... RENAME for the SYBASEClient provider; unmatched
       /// providers run nothing and get "1". Only failures in the rename pass are reported.
       /// </summary>
       public static string RenameTable(string oldtableName , string newtableName)
       {
           string query;


           string resultDropQuery = string.Empty;
           Database database = DatabaseFactory.CreateDatabase();
           for (int i = 0; i <= 1; i++)
           {
               try
               {

                   if (i == 0)
                   {
                       query = "Select * FROM " + oldtableName;
                       database.ExecuteNonQuery(CommandType.Text, query);
                       break;
                   }
                   else
                   {
                       if (database.DbProviderFactory.ToString().Contains("OracleClient") )
                       {
                           query = "RENAME " + oldtableName + " TO 	" + newtableName + " ";
                           database.ExecuteNonQuery(CommandType.Text, query);
                       }
                       else if (database.DbProviderFactory.ToString().Contains("SqlClient"))
                       {
                           // sp_rename is sent as plain text without EXEC, which SQL Server
                           // accepts because it is the first statement of the batch; both names
                           // are pasted in unquoted.
                           query = "sp_rename " + oldtableName + ", " + newtableName ;
                           database.ExecuteNonQuery(CommandType.Text, query);
                       }
                       else if (database.DbProviderFactory.ToString().Contains("SYBASEClient"))
                       {
                           query = "ALTER TABLE " + oldtableName + " RENAME " + newtableName;
                           database.ExecuteNonQuery(CommandType.Text, query);

                       }

                   }
               }
               catch (Exception ex)
               {
                   if (i == 1)
                       return "Message : " + ex.Message;
               }
           }
           return "1";


       }


       /// <summary>
       /// Builds, without running it, a SQL expression joining three column expressions as "( a ) b
       /// c" for use inside a caller's query. SQL Server wraps each in ISNULL(x, '') because + with
       /// a NULL yields NULL, whereas Oracle's || already treats NULL as empty; Oracle's extra ' '
       /// leaves two spaces after the parenthesis. Other providers get an empty string.
       /// </summary>
       public static string CancatenateString(string _str1 , string _str2 , string _str3)
       {
           string sqlquery = string.Empty; ;
           Database db = DatabaseFactory.CreateDatabase(); ;

           if (db.DbProviderFactory.ToString().Contains("OracleClient")  )
           {
               sqlquery =  "'( ' || " + _str1 + " || ' ) '|| ' ' || " + _str2 + " || ' ' ||" + _str3 ;
             
           }
           else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
           {
               sqlquery =  "'( '+ ISNULL(" + _str1 + ", '') + ' ) '+ ISNULL(" + _str2 + ", '')+' '+ ISNULL(" + _str3 + ", '')";
           }

           return sqlquery;
           

       }

       /// <summary>
       /// Returns a provider-specific SQL literal for 1 January 1900 to embed in a caller's query:
       /// TO_DATE with an explicit format on Oracle, a quoted string on SQL Server, which reads the
       /// same day-first or month-first since both parts are 01. Other providers get an empty
       /// string.
       /// </summary>
       public static string ValidateDate()
       {
           string sqlquery = string.Empty; ;
           Database db = DatabaseFactory.CreateDatabase(); ;

           if (db.DbProviderFactory.ToString().Contains("OracleClient"))
           {
               sqlquery = "TO_DATE('1900/01/01' , 'YYYY/MM/DD')";
               return sqlquery;
           }
           else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
           {
               sqlquery = "'01/01/1900'";
               return sqlquery;
           }
           return sqlquery;


       }
       //Alters the existing DB Tables
       public static string AlterTable(string selectQuery, string alterQuery)
       {
           // Same probe pattern as CreateTable: alterQuery runs only when selectQuery throws, so
           // the probe must fail exactly while the change is still missing, for example a select
           // naming the column the alter adds.
           string query = string.Empty;

           for (int i = 0; i <= 1; i++)
           {
               try
               {
                   if (i == 0)
                   {
                       query = selectQuery;
                       Database database = DatabaseFactory.CreateDatabase();
                       database.ExecuteNonQuery(CommandType.Text, query);
                       break;
                   }
                   else
                   {
                       query = alterQuery;
                       Database database = DatabaseFactory.CreateDatabase();
                       database.ExecuteNonQuery(CommandType.Text, query);
                   
                   }
               }
               catch (Exception ex)
               {
                   if (i == 1)
                       return "Message : " + ex.Message + ".\n Script : " + query;
               }
           }
           return "1";

       }

       /// <summary>
       /// Two-pass like AlterTable, with dropQuery run only after selectQuery throws; one Database
       /// instance serves both passes, and a failure is reported without the script text.
       /// </summary>
       public static string DropConstraint(string selectQuery, string dropQuery)
       {
           string query;


           string resultDropQuery = string.Empty;
           Database database = DatabaseFactory.CreateDatabase();
           for (int i = 0; i <= 1; i++)
           {
               try
               {

                   if (i == 0)
                   {
                       query = selectQuery;
                       database.ExecuteNonQuery(CommandType.Text, query);
                       break;
                   }
                   else
                   {
                       query = dropQuery;
                       database.ExecuteNonQuery(CommandType.Text, query);
                   }
               }
               catch (Exception ex)
               {
                   if (i == 1)
                       return "Message : " + ex.Message;
               }
           }
           return "1";

       }

       /// <summary>
       /// Creates a view with the same pattern: a successful selectQuery means the view is taken to
       /// exist and createQuery is skipped.
       /// </summary>
       public static string CreateView(string selectQuery, string createQuery)
       {
           string query = string.Empty;

           for (int i = 0; i <= 1; i++)
           {
               try
               {
                   if (i == 0)
                   {
                       query = selectQuery;
                       Database database = DatabaseFactory.CreateDatabase();
                       database.ExecuteNonQuery(CommandType.Text, query);
                       break;
                   }
                   else
                   {
                       query = createQuery;
                       Database database = DatabaseFactory.CreateDatabase();
                       database.ExecuteNonQuery(CommandType.Text, query);                      

                   }
               }
               catch (Exception ex)
               {
                   if (i == 1)
                       return "Message : " + ex.Message + ".\n Script : " + query;
               }
           }
           return "1";

       }

       /// <summary>
       /// Unlike the other two-pass methods, pass 0 has no break, so dropQuery and createQuery both
       /// run in that order. A failing drop, such as for a key that does not exist yet, is
       /// swallowed, while a failing create is returned with its script.
       /// </summary>
       public static string CreateForeignKeys(string dropQuery, string createQuery)
       {
           string query = string.Empty;

           for (int i = 0; i <= 1; i++)
           {
               try
               {
                   if (i == 0)
                   {
                       // CRLF pairs are deleted, not replaced by a space, so words on either side
                       // of a line break run together unless whitespace sits next to it; a lone
                       // "\n" is kept.
                       query = dropQuery.Replace("\r\n" ,"" );
                       Database database = DatabaseFactory.CreateDatabase();
                       database.ExecuteNonQuery(CommandType.Text, query);
                   }
                   else
                   {
                       query = createQuery.Replace("\r\n", "");
                       Database database = DatabaseFactory.CreateDatabase();
                       database.ExecuteNonQuery(CommandType.Text, query);                      

                   }
               }
               catch (Exception ex)
               {
                   if (i == 1)
                       return "Message : " + ex.Message + ".\n Script : " + query;
               }
           }
           return "1";

       }

       //Alters the existing DB Tables
       public static string AlterTable(string alterQuery)
       {
           // Single-pass variant with no probe: the statement always runs once with newlines
           // turned into spaces, and any error comes back with the script.
           string query = string.Empty;

           try
           {
                   query = alterQuery.Replace("\n" , " ");
                   Database database = DatabaseFactory.CreateDatabase();
                   database.ExecuteNonQuery(CommandType.Text, query);

           }
           catch (Exception ex)
           {

               return "Message : " + ex.Message + ".\n Script : " + query;           
           }

           return "1";

       }

       /// <summary>
       /// Returns the appSettings "Configured" value, or null when the key is absent, so callers
       /// can tell an unset key from any stored value.
       /// </summary>
       public static string CheckDBConfiguredKey()
       {

           if ((ConfigurationManager.AppSettings["Configured"] == null))
               return null;
           else
               return ConfigurationManager.AppSettings["Configured"].ToString();

       }

       /// <summary>
       /// The database counts as up to date when LastScriptNo is at least MaxScriptNo; e.g. 12 and
       /// 15 give false, 15 and 15 give true. int.Parse throws if either key is missing or not a
       /// whole number.
       /// </summary>
       public static bool CheckDBUptodate()
       {
           int LastScriptNo = int.Parse(ConfigurationManager.AppSettings["LastScriptNo"]);
           int MaxScriptNo = int.Parse(ConfigurationManager.AppSettings["MaxScriptNo"]);
           if (LastScriptNo < MaxScriptNo)
               return false;
           else
               return true ;
       }

       /// <summary>
       /// Same lookup as CheckDBConfiguredKey for the "AutoCodeConfigured" key, null when absent.
       /// </summary>
       public static string CheckAutoCodeConfiguredKey()
       {

           if ((ConfigurationManager.AppSettings["AutoCodeConfigured"] == null))
               return null;
           else
               return ConfigurationManager.AppSettings["AutoCodeConfigured"].ToString();

       }



    


   }
}
