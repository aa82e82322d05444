-- HRIS.CORE: the system settings that SystemParameters.GetSysParms reads by code.
CREATE TABLE IF NOT EXISTS SYS_SYSTEMPARMS (
  SysPrm_Code VARCHAR(100) NOT NULL PRIMARY KEY,
  SysPrm_RefData VARCHAR(500) NULL
);
