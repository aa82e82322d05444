/*
 * Describes a workflow with string identifiers and text, a stage count, an email setting, an admin
 * address and an int entity reference. All properties pass straight through to private fields
 * without validation.
 */
namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public class WFSchema
    {
        string _WorkFlowID;
        string _Title;
        string _Description;
        /// <summary>
        /// NoOfStages is stored, not computed. Nothing here ties it to any set of stage records, so
        /// it changes only when it is assigned.
        /// </summary>
        int _NoOfStages;
        string _Status;
        /// <summary>
        /// EmailIntimation is an int defaulting to 0. AdminEmail is an unchecked string, so its
        /// format is not verified here.
        /// </summary>
        int _EmailIntimation;
        string _AdminEmail;
        int _WorkFLowEntityID;

        public string WorkFlowID
        {
            get { return _WorkFlowID; }
            set { _WorkFlowID = value; }
        }
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        public int NoOfStages
        {
            get { return _NoOfStages; }
            set { _NoOfStages = value; }
        }
        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        public int EmailIntimation
        {
            get { return _EmailIntimation; }
            set { _EmailIntimation = value; }
        }
        public string AdminEmail
        {
            get { return _AdminEmail; }
            set { _AdminEmail = value; }
        }
        public int WorkFLowEntityID
        {
            get { return _WorkFLowEntityID; }
            set { _WorkFLowEntityID = value; }
        }
    }
}
