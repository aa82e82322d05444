/*
 * Extends ICRUDOperations with announcement reads: read and unread lists, an unread count, a
 * top-five unread list per employee, lookup by id, a posted-by list and a criteria search.
 */
using System;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public interface IDBAnnouncement : ICRUDOperations
    {
        IEnvelope SelectAllRead();
        IEnvelope SelectAllUnRead();
        Int32 SelectCountOfUnRead();
        IEnvelope SelectTopFiveAllUnRead(string _empId);
        IEnvelope SelectByAncID(string _ancId);
        IEnvelope SelectPostedByEmployees();
        IEnvelope SearchAnncByCriteria(string _cri);
    }
}
