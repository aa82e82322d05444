/*
 * Carries one set of password policy settings as plain members: thirteen strings and two DateTime
 * stamps, each read and written through a get/set pair with no parsing, validation or side
 * effects. Settings that look numeric, such as the lengths, limits and expiry values, stay as
 * text. Any code that applies the policy therefore has to convert them itself and decide how to
 * treat null, empty or non-numeric text. The two timestamps are not set automatically, and an
 * unset one reads DateTime.MinValue.
 */
using System;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    /// <summary>
    /// Contains the Properties of Password Policy
    /// </summary>
    public class PasswordPolicySchema
    {
        #region Properties
        private string _Pwd_ID;
        private string _Pwd_Management;
        /// <summary>
        /// Stored as text, not a bool, so the format of this flag is whatever the caller writes.
        /// </summary>
        private string _Pwd_Alphanumeric;
        private string _Pwd_Userid;
        private string _Pwd_First_Login;
        private string _Pwd_History;
        private string _Pwd_Exp_In;
        private string _Pwd_Exp_Warning;
        private string _Pwd_History_limit;
        /// <summary>
        /// Min and max are independent strings with no cross-check, so "8" for the minimum and "6"
        /// for the maximum are both accepted and stored as given; any ordering rule has to be
        /// enforced by the caller.
        /// </summary>
        private string _Pwd_Lenght_Min;
        private string _Pwd_Lenght_Max;
        private string _Grace_Login;
        private string _Grace_Login_Lock;
        /// <summary>
        /// Neither stamp changes when other members are set, so modifying a property leaves
        /// PwdModifiedwhen as it was unless the caller assigns it.
        /// </summary>
        private DateTime _PwdCreatedwhen;
        private DateTime _PwdModifiedwhen;

        public string Pwd_ID
        {
            get { return this._Pwd_ID; }
            set { this._Pwd_ID = value; }
        }

        public string Pwd_Management
        {
            get { return this._Pwd_Management; }
            set { this._Pwd_Management = value; }
        }

        public string Pwd_Alphanumeric
        {
            get { return this._Pwd_Alphanumeric; }
            set { this._Pwd_Alphanumeric = value; }
        }

        public string Pwd_Userid
        {
            get { return this._Pwd_Userid; }
            set { this._Pwd_Userid = value; }
        }

        public string Pwd_First_Login
        {
            get { return this._Pwd_First_Login; }
            set { this._Pwd_First_Login = value; }
        }

        public string Pwd_History
        {
            get { return this._Pwd_History; }
            set { this._Pwd_History = value; }
        }

        public string Pwd_Exp_In
        {
            get { return this._Pwd_Exp_In; }
            set { this._Pwd_Exp_In = value; }
        }
        public string Pwd_Exp_Warning
        {
            get { return this._Pwd_Exp_Warning; }
            set { this._Pwd_Exp_Warning = value; }
        }
        public string Pwd_History_limit
        {
            get { return this._Pwd_History_limit; }
            set { this._Pwd_History_limit = value; }
        }
        public string Pwd_Lenght_Min
        {
            get { return this._Pwd_Lenght_Min; }
            set { this._Pwd_Lenght_Min = value; }
        }

        public string Pwd_Lenght_Max
        {
            get { return this._Pwd_Lenght_Max; }
            set { this._Pwd_Lenght_Max = value; }
        }
        public string Grace_Login
        {
            get { return this._Grace_Login; }
            set { this._Grace_Login = value; }
        }
        public string Grace_Login_Lock
        {
            get { return this._Grace_Login_Lock; }
            set { this._Grace_Login_Lock = value; }
        }

        public DateTime PwdCreatedwhen
        {
            get { return this._PwdCreatedwhen; }
            set { this._PwdCreatedwhen = value; }
        }
        public DateTime PwdModifiedwhen
        {
            get { return this._PwdModifiedwhen; }
            set { this._PwdModifiedwhen = value; }
        }
        #endregion
    }
}
