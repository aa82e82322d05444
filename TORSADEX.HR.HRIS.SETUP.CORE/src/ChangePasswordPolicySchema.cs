/*
 * Carries one user's password-policy record as read/write properties with no logic. Each getter
 * returns its private field and each setter stores the value unchanged, so any checks on these
 * values happen in callers.
 */
using System;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class ChangePasswordPolicySchema
    {
        #region Properties
        private string uph_suserid;
        public string Uph_suserid
        {
            get { return uph_suserid; }
            set { uph_suserid = value; }
        }
        private string uph_spassword;
        public string Uph_spassword
        {
            get { return uph_spassword; }
            set { uph_spassword = value; }
        }
        /// <summary>
        /// DateTime is a value type and cannot be null, so if they are never set, Uph_datecreation,
        /// Uph_dateexpire and Uph_historycreation_date all read as DateTime.MinValue.
        /// </summary>
        private DateTime uph_datecreation;
        public DateTime Uph_datecreation
        {
            get { return uph_datecreation; }
            set { uph_datecreation = value; }
        }
        private DateTime uph_dateexpire;
        public DateTime Uph_dateexpire
        {
            get { return uph_dateexpire; }
            set { uph_dateexpire = value; }
        }
        /// <summary>
        /// This is kept as a string rather than a bool, so whatever text a caller assigns is
        /// returned as is, and it reads as null by default.
        /// </summary>
        private string uph_iactive;
        public string Uph_iactive
        {
            get { return uph_iactive; }
            set { uph_iactive = value; }
        }
        private string uph_firstLogin_Para;
        public string Uph_firstLogin_Para
        {
            get { return uph_firstLogin_Para; }
            set { uph_firstLogin_Para = value; }
        }
        private DateTime uph_historycreation_date;
        public DateTime Uph_historycreation_date
        {
            get { return uph_historycreation_date; }
            set { uph_historycreation_date = value; }
        }
        /// <summary>
        /// This defaults to 0, and the setter stores negative values as well.
        /// </summary>
        private int uph_PasswordHistoryCount;
        public int Uph_PasswordHistoryCount
        {
            get { return uph_PasswordHistoryCount; }
            set { uph_PasswordHistoryCount = value; }
        }
        #endregion
    }
}
