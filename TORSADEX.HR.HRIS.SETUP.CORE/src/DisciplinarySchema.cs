/*
 * Carries one disciplinary case record as plain get/set properties, one per private field, each
 * returning exactly what was last assigned. The fields fall into groups: case identity and date,
 * location, the DSC_COMP_* and DSC_ACCUSED_* party details, case narrative and outcome, and
 * created and modified audit stamps. No member validates, converts or links values, so the code
 * that fills the object decides whether they agree, for example status against closed month.
 */
using System;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class DisciplinarySchema
    {

        /// <summary>
        /// The three ids are ints, so an unset one reads 0 and cannot be told apart from a real 0.
        /// </summary>
        private int _DSC_ID;
        private int _DSC_TYPE;
        private int _DSC_SNO;
        /// <summary>
        /// DateTime fields cannot hold null, so an absent date shows up as DateTime.MinValue rather
        /// than null.
        /// </summary>
        private DateTime _DSC_DATE;
        private string _DSC_SOURCE;
        private string _DSC_TOWN;
        private string _DSC_UC;
        /// <summary>
        /// Three strings describe the DSC_COMP party and three more below describe the accused. The
        /// two sets are separate fields, so setting one never changes the other.
        /// </summary>
        private string _DSC_COMPDESIGNATION;
        private string _DSC_COMP_EMPCODE;
        private string _DSC_COMPNAME;
        private string _DSC_ACCUSED_DESIG;
        private string _DSC_ACCUSED_EMPCODE;
        private string _DSC_ACCUSED_NAME;
        /// <summary>
        /// The narrative and outcome strings from here on are unbounded in this class and stay null
        /// if never assigned.
        /// </summary>
        private string _DSC_COMPLAIN;
        private string _DSC_ACTION_STEP;
        private string _DSC_INVESTIGATIVE_DETAILS;
        private string _DSC_SEVERITY;
        private string _DSC_CONCLUSION;
        private string _DSC_STATUS;
        /// <summary>
        /// Despite the name, the full DateTime is kept; nothing here drops the day or time part.
        /// </summary>
        private DateTime _DSC_CLOSED_MONTH;
        private string _DSC_COMP_LOGGEDBY;
        private string _DSC_COMP_INVESTIGATEDBY;
        private string _DSC_CATEGORY;
        private string _DSC_METHOD_OF_INQUIRY;
        private string _DSC_FINAL_REC_BY_POLIO_TL;
        private string _DSC_PERIOD;
        /// <summary>
        /// The created and modified stamps are independent fields. Nothing here sets them
        /// automatically or keeps modified at or after created.
        /// </summary>
        private string _DSC_CREATED_BY;
        private DateTime _DSC_CREATED_WHEN;
        private string _DSC_MODIFIED_BY;
        private DateTime _DSC_MODIFIED_WHEN;

        /// <summary>
        /// Returns and sets _DSC_ID directly; each property below follows the same pattern with its
        /// matching field.
        /// </summary>
        public int DSC_ID
        {
            get { return _DSC_ID; }
            set { _DSC_ID = value; }
        }
        
        public int DSC_TYPE
        {
            get { return _DSC_TYPE; }
            set { _DSC_TYPE = value; }
        }
        
        public int DSC_SNO
        {
            get { return _DSC_SNO; }
            set { _DSC_SNO = value; }
        }
        
        public DateTime DSC_DATE
        {
            get { return _DSC_DATE; }
            set { _DSC_DATE = value; }
        }
        
        public string DSC_SOURCE
        {
            get { return _DSC_SOURCE; }
            set { _DSC_SOURCE = value; }
        }
        
        public string DSC_TOWN
        {
            get { return _DSC_TOWN; }
            set { _DSC_TOWN = value; }
        }
        
        public string DSC_UC
        {
            get { return _DSC_UC; }
            set { _DSC_UC = value; }
        }
        
        public string DSC_COMPDESIGNATION
        {
            get { return _DSC_COMPDESIGNATION; }
            set { _DSC_COMPDESIGNATION = value; }
        }
        
        public string DSC_COMP_EMPCODE
        {
            get { return _DSC_COMP_EMPCODE; }
            set { _DSC_COMP_EMPCODE = value; }
        }
        
        public string DSC_COMPNAME
        {
            get { return _DSC_COMPNAME; }
            set { _DSC_COMPNAME = value; }
        }
        
        public string DSC_ACCUSED_DESIG
        {
            get { return _DSC_ACCUSED_DESIG; }
            set { _DSC_ACCUSED_DESIG = value; }
        }
        
        public string DSC_ACCUSED_EMPCODE
        {
            get { return _DSC_ACCUSED_EMPCODE; }
            set { _DSC_ACCUSED_EMPCODE = value; }
        }
        
        public string DSC_ACCUSED_NAME
        {
            get { return _DSC_ACCUSED_NAME; }
            set { _DSC_ACCUSED_NAME = value; }
        }
        
        public string DSC_COMPLAIN
        {
            get { return _DSC_COMPLAIN; }
            set { _DSC_COMPLAIN = value; }
        }
        
        public string DSC_ACTION_STEP
        {
            get { return _DSC_ACTION_STEP; }
            set { _DSC_ACTION_STEP = value; }
        }
        
        public string DSC_INVESTIGATIVE_DETAILS
        {
            get { return _DSC_INVESTIGATIVE_DETAILS; }
            set { _DSC_INVESTIGATIVE_DETAILS = value; }
        }
        
        public string DSC_SEVERITY
        {
            get { return _DSC_SEVERITY; }
            set { _DSC_SEVERITY = value; }
        }
        
        public string DSC_CONCLUSION
        {
            get { return _DSC_CONCLUSION; }
            set { _DSC_CONCLUSION = value; }
        }
        
        /// <summary>
        /// DSC_STATUS is free text. No list of allowed statuses is kept here, and changing it does
        /// not touch DSC_CLOSED_MONTH.
        /// </summary>
        public string DSC_STATUS
        {
            get { return _DSC_STATUS; }
            set { _DSC_STATUS = value; }
        }
        
        public DateTime DSC_CLOSED_MONTH
        {
            get { return _DSC_CLOSED_MONTH; }
            set { _DSC_CLOSED_MONTH = value; }
        }
        
        public string DSC_COMP_LOGGEDBY
        {
            get { return _DSC_COMP_LOGGEDBY; }
            set { _DSC_COMP_LOGGEDBY = value; }
        }
        
        public string DSC_COMP_INVESTIGATEDBY
        {
            get { return _DSC_COMP_INVESTIGATEDBY; }
            set { _DSC_COMP_INVESTIGATEDBY = value; }
        }
        
        public string DSC_CATEGORY
        {
            get { return _DSC_CATEGORY; }
            set { _DSC_CATEGORY = value; }
        }
        
        public string DSC_METHOD_OF_INQUIRY
        {
            get { return _DSC_METHOD_OF_INQUIRY; }
            set { _DSC_METHOD_OF_INQUIRY = value; }
        }
        
        public string DSC_FINAL_REC_BY_POLIO_TL
        {
            get { return _DSC_FINAL_REC_BY_POLIO_TL; }
            set { _DSC_FINAL_REC_BY_POLIO_TL = value; }
        }
        
        /// <summary>
        /// DSC_PERIOD is a string, while the case and closed dates are DateTime, so it is not
        /// derived from either.
        /// </summary>
        public string DSC_PERIOD
        {
            get { return _DSC_PERIOD; }
            set { _DSC_PERIOD = value; }
        }
        
        public string DSC_CREATED_BY
        {
            get { return _DSC_CREATED_BY; }
            set { _DSC_CREATED_BY = value; }
        }
        
        public DateTime DSC_CREATED_WHEN
        {
            get { return _DSC_CREATED_WHEN; }
            set { _DSC_CREATED_WHEN = value; }
        }
        
        public string DSC_MODIFIED_BY
        {
            get { return _DSC_MODIFIED_BY; }
            set { _DSC_MODIFIED_BY = value; }
        }
        
        /// <summary>
        /// This is the last property. The class adds no constructor, so a new instance starts with
        /// null strings, zero ints and DateTime.MinValue dates.
        /// </summary>
        public DateTime DSC_MODIFIED_WHEN
        {
            get { return _DSC_MODIFIED_WHEN; }
            set { _DSC_MODIFIED_WHEN = value; }
        }

        
    }
}
