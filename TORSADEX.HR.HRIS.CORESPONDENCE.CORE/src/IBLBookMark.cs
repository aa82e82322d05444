/*
 * Declares a bookmark contract. StartSymbol, EndSymbol and Qualifier are read-only, while the
 * name, positions, entity, attribute, table, column, value and flags are writable. GetEnity and
 * GetAttrib each map a name to a string.
 */
using System;

namespace TORSADEX.HR.HRIS.CORESPONDENCE.CORE
{
    public interface IBLBookMark
    {
        String StartSymbol { get; }
        String EndSymbol { get; }
        String Qualifier { get; }
        String Name { get; set; }
        int StartPos { get; set; }
        int EndPos { get; set; }
        String Entity { get; set; }
        bool IsExternal { get; set; }
        String Attribute { get; set; }
        String Table { get; set; }
        String Column { get; set; }
        String Value { get; set; }
        bool IsOther { get; set; }
        bool IsDataSpecific { get; set; }
        String GetEnity(String Name);
        String GetAttrib(String Name);
    }
}
