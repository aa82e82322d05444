/*
 * Integration tests that drive the workflow business-logic objects from WFBLFactory against a live
 * database: actions, entities, templates with fields and values, template request tables,
 * evidence, modify-actors and template groups. Every call takes an envelope whose master holds the
 * record or key and whose detail holds child rows. Reads come back as an envelope holding a
 * DataSet, and only its first table is inspected. Names are made unique per run, inserted rows are
 * removed in finally blocks, and a few checks and cleanups go straight to the tables with SQL
 * through the shared Database. Validation cases expect a plain Exception carrying the exact
 * message shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using Xunit;

public class TemplateTests
{
    /// <summary>
    /// Built once from the default configuration. It serves only the direct SQL counts and deletes,
    /// not the business-logic objects.
    /// </summary>
    static readonly Database Db = DatabaseFactory.CreateDatabase();

    /// <summary>
    /// The detail stays null unless child rows are given, as for template fields with values or
    /// group details.
    /// </summary>
    static IEnvelope Env(object master, object detail = null)
    {
        IEnvelope e = new Envelope();
        e.SetMaster(master);
        e.SetDetail(detail);
        return e;
    }

    /// <summary>
    /// Casts the master to DataSet and returns its first table, so it throws if a read returns
    /// anything else in the master.
    /// </summary>
    static DataTable Table(IEnvelope e) { return ((DataSet)e.GetMaster()).Tables[0]; }

    /// <summary>
    /// Runs scalar SQL and converts the result to int. It is used for row counts that no
    /// business-logic read exposes.
    /// </summary>
    static int Count(string sql) { return Convert.ToInt32(Db.ExecuteScalar(CommandType.Text, sql)); }

    /// <summary>
    /// The "N" format gives 32 hex digits without hyphens. The first 12, upper-cased, keep titles
    /// and keys from clashing with earlier runs.
    /// </summary>
    static string Unique() { return Guid.NewGuid().ToString("N").Substring(0, 12).ToUpper(); }

    /// <summary>
    /// WFTemplateID is left unset; the tests read it only after Insert has filled it in.
    /// </summary>
    static WFTemplateSchema NewTemplate(string name)
    {
        return new WFTemplateSchema { WFTemplateName = name, WFTemplateActive = "Y", WFID = "WF1", WFTemplateVersion = "1", WFTemplateAttachevidence = "0", WFTemplatePrint = "0" };
    }

    /// <summary>
    /// Element "1" needs none of the extra settings that elements 2, 6, 7 and 8 demand in the
    /// validation theory.
    /// </summary>
    static WFTemplateFieldSchema NewField(string tmpId, string caption, int order)
    {
        return new WFTemplateFieldSchema { TemplateID = tmpId, FieldCaption = caption, FieldSortOrder = order, FieldElementID = "1", FieldTypeID = "1", FieldSelectSize = 30 };
    }

    [Fact]
    public void ActionsInsertEditRemoveAndTheScreensFilters()
    {
        IBLWFActions bl = (IBLWFActions)WFBLFactory.GetWFActions();
        // Only this title is unique. The other is the fixed text "Post", and the screen filters
        // below tell the two apart.
        var kept = new WFActionsSchema { WorkFlowActionID = Guid.NewGuid().ToString(), Title = "Approve " + Unique() };
        var post = new WFActionsSchema { WorkFlowActionID = Guid.NewGuid().ToString(), Title = "Post" };
        bl.Insert(Env(kept));
        bl.Insert(Env(post));
        try
        {
            // Editing the title must affect exactly one row, and GetByID must then return the new
            // text.
            kept.Title += " x";
            Assert.Equal(1, bl.Edit(Env(kept)));
            Assert.Equal(kept.Title, Table(bl.GetByID(Env(kept))).Rows[0]["WAC_TITLE"]);
            // The ESS list includes the uniquely titled action but not the one titled "Post",
            // while the attendance list does include "Post".
            Assert.Contains(kept.WorkFlowActionID, Ids(bl.GetActionsForESS(), "WAC_ID"));
            Assert.DoesNotContain(post.WorkFlowActionID, Ids(bl.GetActionsForESS(), "WAC_ID"));
            Assert.Contains(post.WorkFlowActionID, Ids(bl.GetActionsForAttendance(), "WAC_ID"));
        }
        finally { bl.Remove(Env(kept)); bl.Remove(Env(post)); }
        // Runs after cleanup. An empty title is rejected with exactly this message.
        Assert.Equal("Please enter Title", Assert.Throws<Exception>(() => bl.Insert(Env(new WFActionsSchema { Title = "" }))).Message);
    }

    [Fact]
    public void EntityInsertGetsAGuidAndIsFoundByTitle()
    {
        IBLWFEntites bl = WFBLFactory.GetWFEntites();
        var entity = new WFEntitesSchema { Title = "Entity " + Unique(), WorkFlowID = "WF-" + Unique(), LastUpdate = new DateTime(2024, 3, 5) };
        Assert.Equal(1, bl.Insert(Env(entity)));
        try
        {
            // Insert assigns the ID itself; 36 characters is a GUID string in its hyphenated form.
            Assert.Equal(36, entity.WorkFlowEntityID.Length);
            // GetByEntityTitle returns the entity's WorkFlowID, and null once the entity is
            // removed.
            Assert.Equal(entity.WorkFlowID, bl.GetByEntityTitle(entity.Title));
            Assert.Equal(new DateTime(2024, 3, 5), Convert.ToDateTime(Table(bl.GetByID(Env(entity))).Rows[0]["WFE_LASTUPDATE"]));
            entity.LastUpdate = new DateTime(2024, 4, 6);
            Assert.Equal(1, bl.Edit(Env(entity)));
            Assert.Equal(new DateTime(2024, 4, 6), Convert.ToDateTime(Table(bl.GetByID(Env(entity))).Rows[0]["WFE_LASTUPDATE"]));
        }
        finally { bl.Remove(Env(entity)); }
        Assert.Null(bl.GetByEntityTitle(entity.Title));
        // A title without a WorkFlowID is rejected.
        Assert.Equal("Please select Work Flow", Assert.Throws<Exception>(() => bl.Insert(Env(new WFEntitesSchema { Title = "t" }))).Message);
    }

    [Fact]
    public void TemplateWithFieldsAndValuesIsReadAndRemovedTogether()
    {
        IBLWFTemplate bl = WFBLFactory.GetWFTemplate();
        IBLWFTemplateField fields = WFBLFactory.GetWFTemplateField();
        WFTemplateSchema tmp = NewTemplate("Tmp " + Unique());
        Assert.Equal(1, bl.Insert(Env(tmp)));
        // Each value carries the template ID and is passed as the detail of the field insert, so
        // one call writes the field and its values.
        var values = new List<object> { new WFTemplateFieldValueSchema { TemplateID = tmp.WFTemplateID, FieldValue = "a", FieldValueCaption = "A" },
                                        new WFTemplateFieldValueSchema { TemplateID = tmp.WFTemplateID, FieldValue = "b", FieldValueCaption = "B" } };
        WFTemplateFieldSchema field = NewField(tmp.WFTemplateID, "Reason", 1);
        Assert.Equal(1, fields.Insert(Env(field, values)));
        // Value IDs are numbered from 1 in list order within the field, so the two values read
        // back as 1 and 2.
        Assert.Equal("1,2", string.Join(",", Ids(bl.GetFieldValuesByTmpIDAndFldID(tmp.WFTemplateID, field.FieldID), "FLDVAL_ID")));
        Assert.Equal("Reason", Table(bl.GetFieldsByTmpID(Env(tmp.WFTemplateID))).Rows[0]["FLD_CAPTION"]);
        // A second field on the same template with the same caption is refused even though its
        // sort order differs.
        Assert.Equal("Duplicate field caption is not allowed",
            Assert.Throws<Exception>(() => fields.Insert(Env(NewField(tmp.WFTemplateID, "Reason", 2)))).Message);

        // Takes only the template ID. The direct counts then prove that both child tables were
        // cleared along with the template.
        Assert.Equal(1, bl.RemoveTemplateAndAllDetail(Env(tmp.WFTemplateID)));
        Assert.Equal(0, Count("SELECT COUNT(*) FROM WF_FIELD_VALUES WHERE TMP_ID = '" + tmp.WFTemplateID + "'")
            + Count("SELECT COUNT(*) FROM WF_TEMPLATE_FIELDS WHERE TMP_ID = '" + tmp.WFTemplateID + "'"));
        // GettTmpByID must find no row after removal.
        Assert.Equal(0, Table(bl.GettTmpByID(tmp.WFTemplateID)).Rows.Count);
    }

    /// <summary>
    /// Each row breaks one rule while the others hold. A blank-space caption counts as empty, order
    /// 0 counts as unselected, and element codes 2, 6, 7 and 8 each need a setting that this bare
    /// field lacks.
    /// </summary>
    [Theory]
    [InlineData("", "c", 1, "1", "Template ID cannot be empty")]
    [InlineData("T", " ", 1, "1", "Caption cannot be empty")]
    [InlineData("T", "c", 0, "1", "Please Select Placement Order")]
    [InlineData("T", "c", 1, null, "Please Select Field Element")]
    [InlineData("T", "c", 1, "2", "Please Enter Column Count")]
    [InlineData("T", "c", 1, "6", "Please Enter Fixed Value")]
    [InlineData("T", "c", 1, "7", "Please Select Entity")]
    [InlineData("T", "c", 1, "8", "Please Select Grid")]
    public void TemplateFieldValidationRejects(string tmpId, string caption, int order, string element, string message)
    {
        var field = new WFTemplateFieldSchema { TemplateID = tmpId, FieldCaption = caption, FieldSortOrder = order, FieldElementID = element, FieldTypeID = "1" };
        Assert.Equal(message, Assert.Throws<Exception>(() => WFBLFactory.GetWFTemplateField().Insert(Env(field))).Message);
    }

    [Fact]
    public void TemplateRequestTablesAreMadeFilledAndDropped()
    {
        IBLWFTemplate bl = WFBLFactory.GetWFTemplate();
        IBLCreateTemplateRequest req = WFBLFactory.GetCreateTemplateRequest();
        WFTemplateSchema tmp = NewTemplate("Req " + Unique());
        bl.Insert(Env(tmp));
        // Example: a template named "Req ABC" gets data table T_REQ_ABC and history table
        // H_REQ_ABC, because history reuses the suffix after "T_".
        string table = "T_" + tmp.WFTemplateName.Replace(" ", "_").ToUpper(), history = "H_" + table.Substring(2);
        tmp.WFTemplateTableName = table;
        // The table name must be stored on the template before the request object can build tables
        // from it.
        Assert.Equal(1, bl.EditTemplateWithTableName(Env(tmp)));
        // The field caption "Purpose" is expected to become the FLD_PURPOSE column that the insert
        // below writes.
        WFBLFactory.GetWFTemplateField().Insert(Env(NewField(tmp.WFTemplateID, "Purpose", 1)));
        try
        {
            // Hard-codes sequence 1 and stage 1, which match the sequence the empty table yields
            // below.
            string insert = "INSERT INTO " + table + " (WF_ID,TMP_ID,FLD_SEQUENCENO,FLD_REQ_CANCEL,FLD_CURRENT_STAGE,FLD_COMPLETED,FLD_PURPOSE,CREATOR_EMP_ID) VALUES('WF1','"
                + tmp.WFTemplateID + "',1,0,1,0,'travel','E1')";
            // The request screen makes the tables when its first insert fails for want of them.
            Assert.Equal(0, Utilities.GetExceptionMessageFoExitsTable(Assert.ThrowsAny<Exception>(() => req.InsertTemplateData(insert)).Message));
            // Re-wraps the master of the table description in a fresh envelope, and both create
            // calls use it.
            IEnvelope ds = Env(req.GetTableByTmpName(Env(tmp.WFTemplateID)).GetMaster());
            req.CreateTable(ds);
            req.CreateHistoryTable(ds);
            // An empty table gives 1; after the insert the same call gives 2.
            int seq = req.GetNextMaxFieldSeqId(tmp.WFTemplateID, table);
            Assert.Equal(1, seq);
            Assert.Equal(1, req.InsertTemplateData(insert));
            // The history table is still empty, so the first serial number for sequence 1 is 1.
            Assert.Equal(1, req.GetNexMaxSerialNumber(history, tmp.WFTemplateID, seq));
            // Moves request 1 to stage 2; the row read below confirms the change.
            Assert.Equal(1, req.EditTemplateCurrentStage(table, tmp.WFTemplateID, seq, 2));
            tmp.TableCreated = 1;
            Assert.Equal(1, req.EditTemplateTableCreatedTag(Env(tmp)));
            Assert.Equal(1, req.CheckTableCreated(tmp.WFTemplateID));
            DataRow row = Table(req.GetRequestDataByTmpIdAndSeqNo(table, tmp.WFTemplateID, seq)).Rows[0];
            Assert.Equal("travel", row["FLD_PURPOSE"]);
            Assert.Equal(2, Convert.ToInt32(row["FLD_CURRENT_STAGE"]));
            Assert.Equal(2, req.GetNextMaxFieldSeqId(tmp.WFTemplateID, table));
        }
        finally
        {
            // Drop failures are swallowed so that the template and its fields are still removed.
            try { req.DropTable(table); req.DropTable(history); } catch (Exception) { }
            bl.RemoveTemplateAndAllDetail(Env(tmp.WFTemplateID));
        }
    }

    [Fact]
    public void EvidenceAttachListRemove()
    {
        IBLTemplateEvidence bl = WFBLFactory.GetTemplateEvidence();
        // Employee and template IDs are made up; no template record is created for the evidence.
        string emp = "E" + Unique(), tmpId = "T" + Unique();
        Func<string, TemplateEvidencecsSchema> evidence = name => new TemplateEvidencecsSchema { WorkFlowId = "WF1", TemplateId = tmpId, SequenceNo = 3, EmployeeID = emp,
            EvidenceID = Guid.NewGuid().ToString(), EvidenceName = name, EvidenceType = "text/plain", EvidenceExt = ".txt", EvidenceDescription = "d" };
        var first = evidence("a.txt");
        Assert.Equal(1, bl.Insert(Env(first)));
        Assert.Equal(1, bl.Insert(Env(evidence("b.txt"))));
        // Both attachments share employee, template and sequence 3, so this lookup lists both.
        Assert.Equal(2, Table(bl.GetEvidenceById(emp, tmpId, 3)).Rows.Count);
        first.EvidenceDescription = "changed";
        Assert.Equal(1, bl.Edit(Env(first)));
        Assert.Equal("changed", Table(bl.GetByID(Env(first))).Rows[0]["TEVD_DESC"]);
        Assert.Equal(1, bl.Remove(Env(first)));
        // After the first attachment is removed, only the second matches, so exactly one row is
        // deleted.
        Assert.Equal(1, bl.RemoveByEmpIdAndRefId(Env(new TemplateEvidencecsSchema { EmployeeID = emp, TemplateId = tmpId, SequenceNo = 3 })));
        Assert.Equal(0, Table(bl.GetEvidenceById(emp, tmpId, 3)).Rows.Count);
    }

    [Fact]
    public void EvidenceWithoutDescriptionIsRejected()
    {
        // A blank-space description is treated as empty.
        var e = new TemplateEvidencecsSchema { EvidenceName = "a", EvidenceType = "t", EvidenceExt = ".txt", EvidenceDescription = " " };
        Assert.Equal("Description cannot be empty", Assert.Throws<Exception>(() => WFBLFactory.GetTemplateEvidence().Insert(Env(e))).Message);
    }

    [Fact]
    public void ModifyActorInsertReplacesTheStageActor()
    {
        IBLWFModifyActor bl = (IBLWFModifyActor)WFBLFactory.GetWFModifyActor();
        string wf = "WF" + Unique();
        // Every call builds one actor for the same workflow, stage, template and sequences; only
        // the employee differs.
        Func<string, List<object>> actors = emp => new List<object> { new WFModifyActorSchema { WorkFlowID = wf, StageID = "S1", TemplateID = "T1", TemplateSequenceNo = 1, StageSeqNo = 2, EmployeeID = emp } };
        var first = actors("E1");
        Assert.Equal(1, bl.Insert(Env(first)));
        var second = actors("E2");
        // The second insert still reports 1. The count below stays at 1, so the earlier actor for
        // that stage was replaced rather than joined.
        Assert.Equal(1, bl.Insert(Env(second)));
        try
        {
            Assert.Equal(1, Count("SELECT COUNT(*) FROM SETUP_WF_MODIFY_ACTOR WHERE WF_ID = '" + wf + "'"));
            Assert.Equal("E2", Table(bl.GetByID(Env(second[0]))).Rows[0]["EMP_ID"]);
        }
        finally { Db.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_WF_MODIFY_ACTOR WHERE WF_ID = '" + wf + "'"); }
    }

    [Fact]
    public void TemplateGroupGetsTemplatesInSequence()
    {
        var bl = (IBLTemplateGroupDetail)WFBLFactory.GetTemplateGroup();
        string group = "G" + Unique();
        // The group ID rides on the master, and the templates go in the detail list.
        var detail = new List<object> { new TemplateGroupDetailSchema { TemplateID = "T1" }, new TemplateGroupDetailSchema { TemplateID = "T2" } };
        Assert.Equal(1, bl.Insert(Env(new TemplateGroupSchema { EmpGroupID = group }, detail)));
        try
        {
            // A raw DataSet is wrapped in an envelope so Ids can read it. Sequence numbers are
            // given from 1 in list order.
            Assert.Equal("1,2", string.Join(",", Ids(Env(Db.ExecuteDataSet(CommandType.Text, "SELECT TEMPGRP_SEQ_NO FROM SETUP_TEMP_GROUP_DETAIL WHERE EMPGRP_ID = '" + group + "' ORDER BY 1")), "TEMPGRP_SEQ_NO")));
        }
        finally { Db.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_TEMP_GROUP_DETAIL WHERE EMPGRP_ID = '" + group + "'"); }
    }

    /// <summary>
    /// Returns one column's values as strings, in row order, from the envelope's first table.
    /// </summary>
    static List<string> Ids(IEnvelope e, string column)
    {
        var list = new List<string>();
        foreach (DataRow r in Table(e).Rows) list.Add(r[column].ToString());
        return list;
    }
}
