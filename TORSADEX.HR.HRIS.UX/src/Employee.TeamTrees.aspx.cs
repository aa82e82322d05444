/*
 * Fills two Telerik trees with the teams under an employee, one from the functional reporting
 * query and one from the administrative query. Each top method asks its query for the employee's
 * direct members and adds them as top nodes. A paired recursive method then runs the same query
 * again for every member, so each level below comes from a new query. Before going deeper,
 * IsAncestorId checks whether a member's id is already on the path from the root, which keeps a
 * loop in the data from recursing without end.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using System.Data.OracleClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Web.Services;

using System.Data.Common;
using System.Data.OracleClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Transactions;
using System.Data.OleDb;
using Microsoft.Practices.EnterpriseLibrary.Caching;

using System.Security.Cryptography;
using System.Text;

using AjaxControlToolkit;

using SHA = System.Security.Cryptography.SHA1;
using Encoding = System.Text.Encoding;
using System.Net.Mail;

using System.Web.Configuration;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using CrystalDecisions.Shared;
using CrystalDecisions.Web;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;


#region user defined namespace
using TORSADEX.HR.HRIS.UX;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using System.Net.Mail;
using System.Text;
using System.Security.Cryptography;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
#endregion
namespace TORSADEX.HR.HRIS.UX
{
   public partial class Employee :BaseClass
    {
       private void FunctionalTeam(string EMP_ID)
       {
           IBLEmployee TRN = SetupBLFactory.GetEmployee();
           IEnvelope envelope = new Envelope();
           envelope.SetMaster(EMP_ID);
           // The envelope carries the employee id as its master value, and the query's result
           // comes back as its master, cast to a DataSet whose first table holds one row per team
           // member.
           DataSet ds = (DataSet)TRN.GetSelectFunctionalToTeam(envelope).GetMaster();
           if (ds.Tables[0].Rows.Count > 0)
           {
               // The label is shown only when the query returns at least one row, so an employee
               // with no functional team gets neither the label nor any nodes.
               lblFuncteam.Visible = true;
               foreach (DataRow dr in ds.Tables[0].Rows)
               {
                   // A DBNull id turns into an empty string through ToString, so the first row
                   // with a missing id ends the loop and the rows after it are not added.
                   if (dr["EMP_ID"].ToString() != string.Empty && dr["EMP_ID"] != null)
                   {
                       string ID = dr["EMP_ID"].ToString();
                       string Name = dr["EMP_FIRSTNAME"].ToString()+" "+dr["EMP_LASTNAME"].ToString();
                       // The display text is first name, a space, then last name, and the node
                       // value holds the id that the ancestor check compares.
                       RadTreeNode PNode = new RadTreeNode(Name, ID);
                       Tv_Func.Nodes.Add(PNode);
                       // A member whose id equals the employee's own id is still shown but not
                       // expanded. Top nodes get no ancestor check, because at this level the
                       // employee is the only node above them.
                       if(EMP_ID!=ID)
                       AddFuncChilds(PNode, ID);
                   }
                   else
                       break;
               }
           }      
       }
       #region (Recursive Code)
       /// <summary>
       /// Adds one child node under Pnode for each member returned for EMP_ID, then expands each
       /// child in the same way, depth first. The returned value is always 0.
       /// </summary>
       int AddFuncChilds(RadTreeNode Pnode, string EMP_ID)
       { 
           IBLEmployee TRN = SetupBLFactory.GetEmployee();
           IEnvelope envelope = new Envelope();
           envelope.SetMaster(EMP_ID);
           DataSet ds = (DataSet)TRN.GetSelectFunctionalToTeam(envelope).GetMaster();
           if (ds.Tables[0].Rows.Count > 0)
           {               
               foreach (DataRow dr in ds.Tables[0].Rows)
               {
                   if (dr["EMP_ID"].ToString() != string.Empty && dr["EMP_ID"] != null)
                   {
                       string ID = dr["EMP_ID"].ToString();
                       string Name = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                       RadTreeNode CNode = new RadTreeNode(Name, ID);
                       Pnode.Nodes.Add(CNode);
                       // A self-reference or an employee already above in this branch is not
                       // expanded; each expansion runs one more query, so the number of round
                       // trips grows with the size of the team.
                       if (EMP_ID != ID && !IsAncestorId(Tv_Func.Nodes, Pnode, ID, false))
                       AddFuncChilds(CNode, ID);
                   }
                   else
                       break;
               }
           }
           // The result does not depend on what the recursion found.
           return 0;
       }
       // Walks down from the tree's top nodes to node; true when node or a node above it holds id.
       internal static bool IsAncestorId(System.Collections.Generic.List<RadTreeNode> nodes, RadTreeNode node, string id, bool above)
       {
           // Example: in the tree A > B, a call with node B and id "A" sets above to true on
           // reaching A, then returns true on reaching B. The same call with id "C" finds no match
           // and returns false.
           foreach (RadTreeNode n in nodes)
               if (n == node ? above || n.Value == id : IsAncestorId(n.Nodes, node, id, above || n.Value == id))
                   return true;
           return false;
       }
       #endregion
       /// <summary>
       /// Builds the administrative tree in the same way as FunctionalTeam, but with the
       /// administrative query, its own label and the Tv_Admmin tree.
       /// </summary>
       private void AdmintratorTeam(string EMP_ID)
       {
           IBLEmployee TRN = SetupBLFactory.GetEmployee();
           IEnvelope envelope = new Envelope();
           envelope.SetMaster(EMP_ID);
           DataSet ds = (DataSet)TRN.GetSelectAdminstrativeToTeam(envelope).GetMaster();
           if (ds.Tables[0].Rows.Count > 0)
           {
               // This label is likewise shown only when the administrative query returns rows.
               lblAdminteam.Visible = true;
               foreach (DataRow dr in ds.Tables[0].Rows)
               {
                   // As in the functional tree, a missing id ends the loop rather than skipping
                   // that row.
                   if (dr["EMP_ID"].ToString() != string.Empty && dr["EMP_ID"] != null)
                   {
                       string ID = dr["EMP_ID"].ToString();
                       string Name = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                       RadTreeNode PNode = new RadTreeNode(Name, ID);
                       Tv_Admmin.Nodes.Add(PNode);
                       // Here too a self-reference is shown but not expanded.
                       if (EMP_ID != ID)
                           AddAdminChilds(PNode, ID);
                   }
                   else
                       break;
               }
           }
       }
       #region (Recursive Code)
       /// <summary>
       /// Recursive counterpart of AddFuncChilds for the administrative query. Each expanded member
       /// costs one more query.
       /// </summary>
       int AddAdminChilds(RadTreeNode Pnode, string EMP_ID)
       {
           IBLEmployee TRN = SetupBLFactory.GetEmployee();
           IEnvelope envelope = new Envelope();
           envelope.SetMaster(EMP_ID);
           DataSet ds = (DataSet)TRN.GetSelectAdminstrativeToTeam(envelope).GetMaster();
           if (ds.Tables[0].Rows.Count > 0)
           {
               foreach (DataRow dr in ds.Tables[0].Rows)
               {
                   if (dr["EMP_ID"].ToString() != string.Empty && dr["EMP_ID"] != null)
                   {
                       string ID = dr["EMP_ID"].ToString();
                       string Name = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                       RadTreeNode CNode = new RadTreeNode(Name, ID);
                       Pnode.Nodes.Add(CNode);
                       // The ancestor search starts from Tv_Admmin's top nodes, because Pnode sits
                       // in that tree. Searching Tv_Func instead would never find Pnode, so a loop
                       // would not be caught.
                       if (EMP_ID != ID && !IsAncestorId(Tv_Admmin.Nodes, Pnode, ID, false))
                           AddAdminChilds(CNode, ID);
                   }
                   else
                       break;
               }
           }
           // As in AddFuncChilds, callers ignore this constant result.
           return 0;
       }
       #endregion
    }
}
