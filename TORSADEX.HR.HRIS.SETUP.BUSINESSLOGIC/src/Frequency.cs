/*
 * Business rules for frequency records, following one pattern: every public method gets the
 * frequency data object from SetupDataFactory, passes the envelope through and returns its result.
 * Insert assigns a new GUID string as FrequencyID and then validates. Edit validates only, while
 * Remove and the reads apply no checks.
 */
#region Using Namespaces

using System;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;

#endregion
namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{   
internal class Frequency:IBLOperations
{

    public int Insert(IEnvelope _envelope)
    {

        ICRUDOperations _frequency = SetupDataFactory.GetFrequency();
        FrequencySchema _schema = (FrequencySchema)_envelope.GetMaster();

        // Overwrites any ID already on the schema, one new GUID per insert.
        _schema.FrequencyID = System.Guid.NewGuid().ToString();
        validate(_schema);
        return _frequency.Create(_envelope);

    }

    public int Edit(IEnvelope _envelope)
    {

        ICRUDOperations _frequency = SetupDataFactory.GetFrequency();
        FrequencySchema _schema = (FrequencySchema)_envelope.GetMaster();
        validate(_schema);
        return _frequency.Update(_envelope);

    }

    public int Remove(IEnvelope _envelope)
    {
        ICRUDOperations _frequency = SetupDataFactory.GetFrequency();
        return _frequency.Delete(_envelope);
    }

    public IEnvelope GetByID(IEnvelope _envelope)
    {
        ICRUDOperations _frequency = SetupDataFactory.GetFrequency();
        return _frequency.SelectByID(_envelope);
    }


    public IEnvelope GetAll(RecordStatus _status)
    {
        ICRUDOperations _frequency = SetupDataFactory.GetFrequency();
        return _frequency.SelectAll(RecordStatus.Active);
    }



    /// <summary>
    /// Checks in order that the trimmed code is not empty, runs Utilities.CheckCode on the code,
    /// then checks that the trimmed title is not empty. Any failure throws, so Create or Update is
    /// never reached.
    /// </summary>
    private void validate(FrequencySchema _schema)
    {

        if (_schema.FrequencyCode.Trim() == "")
        {
            throw new Exception("Code cannot be empty");
        }

        Utilities.CheckCode(_schema.FrequencyCode);


        if (_schema.FrequencyTitle.Trim() == "")
        {
            throw new Exception("Title cannot be empty");
        }
    }
}

}
