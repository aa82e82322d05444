/*
 * Extends ICRUDOperations, declaring Create, Update, Delete, SelectByID and SelectAll with new,
 * which hides any inherited members of the same names. It also adds GetSaveDb, which maps one
 * envelope to another.
 */
using System;
using TORSADEX.HR.HRIS.CORE;


namespace TORSADEX.HR.HRIS.ESS.CORE
{
   public interface IDBBindImageDB : ICRUDOperations
    {
       
        new Int32 Create(IEnvelope _envelope);
        new Int32 Update(IEnvelope _envelope);
        new Int32 Delete(IEnvelope _envelope);
        new IEnvelope SelectByID(IEnvelope _envelope);
        new IEnvelope SelectAll(RecordStatus _status);
        IEnvelope GetSaveDb(IEnvelope _envelope);

    }
}
