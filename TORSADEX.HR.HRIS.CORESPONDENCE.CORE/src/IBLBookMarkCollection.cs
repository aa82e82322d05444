/*
 * Declares a bookmark collection that adds bookmarks, returns entity, attribute, table and column
 * lists as strings, and finds a value within a delimited string.
 */
using System;
using System.Collections.Generic;

namespace TORSADEX.HR.HRIS.CORESPONDENCE.CORE
{
    public interface IBLBookMarkCollection
    {
        void Add(IBLBookMark oBookMark);
        String GetEntityList();
        String GetAttribList();
        String GetTableList();
        String GetColumnList();
        /// <summary>
        /// Items is a List of Object, so readers must cast each element back to the bookmark type
        /// they expect.
        /// </summary>
        List<Object> Items { get; set; }
        int FindString(string Source, string FindValue, Char Delimiter);
    }
}
