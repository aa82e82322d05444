/*
 * Holds one bookmark delimited by « and », whose name can be split at its first '.' into an entity
 * part and an attribute part. The constructor sets every string property to an empty string and
 * every flag and position to false or zero, so all of them can be read before any is set. GetEnity
 * and GetAttrib split independently, working on the name passed to them rather than on the Name
 * property.
 */
using System;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;


namespace TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC
{
    class BookMark : IBLBookMark
    {
        #region Public Properties

        public string StartSymbol
        {
            get { return "«"; }
        }

        public string EndSymbol
        {
            get { return "»"; }
        }

        public string Qualifier
        {
            get { return "."; }
        }

        public string Name { get; set; }

        public int StartPos { get; set; }

        public int EndPos { get; set; }

        public string Entity { get; set; }

        public bool IsExternal { get; set; }

        public string Attribute { get; set; }

        public string Table { get; set; }

        public string Column { get; set; }

        public string Value { get; set; }

        public bool IsOther { get; set; }

        public bool IsDataSpecific { get; set; }

        #endregion

        #region Constructor

        public BookMark()
        {
            this.Name = "";
            this.StartPos = 0;
            this.EndPos = 0;
            this.Entity = "";
            this.IsExternal = false;
            this.Attribute = "";
            this.Table = "";
            this.Column = "";
            this.Value = "";
            this.IsOther = false;
            this.IsDataSpecific = false;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the text before the first '.', so "Employee.Name" gives "Employee". A name with
        /// no '.' gives "EXTERNAL", and a name starting with '.' gives null.
        /// </summary>
        public string GetEnity(string Name)
        {
            string retenity;
            int pos = Name.IndexOf(Qualifier);
            if (pos.Equals(null))
                return null;
            if (pos == 0)                               // Qualifier is the first character
                return null;
            if (pos == -1)
                return "EXTERNAL";
            retenity = Name.Substring(0, pos);
            return retenity;
        }

        /// <summary>
        /// Returns everything after the first '.', so "Employee.Name" gives "Name" and "A.B.C"
        /// gives "B.C". A name with no '.' gives null.
        /// </summary>
        public string GetAttrib(string Name)
        {
            string retattrib;
            int pos = Name.IndexOf(Qualifier);
            if (pos.Equals(null))
                return null;
            if (pos == -1)
                return null;                            // Qualifier is not included
            retattrib = Name.Substring(pos + 1);
            return retattrib;
        }

        #endregion
    }
}
