/*
 * Business-logic layer for job-description sections and their detail rows, using two data objects
 * from ProfileDataFactory: one for sections and one for section details. Section writes and detail
 * writes each take their own schema type from the envelope. Each then goes through a matching
 * private validate overload, chosen by the compile-time type of the argument, before Create or
 * Update. Deletes and reads pass straight through. Queries beyond plain CRUD, such as the
 * sort-order lookups, the section-with-detail view and the maximum detail ID, cast the data
 * objects to IDBJDSection or IDBJDSectionDetail.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.DATA;

namespace TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC
{
    class JDSection : IBLJDSection
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _idbJDSection = ProfileDataFactory.GetJDSection();
            JDSectionSchema _jDSectionSchema = (JDSectionSchema)_envelope.GetMaster();
            // Resolves to the JDSectionSchema overload, which checks the title and both column
            // titles.
            validate(_jDSectionSchema);
            return _idbJDSection.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _idbJDSection = ProfileDataFactory.GetJDSection();
            JDSectionSchema _jDSectionSchema = (JDSectionSchema)_envelope.GetMaster();
            validate(_jDSectionSchema);
            return _idbJDSection.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _idbJDSection = ProfileDataFactory.GetJDSection();
            return _idbJDSection.Delete(_envelope);

        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _idbJDSection = ProfileDataFactory.GetJDSection();
            return _idbJDSection.SelectByID(_envelope);

        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _idbJDSection = ProfileDataFactory.GetJDSection();
            return _idbJDSection.SelectAll(RecordStatus.All);

        }

        #endregion

        #region IBLJDSection Members

        /// <summary>
        /// Detail rows use their own data object and schema, so a section envelope passed here
        /// fails the cast to JDSectionDetailSchema.
        /// </summary>
        public int InsertJDSectionDetail(IEnvelope _envelope)
        {
            ICRUDOperations _idbJDSectionDetail = ProfileDataFactory.GetJDSectionDetail();
            JDSectionDetailSchema _jDSectionDetailSchema = (JDSectionDetailSchema)_envelope.GetMaster();
            validate(_jDSectionDetailSchema);
            return _idbJDSectionDetail.Create(_envelope);

        }

        public int EditJDSectionDetail(IEnvelope _envelope)
        {
            ICRUDOperations _idbJDSectionDetail = ProfileDataFactory.GetJDSectionDetail();
            JDSectionDetailSchema _jDSectionDetailSchema = (JDSectionDetailSchema)_envelope.GetMaster();
            validate(_jDSectionDetailSchema);
            return _idbJDSectionDetail.Update(_envelope);
        }

        public int RemoveJDSectionDetail(IEnvelope _envelope)
        {
            ICRUDOperations _idbJDSectionDetail = ProfileDataFactory.GetJDSectionDetail();
            return _idbJDSectionDetail.Delete(_envelope);

        }

        public IEnvelope GetJDSectionDetailByID(IEnvelope _envelope)
        {
            ICRUDOperations _idbJDSectionDetail = ProfileDataFactory.GetJDSectionDetail();
            return _idbJDSectionDetail.SelectByID(_envelope);

        }

        /// <summary>
        /// Returns every detail row with no job-description filter; the string overload further
        /// down narrows the result by JDID.
        /// </summary>
        public IEnvelope GetAllJDSectionDetail()
        {
            ICRUDOperations _idbJDSectionDetail = ProfileDataFactory.GetJDSectionDetail();
            return _idbJDSectionDetail.SelectAll(RecordStatus.All);
        }

        public IEnvelope GetJDSectionWithDetail()
        {
            IDBJDSection _iDBjDSection = (IDBJDSection)ProfileDataFactory.GetJDSection();
            return _iDBjDSection.GetJDSectionWithDetail();
        }

        /// <summary>
        /// Sort order, the active flag and JDID are passed on unchanged, so any matching rule
        /// belongs to the data layer.
        /// </summary>
        public IEnvelope GetJDSectionBySorOrder(int sortOrder, bool Active, string JDID)
        {
            IDBJDSection _iDBjDSection = (IDBJDSection)ProfileDataFactory.GetJDSection();
            return _iDBjDSection.GetJDSectionBySorOrder(sortOrder, Active, JDID);
        }
        public IEnvelope GetJDSectionIDBySorOrder(int sortOrder)
        {
            IDBJDSection _iDBjDSection = (IDBJDSection)ProfileDataFactory.GetJDSection();
            return _iDBjDSection.GetJDSectionIDBySorOrder(sortOrder);
        }
        #endregion

        /// <summary>
        /// Unlike the JDID-based lookups, this takes a whole envelope and hands it to the detail
        /// data object as it is.
        /// </summary>
        public IEnvelope GetMaxSectionDetailID(IEnvelope _envelope)
        {
            IDBJDSectionDetail _iDBjDSectionDetail = (IDBJDSectionDetail)ProfileDataFactory.GetJDSectionDetail();
            return _iDBjDSectionDetail.GetMaxSectionDetailID(_envelope);

        }

        /// <summary>
        /// Each of the three text fields must be neither null nor empty. Checking stops at the
        /// first one that fails.
        /// </summary>
        private void validate(JDSectionSchema _schema)
        {

            if (_schema.JDSectionTitle == "" || _schema.JDSectionTitle == null)
            {
                throw new Exception("Title cannot be empty");
            }

            if (_schema.JDSectionColumnTitle1 == "" || _schema.JDSectionColumnTitle1 == null)
            {
                throw new Exception("Column Title 1 cannot be empty");
            }

            if (_schema.JDSectionColumnTitle2 == "" || _schema.JDSectionColumnTitle2 == null)
            {
                throw new Exception("Column Title 2 cannot be empty");
            }

        }

        /// <summary>
        /// Only null is tested for JobDescriptionID here, so an empty string passes; the section,
        /// experience and language checks also reject empty strings.
        /// </summary>
        private void validate(JDSectionDetailSchema _schema)
        {

            if (_schema.JobDescriptionID == null)
            {
                throw new Exception("Please enter Job Position");
            }

            if (_schema.JDSectionDetailID.ToString() == null)
            {
                throw new Exception("ID cannot be empty");
            }

            if (_schema.JDSectionID.ToString() == null)
            {
                throw new Exception("Section ID cannot be empty");
            }
        }

        /// <summary>
        /// Overloads the parameterless GetAllJDSectionDetail. This one forwards JDID to the detail
        /// data object's GetALLJDSectionDetail query.
        /// </summary>
        public IEnvelope GetAllJDSectionDetail(string JDID)
        {
            IDBJDSectionDetail _idbjDES = (IDBJDSectionDetail)ProfileDataFactory.GetJDSectionDetail();
            return _idbjDES.GetALLJDSectionDetail(JDID);
        }
    }
}
