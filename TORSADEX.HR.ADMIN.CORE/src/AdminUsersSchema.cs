/*
 * Carries one admin user's account details as seven string properties. Each property reads and
 * writes a private field without validation, so any value, including null or an empty string, is
 * stored as given. A property that was never set reads as null.
 */
namespace TORSADEX.HR.ADMIN.CORE
{
    public class AdminUsersSchema
    {
        string _UserID;
        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }

        string _FirstName;
        public string FirstName
        {
            get { return _FirstName; }
            set { _FirstName = value; }
        }

        string _LastName;
        public string LastName
        {
            get { return _LastName; }
            set { _LastName = value; }
        }

        string _Email;
        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }

        /// <summary>
        /// Stored and returned exactly as assigned; this class applies no transformation in either
        /// direction.
        /// </summary>
        string _Password;
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }

        string _SecretQuestion;
        public string SecretQuestion
        {
            get { return _SecretQuestion; }
            set { _SecretQuestion = value; }
        }

        string _SecretAnswer;
        public string SecretAnswer
        {
            get { return _SecretAnswer; }
            set { _SecretAnswer = value; }
        }
    }
}
