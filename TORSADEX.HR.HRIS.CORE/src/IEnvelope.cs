/*
 * Disposable carrier for a result message, a success flag and an ID, plus untyped master and
 * detail payloads passed as object.
 */
using System;

namespace TORSADEX.HR.HRIS.CORE
{
    public interface IEnvelope : IDisposable
    {
        #region Magic Strings
        string Message { get; set; }
        bool IsSuccessful { get; set; }
        string ID { get; set; }
        #endregion
        object GetMaster();
        object GetDetail();
        void SetMaster(object value);
        void SetDetail(object value);
    }
}
