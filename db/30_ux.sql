-- The web application's own settings (DBConfig): code 5 holds the number of the last upgrade script
-- the database has run, which sign-in compares with the LastScriptNo setting of web.config.
CREATE TABLE IF NOT EXISTS Setup_ConfigParam (
  ParamCode VARCHAR(20) NOT NULL PRIMARY KEY,
  ParamDesc VARCHAR(200) NULL,
  ParamValue VARCHAR(200) NULL,
  SortOrder VARCHAR(20) NULL
);
INSERT IGNORE INTO Setup_ConfigParam (ParamCode, ParamDesc, ParamValue, SortOrder) VALUES ('5', 'Last script number', '1', '5');
-- The payroll's pointer to its latest period (GN_CODE SYC<n> 'Latest Period', SYD<n> = its CLP_ID), which
-- sign-in reads to mark the active period (Employee.GetnSetCurrentPeriod); period 12 is December 2026.
INSERT INTO GN_CODE (CD_SCODE, CD_SDESC) SELECT V.C, V.D FROM (SELECT 'SYC1' AS C, 'Latest Period' AS D UNION ALL SELECT 'SYD1', '12') V
  WHERE NOT EXISTS (SELECT 1 FROM GN_CODE G WHERE G.CD_SCODE = V.C);
