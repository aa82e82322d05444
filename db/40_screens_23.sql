-- Rows the self-service (Ess/) and personnel (Pers/) screens need before anyone can enter them.
-- The current company (Utilities.GetCurrentCompanyID() is 1): report titles and the vehicle form show its name.
INSERT IGNORE INTO SYS_CONFIG_COMPANY (CPY_ID, CPY_CODE, CPY_TITLE, CPY_NAME) VALUES ('1', 'CPY1', 'Company', 'Company');
-- The PF withdrawal workflow (entity 10): WF/NewWorkFlow leaves that entity out while divPFWithdrawal is not 1, so no screen
-- makes it here; one stage whose actors are the employees named for it on WF/WorkFlowStages. The other request forms' workflows
-- are made on the WF screens.
INSERT IGNORE INTO SETUP_WF (WF_ID, WF_TITLE, WF_NOOFSTAGES, WF_STATUS, CPY_ID, WFE_ID) VALUES ('ESSPF', 'PF WithDrawal', 1, 'A', 1, 10);
INSERT IGNORE INTO SETUP_WF_STAGES (WSG_ID, WF_ID, WSG_SEQUENCENO, WSG_TITLE, WSG_ACTORS, WSG_ACTOR_MODIFY, CPY_ID) VALUES ('ESSPF1', 'ESSPF', 1, 'Approver', 1, 0, 1);
INSERT IGNORE INTO SETUP_WF_STAGEACTIONS (WSG_ID, WAC_ID, CPY_ID)
  SELECT s.WSG_ID, a.WAC_ID, 1 FROM SETUP_WF_STAGES s, SYS_SETUP_WF_ACTIONS a WHERE s.WSG_ID = 'ESSPF1'
  AND a.WAC_ID IN ('2', '4') AND NOT EXISTS (SELECT 1 FROM SETUP_WF_STAGEACTIONS x WHERE x.WSG_ID = s.WSG_ID AND x.WAC_ID = a.WAC_ID);
-- Assign JD (Employee.InsertAssignJD) and the ESS JD save insert five values without a column list into SETUP_EMP_JD_DETAIL,
-- while the reporting list reads its jd_id by name: jd_id is left out of the table's implicit column list.
ALTER TABLE SETUP_EMP_JD_DETAIL MODIFY COLUMN jd_id VARCHAR(50) NULL INVISIBLE;
-- A request's action (Employee.InsertDocumentRequestDetail) inserts nine values without a column list into DOCS_REQUEST2:
-- request, sequence, actor, date, comments, submitted to, action, company, stage.
ALTER TABLE DOCS_REQUEST2 ADD COLUMN IF NOT EXISTS Req_SubmitTo VARCHAR(50) AFTER Req_Comments, MODIFY COLUMN Req_Action TEXT AFTER Req_SubmitTo,
  ADD COLUMN IF NOT EXISTS CPY_ID INT AFTER Req_Action, ADD COLUMN IF NOT EXISTS Req_CurrentStage INT AFTER CPY_ID;
-- A staff loan type of the payroll setup (StaffLoanSetup offers house building products for the first type listed).
INSERT IGNORE INTO loan_title_setup (lt_sloan_type, lt_sloan_description) VALUES ('SLHB', 'Advance House Building');
