-- Root screens HiringRequest to MyAssessment (issue 18): columns their SQL reads that the module files lack.
-- The attendance index lists the calendar years (SELECT DISTINCT(cly_year) FROM setup_calender_year).
ALTER TABLE SETUP_CALENDER_YEAR ADD COLUMN IF NOT EXISTS CLY_YEAR INT NULL;
-- The calendar year of the payroll calendar 10_setup.sql gives (2026), from its first period.
INSERT INTO SETUP_CALENDER_YEAR (CLY_ID, CLP_ID, CLY_TYPE, CLY_DESCRIPTION, CLY_YEAR)
SELECT 'CY2026', 1, 'CALENDAR YEAR', '2026', 2026 FROM DUAL
WHERE NOT EXISTS (SELECT 1 FROM SETUP_CALENDER_YEAR WHERE CLY_ID = 'CY2026');
