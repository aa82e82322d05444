-- Rows the self-service (Ess/) and personnel (Pers/) screens need before anyone can enter them.
-- The current company (Utilities.GetCurrentCompanyID() is 1): report titles and the vehicle form show its name.
INSERT IGNORE INTO SYS_CONFIG_COMPANY (CPY_ID, CPY_CODE, CPY_TITLE, CPY_NAME) VALUES ('1', 'CPY1', 'Company', 'Company');
