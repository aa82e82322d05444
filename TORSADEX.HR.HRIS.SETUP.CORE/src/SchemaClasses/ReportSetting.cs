/*
 * Holds one report setting as four lowercase string properties, rp_id, rp_name, rp_zoom and
 * rp_emp_id, each over an underscore-prefixed private field. Because rp_zoom is a string, no
 * numeric conversion happens here.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses
{
    public class ReportSetting
    {
        #region Properties

        private string _rp_id;
        public string rp_id
        {
            get { return _rp_id; }
            set { _rp_id = value; }
        }

        private string _rp_name;
        public string rp_name
        {
            get { return _rp_name; }
            set { _rp_name = value; }
        }

        private string _rp_zoom;
        public string rp_zoom
        {
            get { return _rp_zoom; }
            set { _rp_zoom = value; }
        }

        private string _rp_emp_id;
        public string rp_emp_id
        {
            get { return _rp_emp_id; }
            set { _rp_emp_id = value; }
        }
        #endregion
    }
}
