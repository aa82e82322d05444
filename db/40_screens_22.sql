-- Rows the pem/, WF/, Setup/ screens (issues 22, 25) need before anyone can enter them.
-- The immediate actor of a work flow stage (RT_ID 0, as the JD details name the direct supervisor);
-- WorkFlowStages lists the reporting types and puts "Specific Employees" (1) and "Specific
-- Role/Designation" (2) after the first of them.
INSERT IGNORE INTO SYS_SETUP_REPORTING_TYPE (RT_ID, RT_TITLE) VALUES (0, 'Immediate Supervisor');
