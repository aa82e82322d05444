/*
 * Holds the ID, code, title and nature of an assessment form type as four string properties that
 * simply read and write private fields with no validation, so unset values stay null.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class AssesmentFormTypeSchema
    {
        private string _assesmentFormTypeID;
        private string _assesmentFormTypeCode;
        private string _assesmentFormTitle;
        private string _assesmentFormTypeNature;

        public string AssesmentFormTypeID
        {
            get { return _assesmentFormTypeID; }
            set { _assesmentFormTypeID = value; }
        }

        public string AssesmentFormTypeCode
        {
            get { return _assesmentFormTypeCode; }
            set { _assesmentFormTypeCode = value; }
        }

        /// <summary>
        /// Reads and writes _assesmentFormTitle; the field name leaves out the word Type that the
        /// property keeps.
        /// </summary>
        public string AssesmentFormTypeTitle
        {
            get { return _assesmentFormTitle; }
            set { _assesmentFormTitle = value; }
        }

        public string AssesmentFormTypeNature
        {
            get { return _assesmentFormTypeNature; }
            set { _assesmentFormTypeNature = value; }
        }
    }
}
