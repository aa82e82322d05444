-- Root screens MyAssessmentSearch to REF_SWIPS (issues 19 and 20).
-- The employee's gender and marital status titles are read from their own tables: the personal info queries
-- (ESS personal info, its report form) name GEN_TITLE and MAT_TITLE unqualified beside SYS_SETUP_GENDER and
-- SYS_SETUP_MARITALSTATUS. 10_setup.sql no longer gives SETUP_EMPLOYEE columns of those names (only
-- SelectAllEmployee, which nothing calls, read them there); a database loaded before still has them.
ALTER TABLE SETUP_EMPLOYEE DROP COLUMN IF EXISTS GEN_TITLE, DROP COLUMN IF EXISTS MAT_TITLE;
-- An employee's qualification and its pending/approved change requests carry an action tag the code writes and
-- compares as text ('Submit', 'Edit', 'Delete', 'Approve').
ALTER TABLE SETUP_EMP_QUALIFICATION MODIFY COLUMN ACTION_TAG VARCHAR(20) NULL;
ALTER TABLE SETUP_EMP_QUAL_PENDING MODIFY COLUMN ACTION_TAG VARCHAR(20) NULL;
ALTER TABLE SETUP_EMP_QUAL_APPROVED MODIFY COLUMN ACTION_TAG VARCHAR(20) NULL;
