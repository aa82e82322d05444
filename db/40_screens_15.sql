-- Root screens AccessGroup to Contract (issue 15): the columns of the alerts made for an employee that the
-- alert pop-up reads and updates (AlertMessagesService; AlertConfig UpdateStatus/UpdateSnooze by ALC_ID and SEQ_NO).
ALTER TABLE SETUP_ALERT_MAKING
  ADD COLUMN IF NOT EXISTS SEQ_NO INT NULL,
  ADD COLUMN IF NOT EXISTS ALC_DELIVERY_DATE DATETIME NULL;
