-- Rows the self-service (Ess/) and personnel (Pers/) screens need before anyone can enter them.
-- The current company (Utilities.GetCurrentCompanyID() is 1): report titles and the vehicle form show its name.
INSERT IGNORE INTO SYS_CONFIG_COMPANY (CPY_ID, CPY_CODE, CPY_TITLE, CPY_NAME) VALUES ('1', 'CPY1', 'Company', 'Company');
-- The employee code look-up (Pers/EmoCodelookup) lists code, name, designation and joining date of RPT_VU_EMPLOYEE.
ALTER TABLE RPT_VU_EMPLOYEE ADD COLUMN IF NOT EXISTS EMP_FIRSTNAME VARCHAR(100), ADD COLUMN IF NOT EXISTS EMP_LASTNAME VARCHAR(100),
  ADD COLUMN IF NOT EXISTS EMP_DESIGNATION VARCHAR(200), ADD COLUMN IF NOT EXISTS EMP_JOINDATE DATETIME;
