/*
 * Extends IBLOperations with selection criteria members: settable state (two string properties, a
 * DataTable and a title list) alongside envelope-based lookups and a GetMaxID query.
 */
using System.Collections.Generic;
using TORSADEX.HR.HRIS.CORE;
using System.Data;
namespace TORSADEX.HR.HRIS.CORESPONDENCE.CORE
{
    public interface IBLRptTemplateSelectionCriteria : IBLOperations
    {
        string HidePkList { get; set; }
        string CriteriaPkList { get; set; }
        DataTable  oDataTable { get; set; }

        List<string> alTitleList{ get;set;}
        IEnvelope GetByTemplateID(IEnvelope _envelope);
        /// <summary>
        /// Returns a bool rather than an envelope, and takes the module, template and active values
        /// as ints.
        /// </summary>
        bool CreateCriteria(int ModuleId, int TmpltId, int Active);
        IEnvelope GetDetailByTemplateID(IEnvelope _envelope);
        IEnvelope GetDetailByTemplateIDAndEntityId(IEnvelope _envelope);
        int GetMaxID();
    }
}
