/*
 * Plain property bag carrying three strings, with no logic or validation.
 */
namespace TORSADEX.HR.HRIS.ESS.DATA
{
    public class BindImageDB
    {
        public string ei_semployee { get; set; }

        public string ei_bimage { get; set; }

        public string DocFileName { get; set; }
    }
}
