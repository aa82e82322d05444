/*
 * Describes one selectable value of a template field: an int id, the field and template it belongs
 * to, the stored value and its caption, a default setting and a company id. All of them are plain
 * pass-through properties.
 */
namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public class WFTemplateFieldValueSchema
    {
        int _FieldValueID;
        string _FieldID;
        string _TemplateID;
        string _FieldValue;
        string _FieldValueCaption;
        /// <summary>
        /// FieldValueDefault is an int, so nothing here limits how many values of one field carry a
        /// nonzero setting.
        /// </summary>
        int _FieldValueDefault;
        int _CompanyID;

        public int FieldValueID
        {
            get { return _FieldValueID; }
            set { _FieldValueID = value; }
        }
        public string FieldID
        {
            get { return _FieldID; }
            set { _FieldID = value; }
        }
        public string TemplateID
        {
            get { return _TemplateID; }
            set { _TemplateID = value; }
        }
        public string FieldValue
        {
            get { return _FieldValue; }
            set { _FieldValue = value; }
        }
        public string FieldValueCaption
        {
            get { return _FieldValueCaption; }
            set { _FieldValueCaption = value; }
        }
        public int FieldValueDefault
        {
            get { return _FieldValueDefault; }
            set { _FieldValueDefault = value; }
        }
        public int CompanyID
        {
            get { return _CompanyID; }
            set { _CompanyID = value; }
        }
    }
}
