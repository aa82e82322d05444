/*
 * Holds one record of eleven fields: two ints, six strings, a decimal and two DateTime values.
 * Each field sits behind a property that stores and returns it unchanged. Property names mirror
 * their upper-case backing fields, such as S_NO and LGW_Amount. Nothing fills CREATED_WHEN or
 * MODIFIED_WHEN automatically; both read DateTime.MinValue until set.
 */
using System;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class LoanLimitSchema
    {
        private int mS_NO;
        private int mLGW_ID;
        private string mSL_LOANTYPEID;
        private string mGradeID;
        /// <summary>
        /// LGW_Equals is a string, and nothing here interprets it or applies it to LGW_Amount.
        /// </summary>
        private string mLGW_Equals;
        /// <summary>
        /// Decimal keeps base-10 amounts exact: 0.1 + 0.2 equals 0.3, which it does not as a
        /// double. The value defaults to 0, and negative values are accepted.
        /// </summary>
        private decimal mLGW_Amount;
        private string mPERIOD;
        private string mCREATED_BY;
        private DateTime mCREATED_WHEN;
        private string mMODIFIED_BY;
        private DateTime mMODIFIED_WHEN;        

        public int S_NO
        {
            set { mS_NO = value; }
            get { return (mS_NO); }
        }

        public int LGW_ID
        {
            set { mLGW_ID = value; }
            get { return (mLGW_ID); }
        }

        public string SL_LOANTYPEID
        {
            set { mSL_LOANTYPEID = value; }
            get { return (mSL_LOANTYPEID); }
        }

        public string GradeID
        {
            set { mGradeID = value; }
            get { return (mGradeID); }
        }

        public string LGW_Equals
        {
            set { mLGW_Equals = value; }
            get { return (mLGW_Equals); }
        }

        public decimal LGW_Amount
        {
            set { mLGW_Amount = value; }
            get { return (mLGW_Amount); }
        }

        public string PERIOD
        {
            set { mPERIOD = value; }
            get { return (mPERIOD); }
        }

        public string CREATED_BY
        {
            set { mCREATED_BY = value; }
            get { return (mCREATED_BY); }
        }

        public DateTime CREATED_WHEN
        {
            set { mCREATED_WHEN = value; }
            get { return (mCREATED_WHEN); }
        }

        public string MODIFIED_BY
        {
            set { mMODIFIED_BY = value; }
            get { return (mMODIFIED_BY); }
        }

        public DateTime MODIFIED_WHEN
        {
            set { mMODIFIED_WHEN = value; }
            get { return (mMODIFIED_WHEN); }
        }
    }
}
