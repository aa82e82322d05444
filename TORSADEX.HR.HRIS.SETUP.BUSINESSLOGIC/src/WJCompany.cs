/*
 * Exposes only a full listing of company records. GetAll fetches the company data object from
 * SetupDataFactory and returns its SelectAll result. Insert, Edit, Remove and GetByID each throw
 * NotSupportedException.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class WJCompany : IBLOperations
    {
        #region IBLOperations Members

        /// <summary>
        /// Callers that reach this class through IBLOperations for writes or single-record lookups
        /// must expect NotSupportedException.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Edit(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Remove(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The _status argument is ignored; RecordStatus.All is always requested.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {
            var openrations = SetupDataFactory.GetWJCompany();
            return openrations.SelectAll(RecordStatus.All);
        }

        #endregion
    }
}
