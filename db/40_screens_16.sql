-- Root screens ContractType to Employee (issue 16): columns the screens read that the module schemas lack.
-- The employee profile lists banks as "(code) description" (DropDownSortingOrder 1-4).
ALTER TABLE SETUP_BANK ADD COLUMN IF NOT EXISTS BNK_CODE VARCHAR(50);
