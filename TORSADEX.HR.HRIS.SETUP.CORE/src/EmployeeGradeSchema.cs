/*
 * Carries one employee grade as three separate strings: an ID, a code and a title. Each is reached
 * through a property that reads or writes its backing field directly, with no validation. Values
 * never assigned stay null.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE {
    public class EmployeeGradeSchema {
        private string _EmployeeGradeID;
        private string _EmployeeGradeCode;
        private string _EmployeeGradeTitle;
        public string EmployeeGradeID {
            get {
                return _EmployeeGradeID;
            }
            set {
                _EmployeeGradeID = value;
            }
        }
        public string EmployeeGradeCode {
            get {
                return _EmployeeGradeCode;
            }
            set {
                _EmployeeGradeCode = value;
            }
        }
        public string EmployeeGradeTitle {
            get {
                return _EmployeeGradeTitle;
            }
            set {
                _EmployeeGradeTitle = value;
            }
        }
    }
}
