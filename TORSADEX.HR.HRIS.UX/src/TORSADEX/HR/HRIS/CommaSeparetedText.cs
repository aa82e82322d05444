/*
 * Builds a change summary from two DataSets by comparing the values of the first row of each
 * DataSet's first table, position by position, as strings. Each column whose value differs becomes
 * an FN<column>=OV<old>/NV<new> entry followed by a comma. When nothing differs, the result is an
 * empty string.
 */
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS
{
    public class CommaSeparetedText
    {
        
        public static string CSV(DataSet _ds_old, DataSet _ds_new)
        {
            ArrayList _arra_old = new ArrayList();
            ArrayList _arra_new = new ArrayList();
            ArrayList _ofldname = new ArrayList();
            ArrayList _nfldname = new ArrayList();
            
            DataTable _dt_old = _ds_old.Tables[0];
            DataTable _dt_new = _ds_new.Tables[0];
            
            string str = string.Empty;
            for (int i = 0; i < _dt_old.Columns.Count; i++)
            {
                _arra_old.Add("FN" + _dt_old.Columns[i].ColumnName.ToString());
            }
            for (int i = 0; i < _dt_new.Columns.Count; i++)
            {
                _arra_new.Add("FN" + _dt_new.Columns[i].ColumnName.ToString());
            }
            
            // Every row's values go into one flat list, but the loop below reads only the first
            // _arra_old.Count entries, which are the first row.
            foreach (DataRow dr in _dt_old.Rows)
            {
                foreach (object o in dr.ItemArray)
                {
                    
                    _ofldname.Add(o);
                }
            }

            foreach (DataRow dr in _dt_new.Rows)
            {
                foreach (object o in dr.ItemArray)
                {
                    _nfldname.Add(o);
                }
            }
            
            for (int ChangedFiled = 0; ChangedFiled < _arra_old.Count; ChangedFiled++)
            {
                // The new table must supply at least as many values as the old table has columns.
                if (_ofldname[ChangedFiled].ToString() != _nfldname[ChangedFiled].ToString())
                {
                    // With columns ID and NAME and rows (5, A) and (5, B), this yields
                    // "FNNAME=OVA/NVB,". The label comes from the new table's column at the same
                    // position, and the trailing comma is kept.
                    str = str + _arra_new[ChangedFiled] + "=OV" + _ofldname[ChangedFiled] + "/NV" + _nfldname[ChangedFiled] + ",";
                
                }
            }
            return str;
        }
    }
}
