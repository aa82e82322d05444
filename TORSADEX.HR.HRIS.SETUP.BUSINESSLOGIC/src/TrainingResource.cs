/*
 * Business rules for training resource records: each public method gets the training resource data
 * object from SetupDataFactory and forwards the envelope or status to it. Insert sets a new GUID
 * string as TrainingResourceID before validating. Edit validates before updating, so a failing
 * check throws before any write.
 */
#region Using Namespaces

using System;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;

#endregion
namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{   
internal class TrainingResource:IBLOperations
{

    public int Insert(IEnvelope _envelope)
    {

        ICRUDOperations _trainingResource = SetupDataFactory.GetTrainingResource();
        TrainingResourceSchema _schema = (TrainingResourceSchema)_envelope.GetMaster();

        _schema.TrainingResourceID = System.Guid.NewGuid().ToString();
        validate(_schema);
        return _trainingResource.Create(_envelope);

    }

    public int Edit(IEnvelope _envelope)
    {

        ICRUDOperations _trainingResource = SetupDataFactory.GetTrainingResource();
        TrainingResourceSchema _schema = (TrainingResourceSchema)_envelope.GetMaster();
        validate(_schema);
        return _trainingResource.Update(_envelope);

    }

    public int Remove(IEnvelope _envelope)
    {
        ICRUDOperations _trainingResource = SetupDataFactory.GetTrainingResource();
        return _trainingResource.Delete(_envelope);
    }

    public IEnvelope GetByID(IEnvelope _envelope)
    {
        ICRUDOperations _trainingResource = SetupDataFactory.GetTrainingResource();
        return _trainingResource.SelectByID(_envelope);
    }


    public IEnvelope GetAll(RecordStatus _status)
    {
        ICRUDOperations _trainingResource = SetupDataFactory.GetTrainingResource();
        return _trainingResource.SelectAll(RecordStatus.Active);
    }



    /// <summary>
    /// The code and title are compared with the empty string without Trim, so only zero-length
    /// values fail these two tests. A null value is not equal to the empty string and passes them
    /// too.
    /// </summary>
    private void validate(TrainingResourceSchema _schema)
    {

        if (_schema.TrainingResourceCode == "")
        {
            throw new Exception("Code cannot be empty");
        }

        Utilities.CheckCode(_schema.TrainingResourceCode);


        if (_schema.TrainingResourceTitle == "")
        {
            throw new Exception("Title cannot be empty");
        }
    }
}

}
