// More of the e-mail service the screens call (TORSADEX.HR.SERVICES.EMAIL): a generated letter mailed by its
// document id (the report screen's send), as the letter's text edited there or else as stored.
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.SERVICES.EMAIL.CORE;

namespace TORSADEX.HR.SERVICES.EMAIL.CORE
{
    public partial class EmailsSchema
    {
        public int DocId { get; set; }
        public string SenderIds { get; set; }
        public string UserID { get; set; }
    }

    public partial interface IBLEmails
    {
        int GenerateEmails_ByDocId(IEnvelope _envelope);
    }
}

namespace TORSADEX.HR.SERVICES.EMAIL.BUSINESSLOGIC
{
    internal partial class Emails
    {
        /// <summary>Queues the letter of the document to the employees listed; 1 when queued, else 0.</summary>
        public int GenerateEmails_ByDocId(IEnvelope _envelope)
        {
            EmailsSchema _schema = (EmailsSchema)_envelope.GetMaster();
            if (String.IsNullOrEmpty(_schema.EmailBody))
            {
                Database _db = DatabaseFactory.CreateDatabase();
                DbCommand _cmd = _db.GetSqlStringCommand("SELECT DOC_LETTER FROM RPT_DOCUMENT WHERE DOC_ID = @DOC_ID");
                _db.AddInParameter(_cmd, "@DOC_ID", DbType.Int32, _schema.DocId);
                object _letter = _db.ExecuteScalar(_cmd);
                if (_letter == null || _letter == DBNull.Value)
                    return 0;
                _schema.EmailBody = _letter.ToString();
            }
            _schema.DocKeyValue = null;
            return GenerateEmails(_envelope);
        }
    }
}
