/*
 * Holds the MTWF_ID, MTWF_CODE and MTWF_TITLE strings as get/set properties over private fields;
 * nothing is validated and unset values read null.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class WorkingFromSchema
    {
        private string _mtWf_ID;
        private string _mtWf_Code;
        private string _mtWf_Title;

        public string MTWF_ID
        {
            get { return _mtWf_ID; }
            set { _mtWf_ID = value; }
        }

        public string MTWF_CODE
        {
            get { return _mtWf_Code; }
            set { _mtWf_Code = value; }
        }

        public string MTWF_TITLE
        {
            get { return _mtWf_Title; }
            set { _mtWf_Title = value; }
        }

    }
}
