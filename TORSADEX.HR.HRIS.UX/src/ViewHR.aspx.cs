/*
 * Reads one employee's related records (placement, qualifications, job descriptions, experience,
 * contacts, references, licences, cards, health, skills, family, insurance, passports and
 * documents) and hands each result to a grid control on the page. Nearly every loader follows the
 * same steps: it gets a business object from a factory, puts the employee id into a new Envelope
 * with SetMaster, runs one query, and casts the envelope's GetMaster() result to a DataSet. It
 * then assigns that DataSet as a grid's DataSource. Only GridView1 and the workflow drop-down are
 * bound here, so the other grids are left to whatever binds or rebinds them afterwards. References
 * and health history get an extra Yes/No text column for display, DocumentWorkflow shows or hides
 * the workflow picker based on an app setting, and ValidateID checks a user id against the current
 * employee.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.Interfaces;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Employee : BaseClass
    {
        /// <summary>
        /// The raw Emp_id string becomes the envelope master, not a schema object, and the result
        /// goes to Place without a DataBind call.
        /// </summary>
        private void BindPlacement(string Emp_id)
        {
            IBLEmployee icEmployee = SetupBLFactory.GetEmployee();
            IEnvelope obj_Envelope = new Envelope();
            EmployeeSchema obj_EmployeeSchema = new EmployeeSchema();

            obj_Envelope.SetMaster(Emp_id);
            DataSet dsMaster = (DataSet)icEmployee.GetEmployeePlacement(obj_Envelope).GetMaster();
            Place.DataSource = dsMaster;

        }
        private void EmployeeQualification(string Emp_id)
        {
            IBLEmployee icEmployee = SetupBLFactory.GetEmployee();
            IEnvelope obj_Envelope = new Envelope();
            EmployeeSchema obj_EmployeeSchema = new EmployeeSchema();

            obj_Envelope.SetMaster(Emp_id);
            DataSet dsMaster = (DataSet)icEmployee.GetEmployeeQualification(obj_Envelope).GetMaster();
            RadGridQaul.DataSource = dsMaster;

        }
        private void EmployeeAssignJd(string Emp_id)
        {
            IBLEmployee icEmployee = SetupBLFactory.GetEmployee();
            IEnvelope obj_Envelope = new Envelope();
            EmployeeSchema obj_EmployeeSchema = new EmployeeSchema();

            obj_Envelope.SetMaster(Emp_id);
            // This query's rows are checked for JD_TITLE before the grid gets them.
            DataSet dsMaster = (DataSet)icEmployee.GetReportingTypeU(obj_Envelope).GetMaster();      
            
            // Unlike the plain loaders, the grid's DataSource is set only when a DataSet came
            // back, so a null result leaves the grid's previous source in place.
            if (!(dsMaster == null))
            {
              if (dsMaster.Tables.Count>0)
                {
                    if (dsMaster.Tables[0].Rows.Count>0)
                    {
                        foreach (DataRow dr in dsMaster.Tables[0].Rows)
                        {
                            // Only rows whose JD_TITLE prints as non-empty text reach the inner
                            // check; DBNull prints as empty and is skipped.
                            if (!string.IsNullOrEmpty(dr["JD_TITLE"].ToString()))
                            {
                                try
                                {
                                    if (dr["JD_TITLE"].ToString() == null)
                                    {
                                        throw new Exception("it is already save previously");
                                        

                                    }
                                }
                                catch
                                {
                                    // If the catch runs, the error image replaces the success
                                    // image, lblMessage shows the message, and the method returns
                                    // before RadGridAssignJd is given the new data.
                                    imgsuccess.Visible = false;
                                    imgerror.Visible = true;

                                    Utilities.SetMessage(lblMessage, "it is already save previously", MessageType.Error);
                                    return;
                                }
                            }
                            
                        }
                    }
                }

                RadGridAssignJd.DataSource = dsMaster;             

            }
            
        }
        private void EmployeeExperience(string Emp_id)
        {
            IBLEmployee icEmployee = SetupBLFactory.GetEmployee();
            IEnvelope obj_Envelope = new Envelope();
            EmployeeSchema obj_EmployeeSchema = new EmployeeSchema();

            obj_Envelope.SetMaster(Emp_id);
            DataSet dsMaster = (DataSet)icEmployee.GetEmployeeExperience(obj_Envelope).GetMaster();
            RadGridExp.DataSource = dsMaster;


        }
        private void EmployeeContactPerson(string Emp_id)
        {
            IBLEmployee icEmployee = SetupBLFactory.GetEmployee();
            IEnvelope obj_Envelope = new Envelope();
            EmployeeSchema obj_EmployeeSchema = new EmployeeSchema();

            obj_Envelope.SetMaster(Emp_id);
            DataSet dsMaster = (DataSet)icEmployee.GetEmployeeContactPerson(obj_Envelope).GetMaster();
            RadGridCont.DataSource = dsMaster;


        }
        private void EmployeeReferences(string Emp_id)
        {
            IBLEmployee icEmployee = SetupBLFactory.GetEmployee();
            IEnvelope obj_Envelope = new Envelope();

            obj_Envelope.SetMaster(Emp_id);
            // The result is reshaped before it is assigned, so the grid can show a readable
            // Internal flag.
            DataSet dsMaster = (DataSet)icEmployee.GetEmployeeReferenceByEmpID(obj_Envelope).GetMaster();
            
            if (!(dsMaster == null))
            {
                if (dsMaster.Tables.Count>0)
                {
                    if (dsMaster.Tables[0].Rows.Count>0)
                    {
                        // The display column is added only when the first table has at least one
                        // row, so an empty table has no Internal column.
                        dsMaster.Tables[0].Columns.Add("Internal");
                        foreach (DataRow dr in dsMaster.Tables[0].Rows)
                        {
                            // A DBNull tag prints as empty text, so such rows keep Internal as
                            // null and show as blank.
                            if (dr["REF_INTERNAL_TAG"].ToString() != string.Empty && dr["REF_INTERNAL_TAG"] != null )
                            {
                                // Convert.ToDecimal takes a numeric value or numeric text, so 1 or
                                // "1.0" gives "Yes" and 0 or 2 gives "No"; non-numeric text would
                                // throw a FormatException here.
                                if (Convert.ToDecimal(dr["REF_INTERNAL_TAG"]) == 1)
                                {
                                    dr["Internal"] = "Yes";
                                }
                                else
                                {
                                    dr["Internal"] = "No";
                                }
                            }
                        }
                    }
                }
            }
            
            // This is assigned even when dsMaster is null, unlike the JD loader.
            RadGridEmpRef.DataSource = dsMaster;


        }

        private void EmployeeDrivingLicense(string Emp_id)
        {
            IBLEmployee icEmployee = SetupBLFactory.GetEmployee();
            IEnvelope obj_Envelope = new Envelope();
            EmployeeSchema obj_EmployeeSchema = new EmployeeSchema();

            obj_Envelope.SetMaster(Emp_id);
            DataSet dsMaster = (DataSet)icEmployee.GetEmployeeDrivingLicense(obj_Envelope).GetMaster();
            RadGridDriv.DataSource = dsMaster;
        }

        private void EmployeeCustomCardInfo(string Emp_id)
        {
            IBLEmployee icEmployee = SetupBLFactory.GetEmployee();
            IEnvelope obj_Envelope = new Envelope();
            EmployeeSchema obj_EmployeeSchema = new EmployeeSchema();

            obj_Envelope.SetMaster(Emp_id);
            DataSet dsMaster = (DataSet) icEmployee.GetCustomOtherCardInfoByEmpID(obj_Envelope).GetMaster();
            RadGridCardInfo.DataSource = dsMaster;
        }
        private void EmployeeHealthHistory(string Emp_id)
        {
            IBLEmployee icEmployee = SetupBLFactory.GetEmployee();
            IEnvelope obj_Envelope = new Envelope();
            EmployeeSchema obj_EmployeeSchema = new EmployeeSchema();

            obj_Envelope.SetMaster(Emp_id);
            // Health history is reshaped like references, with a derived Disability column.
            DataSet dsMaster = (DataSet)icEmployee.GetEmployeeHealthHistory(obj_Envelope).GetMaster();
            
            if (!(dsMaster == null))
            {
                if (dsMaster.Tables.Count > 0)
                {
                    if (dsMaster.Tables[0].Rows.Count > 0)
                    {
                        // As with Internal, the column exists only when rows were returned.
                        dsMaster.Tables[0].Columns.Add("Disability");
                        foreach (DataRow dr in dsMaster.Tables[0].Rows)
                        {
                            if (dr["EHH_HASDISABILITY"].ToString() != string.Empty && dr["EHH_HASDISABILITY"] != null)
                            {
                                // Example: EHH_HASDISABILITY 1 gives "Yes" and 0 gives "NO", in
                                // capitals, which differs from the "No" used for references.
                                if (Convert.ToDecimal(dr["EHH_HASDISABILITY"]) == 1)
                                {
                                    dr["Disability"] = "Yes";
                                }
                                else
                                {
                                    dr["Disability"] = "NO";
                                }
                            }
                        }
                    }
                }
            }
            
            RadGridHealth.DataSource = dsMaster;
        }
        private void EmployeeSkills(string Emp_id)
        {
            IBLEmployee icEmployee = SetupBLFactory.GetEmployee();
            IEnvelope obj_Envelope = new Envelope();
            EmployeeSchema obj_EmployeeSchema = new EmployeeSchema();


            obj_Envelope.SetMaster(Emp_id);
            DataSet dsMaster = (DataSet)icEmployee.GetEmployeeSkills(obj_Envelope).GetMaster();
            RadGridSkills.DataSource = dsMaster;
        }
        private void EmployeeFamilyInfo(string Emp_id)
        {
            // Family records come from a separate business object and are fetched by GetByID, with
            // the employee id as master.
            IBLEmpFamilyInfo icEmpFamInfo = SetupBLFactory.GetEmpFamInfo();
            IEnvelope obj_Envelope = new Envelope();
  
            EmpFamilyInfoSchema obj_EmpFamInfo = new EmpFamilyInfoSchema();

            obj_Envelope.SetMaster(Emp_id);
            DataSet dsMaster = (DataSet)icEmpFamInfo.GetByID(obj_Envelope).GetMaster();
            GridFamily.DataSource = dsMaster;
        }

        private void Employeeinsuranceplane(string Emp_id)
        {
            // Insurance plans are looked up through the insurance-plan object's GetByID, again
            // keyed by the employee id.
            IBLInsurancePlan BLInsurance = SetupBLFactory.GetInsurancePlan();
            IEnvelope obj_Envelope = new Envelope();

            InsurancePLanSchema obj_instranceplan = new InsurancePLanSchema();

            obj_Envelope.SetMaster(Emp_id);
            DataSet dsMaster = (DataSet)BLInsurance.GetByID(obj_Envelope).GetMaster();
            RadGridINSPLANE.DataSource = dsMaster;
        }
        private void EmployeePassPort(string Emp_id)
        {
            IBLEmployee icEmployee = SetupBLFactory.GetEmployee();
            IEnvelope obj_Envelope = new Envelope();
            EmployeeSchema obj_EmployeeSchema = new EmployeeSchema();

            obj_Envelope.SetMaster(Emp_id);
            DataSet dsMaster = (DataSet)icEmployee.GetEmployeePassPort(obj_Envelope).GetMaster();
            RadGridPass.DataSource = dsMaster;

        }

        /// <summary>
        /// Takes the employee id from the lblEmp_Id label rather than a parameter, so the label
        /// must already be filled before this runs.
        /// </summary>
        private void DocumentInfo()
        {

            IBLDocument icDocument = SetupBLFactory.GetEmployeeDocById();
            IEnvelope objEnvelope = new Envelope();
            DocumentSchema objDocSchema = new DocumentSchema();

            objDocSchema.Emp_ID = lblEmp_Id.Text;
            // Here the master is a DocumentSchema carrying Emp_ID, not the bare id string the
            // other loaders pass.
            objEnvelope.SetMaster(objDocSchema);

            DataSet dsMaster = (DataSet)icDocument.EmployeeDocById(objEnvelope).GetMaster();
            // The same DataSet feeds both document grids, but only GridView1 is bound immediately.
            DocumentGrid.DataSource = dsMaster;
            GridView1.DataSource = dsMaster;
            GridView1.DataBind();

        }



        private void DocumentWorkflow()
        {
            // The setting is compared as text, so only exactly "1" turns the workflow picker on; a
            // missing key gives null and hides the label, list and Label59.
            if (System.Configuration.ConfigurationManager.AppSettings["Documentation_Workflow"] != "1")
            {
                lbl_Document.Visible = false;
                TMP_WF_ID.Visible = false;
                Label59.Visible = false;
            }
            else
            {
                TMP_WF_ID.Items.Clear();
                IBLWF objblHead = WFBLFactory.GetWF();
                IEnvelope objEnvelope = new Envelope();
                // Workflows are fetched by the fixed entity id "8", and ds.Tables[0] is used
                // directly as the list source.
                DataSet ds = (DataSet)objblHead.GetWFByEntityID("8").GetMaster();
                TMP_WF_ID.DataSource = ds.Tables[0];
                TMP_WF_ID.DataTextField = "WF_TITLE";
                TMP_WF_ID.DataValueField = "WF_ID";
                TMP_WF_ID.DataBind();
                // The placeholder is added after DataBind, because binding would otherwise replace
                // it, and it sits at index 0 with value "0" so an unchosen workflow reads as "0".
                TMP_WF_ID.Items.Insert(0, new ListItem("Please Select", "0"));
            }
        }
        /// <summary>
        /// Sends both the entered UserID and the current employee's ID from lblEmp_Id, so the
        /// lookup can tell which employee is asking; the int from Is_UserID_Exist is returned
        /// unchanged.
        /// </summary>
        public int ValidateID(string UserID)
        {
            IBLEmployee employeeIA = SetupBLFactory.GetEmployee();
            EmployeeSchema employeeS = new EmployeeSchema();
            IEnvelope objEnvelope = new Envelope();
            employeeS.User_ID = UserID;
            employeeS.ID = lblEmp_Id.Text;
            objEnvelope.SetMaster(employeeS);

            return employeeIA.Is_UserID_Exist(objEnvelope);
        }
    }
}
