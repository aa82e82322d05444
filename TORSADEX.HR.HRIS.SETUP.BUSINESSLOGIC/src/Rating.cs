/*
 * Validates rating records and hands them to the data object from SetupDataFactory.GetRating.
 * Insert and Edit check the title before writing, so a blank title throws before the data layer is
 * reached. Remove and the reads pass the envelope straight through.
 */
namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC {
    using System;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.SETUP.DATA;
    using TORSADEX.HR.HRIS.SETUP.CORE;

    internal class Rating : IBLOperations {
        #region "Insert"
        public int Insert(IEnvelope _envelope) {
            ICRUDOperations _cd = SetupDataFactory.GetRating();
            // The master must be a RatingSchema. Insert assigns no ID here, so any key comes from
            // the caller's schema or the data layer.
            RatingSchema _ds = (RatingSchema)_envelope.GetMaster();
            validate(_ds);
            return _cd.Create(_envelope);
        }
        #endregion "Insert"

        #region "Update"
        public int Edit(IEnvelope _envelope) {
            ICRUDOperations _cd = SetupDataFactory.GetRating();
            RatingSchema _ds = (RatingSchema)_envelope.GetMaster();
            validate(_ds);
            return _cd.Update(_envelope);
        }
        #endregion "Update"

        #region "Delete"
        public int Remove(IEnvelope _envelope) {
            ICRUDOperations _cd = SetupDataFactory.GetRating();
            // Delete receives the caller's envelope unchanged, with no validation or lookup first.
            return _cd.Delete(_envelope);
        }
        #endregion

        #region "Get"
        public IEnvelope GetByID(IEnvelope _envelope) {
            ICRUDOperations _cd = SetupDataFactory.GetRating();
            // The envelope is passed as given, so the data layer decides which field identifies
            // the rating.
            return _cd.SelectByID(_envelope);
        }

        /// <summary>
        /// The status argument is ignored, so all records are always returned.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status) {
            ICRUDOperations _cd = SetupDataFactory.GetRating();
            return _cd.SelectAll(RecordStatus.All);
        }
        #endregion

        /// <summary>
        /// Only the title is checked; a null title throws NullReferenceException instead of this
        /// message.
        /// </summary>
        private void validate(RatingSchema _schema) {
            if (_schema.RatingTitle.Trim() == "") {
                throw new Exception("Title cannot be empty");
            }
        }
    }
}
