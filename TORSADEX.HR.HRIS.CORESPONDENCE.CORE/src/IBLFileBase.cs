/*
 * Declares string-based file handling: opening and saving by file address, building HTML from two
 * texts, and stripping HTML tags.
 */
using System;
using System.Web;
using System.Windows;
using System.Xml.Serialization;
namespace TORSADEX.HR.HRIS.CORESPONDENCE.CORE
{
    public interface IBLFileBase
    {
        string Open(string FileAddress);
        string Save(string FileAddress, string OrigionalText, string NewText);
        string AssembleHTML(string OrigionalText, string NewText);
        string ClearHTMLTags(String strHTML, int intWorkFlow);
    }
}
