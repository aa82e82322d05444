/*
 * Groups an employee identifier, an image held as a byte array and a document file name into one
 * object; none of the three values is checked or linked to the others.
 */
namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public class BindImageDBSchema
    {
        private string employee;
        private byte[] image;
        private string docFileName;
        public string ei_semployee
        {
            get { return employee; }
            set { employee = value; }
        }
        /// <summary>
        /// The setter keeps the array reference it is given and the getter returns that same
        /// reference, so changing the array's bytes later also changes what this object holds.
        /// </summary>
        public byte[] ei_bimage
        {
            get { return image; }
            set { image = value; }
        }
        public string DocFileName
        {
            get { return docFileName; }
            set { docFileName = value; }
        }
    }
}
