/*
 * Holds the business rules for report templates, sitting between callers and the correspondence
 * and setup data layers. Most methods get a new data-access object from a factory and pass the
 * envelope or arguments straight through. Insert and Edit first check that the master schema has a
 * non-zero ID. Two methods do their own text work: one finds bookmark placeholders in template
 * text and one puts values back into them. GetEntityId reads the DataSet that GetByID returns. The
 * class keeps no fields, so its calls can come in any order.
 */
using System;
using System.Collections.Generic;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.DATA;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC
{
    class ReportTemplate : IBLReportTemplate, IBLOperations
    {
        #region IBLOperations Members

        /// <summary>
        /// The envelope's master must be a ReportTemplateSchema, or the cast throws. An ID of 0
        /// raises an Exception before Create is reached, so the caller must set the ID before
        /// inserting.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            IDBReportTemplate odata = CorespondenceDataFactory.GetReportTemplate() as IDBReportTemplate;
            ReportTemplateSchema olstSchema = (ReportTemplateSchema)_envelope.GetMaster();
            if (olstSchema.ID == 0)
            {
                throw (new Exception("ID Could not be null or zerio"));
            }
            return odata.Create(_envelope);
        }

        /// <summary>
        /// Edit checks the ID the same way Insert does, so an update with ID 0 never reaches the
        /// data layer.
        /// </summary>
        public int Edit(IEnvelope _envelope)
        {
            IDBReportTemplate odata = CorespondenceDataFactory.GetReportTemplate() as IDBReportTemplate;
            ReportTemplateSchema olstSchema = (ReportTemplateSchema)_envelope.GetMaster();
            if (olstSchema.ID == 0)
            {
                throw (new Exception("ID Could not be null or zerio"));
            }
            return odata.Update(_envelope);
        }

        /// <summary>
        /// Unlike Insert and Edit, Remove does not check the ID; the envelope is passed through as
        /// it is.
        /// </summary>
        public int Remove(IEnvelope _envelope)
        {
            IDBReportTemplate odata = CorespondenceDataFactory.GetReportTemplate() as IDBReportTemplate;
            return odata.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            IDBReportTemplate odata = CorespondenceDataFactory.GetReportTemplate() as IDBReportTemplate;
            return odata.SelectByID(_envelope);
        }

        /// <summary>
        /// The _status argument is not passed on. SelectAll is always called with RecordStatus.All.
        /// </summary>
        public IEnvelope GetAll(HRIS.CORE.RecordStatus _status)
        {
            IDBReportTemplate odata = CorespondenceDataFactory.GetReportTemplate() as IDBReportTemplate;
            return odata.SelectAll(HRIS.CORE.RecordStatus.All);
        }

        #endregion

        #region IBLReportTemplate Members

        public int GetMaxID()
        {
            IDBReportTemplate odata = CorespondenceDataFactory.GetReportTemplate() as IDBReportTemplate;
            return odata.GetMaxID();
        }

        public IEnvelope GetTemplateByGroupID(int _reportGroupID)
        {
            IDBReportTemplate odata = CorespondenceDataFactory.GetReportTemplate() as IDBReportTemplate;
            return odata.GetTemplateByGroupID(_reportGroupID);
        }

        /// <summary>
        /// Modules come from the setup data factory, not the correspondence one, and every record
        /// status is returned.
        /// </summary>
        public IEnvelope GetModule()
        {
            IDBModule odata = SetupDataFactory.GetModule() as IDBModule;
            return odata.SelectAll(RecordStatus.All);
        }

        public IEnvelope GetModuleComponentByModuleID(IEnvelope _envelope)
        {
            IDBModuleComponent odata = CorespondenceDataFactory.GetModuleComponent() as IDBModuleComponent;
            return odata.SelectByModuleID(_envelope);
        }

        public IEnvelope GetAllEntities()
        {
            IDBEntities odata = CorespondenceDataFactory.GetEntities() as IDBEntities;
            return odata.SelectAll(RecordStatus.All);
        }

        public IEnvelope GetAttributesByEntityID(IEnvelope _envelope)
        {
            IDBDefaultAttributes odata = CorespondenceDataFactory.GetDefaultAttributes() as IDBDefaultAttributes;
            return odata.GetAttributesByEntityID(_envelope);
        }

        public IEnvelope GetCompleteInfoByID(IEnvelope _envelope)
        {
            IDBReportTemplate odata = CorespondenceDataFactory.GetReportTemplate() as IDBReportTemplate;
            return odata.GetCompleteInfoByID(_envelope);
        }

        public int EditDocument(IEnvelope _envelope)
        {
            IDBReportTemplate odata = CorespondenceDataFactory.GetReportTemplate() as IDBReportTemplate;
            return odata.EditDocument(_envelope);
        }

        public IEnvelope GetExternalRefrences()
        {
            IDBEntities odata = CorespondenceDataFactory.GetEntities() as IDBEntities;
            return odata.GetExternalRefrences();
        }

        public IEnvelope GetCustomDetails(IEnvelope _envelope)
        {
            IDBReportTemplate odata = CorespondenceDataFactory.GetReportTemplate() as IDBReportTemplate;
            return odata.GetCustomDetails(_envelope);
        }

        public IEnvelope CreateQuery(string TableList, string ColumnList, string Joins, string Args)
        {
            IDBReportTemplate odata = CorespondenceDataFactory.GetReportTemplate() as IDBReportTemplate;
            return odata.CreateQuery(TableList, ColumnList, Joins, Args);
        }

        /// <summary>
        /// HTML tags are stripped first, so every StartPos and EndPos refers to the cleaned text,
        /// not the caller's original.
        /// </summary>
        public IEnvelope FindAllBookMarks(string Text)
        {
            IEnvelope oEnvelope = new Envelope();
            IBLBookMarkCollection oBookcol = new BookMarkCollection();
            BookMark oBookMark = new BookMark();
            IBLFileBase iFileBase = CorespondenceBLFactory.GetFileBase();
            Text = iFileBase.ClearHTMLTags(Text, 0);
            // The BookMark made above is used only to read StartSymbol for this first search; each
            // match inside the loop gets a new instance.
            int pos = Text.IndexOf(oBookMark.StartSymbol);
            while (pos >= 0)
            {
                oBookMark = new BookMark();
                oBookMark.StartPos = pos;
                // The end symbol is searched from just after the start. If no end symbol follows,
                // the loop stops and the open placeholder is dropped.
                pos = Text.IndexOf(oBookMark.EndSymbol, pos + 1);
                if (pos < 0) break;
                oBookMark.EndPos = pos;
                // The name is the text strictly between the two symbols: with the start at 4 and
                // the end at 10, Substring(5, 5) takes the five characters in between.
                oBookMark.Name = Text.Substring(oBookMark.StartPos + 1, (oBookMark.EndPos - oBookMark.StartPos - 1));
                string s1 = oBookMark.GetEnity(oBookMark.Name);
                // A bookmark whose entity part is null or blank is not added to the collection,
                // but scanning goes on past it.
                if (s1 != null && s1.Trim().Length > 0)
                {
                    // The match ignores case, so "External" or "EXTERNAL" also marks the bookmark
                    // as external. An external bookmark keeps its whole name as Entity and gets no
                    // Attribute.
                    if (s1.ToLower() == "external")
                    {
                        oBookMark.Entity = oBookMark.Name;
                        oBookMark.IsExternal = true;
                    }
                    else
                    {
                        oBookMark.Entity = s1;
                        oBookMark.Attribute = oBookMark.GetAttrib(oBookMark.Name);
                        oBookMark.IsExternal = false;
                    }
                    oBookcol.Add(oBookMark);
                }
                // The next start symbol is searched from just after the end symbol, so
                // placeholders are read one after another and never overlap.
                pos = Text.IndexOf(oBookMark.StartSymbol, pos + 1);
            }
            oEnvelope.SetMaster(oBookcol);
            return oEnvelope;
        }

        /// <summary>
        /// Bookmarks are replaced in collection order, and each one works on the text left by those
        /// before it. Every occurrence of a placeholder is replaced, not just the first one.
        /// </summary>
        public string ReplaceAllBookMarks(string Text, IBLBookMarkCollection oBookMarkCollection)
        {
            string sBookMark;
            foreach (IBLBookMark oBookMark in oBookMarkCollection.Items)
            {
                // The symbols are trimmed, so the text searched for is the exact placeholder with
                // no padding.
                sBookMark = oBookMark.StartSymbol.Trim() + oBookMark.Name + oBookMark.EndSymbol.Trim();
                int pos = Text.IndexOf(sBookMark);
                while (pos >= 0)
                {
                    Text = Text.Remove(pos, sBookMark.Length);
                    Text = Text.Insert(pos, oBookMark.Value);
                    // The search goes on after the value put in, so a value holding its own
                    // placeholder is not replaced again.
                    pos = Text.IndexOf(sBookMark, pos + oBookMark.Value.Length);
                }
            }
            return Text;
        }

        /// <summary>
        /// ModuleId is not used. The template is found by TmpltId alone, which is passed to GetByID
        /// as a string master, and the result must hold a DataSet with at least one table.
        /// </summary>
        public int GetEntityId(int ModuleId, int TmpltId)
        {
            System.Data.DataSet dset = new System.Data.DataSet();
            IEnvelope oEnvlp = new Envelope();
            oEnvlp.SetMaster(TmpltId.ToString());
            dset = GetByID(oEnvlp).GetMaster() as System.Data.DataSet;
            if (dset.Tables[0].Rows.Count > 0)
            {
                if (dset.Tables[0].Rows[0].IsNull("Entity_Id") == false)
                {
                    // Convert.ToInt16 narrows the value, so an Entity_Id above 32767 throws an
                    // OverflowException rather than returning.
                    return Convert.ToInt16(dset.Tables[0].Rows[0]["Entity_Id"].ToString());
                }
                else
                {
                    // A null Entity_Id and a missing row both give -1, so callers cannot tell the
                    // two cases apart.
                    return -1;
                }
            }
            else
            {
                return -1;
            }
        }

        public IEnvelope GetData(int ModuleID, int TemplateID)
        {
            IDBReportTemplate odata = CorespondenceDataFactory.GetReportTemplate() as IDBReportTemplate;
            return odata.GetData(ModuleID, TemplateID);
        }

        public IEnvelope GetTempByModule(IEnvelope _envelope)
        {
            IDBReportTemplate odata = CorespondenceDataFactory.GetReportTemplate() as IDBReportTemplate;
            return odata.GetTempByModule(_envelope);
        }
        #endregion
    }
}
