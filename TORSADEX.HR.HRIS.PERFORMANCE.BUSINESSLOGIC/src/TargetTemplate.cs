/*
 * Business rules for target templates and their scoring rules. Template writes require a non-blank
 * title and code; rule writes require a non-blank section, positive minimum and maximum scores,
 * and at least one positive reward, either a percentage or a fixed amount. Templates go through
 * the target template data object and rules through the separate rules data object, both obtained
 * from PerformanceDataFactory on each call. A failed check throws a plain Exception whose message
 * names the field, and nothing is written in that case.
 */
using System;
using System.Transactions;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.DATA;

namespace TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC
{
    class TargetTemplate : IBLTargetTemplate
    {
        #region IBLTargetTemplate Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations targetTemplateData = PerformanceDataFactory.GetTargetTemplate();
            TargetTemplateSchema targetTemplate = ((TargetTemplateSchema)(_envelope.GetMaster()));
            // Whitespace-only titles count as empty because the value is trimmed before comparing;
            // null is tested first, so Trim is never called on null.
            if (targetTemplate.TargetTemplateTitle == null || targetTemplate.TargetTemplateTitle.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
            // The code is checked only after the title, so a record missing both reports the title
            // error.
            if (targetTemplate.TargetTemplateCode == null || targetTemplate.TargetTemplateCode.Trim() == "")
            {
                throw new Exception("Code cannot be empty");
            }
            return targetTemplateData.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations targetTemplateData = PerformanceDataFactory.GetTargetTemplate();
            TargetTemplateSchema targetTemplate = ((TargetTemplateSchema)(_envelope.GetMaster()));
            // Edit repeats Insert's title and code rules, so a change to one set of checks needs
            // the same change in the other.
            if (targetTemplate.TargetTemplateTitle == null || targetTemplate.TargetTemplateTitle.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
            if (targetTemplate.TargetTemplateCode == null || targetTemplate.TargetTemplateCode.Trim() == "")
            {
                throw new Exception("Code cannot be empty");
            }

            return targetTemplateData.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations targetTemplateData = PerformanceDataFactory.GetTargetTemplate();
            return targetTemplateData.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations targetTemplateData = PerformanceDataFactory.GetTargetTemplate();
            return targetTemplateData.SelectByID(_envelope);
        }

        /// <summary>
        /// The _status argument is not passed on; the data layer is always asked for All
        /// records.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations targetTemplateData = PerformanceDataFactory.GetTargetTemplate();
            return targetTemplateData.SelectAll(RecordStatus.All);
        }


        public int InsertRule(IEnvelope _envelope)
        {
            // Rules use their own data object from GetTargetTemplateRules, not the template one.
            ICRUDOperations targetTemplateRuleData = PerformanceDataFactory.GetTargetTemplateRules();
            TargetTemplateRulesSchema targetTemplateRule = ((TargetTemplateRulesSchema)(_envelope.GetMaster()));
            if (targetTemplateRule.TargetTemplateRulesSection == null || targetTemplateRule.TargetTemplateRulesSection.Trim() == "")
            {
                throw new Exception("Section cannot be empty");
            }
            // Zero is rejected along with negatives, so a minimum score of 0 cannot be stored;
            // minimum is not compared with maximum here, so min 80 with max 50 passes.
            if (targetTemplateRule.TargetTemplateRulesMinScore <= 0)
            {
                throw new Exception("Min. Score cannot be empty");
            }
            if (targetTemplateRule.TargetTemplateRulesMaxScore <= 0)
            {
                throw new Exception("Max. Score cannot be empty");
            }
            // Throws only when both rewards are non-positive: percentage 0 with amount 500 passes,
            // percentage 10 with amount 0 passes, but 0 and 0 throws.
            if (targetTemplateRule.TargetTemplateRulesIncrPercnt <= 0 && targetTemplateRule.TargetTemplateRulesIncrAbsult <=0)
            {
                throw new Exception("Reward %age Or Fixed Reward(Amount) both cannot be empty");
            }

            return targetTemplateRuleData.Create(_envelope);
        }

        public int EditRule(IEnvelope _envelope)
        {
            ICRUDOperations targetTemplateRuleData = PerformanceDataFactory.GetTargetTemplateRules();

            TargetTemplateRulesSchema targetTemplateRule = ((TargetTemplateRulesSchema)(_envelope.GetMaster()));
            // Same checks in the same order as InsertRule, so the first failing field decides the
            // message.
            if (targetTemplateRule.TargetTemplateRulesSection == null || targetTemplateRule.TargetTemplateRulesSection.Trim() == "")
            {
                throw new Exception("Section cannot be empty");
            }
            if (targetTemplateRule.TargetTemplateRulesMinScore <= 0)
            {
                throw new Exception("Min. Score cannot be empty");
            }
            if (targetTemplateRule.TargetTemplateRulesMaxScore <= 0)
            {
                throw new Exception("Max. Score cannot be empty");
            }
            if (targetTemplateRule.TargetTemplateRulesIncrPercnt <= 0 && targetTemplateRule.TargetTemplateRulesIncrAbsult<=0)
            {
                throw new Exception("Reward %age Or Fixed Reward(Amount) both cannot be empty");
            }

            return targetTemplateRuleData.Update(_envelope);
        }

        public int RemoveRule(IEnvelope _envelope)
        {
            ICRUDOperations targetTemplateRuleData = PerformanceDataFactory.GetTargetTemplateRules();
            return targetTemplateRuleData.Delete(_envelope);
        }

        public IEnvelope GetRuleByID(IEnvelope _envelope)
        {
            ICRUDOperations targetTemplateRuleData = PerformanceDataFactory.GetTargetTemplateRules();
            return targetTemplateRuleData.SelectByID(_envelope);
        }

        public IEnvelope GetAllRules()
        {
            ICRUDOperations targetTemplateRuleData = PerformanceDataFactory.GetTargetTemplateRules();
            // Reads every rule across all templates; GetRulesByTemplateID narrows this to one
            // template.
            return targetTemplateRuleData.SelectAll(RecordStatus.All);
        }

        public int GetMaxSeqId()
        {
            // Despite the variable name, this is the template data object cast to
            // IDBTargetTemplate, so the maximum sequence ID comes from templates, not rules.
            IDBTargetTemplate targetTemplateRuleData = (IDBTargetTemplate)PerformanceDataFactory.GetTargetTemplate();
            return targetTemplateRuleData.GetMaxSeqID();
        }

        public int GetMaxRuleId()
        {
            // Uses as rather than an explicit cast, so if the rules object lacks
            // IDBTargetTemplateRules the next line fails with NullReferenceException instead of
            // InvalidCastException.
            IDBTargetTemplateRules targetTemplateRuleData = PerformanceDataFactory.GetTargetTemplateRules() as IDBTargetTemplateRules;
            return targetTemplateRuleData.GetMaxRuleId();
        }

        public IEnvelope GetRulesByTemplateID(IEnvelope _envelope)
        {
            // Same as-cast as GetMaxRuleId; the template to filter by is read from the envelope in
            // the data layer.
            IDBTargetTemplateRules targetTemplateRuleData = PerformanceDataFactory.GetTargetTemplateRules() as IDBTargetTemplateRules;
            return targetTemplateRuleData.GetRulesByTemplateID(_envelope);
        }



        #endregion
    }
}
