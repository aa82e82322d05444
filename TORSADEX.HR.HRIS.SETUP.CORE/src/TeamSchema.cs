/*
 * Holds three strings (ID, TeamCode and Name) behind properties that store and return the values
 * unchanged. Each reads null until set.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class TeamSchema
    {
        private string mID;
        private string mTeamCode;
        private string mName; 

        public string ID
        {
            set { mID = value; }
            get { return (mID); }
        }

        public string TeamCode
        {
            set { mTeamCode = value; }
            get { return (mTeamCode); }
        }

        public string Name
        {
            set { mName = value; }
            get { return (mName); }
        }
    }
}
