/*
 * Business rules for assessor records. Each public method asks SetupDataFactory for the assessor
 * data object and forwards the envelope to it. Insert and Edit first check the master schema
 * through validate. Insert also gives the record a new GUID string as its ID before validation. A
 * validation failure throws and stops the call before any data-layer write.
 */
#region Using Namespaces

using System;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;

#endregion
namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{   
internal class Assessor:IBLOperations
{

    public int Insert(IEnvelope _envelope)
    {

        ICRUDOperations _assessor = SetupDataFactory.GetAssessor();
        AssessorSchema _schema = (AssessorSchema)_envelope.GetMaster();

        // Each insert gets a fresh GUID string, so any ID the caller set on the schema is
        // replaced.
        _schema.AssessorID = System.Guid.NewGuid().ToString();
        validate(_schema);
        return _assessor.Create(_envelope);

    }

    public int Edit(IEnvelope _envelope)
    {

        ICRUDOperations _assessor = SetupDataFactory.GetAssessor();
        AssessorSchema _schema = (AssessorSchema)_envelope.GetMaster();
        validate(_schema);
        return _assessor.Update(_envelope);

    }

    public int Remove(IEnvelope _envelope)
    {
        ICRUDOperations _assessor = SetupDataFactory.GetAssessor();
        return _assessor.Delete(_envelope);
    }

    public IEnvelope GetByID(IEnvelope _envelope)
    {
        ICRUDOperations _assessor = SetupDataFactory.GetAssessor();
        return _assessor.SelectByID(_envelope);
    }


    public IEnvelope GetAll(RecordStatus _status)
    {
        ICRUDOperations _assessor = SetupDataFactory.GetAssessor();
        return _assessor.SelectAll(RecordStatus.Active);
    }



    /// <summary>
    /// Rejects a blank or whitespace-only code, runs the shared code check, then rejects a blank
    /// title; the first failure throws.
    /// </summary>
    private void validate(AssessorSchema _schema)
    {

        if (_schema.AssessorCode.Trim() == "")
        {
            throw new Exception("Code cannot be empty");
        }

        Utilities.CheckCode(_schema.AssessorCode);

        if (_schema.AssessorTitle.Trim() == "")
        {
            throw new Exception("Title cannot be empty");
        }
    }
}

}
