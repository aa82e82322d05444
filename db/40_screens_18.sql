-- Root screens HiringRequest to MyAssessment (issue 18): columns their SQL reads that the module files lack.
-- The attendance index lists the calendar years (SELECT DISTINCT(cly_year) FROM setup_calender_year).
ALTER TABLE SETUP_CALENDER_YEAR ADD COLUMN IF NOT EXISTS CLY_YEAR INT NULL;
-- The calendar year of the payroll calendar 10_setup.sql gives (2026), from its first period.
INSERT INTO SETUP_CALENDER_YEAR (CLY_ID, CLP_ID, CLY_TYPE, CLY_DESCRIPTION, CLY_YEAR)
SELECT 'CY2026', 1, 'CALENDAR YEAR', '2026', 2026 FROM DUAL
WHERE NOT EXISTS (SELECT 1 FROM SETUP_CALENDER_YEAR WHERE CLY_ID = 'CY2026');
-- The setup tables whose codes the installation parameter screen configures (the tables the screens ask UXUtilities.GetInstallationParameter about),
-- listed by TABLENAME and the TABLEDESCRIPTION the screen shows.
ALTER TABLE SYS_SETUP_TABLES ADD COLUMN IF NOT EXISTS TABLEDESCRIPTION VARCHAR(200) NULL;
INSERT IGNORE INTO SYS_SETUP_TABLES (TABLENAME, TABLEDESCRIPTION) VALUES
  ('JPFL_JD', 'Jd'),
  ('REIM_SETUP_GROUP_hr', 'Group'),
  ('REIM_SETUP_TYPE_HR', 'Type'),
  ('RPT_GROUP', 'Group'),
  ('SETUP_ACCESSGROUP', 'Accessgroup'),
  ('SETUP_ASSESMENTFORMTYPE', 'Assesmentformtype'),
  ('SETUP_CITY', 'City'),
  ('SETUP_COMPETENCY', 'Competency'),
  ('SETUP_CONTRACTTYPE', 'Contracttype'),
  ('SETUP_COUNTRY', 'Country'),
  ('SETUP_COURSECATEGORY', 'Coursecategory'),
  ('SETUP_COURSELEVEL', 'Courselevel'),
  ('SETUP_COURSETYPE', 'Coursetype'),
  ('SETUP_CUSTOM_CARDTYPE', 'Custom Cardtype'),
  ('SETUP_DEPARTMENT', 'Department'),
  ('SETUP_DESIGNATION', 'Designation'),
  ('SETUP_DOCUMENTS', 'Documents'),
  ('SETUP_EMPLOYEE', 'Employee'),
  ('SETUP_EMPLOYEEGRADE', 'Employeegrade'),
  ('SETUP_EMPLOYEETYPE', 'Employeetype'),
  ('SETUP_EMP_GROUP', 'Emp Group'),
  ('SETUP_EVALUATIONSECTION', 'Evaluationsection'),
  ('SETUP_FUNCTIONALAREA', 'Functionalarea'),
  ('SETUP_INSTITUTE', 'Institute'),
  ('SETUP_INSURANCE_PLAN', 'Insurance Plan'),
  ('SETUP_JOBTITLE', 'Jobtitle'),
  ('SETUP_LANGUAGE', 'Language'),
  ('SETUP_LEAVEGROUP', 'Leavegroup'),
  ('SETUP_LOCATION', 'Location'),
  ('SETUP_MT_WORKFROM', 'Mt Workfrom'),
  ('SETUP_PREFIX', 'Prefix'),
  ('SETUP_PROJECT', 'Project'),
  ('SETUP_QUALIFICATION', 'Qualification'),
  ('SETUP_QUALIFICATIONGRADE', 'Qualificationgrade'),
  ('SETUP_REJECTIONREASON', 'Rejectionreason'),
  ('SETUP_RELIGION', 'Religion'),
  ('SETUP_SALARYGROUP', 'Salarygroup'),
  ('SETUP_SHIFT', 'Shift'),
  ('SETUP_SKILLS', 'Skills'),
  ('SETUP_TRAININGCOSTHEAD', 'Trainingcosthead'),
  ('SETUP_TRAININGRESOURCE', 'Trainingresource'),
  ('SYS_SETUP_GENDER', 'Gender'),
  ('SYS_SETUP_MARITALSTATUS', 'Maritalstatus');
