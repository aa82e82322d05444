/*
 * Declares the business-layer contract for template fields and their values, extending
 * IBLOperations. Inserts and edits return an int, and reads return an IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public interface IBLWFTemplateField : IBLOperations
    {
        /// <summary>
        /// The field id is passed alongside the envelope, not inside it.
        /// </summary>
        int InsertFieldValue(IEnvelope _envelope,string FLD_ID);
        int EditFieldvalue(IEnvelope _envelope,string FLD_ID);
        int RemoveFieldvalue(IEnvelope _envelope);
        IEnvelope GetFieldvalueByID(IEnvelope _envelope);
        IEnvelope GetAllFieldvalue(RecordStatus _status);
        IEnvelope GetTempalteFieldByTemID(IEnvelope _envelope);

        /// <summary>
        /// Takes one field id and returns an int.
        /// </summary>
        int GetMaxFieldValueID(string fieldId);

        int InsertValue(IEnvelope _envelope);

        int EditValue(IEnvelope _envelope);

        int RemoveFieldsByTemplateID(IEnvelope _envelope);

        int RemoveFieldValuesByTemplateID(IEnvelope _envelope);

        IEnvelope GetSystemEntityForTemplateField();

        IEnvelope GetAttributeForTemplateField(string _entityId);

        IEnvelope GetExpenseType();

        IEnvelope GetCurrency();

    }
}
