-- Root screens AccessGroup to Contract (issue 15): the columns of the alerts made for an employee that the
-- alert pop-up reads and updates (AlertMessagesService; AlertConfig UpdateStatus/UpdateSnooze by ALC_ID and SEQ_NO).
ALTER TABLE SETUP_ALERT_MAKING
  ADD COLUMN IF NOT EXISTS SEQ_NO INT NULL,
  ADD COLUMN IF NOT EXISTS ALC_DELIVERY_DATE DATETIME NULL;
-- The stages a work flow action moves a request or recommendation on (ActionOnRequest, ActionOnRecommendation
-- read WAC_STAGEACTION of the action chosen; empty means one stage).
ALTER TABLE SYS_SETUP_WF_ACTIONS ADD COLUMN IF NOT EXISTS WAC_STAGEACTION INT NULL;
-- The status an action leaves a request in (ActionOnRequest lists the stage's actions as WAC_ID,WAC_DESCRIPTION and stores
-- the description in the request's history as HIS_STATUS; "Inquiry" is compared as such).
UPDATE SYS_SETUP_WF_ACTIONS SET WAC_DESCRIPTION = CASE WAC_TITLE WHEN 'Accept' THEN 'Accepted' WHEN 'Reject' THEN 'Rejected'
  WHEN 'Approve' THEN 'Approved' WHEN 'Close' THEN 'Closed' ELSE WAC_TITLE END WHERE WAC_DESCRIPTION IS NULL;
