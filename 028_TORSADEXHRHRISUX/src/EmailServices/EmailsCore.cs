// The letter and e-mail service the screens call (TORSADEX.HR.SERVICES.EMAIL), which stands nowhere in the
// parts: its schemas and interfaces, with the members the screens use.
using System;
using System.Data;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.SERVICES.EMAIL.CORE
{
    /// <summary>Letters to generate from a correspondence template, one per row of key values.</summary>
    public partial class GenLettersSchema
    {
        public DataTable dt { get; set; }
        public int TemplateId { get; set; }
        public int ModuleId { get; set; }
    }

    /// <summary>
    /// E-mails to queue: to the applicants or employees whose quoted ids are listed, with the letter
    /// generated from the template for the key value, or the body given.
    /// </summary>
    public partial class EmailsSchema
    {
        public string Case { get; set; }
        public string RecipientIds { get; set; }
        public string Subject { get; set; }
        public int TemplateId { get; set; }
        public string DocKeyValue { get; set; }
        public string EmailBody { get; set; }
    }

    public partial interface IBLGenLetters
    {
        int GenerateLetters(IEnvelope _envelope);
    }

    public partial interface IBLEmails
    {
        int GenerateEmails(IEnvelope _envelope);
    }
}
