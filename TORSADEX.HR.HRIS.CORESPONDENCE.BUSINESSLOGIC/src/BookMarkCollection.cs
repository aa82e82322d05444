/*
 * Collects bookmark objects and turns their entity, attribute, table and column values into
 * comma-separated lists, skipping empty values and values already present. Entity and attribute
 * entries are wrapped in single quotes with embedded quotes doubled, table entries are bare names,
 * and column entries are written as Table.Column. Each Get method clears its matching public field
 * and rebuilds it from Items on every call, so a field holds only the result of the last call to
 * its method.
 */
using System;
using System.Collections.Generic;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC
{
    internal class BookMarkCollection:IBLBookMarkCollection
    {
        /// <summary>
        /// Typed as object, but every Get method casts each item to IBLBookMark, so anything else
        /// placed in Items throws InvalidCastException when a list is built.
        /// </summary>
        public List<object> Items { get; set; }      
        /// <summary>
        /// These four fields start empty and are overwritten by their Get methods, so reading one
        /// before its method runs gives "".
        /// </summary>
        public string EntityList;
        public string AttribList;
        public string TableList;
        public string ColumnList;

        public BookMarkCollection()
        {
            Items = new List<object>();
            TableList = "";
            AttribList = "";
            EntityList = "";
            ColumnList = "";
        }

        public void Add(IBLBookMark oBookMark)
        {
            Items.Add(oBookMark);            
        }      
        /// <summary>
        /// Example: entities "Emp", "", "Emp" and "O'Hara" give "'Emp','O''Hara'"; the empty value
        /// is skipped and the second "Emp" is found already quoted in the list.
        /// </summary>
        public string GetEntityList()
        {
            EntityList = "";
            int Find;
            foreach (IBLBookMark bm in Items)
            {
                if(bm.Entity.Length > 0)
                { 
                    // An entry is added when its quoted form is not in the list yet, so "Emp" is
                    // still added after "Employee".
                    Find = EntityList.IndexOf("'" + bm.Entity.Replace("'", "''") + "'");
                    if(Find == -1)
                    {
                        if (EntityList.Length > 0)
                        {
                            EntityList=EntityList + ",";
                        }
                        EntityList = EntityList + "'" + bm.Entity.Replace("'", "''") + "'";
                    }
                }
            }
            return EntityList;
        }
        /// <summary>
        /// Uses the same quoting and substring duplicate test as GetEntityList, applied to each
        /// bookmark's Attribute.
        /// </summary>
        public string GetAttribList()
        {
            AttribList = "";
            int Find;
            foreach (IBLBookMark bm in Items)
            {
                if (bm.Attribute.Length > 0)
                {
                    Find = AttribList.IndexOf("'" + bm.Attribute.Replace("'", "''") + "'");
                    if (Find == -1)
                    {
                        if (AttribList.Length > 0)
                        {
                            AttribList=AttribList + ",";
                        }
                        AttribList = AttribList + "'" + bm.Attribute.Replace("'", "''") + "'";
                    }
                }
            }
            return AttribList;
        }
        /// <summary>
        /// Table names are written unquoted and without escaping; tables "EMP", "DEPT" and "EMP"
        /// give "EMP,DEPT".
        /// </summary>
        public string GetTableList()
        {
            TableList = "";
            int Find;
            foreach (IBLBookMark bm in Items)
            {
                if (bm.Table.Length > 0)
                {
                    // Whole names are compared, so table "EMP" is still added after "EMP_ADDR".
                    Find = ("," + TableList + ",").IndexOf("," + bm.Table + ",");
                    if (Find == -1)
                    {
                        if (TableList.Length > 0)
                        {
                            TableList = TableList + ",";
                        }
                        TableList = TableList + bm.Table;
                    }
                }
            }
            return TableList;
        }

        /// <summary>
        /// Each entry is written as Table.Column, while the duplicate test passes only the bare
        /// Column to FindString; a new entry is appended whenever FindString returns 0 or -1.
        /// </summary>
        public string GetColumnList()
        {
            ColumnList = "";
            int Find;
            foreach (IBLBookMark bm in Items)
            {
                if (bm.Column.Length > 0)
                {
                    Find = FindString(ColumnList, bm.Column, ',');
                    if (Find == 0 || Find ==-1)
                    {
                        if (ColumnList.Length > 0)
                        {
                            ColumnList=ColumnList + ",";
                        }
                        ColumnList = ColumnList + bm.Table + "." + bm.Column;
                    }
                }
            }
            return ColumnList;
        }

        /// <summary>
        /// Splits Source on Delimiter, compares trimmed pieces with the trimmed FindValue, and
        /// returns the first position of the matching piece within Source; for "A.X, B.Y" and "B.Y"
        /// the pieces are "A.X" and " B.Y", giving 5.
        /// </summary>
        public int FindString(string Source,string FindValue,char Delimiter)
        {
            string strSource = Source;            
            string[]  strValue;
            Char[] charArray = new Char[1];
            charArray[0] = Delimiter;

            strValue = strSource.Split(charArray);
            for (int i = 0; i <= strValue.Length - 1; i++)
            { 
                if(strValue[i].Trim() == FindValue.Trim())
                {
                    return Source.IndexOf(strValue[i].Trim());
                }
            }
            // When no piece matches, the result is 0, never -1.
            return 0;
        }

    }



}
