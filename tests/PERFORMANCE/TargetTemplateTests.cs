/*
 * Checks the target template business object: a template and one reward rule are stored, edited
 * and removed in turn, and a theory shows InsertRule refusing a rule before any write with the
 * message for each missing value. Inputs travel as envelope masters, and the rule read comes back
 * as a DataSet that Table unwraps.
 */
using System;
using System.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using Xunit;

namespace TORSADEX.HR.HRIS.PERFORMANCE.Tests
{
    // Target templates and their reward rules.
    public class TargetTemplateTests
    {
        /// <summary>
        /// Query results arrive as a DataSet in the envelope master; only its first table is read.
        /// </summary>
        static DataTable Table(IEnvelope env) { return ((DataSet)env.GetMaster()).Tables[0]; }
        static IEnvelope Env(object master) { IEnvelope e = new Envelope(); e.SetMaster(master); return e; }

        [Fact]
        public void Template_WithRule_SavedEditedRemoved()
        {
            IBLTargetTemplate bl = PerformanceBLFactory.GetTargetTemplate();
            // GetMaxSeqId is used directly as the new template id, and the rule links to it
            // through int.Parse.
            string id = bl.GetMaxSeqId().ToString();
            Assert.Equal(1, bl.Insert(Env(new TargetTemplateSchema { TargetTemplateID = id, CompanyID = "1", TargetTemplateCode = "T" + id, TargetTemplateTitle = "Sales", TargetTemplateStatus = "1" })));

            var rule = new TargetTemplateRulesSchema { TargetTemplateRulesID = bl.GetMaxRuleId(), TargetTemplateID = int.Parse(id), CompanyID = "1", TargetTemplateRulesSection = "Q1",
                TargetTemplateRulesMinScore = 1, TargetTemplateRulesMaxScore = 3, TargetTemplateRulesIncrPercnt = 5 };
            Assert.Equal(1, bl.InsertRule(Env(rule)));
            // After one insert the rule counter moves on by exactly one, e.g. from 7 to 8, so
            // GetMaxRuleId returns the next free rule id.
            Assert.Equal(rule.TargetTemplateRulesID + 1, bl.GetMaxRuleId());
            rule.TargetTemplateRulesMaxScore = 4;
            Assert.Equal(1, bl.EditRule(Env(rule)));
            // Reading the rules by template id shows the edit wrote the new maximum score, 4, to
            // TpltRule_ScoreMax.
            Assert.Equal(4m, Convert.ToDecimal(Table(bl.GetRulesByTemplateID(Env(id))).Rows[0]["TpltRule_ScoreMax"]));

            Assert.Equal(1, bl.RemoveRule(Env(rule)));
            // The rule goes before the template, and an empty read confirms it is gone.
            Assert.Empty(Table(bl.GetRulesByTemplateID(Env(id))).Rows);
            Assert.Equal(1, bl.Remove(Env(id)));
        }

        [Theory]
        [InlineData(" ", 1, 3, 5, 0, "Section cannot be empty")]
        [InlineData("Q1", 0, 3, 5, 0, "Min. Score cannot be empty")]
        [InlineData("Q1", 1, 0, 5, 0, "Max. Score cannot be empty")]
        [InlineData("Q1", 1, 3, 0, 0, "Reward %age Or Fixed Reward(Amount) both cannot be empty")]
        public void Rule_RefusedWithoutSectionScoresOrReward(string section, int min, int max, int pct, int abs, string message)
        {
            // Only the checked fields are set; each case blanks exactly one required value (a
            // space for section, 0 for a score, 0 for both rewards), so its message is the one
            // raised.
            var rule = new TargetTemplateRulesSchema { TargetTemplateRulesSection = section, TargetTemplateRulesMinScore = min, TargetTemplateRulesMaxScore = max,
                TargetTemplateRulesIncrPercnt = pct, TargetTemplateRulesIncrAbsult = abs };
            Assert.Equal(message, Assert.Throws<Exception>(() => PerformanceBLFactory.GetTargetTemplate().InsertRule(Env(rule))).Message);
        }
    }
}
