-- Root screens Reimbursment to _Implement_Template (issue 21): the columns they read that other files don't make.
-- TrainingFeedBack finds its evaluation form by the configuration titled with the training feedback entity's
-- number ("0"); HR picks the form on TNDConfiguration, which edits the rows but adds none.
INSERT INTO SYS_SETUP_TND_CONFIGRATION (TND_CONFIG_ID, TND_CONFIG_TITLE, CPY_ID)
  SELECT 'TFB', '0', 1 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM SYS_SETUP_TND_CONFIGRATION WHERE TND_CONFIG_ID = 'TFB');
-- TargetTemplate's rules take a section typed as text (the rules SQL writes it as a string literal).
ALTER TABLE PRFM_TMPLATERULES MODIFY COLUMN TPLTRULE_SECTION VARCHAR(200) NULL;
