-- Rows the pem/, WF/, Setup/ screens (issues 22, 25) need before anyone can enter them.
-- The immediate actor of a work flow stage (RT_ID 0, as the JD details name the direct supervisor);
-- WorkFlowStages lists the reporting types and puts "Specific Employees" (1) and "Specific
-- Role/Designation" (2) after the first of them.
INSERT IGNORE INTO SYS_SETUP_REPORTING_TYPE (RT_ID, RT_TITLE) VALUES (0, 'Immediate Supervisor');
-- The HR action screen lists the action types by code and description.
ALTER TABLE SYS_PRFM_ACTIONTYPE ADD COLUMN IF NOT EXISTS ACTTYP_CODE VARCHAR(50) NULL;
-- The action types an HR action is taken as (no screen enters them): Increment (1) and Promotion (2) as
-- the reports name them by id and nature, and the probation actions the HR action screen names by title.
INSERT INTO SYS_PRFM_ACTIONTYPE (ACTTYP_ID, ACTTYP_CODE, ACTTYP_DESCRIPTION, ACTTYP_NATURE)
SELECT t.ID, t.CODE, t.DESCR, t.NATURE FROM (
  SELECT 1 AS ID, 'INC' AS CODE, 'Increment' AS DESCR, 'Increment' AS NATURE UNION ALL
  SELECT 2, 'PRM', 'Promotion', 'Promotion' UNION ALL
  SELECT 3, 'CNF', 'Confirm Job', 'Probation' UNION ALL
  SELECT 4, 'EXT', 'Extend Probation', 'Probation' UNION ALL
  SELECT 5, 'DCL', 'Decline Job', 'Probation') t
WHERE NOT EXISTS (SELECT 1 FROM SYS_PRFM_ACTIONTYPE a WHERE a.ACTTYP_ID = t.ID);
-- The highest rating of a plan section is a whole number (AssessmentPlanSectionSchema.MaxRating is an int;
-- the evaluation reads the section's maximum with Convert.ToInt32).
ALTER TABLE PRFM_ASMNTPLNSECTION MODIFY COLUMN PLNSCT_MAXRATING INT;
