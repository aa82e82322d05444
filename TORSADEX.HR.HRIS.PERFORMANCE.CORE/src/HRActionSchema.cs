/*
 * Carries one record's values as settable properties over private fields, with identifiers and
 * codes as strings, flags and a type as ints, several doubles, and DateTime stamps. Every setter
 * stores its value unchanged. As a result, nothing derived is recalculated when an input changes,
 * and no null or out-of-range value is rejected. Unset strings read null, unset numbers 0 and
 * unset DateTime members default(DateTime).
 */
using System;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public class HRActionSchema
    {
        string iD;

        public string ID
        {
            get { return iD; }
            set { iD = value; }
        }

        string cODE;

        public string CODE
        {
            get { return cODE; }
            set { cODE = value; }
        }

        DateTime date;

        public DateTime DATE
        {
            get { return date; }
            set { date = value; }
        }

        string sTATUS;

        public string STATUS
        {
            get { return sTATUS; }
            set { sTATUS = value; }
        }

        /// <summary>
        /// MODULEID is a short, not an int, so an int value needs an explicit cast to be assigned,
        /// and values above 32767 do not fit.
        /// </summary>
        short mODULEID;

        public short MODULEID
        {
            get { return mODULEID; }
            set { mODULEID = value; }
        }

          

        string eMPID;

        public string EMPID
        {
            get { return eMPID; }
            set { eMPID = value; }
        }

        //////////////performance/////////////////

        string plnId;

        public string PlnId
        {
            get { return plnId; }
            set { plnId = value; }
        }

        string year;

        public string Year
        {
            get { return year; }
            set { year = value; }
        }

        string jDID;

        public string JDID
        {
            get { return jDID; }
            set { jDID = value; }
        }

        string cMPID;

        public string CMPID
        {
            get { return cMPID; }
            set { cMPID = value; }
        }

        string dEPTID;

        public string DEPTID
        {
            get { return dEPTID; }
            set { dEPTID = value; }
        }

        string aSMID;

        public string ASMID
        {
            get { return aSMID; }
            set { aSMID = value; }
        }

        /// <summary>
        /// The REV-prefixed members (REVJDID, REVCMPID, REVDEPTID, REVLOCID, REVSECID) are separate
        /// strings from their unprefixed counterparts, and setting one never changes the other.
        /// </summary>
        string rEVJDID;

        public string REVJDID
        {
            get { return rEVJDID; }
            set { rEVJDID = value; }
        }

        string rEVCMPID;

        public string REVCMPID
        {
            get { return rEVCMPID; }
            set { rEVCMPID = value; }
        }

        string rEVDEPTID;

        public string REVDEPTID
        {
            get { return rEVDEPTID; }
            set { rEVDEPTID = value; }
        }

        string lOCID;

        public string LOCID
        {
            get { return lOCID; }
            set { lOCID = value; }
        }

        string eMPGID;

        public string EMPGID
        {
            get { return eMPGID; }
            set { eMPGID = value; }
        }

        string rEVLOCID;

        public string REVLOCID
        {
            get { return rEVLOCID; }
            set { rEVLOCID = value; }
        }

        string sECID;

        public string SECID
        {
            get { return sECID; }
            set { sECID = value; }
        }

        string rEVSECID;

        public string REVSECID
        {
            get { return rEVSECID; }
            set { rEVSECID = value; }
        }

        /// <summary>
        /// ACTTYPID is an int kept apart from the ActTypeDesc string below; the class does not
        /// derive one from the other, so a caller that sets one must set the other to keep them
        /// consistent.
        /// </summary>
        int aCTTYPID;

        public int ACTTYPID
        {
            get { return aCTTYPID; }
            set { aCTTYPID = value; }
        }

        /// <summary>
        /// INCRRATE and INCRABSL are plain doubles with no link between them, and nothing here
        /// derives one from the other or from CURRGROSSSAL.
        /// </summary>
        double iNCRRATE;

        public double INCRRATE
        {
            get { return iNCRRATE; }
            set { iNCRRATE = value; }
        }

        double iNCRABSL;

        public double INCRABSL
        {
            get { return iNCRABSL; }
            set { iNCRABSL = value; }
        }

        double cURRGROSSSAL;

        public double CURRGROSSSAL
        {
            get { return cURRGROSSSAL; }
            set { cURRGROSSSAL = value; }
        }

        /// <summary>
        /// FINALGROSSSAL is not computed from CURRGROSSSAL, INCRRATE, INCRABSL or MARKETADJUST;
        /// whatever value the caller assigns is returned as is, even if it disagrees with those
        /// members.
        /// </summary>
        double fINALGROSSSAL;

        public double FINALGROSSSAL
        {
            get { return fINALGROSSSAL; }
            set { fINALGROSSSAL = value; }
        }

        double mARKETADJUST;

        public double MARKETADJUST
        {
            get { return mARKETADJUST; }
            set { mARKETADJUST = value; }
        }

        /// <summary>
        /// ISCONFMJOB, ISEXTPROB and ISDECLJOB are ints rather than bools, so any integer is
        /// accepted; the class neither limits them to 0 and 1 nor stops more than one from being
        /// set at once.
        /// </summary>
        int iSCONFMJOB;

        public int ISCONFMJOB
        {
            get { return iSCONFMJOB; }
            set { iSCONFMJOB = value; }
        }

        int iSEXTPROB;

        public int ISEXTPROB
        {
            get { return iSEXTPROB; }
            set { iSEXTPROB = value; }
        }

        int iSDECLJOB;

        public int ISDECLJOB
        {
            get { return iSDECLJOB; }
            set { iSDECLJOB = value; }
        }

        /// <summary>
        /// PreparedBy with PreparedWhen and ApprovedBy with ApprovedWhen are independent fields;
        /// nothing here requires approval to follow preparation or fills a timestamp automatically,
        /// so an unset time reads default(DateTime).
        /// </summary>
        string preparedBy;

        public string PreparedBy
        {
            get { return preparedBy; }
            set { preparedBy = value; }
        }

        DateTime preparedWhen;

        public DateTime PreparedWhen
        {
            get { return preparedWhen; }
            set { preparedWhen = value; }
        }

        string approvedBy;

        public string ApprovedBy
        {
            get { return approvedBy; }
            set { approvedBy = value; }
        }

        DateTime approvedWhen;

        public DateTime ApprovedWhen
        {
            get { return approvedWhen; }
            set { approvedWhen = value; }
        }

        string actTypeDesc;

        public string ActTypeDesc
        {
            get { return actTypeDesc; }
            set { actTypeDesc = value; }
        }

        /// <summary>
        /// PeriodId is a string here and in CriteriaSchema, so a value can be copied across without
        /// conversion.
        /// </summary>
        string periodId;

        public string PeriodId
        {
            get { return periodId; }
            set { periodId = value; }
        }

        double rating;

        public double Rating
        {
            get { return rating; }
            set { rating = value; }
        }

        DateTime dateJoiningNew;

        public DateTime DateJoiningNew
        {
            get { return dateJoiningNew; }
            set { dateJoiningNew = value; }
        }

        /// <summary>
        /// NoticePeriod and ProbationPeriod are strings, so no unit or number is enforced and any
        /// text is kept.
        /// </summary>
        string noticePeriod;

        public string NoticePeriod
        {
            get { return noticePeriod; }
            set { noticePeriod = value; }
        }

        string probationPeriod;

        public string ProbationPeriod
        {
            get { return probationPeriod; }
            set { probationPeriod = value; }
        }

        /// <summary>
        /// DateLeave, LeaveType and PaymentPeriod are set independently of each other and of the
        /// other members.
        /// </summary>
        DateTime dateLeave;
        public DateTime DateLeave
        {
            get { return dateLeave; }
            set { dateLeave = value; }
        }

        string leaveType;
        public string LeaveType
        {
            get { return leaveType; }
            set { leaveType = value; }
        }

        string paymentPeriod;
        public string PaymentPeriod
        {
            get { return paymentPeriod; }
            set { paymentPeriod = value; }
        }
    }
}
