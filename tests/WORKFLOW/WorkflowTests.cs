/*
 * Exercises the workflow business layer through WFBLFactory, wrapping each schema in an Envelope
 * whose master is the record and whose detail is an optional list of child records. Results come
 * back as envelopes holding a DataSet, and only its first table is read. Child rows are also
 * counted directly through the shared Db, so the tests catch rows the business layer would not
 * report. Each test builds its own records under a fresh GUID and removes them in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using Xunit;

// One DbProviderFactories load at a time (Mono's is not thread-safe), one test on the database at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class WorkflowTests
{
    /// <summary>
    /// Built once from the configuration's default database and used for every direct SQL check,
    /// apart from the business layer's own connections.
    /// </summary>
    static readonly Database Db = DatabaseFactory.CreateDatabase();

    /// <summary>
    /// Detail stays null unless a stage call passes its child list, so every business-layer call
    /// receives the same envelope shape.
    /// </summary>
    static IEnvelope Env(object master, object detail = null)
    {
        IEnvelope e = new Envelope();
        e.SetMaster(master);
        e.SetDetail(detail);
        return e;
    }

    /// <summary>
    /// Assumes the returned master is a DataSet with at least one table.
    /// </summary>
    static DataTable Table(IEnvelope e) { return ((DataSet)e.GetMaster()).Tables[0]; }

    /// <summary>
    /// For the summed subqueries below, the result is the total of child rows across all the tables
    /// named.
    /// </summary>
    static int Count(string sql) { return Convert.ToInt32(Db.ExecuteScalar(CommandType.Text, sql)); }

    static WFSchema NewWF(string title)
    {
        // These values pass every validation check; each WorkFlowValidationRejects case changes
        // exactly one of them to an empty or zero value.
        return new WFSchema { Title = title, Description = "d", NoOfStages = 1, Status = "A", AdminEmail = "a@b.c", WorkFLowEntityID = 4 };
    }

    [Fact]
    public void WorkFlowInsertEditGetRemove()
    {
        IBLWF bl = WFBLFactory.GetWF();
        // The apostrophe means the title has to survive insert, edit and lookup with a quote in
        // it.
        string title = "WF O'" + Guid.NewGuid().ToString("N");
        WFSchema wf = NewWF(title);
        Assert.Equal(1, bl.Insert(Env(wf)));
        try
        {
            Assert.Equal(title, Table(bl.GetByID(Env(wf))).Rows[0]["WF_TITLE"]);
            wf.NoOfStages = 3;
            Assert.Equal(1, bl.Edit(Env(wf)));
            // The lookup gets "O'" plus the GUID in upper case, without the leading "WF ", and
            // must still find the row, so GetByTitle is expected to match part of a title
            // regardless of case.
            Assert.Equal(3, Convert.ToInt32(Table(bl.GetByTitle(title.Substring(3).ToUpper())).Rows[0]["WF_NOOFSTAGES"]));
        }
        finally { Assert.Equal(1, bl.Remove(Env(wf))); }
        // After Remove, GetByID returns an empty table rather than throwing.
        Assert.Equal(0, Table(bl.GetByID(Env(wf))).Rows.Count);
    }

    [Theory]
    [InlineData("", "d", 1, "a@b.c", 4, "Please enter Work Flow Title")]
    [InlineData("t", null, 1, "a@b.c", 4, "Please enter Work Flow description")]
    [InlineData("t", "d", 0, "a@b.c", 4, "Please select no of stages")]
    [InlineData("t", "d", 1, "", 4, "Please enter admin email address")]
    [InlineData("t", "d", 1, "a@b.c", 0, "Please select work flow entites")]
    public void WorkFlowValidationRejects(string title, string desc, int stages, string email, int entity, string message)
    {
        WFSchema wf = new WFSchema { Title = title, Description = desc, NoOfStages = stages, Status = "A", AdminEmail = email, WorkFLowEntityID = entity };
        // Assert.Throws<Exception> passes only for exactly System.Exception, not for a subclass,
        // and the message must match word for word.
        Assert.Equal(message, Assert.Throws<Exception>(() => WFBLFactory.GetWF().Insert(Env(wf))).Message);
    }

    [Fact]
    public void StageWithChildrenIsFullyDefinedAndRemovedTogether()
    {
        IBLWF blWF = WFBLFactory.GetWF();
        WFSchema wf = NewWF("Stage test " + Guid.NewGuid().ToString("N"));
        blWF.Insert(Env(wf));
        IBLWFStages bl = (IBLWFStages)WFBLFactory.GetWFStages();
        // WorkFlowID is read back from wf, so Insert must have filled it in on the schema.
        WFStagesSchema stage = new WFStagesSchema { WorkFlowID = wf.WorkFlowID, SequenceNo = 1, Title = "s1", Description = "first", Actors = 1 };
        // One child goes into each of the four child tables, so the stage should own exactly four
        // rows.
        var detail = new List<object>
        {
            new WFStageActionSchema { WorkFlowActionID = "A1" },
            new WFStageActionEmpSchema { EmployeeID = "E1" },
            new WFStageActionRolesSchema { DesignationID = "D1" },
            new WFStageActionRolesDetailSchema { SeqNo = 1, DependentField = "Location", DependentFieldValue = "L1" },
        };
        try
        {
            Assert.Equal(1, bl.Insert(Env(stage, detail)));
            // WFStageID is likewise filled in on the schema by the stage Insert.
            string key = "WSG_ID = '" + stage.WFStageID + "'";
            Assert.Equal(4, Count("SELECT (SELECT COUNT(*) FROM SETUP_WF_STAGEACTIONS WHERE " + key + ") + (SELECT COUNT(*) FROM SETUP_WF_STAGEACTIONSEMP WHERE " + key +
                ") + (SELECT COUNT(*) FROM SETUP_WF_STAGEACTIONSROLES WHERE " + key + ") + (SELECT COUNT(*) FROM SETUP_WF_STAGEACTIONROLEDETAIL WHERE " + key + ")"));
            // A workflow only counts as fully defined once it has a saved stage.
            Assert.Contains(wf.WorkFlowID, RowsOf(blWF.GetFullyDefinedWorkFlows(), "WF_ID"));
            Assert.Equal(1, Table(bl.GetByWFID(Env(stage))).Rows.Count);

            // Edit replaces the children with the list given: only the action is left.
            Assert.Equal(1, bl.Edit(Env(stage, new List<object> { new WFStageActionSchema { WorkFlowActionID = "A2" } })));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM SETUP_WF_STAGEACTIONS WHERE WAC_ID = 'A2' AND " + key));
            // Actions plus employees total 1, so the edit dropped the employee row.
            Assert.Equal(1, Count("SELECT (SELECT COUNT(*) FROM SETUP_WF_STAGEACTIONS WHERE " + key + ") + (SELECT COUNT(*) FROM SETUP_WF_STAGEACTIONSEMP WHERE " + key + ")"));

            Assert.Equal(1, bl.Remove(Env(stage)));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM SETUP_WF_STAGEACTIONSEMP WHERE " + key));
            // Removing the only stage takes the workflow off the fully defined list again.
            Assert.DoesNotContain(wf.WorkFlowID, RowsOf(blWF.GetFullyDefinedWorkFlows(), "WF_ID"));
        }
        finally { blWF.Remove(Env(wf)); }
    }

    // Editing one employee, action or designation of a stage leaves the stage's others as they were
    // (each update matched the stage alone and wrote its value over every row of the stage).
    [Fact]
    public void EditingOneChildOfAStageKeepsItsOthers()
    {
        // No stage row with this id is ever made; the child rows only refer to it, and key is
        // reused as a WHERE suffix.
        string s = "S" + Guid.NewGuid().ToString("N"), key = " WHERE WSG_ID = '" + s + "'";
        var emps = WFBLFactory.GetWFStageActionsEmp();
        var acts = WFBLFactory.GetWFStageActions();
        var roles = WFBLFactory.GetWFStageActionsRoles();
        try
        {
            // Two rows per child table give E1 and E2, A1 and A2, D1 and D2.
            foreach (string n in new[] { "1", "2" })
            {
                emps.Insert(Env(new WFStageActionEmpSchema { WFStageID = s, EmployeeID = "E" + n }));
                acts.Insert(Env(new WFStageActionSchema { WFStageID = s, WorkFlowActionID = "A" + n }));
                roles.Insert(Env(new WFStageActionRolesSchema { WFStageID = s, DesignationID = "D" + n }));
            }
            // Each edit must touch exactly one row; if it overwrote every row of the stage, the
            // check below would read "E2,E2".
            Assert.Equal(1, emps.Edit(Env(new WFStageActionEmpSchema { WFStageID = s, EmployeeID = "E2" })));
            Assert.Equal(1, acts.Edit(Env(new WFStageActionSchema { WFStageID = s, WorkFlowActionID = "A2" })));
            Assert.Equal(1, roles.Edit(Env(new WFStageActionRolesSchema { WFStageID = s, DesignationID = "D2" })));
            // GROUP_CONCAT with ORDER BY keeps each list in a fixed order, so the whole string can
            // be compared.
            Assert.Equal("E1,E2 A1,A2 D1,D2", Db.ExecuteScalar(CommandType.Text, "SELECT CONCAT((SELECT GROUP_CONCAT(EMP_ID ORDER BY EMP_ID) FROM SETUP_WF_STAGEACTIONSEMP" + key +
                "), ' ', (SELECT GROUP_CONCAT(WAC_ID ORDER BY WAC_ID) FROM SETUP_WF_STAGEACTIONS" + key + "), ' ', (SELECT GROUP_CONCAT(DSG_ID ORDER BY DSG_ID) FROM SETUP_WF_STAGEACTIONSROLES" + key + "))"));
        }
        finally
        {
            emps.Remove(Env(new WFStageActionEmpSchema { WFStageID = s }));
            acts.Remove(Env(new WFStageActionSchema { WFStageID = s }));
            roles.Remove(Env(new WFStageActionRolesSchema { WFStageID = s }));
        }
    }

    static List<string> RowsOf(IEnvelope e, string column)
    {
        var list = new List<string>();
        // Values are turned into strings so that WF_ID can be compared with WorkFlowID by
        // Contains.
        foreach (DataRow r in Table(e).Rows) list.Add(r[column].ToString());
        return list;
    }
}
