// The letter and e-mail service the screens call (TORSADEX.HR.SERVICES.EMAIL), which stands nowhere in the
// parts: its schemas and interfaces, with the members the screens use.
using System;
using System.Data;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.SERVICES.EMAIL.CORE
{
    /// <summary>Letters to generate from a correspondence template, one per row of key values.</summary>
    public class GenLettersSchema
    {
        public DataTable dt { get; set; }
        public int TemplateId { get; set; }
        public int ModuleId { get; set; }
    }

    /// <summary>
    /// E-mails to queue: to the applicants or employees whose quoted ids are listed, with the letter
    /// generated from the template for the key value, or the body given.
    /// </summary>
    public class EmailsSchema
    {
        public string Case { get; set; }
        public string RecipientIds { get; set; }
        public string Subject { get; set; }
        public int TemplateId { get; set; }
        public string DocKeyValue { get; set; }
        public string EmailBody { get; set; }
        public int DocId { get; set; }
        public string SenderIds { get; set; }
        public string UserID { get; set; }
    }

    public interface IBLGenLetters
    {
        int GenerateLetters(IEnvelope _envelope);
    }

    public interface IBLEmails
    {
        int GenerateEmails(IEnvelope _envelope);
        int GenerateEmails_ByDocId(IEnvelope _envelope);
    }
}
