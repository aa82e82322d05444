/*
 * Holds one rule row tied to a template by TargetTemplateID, with plain get/set properties over
 * private fields. The using directive supplies System.Decimal, spelled Decimal here, for the score
 * and increment amounts. The weight is an int, so a fractional weight such as 12.5 cannot be held.
 * Property names are longer than the fields they wrap; for example, TargetTemplateID reads
 * __templateid.
 */
using System;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public  class TargetTemplateRulesSchema
    {
        private int __targettemplaterulesid;
        private string __companyid;
        private int __templateid;
        private string __section;
        private int __weight;
        /// <summary>
        /// The minimum and maximum scores are stored independently, and no ordering between them is
        /// checked here.
        /// </summary>
        private Decimal __minscore;
        private Decimal __maxscore;
        /// <summary>
        /// Both the percentage and the absolute increment are kept, and nothing here chooses
        /// between them or requires only one to be set.
        /// </summary>
        private Decimal __incrperct;
        private Decimal __incrabs;
        /// <summary>
        /// TargetTemplateRulesIsIncer, TargetTemplateRulesIsProm and TargetTemplateRulesIsTrng are
        /// ints, so any value is stored, not only 0 or 1.
        /// </summary>
        private int __isiner;
        private int __ispromot;
        private int __istraine;     

        public int TargetTemplateRulesID
        {
            get { return __targettemplaterulesid; }
            set { __targettemplaterulesid = value; }
        }

        public string CompanyID
        {
            get { return __companyid; }
            set { __companyid = value; }
        }

        public int TargetTemplateID
        {
            get { return __templateid; }
            set { __templateid = value; }
        }

        public string TargetTemplateRulesSection
        {
            get { return __section; }
            set { __section = value; }
        }

        public int TargetTemplateRulesWeight
        {
            get { return __weight; }
            set { __weight = value; }
        }

        public Decimal TargetTemplateRulesMinScore
        {
            get { return __minscore; }
            set { __minscore = value; }
        }

        public Decimal TargetTemplateRulesMaxScore
        {
            get { return __maxscore; }
            set { __maxscore = value; }
        }

        public Decimal TargetTemplateRulesIncrPercnt
        {
            get { return __incrperct; }
            set { __incrperct = value; }
        }

        public Decimal TargetTemplateRulesIncrAbsult
        {
            get { return __incrabs; }
            set { __incrabs = value; }
        }

        public int TargetTemplateRulesIsIncer
        {
            get { return __isiner; }
            set { __isiner = value; }
        }

        public int TargetTemplateRulesIsProm
        {
            get { return __ispromot; }
            set { __ispromot = value; }
        }

        public int TargetTemplateRulesIsTrng
        {
            get { return __istraine; }
            set { __istraine = value; }
        }
    }
}
