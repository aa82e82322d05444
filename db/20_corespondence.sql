-- CORESPONDENCE module: letter groups and templates, the entity/attribute catalogue
-- the bookmarks of a template are read through, the generated documents, employee clearance, exit
-- interviews.

CREATE TABLE IF NOT EXISTS RPT_GROUP (
  RptGrp_Id INT NOT NULL PRIMARY KEY,
  RptGrp_Code VARCHAR(50) NULL,
  RptGrp_Title VARCHAR(200) NULL,
  RptGrp_Description VARCHAR(500) NULL
);

CREATE TABLE IF NOT EXISTS RPT_TEMPLATE (
  Tmplt_Id INT NOT NULL PRIMARY KEY,
  Tmplt_AppriciationLetter TEXT NULL,
  Tmplt_ExplanationLetter TEXT NULL,
  Tmplt_WarningLetter TEXT NULL,
  Tmplt_GeneralCorrespondence TEXT NULL,
  Tmplt_Code VARCHAR(50) NULL,
  Tmplt_Title VARCHAR(200) NULL,
  CPY_ID INT NULL,
  DPT_ID VARCHAR(50) NULL,
  SEC_ID VARCHAR(50) NULL,
  LOC_ID VARCHAR(50) NULL,
  RptGrp_Id INT NULL,
  Tmplt_FileAddress VARCHAR(500) NULL,
  Entity_Id INT NULL,
  Tmplt_Active INT NULL,
  Tmplt_Remarks VARCHAR(500) NULL,
  Tmplt_EnteredBy VARCHAR(50) NULL,
  Tmplt_EnteredWhen DATETIME NULL,
  Tmplt_Document LONGTEXT NULL,
  Tmplt_DocGeneration VARCHAR(50) NULL,
  Tmplt_DocPrefix VARCHAR(50) NULL,
  Tmplt_DocNoLength INT NULL,
  Tmplt_AllowPadding INT NULL,
  Module_Id INT NULL,
  Tmplt_IsManualEntry INT NULL,
  Tmplt_ContainsGrid INT NULL
);

CREATE TABLE IF NOT EXISTS RPT_DOCUMENT (
  DOC_ID INT NOT NULL PRIMARY KEY,
  TMPLT_ID INT NULL,
  DOC_NUMBER VARCHAR(100) NULL,
  DOC_DATE DATETIME NULL,
  DOC_LETTER LONGTEXT NULL,
  DOC_KEYCOLUMNS VARCHAR(500) NULL,
  DOC_KEYVALUES VARCHAR(500) NULL,
  DOC_PRINTEDBY VARCHAR(50) NULL,
  DOC_PRINTEDWHEN DATETIME NULL,
  DOC_PRINTCOUNT INT NULL,
  MODULE_ID INT NULL,
  DOC_SENDERID VARCHAR(50) NULL,
  DOC_RECIPIENTID VARCHAR(50) NULL
);

CREATE TABLE IF NOT EXISTS RPT_TMPLTSELECTIONCRITERIA (
  TPTSNCR_ID INT NOT NULL PRIMARY KEY,
  TMPLT_ID INT NULL,
  ENTITY_ID INT NULL,
  TPTSNCR_AATID INT NULL,
  TPTSNCR_ACTIVE INT NULL
);
CREATE TABLE IF NOT EXISTS SYS_RPT_FOREIGNKEY (
  FK_ID INT NOT NULL PRIMARY KEY,
  Entity_IdFK INT NULL,
  Entity_IdPK INT NULL,
  FK_Table VARCHAR(100) NULL,
  FK_Column VARCHAR(100) NULL,
  FK_MidExp VARCHAR(50) NULL,
  PK_Table VARCHAR(100) NULL,
  PK_Column VARCHAR(100) NULL
);
CREATE TABLE IF NOT EXISTS SYS_RPT_PRIMARYKEY (
  PK_ID INT NOT NULL PRIMARY KEY,
  ENTITY_ID INT NULL,
  PK_Column VARCHAR(100) NULL,
  PK_IsAATKey INT NULL,
  PK_Sequence INT NULL
);

-- Modules (SETUP) and their components, which templates belong to.
CREATE TABLE IF NOT EXISTS SYS_SETUP_MODULE (
  MODULE_ID INT NOT NULL PRIMARY KEY,
  MODULE_CODE VARCHAR(50) NULL,
  MODULE_TITLE VARCHAR(200) NULL,
  MODULE_NATURE VARCHAR(50) NULL
);
CREATE TABLE IF NOT EXISTS SYS_SETUP_MODULECOM (MODCOM_ID INT NOT NULL PRIMARY KEY, MODULE_ID INT NULL, MODCOM_TITLE VARCHAR(200) NULL);

-- Employee clearance and exit interviews; leaving reasons come from GN_CODE (codes LT...).
CREATE TABLE IF NOT EXISTS EMP_CLEARANCE (
  Clr_ID VARCHAR(50) NOT NULL PRIMARY KEY,
  Emp_Code VARCHAR(50) NULL,
  EmpAct_Code VARCHAR(50) NULL,
  ClrReason VARCHAR(50) NULL,
  ClrLstDay DATETIME NULL,
  ClrStatus INT NULL,
  ClrNtcPperiod INT NULL,
  ClrDate DATETIME NULL,
  ClrRemarks VARCHAR(1000) NULL,
  ClrMsgStatus INT NULL,
  ClrMsgDate DATETIME NULL,
  ClrCreatedBy VARCHAR(50) NULL,
  ClrModifiedby VARCHAR(50) NULL,
  ClrCreatedwhen DATETIME NULL,
  ClrModifiedwhen DATETIME NULL,
  ClrResignationDate DATETIME NULL
);
CREATE TABLE IF NOT EXISTS EMP_EXITINTERVIEW (
  Ext_ID VARCHAR(50) NOT NULL PRIMARY KEY,
  Emp_ID VARCHAR(50) NULL,
  Emp_Code VARCHAR(50) NULL,
  Emp_Name VARCHAR(200) NULL,
  Emp_Designation VARCHAR(200) NULL,
  Emp_Department VARCHAR(200) NULL,
  Emp_PersonalEmail VARCHAR(200) NULL,
  Ext_Email_Status INT NULL,
  ExtCreatedwhen DATETIME NULL,
  ExtModifiedwhen DATETIME NULL,
  Emp_JoinDate DATETIME NULL,
  Emp_ResignationDate DATETIME NULL,
  Emp_LstDay DATETIME NULL
);

-- The modules whose natures the letter screens tell apart, and the employee entity letters are
-- generated for (and its placements): their tables, keys, attributes and join, plus the external values
-- typed in on generation.
INSERT IGNORE INTO SYS_SETUP_MODULE (MODULE_ID, MODULE_CODE, MODULE_TITLE, MODULE_NATURE) VALUES
  (1, 'HR', 'Human Resource', 'HR'), (2, 'REC', 'Recruitment', 'REC'),
  (3, 'PRFM', 'Performance', 'PRFM'), (4, 'TND', 'Training', 'TND');
INSERT IGNORE INTO SYS_RPT_ENTITY (ENTITY_ID, ENTITY_NAME, ENTITY_TITLE, ENTITY_TYPE, ENTITY_DTABLE, ENTITY_DATASPECIFIC, ENTITY_USEDEFAULTAAT) VALUES
  (1, 'Employee', 'Employee', 'Primary', 'SETUP_EMPLOYEE', 0, 1),
  (2, 'Refence #', 'Reference #', 'External', NULL, 0, 0),
  (3, 'Date', 'Date', 'External', NULL, 0, 0),
  (4, 'Employee Placement', 'Employee Placement', 'Secondary', 'SETUP_EMPLOYEEPLACEMENT', 0, 1);
INSERT IGNORE INTO SYS_RPT_PRIMARYKEY (PK_ID, ENTITY_ID, PK_Column, PK_IsAATKey, PK_Sequence) VALUES
  (1, 1, 'EMP_ID', 0, 1);
INSERT IGNORE INTO SYS_RPT_DEFAULTAAT (AAT_ID, ENTITY_ID, AAT_NAME, AAT_TITLE, AAT_DTABLE, AAT_DCOLUMN, AAT_VISIBLE) VALUES
  (1, 1, 'Code', 'Code', 'SETUP_EMPLOYEE', 'EMP_CODE', '1'),
  (2, 1, 'First Name', 'First Name', 'SETUP_EMPLOYEE', 'EMP_FIRSTNAME', '1'),
  (3, 1, 'Last Name', 'Last Name', 'SETUP_EMPLOYEE', 'EMP_LASTNAME', '1'),
  (4, 1, 'Email', 'Email', 'SETUP_EMPLOYEE', 'EMP_EMAIL', '1'),
  (5, 4, 'Period', 'Period', 'SETUP_EMPLOYEEPLACEMENT', 'PL_PERIOD', '1');
INSERT IGNORE INTO SYS_RPT_FOREIGNKEY (FK_ID, Entity_IdFK, Entity_IdPK, FK_Table, FK_Column, FK_MidExp, PK_Table, PK_Column) VALUES
  (1, 1, 4, 'SETUP_EMPLOYEE', 'EMP_ID', ' = ', 'SETUP_EMPLOYEEPLACEMENT', 'EMP_ID');
INSERT INTO GN_CODE (CD_SCODE, CD_SDESC) SELECT V.C, V.D FROM (SELECT 'LT01' AS C, 'Resignation' AS D UNION ALL
  SELECT 'LT02', 'Termination' UNION ALL SELECT 'LT03', 'Retirement') V WHERE NOT EXISTS (SELECT 1 FROM GN_CODE G WHERE G.CD_SCODE = V.C);
-- The clearance report (ParameterForm_ClearanceForm): an employee's clearance stored by the clearance screens, with his latest placement.
CREATE OR REPLACE VIEW RPT_VU_CLEARANCE AS SELECT C.Emp_Code AS emp_code, E.EMP_FIRSTNAME, E.EMP_LASTNAME, DSG.DSG_TITLE AS EMP_DESIGNATION,
  DPT.DPT_TITLE, LOC.LOC_TITLE, E.EMP_JOINDATE, C.Clr_ID, C.ClrDate, C.ClrResignationDate, C.ClrLstDay, C.ClrNtcPperiod, C.ClrReason, C.ClrRemarks, C.ClrStatus
  FROM EMP_CLEARANCE C JOIN SETUP_EMPLOYEE E ON E.EMP_CODE = C.Emp_Code
  LEFT JOIN SETUP_EMPLOYEEPLACEMENT PL ON PL.EMP_ID = E.EMP_ID AND PL.PL_PERIOD = (SELECT MAX(P.PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT P WHERE P.EMP_ID = E.EMP_ID)
  LEFT JOIN SETUP_DESIGNATION DSG ON DSG.DSG_ID = PL.PL_DESIGNATION LEFT JOIN SETUP_DEPARTMENT DPT ON DPT.DPT_ID = PL.PL_DEPARTMENT
  LEFT JOIN SETUP_LOCATION LOC ON LOC.LOC_ID = PL.PL_LOCATION;

-- The mail server the exit interview screen sends its form link through (csp/cn_exitinterview reads the first row).
-- No row here: with none the screen says the mail service is not working and keeps the interview unsent.
CREATE TABLE IF NOT EXISTS SETUP_EMAILCONFIG (Email VARCHAR(200), SMTP_SERVER VARCHAR(200), PORT INT, EMAIL_PASSWORD VARCHAR(200), ENABLE_SSL BOOLEAN);
