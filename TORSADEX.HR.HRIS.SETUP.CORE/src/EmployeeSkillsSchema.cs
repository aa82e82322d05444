/*
 * Holds one skill entry: an employee ID, an Int32 sequence number and three strings for skill,
 * level and type. Each value sits behind a property that stores and returns it with no checks.
 */
using System;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class EmployeeSkillsSchema
    {
        private string mEmployeeID;       
        private Int32 mSequenceNumber;
        private string mSkillId;
        /// <summary>
        /// SkillLevel is free text, so levels are neither ranked nor limited here.
        /// </summary>
        private string mSkillLevel;
        private string mSkillTypeId;

        public string EmployeeID
        {
            set { mEmployeeID = value; }
            get { return (mEmployeeID); }
        }

        public Int32 SequenceNumber
        {
            set { mSequenceNumber = value; }
            get { return (mSequenceNumber); }
        }

        public string SkillId
        {
            set { mSkillId = value; }
            get { return (mSkillId); }
        }

        public string SkillLevel
        {
            set { mSkillLevel = value; }
            get { return (mSkillLevel); }
        }

        public string SkillTypeId
        {
            set { mSkillTypeId = value; }
            get { return (mSkillTypeId); }
        }

    }
}
