/*
 * Validates qualification grade records and hands them to the data object from
 * SetupDataFactory.GetQualificationGrade, which does the storing. Insert and Edit both run
 * validate on the schema taken from the envelope's master before any write, so a failed check
 * throws and nothing is stored. Remove and the two reads pass the envelope straight to the data
 * object.
 */
using System;
using TORSADEX.HR.HRIS.CORE;

using TORSADEX.HR.HRIS.SETUP.DATA;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    /// <summary>
    /// Qualification grades with code, title and min/max percentage fields.
    /// </summary>
    class QualificationGrade : IBLOperations
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations alocal = SetupDataFactory.GetQualificationGrade();
            // The envelope master must be a QualificationGradeSchema; any other type fails this
            // cast with InvalidCastException before validation runs.
            QualificationGradeSchema al = (QualificationGradeSchema)_envelope.GetMaster();
            validate(al);
            // The id is assigned only after validation, so a rejected grade never gets one.
            al.QualificationGradeID = System.Guid.NewGuid().ToString();
            return alocal.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations alocal = SetupDataFactory.GetQualificationGrade();
            QualificationGradeSchema al = (QualificationGradeSchema)_envelope.GetMaster();
            validate(al);
            // Edit keeps whatever QualificationGradeID the caller's schema already holds, so the
            // data layer uses that value to find the row to update.
            return alocal.Update(_envelope);
        }
        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations alocal = SetupDataFactory.GetQualificationGrade();
            return alocal.Delete(_envelope);
        }
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations alocal = SetupDataFactory.GetQualificationGrade();
            return alocal.SelectByID(_envelope);
        }
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations alocal = SetupDataFactory.GetQualificationGrade();
            // The status argument is ignored, and records of every status are requested.
            return alocal.SelectAll(RecordStatus.All);
        }
        #endregion
        /// <summary>
        /// Code and title must be non-blank after trimming; null throws NullReferenceException from
        /// Trim. CheckCode runs only on a non-blank code.
        /// </summary>
        private void validate(QualificationGradeSchema _schema)
        {
            if (_schema.QualificationGradeCode.Trim() == "")
            {
                throw new Exception("Code cannot be empty");
            }
            Utilities.CheckCode(_schema.QualificationGradeCode);
            if (_schema.QualificationGradeTitle.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
            // The min and max percentages are only checked for presence here; nothing compares
            // them with each other or against a range.
            if (_schema.QualificationGradeMinPercentage.ToString() == "")
            {
                throw new Exception("Min %age cannot be empty");
            }
            if (_schema.QualificationGradeMaxPercentage.ToString() == "")
            {
                throw new Exception("Max %age cannot be empty");
            }
        }
    }
}
