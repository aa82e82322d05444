/*
 * Carries a document category's ID, code and title as three separate strings. The setters do no
 * checking, so any of them may be null, empty or repeated across objects.
 */
namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public class DocumentCategorySchema
    {
        private string docCategoryID;
        private string docCategoryCode;
        private string docCategoryTitle;
        public string DocCategoryID
        {
            get { return docCategoryID; }
            set { docCategoryID = value; }
        }
        public string DocCategoryCode
        {
            get { return docCategoryCode; }
            set { docCategoryCode = value; }
        }
        public string DocCategoryTitle
        {
            get { return docCategoryTitle; }
            set { docCategoryTitle = value; }
        }
    }
}
