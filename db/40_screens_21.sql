-- Root screens Reimbursment to _Implement_Template (issue 21): the columns they read that other files don't make.
-- Trainer_profile_form fills the trainer's name, address, cell, designation and e-mail from the employee data view.
ALTER TABLE VU_EMPLOYEEDATACOLLECTION
  ADD COLUMN IF NOT EXISTS EMP_FIRSTNAME VARCHAR(200) NULL,
  ADD COLUMN IF NOT EXISTS EMP_PRTADDRESS VARCHAR(500) NULL,
  ADD COLUMN IF NOT EXISTS EMP_CELL VARCHAR(50) NULL,
  ADD COLUMN IF NOT EXISTS DSG_TITLE VARCHAR(200) NULL,
  ADD COLUMN IF NOT EXISTS EMP_EMAIL VARCHAR(200) NULL;
