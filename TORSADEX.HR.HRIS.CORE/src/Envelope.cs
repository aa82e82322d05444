/*
 * Carries a result between layers as an untyped master object and detail object, plus a message,
 * an ID and a success flag, each read and written through plain accessors. Dispose resets only the
 * success flag and the message, and only the first time it runs. The master, detail and ID keep
 * their values after disposal.
 */
using System;
using System.Data.SqlClient;

namespace TORSADEX.HR.HRIS.CORE
{
    /// <summary>
    /// This is a class to be initiated for data transfer between layers.
    /// </summary>
    [Serializable]
    public class Envelope : IEnvelope, IDisposable
    {
        private string _id = "";
        private string _message = "";
        /// <summary>
        /// Stored as object, so callers must cast it back to whatever type they put in.
        /// </summary>
        private object _detail;
        private bool _disposed;
        private bool _isSuccessful;
        private object _master;

        public string Message { get { return _message; } set { _message = value; } }
        public string ID { get { return _id; } set { _id = value; } }
        public bool IsSuccessful { get { return _isSuccessful; } set { _isSuccessful = value; } }

        #region IEnvelope Members

        public object GetMaster() { return _master; }
        public object GetDetail() { return _detail; }
        public void SetMaster(object value) { _master = value; }
        public void SetDetail(object value) { _detail = value; }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The first call with disposing true sets the flag to false and the message to empty.
        /// Later calls change nothing, because _disposed is already true.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _isSuccessful = false;
                    _message = "";
                }
            }
            _disposed = true;
        }

        #endregion
    }
}
