-- The web application's own settings (DBConfig): code 5 holds the number of the last upgrade script
-- the database has run, which sign-in compares with the LastScriptNo setting of web.config.
CREATE TABLE IF NOT EXISTS Setup_ConfigParam (
  ParamCode VARCHAR(20) NOT NULL PRIMARY KEY,
  ParamDesc VARCHAR(200) NULL,
  ParamValue VARCHAR(200) NULL,
  SortOrder VARCHAR(20) NULL
);
INSERT IGNORE INTO Setup_ConfigParam (ParamCode, ParamDesc, ParamValue, SortOrder) VALUES ('5', 'Last script number', '1', '5');
