/*
 * Declares entity and attribute lookups on top of IBLOperations, resolving tables, joins, primary
 * key columns, titles, names and ids. Several methods take the caller's DataSet of entities, and
 * results come back as strings, lists, ids or IEnvelope values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.CORESPONDENCE.CORE
{
    public interface IBLEntities : IBLOperations
    {
        string GetTable(int EntityId, int AttribId, String Title, String TitleOther, DataSet _dsEntity);
        string GetJoins(Int32 FKEntityId, Int32 PKEntityId);
        /// <summary>
        /// GetPK returns the key columns as a list, while GetPKColumns returns them as one string;
        /// both take an entity id and two int flags.
        /// </summary>
        List<String> GetPK(int EntityId, int Active, int AATKey);
        String GetPKColumns(int EntityId, int Active, int IsAATKey);
        IEnvelope GetByIDList(String IdList);
        bool IsExternal(String EntityId, DataSet _dsEntity);
        String GetColumn(int EntityId, int AttribId, String Title, DataSet _dsEntity, int _EntityID);
        String GetTitle(int EntityId, String AttribId, DataSet _dsEntity);
        String GetNameByTitle(String Title);
        IEnvelope GetEntityByTitle(String Title);
        String GetIdList(DataView dvEntity);
        Int32 GetIdByDesc(String Title);
        bool IsDataSpecific(String Entity, DataSet _dsEntity);
        String GetAllFK(String IdList);
        String GetSearchKey(String EntityTitle, String AttribTitle, DataSet _dsEntity);
        IEnvelope GetAllPrimaryEntities();
        IEnvelope GetCustomSelection(string tableName, string Columns);
    }
}
