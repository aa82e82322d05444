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
-- The same for an employee's contact persons (ESS SecondaryContacts) and their pending change requests.
ALTER TABLE SETUP_EMP_CONTACTPERSON MODIFY COLUMN ACTION_TAG VARCHAR(20) NULL;
ALTER TABLE SETUP_EMP_CONTPERSON_PENDING MODIFY COLUMN ACTION_TAG VARCHAR(20) NULL;
-- Random feedback (RandomFeedBack): its mood and type lists show FB_MOOD_DESCRIPTION / FB_TYPE_DESCRIPTION; no screen
-- enters these system lists, so they ship with their rows.
ALTER TABLE SYS_SETUP_FB_MOOD ADD COLUMN IF NOT EXISTS FB_MOOD_DESCRIPTION VARCHAR(100) NULL;
ALTER TABLE SYS_SETUP_FB_TYPE ADD COLUMN IF NOT EXISTS FB_TYPE_DESCRIPTION VARCHAR(100) NULL;
INSERT IGNORE INTO SYS_SETUP_FB_MOOD (FB_MOOD_ID, FB_MOOD_TITLE, FB_MOOD_DESCRIPTION) VALUES ('1', 'Happy', 'Happy'), ('2', 'Neutral', 'Neutral'), ('3', 'Unhappy', 'Unhappy');
INSERT IGNORE INTO SYS_SETUP_FB_TYPE (FB_TYPE_ID, FB_TYPE_TITLE, FB_TYPE_DESCRIPTION) VALUES ('1', 'Appreciation', 'Appreciation'), ('2', 'Suggestion', 'Suggestion'), ('3', 'Complaint', 'Complaint');
-- A new employee's salary master (NewEmployee, stored with the employee) is mirrored into sal_master by its sync
-- log, which reads these columns of it.
ALTER TABLE PAYROLL_SALMASTER
  ADD COLUMN IF NOT EXISTS SM_PAYMENT_DRAFTCHEQNO TEXT NULL,
  ADD COLUMN IF NOT EXISTS SM_DATEPAYMENT_MADE DATETIME NULL,
  ADD COLUMN IF NOT EXISTS SM_SAL_TAG INT NULL,
  ADD COLUMN IF NOT EXISTS SM_DECOLDGROSS DECIMAL(18,2) NULL,
  ADD COLUMN IF NOT EXISTS SM_DECINC_AMOUNT DECIMAL(18,2) NULL,
  ADD COLUMN IF NOT EXISTS SM_DATEINCREMENT DATETIME NULL,
  ADD COLUMN IF NOT EXISTS SM_REMARKS TEXT NULL,
  ADD COLUMN IF NOT EXISTS SM_SALARY_PAID INT NULL,
  ADD COLUMN IF NOT EXISTS SM_PAYSLIP_PRINT_COUNT INT NULL,
  ADD COLUMN IF NOT EXISTS SM_SALDISBURSED INT NULL,
  ADD COLUMN IF NOT EXISTS SM_MULTIBANKS INT NULL;
