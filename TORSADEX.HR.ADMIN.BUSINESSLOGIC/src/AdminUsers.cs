/*
 * Checks admin-user records and forwards all work to the data object that
 * AdminDataFactory.GetAdminUsers returns, fetched anew in each method. Insert and Edit cast the
 * envelope master to AdminUsersSchema and throw a plain Exception for the first empty required
 * field; the remaining methods pass their arguments straight through. The lookups by email, user
 * ID, password or secret answer cast the data object to IDBAdminUsers, so it must implement that
 * interface as well as ICRUDOperations.
 */
using System;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.ADMIN.DATA;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.ADMIN.BUSINESSLOGIC
{
    /// <summary>
    /// Internal class; AdminBLFactory.GetAdminUsers hands it out typed as IBLOperations, so callers
    /// need a cast to reach the lookups beyond that interface.
    /// </summary>
    class AdminUsers : IBLAdminUsers
    {
        #region IBLOperations Members

        /// <summary>
        /// Validations before Insert into Admin_Users
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns>int</returns>
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _ICRUDOperations = AdminDataFactory.GetAdminUsers();

            // Throws InvalidCastException if the master is not an AdminUsersSchema.
            AdminUsersSchema _AdminUsersShema = (AdminUsersSchema)_envelope.GetMaster();
            // No ID is generated here, unlike the mail queue: the caller must supply UserID.
            // Fields are checked as UserID, FirstName, LastName, Email, Password, SecretQuestion,
            // SecretAnswer, and only the first empty one is reported.
            if (_AdminUsersShema.UserID == "" || _AdminUsersShema.UserID == null)
            {
                throw new Exception("User ID cannot be empty");
            }
            if (_AdminUsersShema.FirstName == "" || _AdminUsersShema.FirstName == null)
            {
                throw new Exception("First Name cannot be empty");
            }
            if (_AdminUsersShema.LastName == "" || _AdminUsersShema.LastName == null)
            {
                throw new Exception("Last Name cannot be empty");
            }
            // Only null or empty is rejected; no length, format or email-shape rule applies to any
            // field here.
            if (_AdminUsersShema.Email == "" || _AdminUsersShema.Email == null)
            {
                throw new Exception("Email cannot be empty");
            }
            if (_AdminUsersShema.Password == "" || _AdminUsersShema.Password == null)
            {
                throw new Exception("Password cannot be empty");
            }
            if (_AdminUsersShema.SecretQuestion == "" || _AdminUsersShema.SecretQuestion == null)
            {
                throw new Exception("Please Select Secret Question");
            }
            if (_AdminUsersShema.SecretAnswer == "" || _AdminUsersShema.SecretAnswer == null)
            {
                throw new Exception("Secret Answer cannot be empty");
            }
            
            // Create runs only once all seven checks pass; its int result is returned unchanged.
            return _ICRUDOperations.Create(_envelope);


        }

        /// <summary>
        /// Forwards the email to the data layer's access-group query; this method returns nothing
        /// and keeps no result.
        /// </summary>
        public void GetAccessGroupsForAdmin(string Email)
        {
            // The cast to IDBAdminUsers throws InvalidCastException if the factory object does not
            // implement that interface.
            IDBAdminUsers _IDBAdminUserss = (IDBAdminUsers)AdminDataFactory.GetAdminUsers();
            _IDBAdminUserss.GetAccessGroupForAdmin(Email);
           
        }
       
        /// <summary>
        /// Validations Before Update Admin_Users
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns>int</returns>
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _ICRUDOperations = AdminDataFactory.GetAdminUsers();

            // Edit repeats Insert's seven checks in the same order with the same messages, so a
            // rule change must be made in both methods.
            AdminUsersSchema _AdminUsersShema = (AdminUsersSchema)_envelope.GetMaster();
            if (_AdminUsersShema.UserID == "" || _AdminUsersShema.UserID == null)
            {
                throw new Exception("User ID cannot be empty");
            }
            if (_AdminUsersShema.FirstName == "" || _AdminUsersShema.FirstName == null)
            {
                throw new Exception("First Name cannot be empty");
            }
            if (_AdminUsersShema.LastName == "" || _AdminUsersShema.LastName == null)
            {
                throw new Exception("Last Name cannot be empty");
            }
            if (_AdminUsersShema.Email == "" || _AdminUsersShema.Email == null)
            {
                throw new Exception("Email cannot be empty");
            }
            if (_AdminUsersShema.Password == "" || _AdminUsersShema.Password == null)
            {
                throw new Exception("Password cannot be empty");
            }
            if (_AdminUsersShema.SecretQuestion == "" || _AdminUsersShema.SecretQuestion == null)
            {
                throw new Exception("Please Select Secret Question");
            }
            if (_AdminUsersShema.SecretAnswer == "" || _AdminUsersShema.SecretAnswer == null)
            {
                throw new Exception("Secret Answer cannot be empty");
            }

            // Update is called only after every check passes; a failing field throws before the
            // data layer is touched.
            return _ICRUDOperations.Update(_envelope);
        }

        /// <summary>
        /// Delete Admin_Users
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns>int</returns>
        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _ICRUDOperations = AdminDataFactory.GetAdminUsers();

            // No checks: Delete receives the envelope exactly as the caller built it.
            return _ICRUDOperations.Delete(_envelope);
        }

        /// <summary>
        /// Inquiry By ID Admin_Users
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns>IEnvelope</returns>
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _ICRUDOperations = AdminDataFactory.GetAdminUsers();

            // The incoming envelope is not checked; whatever the data layer returns is passed back
            // directly.
            return _ICRUDOperations.SelectByID(_envelope);
        }

        /// <summary>
        /// Inquiry All Admin_Users
        /// </summary>
        /// <param name="_status">Record Status</param>
        /// <returns>IEnvelope</returns>
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _ICRUDOperations = AdminDataFactory.GetAdminUsers();
            // The status is passed on; ADMIN_USERS has no status column, so the data layer
            // returns every user.
            return _ICRUDOperations.SelectAll(_status);
        }

        /// <summary>
        /// Inquiry By Email and UserID
        /// </summary>
        /// <param name="Email"></param>
        /// <param name="UserID"></param>
        /// <returns>IEnvelope</returns>
        public IEnvelope GetByEmailAndUserID(string Email, string UserID)
        {
            IDBAdminUsers _IDBAdminUsers = (IDBAdminUsers)AdminDataFactory.GetAdminUsers();
            // Email and UserID go through unchecked, so null or empty values reach the data layer
            // unchanged.
            return _IDBAdminUsers.GetByEmailAndUserID(Email, UserID);
        }

        /// <summary>
        /// Inquiry By Username and Password
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="Password"></param>
        /// <returns>IEnvelope</returns>
        public IEnvelope GetByUserIDAndPassword(string UserID, string Password)
        {
            IDBAdminUsers _IDBAdminUsers = (IDBAdminUsers)AdminDataFactory.GetAdminUsers();
            // Both values are forwarded unchanged; matching the pair is left entirely to the data
            // layer.
            return _IDBAdminUsers.GetByUserIDAndPassword(UserID, Password);
        }

        /// <summary>
        /// Inquiry By Secrete question, answer and Email ID
        /// </summary>
        /// <param name="SecQues"></param>
        /// <param name="SecAns"></param>
        /// <param name="Email"></param>
        /// <returns></returns>
        public IEnvelope GetBySecQuesAnsAndEmail(string SecQues, string SecAns, string Email)
        {
            IDBAdminUsers _IDBAdminUsers = (IDBAdminUsers)AdminDataFactory.GetAdminUsers();
            // All three values are forwarded unchanged and in the same order; the result envelope
            // is returned as is.
            return _IDBAdminUsers.GetBySecQuesAnsAndEmail(SecQues, SecAns, Email);
        }

        #endregion


    }
}
