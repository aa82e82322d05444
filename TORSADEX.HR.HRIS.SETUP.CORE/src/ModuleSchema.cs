/*
 * Describes a module by its int ID, code, title, description and nature, each a get/set property
 * over a private field with no validation and no defaults beyond the language's own.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class ModuleSchema
    {
        private int _moduleID;
        private string _moduleCode;
        private string _moduleTitle;
        private string _moduleDescription;
        private string _moduleNature;

        /// <summary>
        /// Unlike the string IDs in the other schemas, ModuleID is an int and reads 0 until set.
        /// </summary>
        public int ModuleID
        {
            get { return _moduleID; }
            set { _moduleID = value; }
        }

        public string ModuleCode
        {
            get { return _moduleCode; }
            set { _moduleCode = value; }
        }

        public string ModuleTitle
        {
            get { return _moduleTitle; }
            set { _moduleTitle = value; }
        }

        public string ModuleDescription
        {
            get { return _moduleDescription; }
            set { _moduleDescription = value; }
        }

        public string ModuleNature
        {
            get { return _moduleNature; }
            set { _moduleNature = value; }
        }
    }
}
