/*
 * Drives one objective through its whole life: the header is saved, a detail line is added under
 * it, then a section under that line, the stored total award is updated, and everything is removed
 * child first. Each new id is one past the business layer's current maximum, and the random
 * employee id keeps runs apart. The order matters: the section goes before HasChild is checked
 * again and before the detail, and the detail goes before the objective.
 */
using System;
using System.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using Xunit;

namespace TORSADEX.HR.HRIS.PERFORMANCE.Tests
{
    // Define targets: an employee's objective for a year, its detail lines and their sections.
    public class ObjectiveTests
    {
        /// <summary>
        /// The business calls return an envelope whose master is a DataSet; the tests read only its
        /// first table.
        /// </summary>
        static DataTable Table(IEnvelope env) { return ((DataSet)env.GetMaster()).Tables[0]; }
        static IEnvelope Env(object master) { IEnvelope e = new Envelope(); e.SetMaster(master); return e; }

        [Fact]
        public void Objective_WithDetailAndSection_RatedTotalledRemoved()
        {
            IBLObjectives bl = PerformanceBLFactory.GetObjectives();
            var o = new ObjectivesSchema { ID = bl.GetMaxObjectiveID() + 1, CompanyID = "1", Year = 2026, EmployeeID = "E" + new Random().Next(1000000), Status = "", EnteredBy = "",
                EnteredWhen = DateTime.Now, Date = DateTime.Now };
            Assert.Equal(1, bl.Insert(Env(o)));

            // The detail points at the objective through ObjectiveID, and the lookup below is
            // keyed by that same id in the ID field.
            var d = new ObjtDetailSchema { ID = bl.GetMaxObjDetailID() + 1, ObjectiveID = o.ID, CompanyID = "1", Milestone = "Sales", HODRating = 4, PercentAge = 80, Weight = 50 };
            Assert.Equal(1, bl.InsertObjectiveDetails(Env(d)));
            Assert.Equal("Sales", Table(bl.GetDetailByObjectiveID(Env(new ObjtDetailSchema { ID = o.ID }))).Rows[0]["ObjtDt_Milestone"]);
            // The award of a line is its supervisor rating.
            Assert.Equal(4.0, Convert.ToDouble(Table(bl.GetTotalPointsByObjtiveID(Env(o.ID.ToString()))).Rows[0]["POINTS"]));

            var s = new ObjtDtSectionSchema { ID = bl.GetMaxObjDtSectionID() + 1, ObectiveDetailID = d.ID, CompanyID = "1", Objective = "Q1 target", Weight = 100, Rating = 3 };
            Assert.Equal(1, bl.InsertObjectiveDtSection(Env(s)));
            // HasChild counts the sections under a detail line: 1 here, and 0 once the section is
            // removed.
            Assert.Equal(1, bl.HasChild(Env(d.ID)));
            Assert.Equal("Q1 target", Table(bl.GetObjtDtSectionByDetailID(Env(d.ID.ToString()))).Rows[0]["ObjtDt_Objective"]);

            o.TotalAwards = 8;
            // The total award is set on the header and read back through the refresh lookup.
            Assert.Equal(1, bl.UpdateObjtTotalPoints(Env(o)));
            Assert.Equal(8.0, Convert.ToDouble(Table(bl.GetObjectiveIDOnRefresh(Env(o))).Rows[0]["Objt_TotalAward"]));

            Assert.Equal(1, bl.RemoveObjectiveDtSection(Env(s.ID.ToString())));
            Assert.Equal(0, bl.HasChild(Env(d.ID)));
            Assert.Equal(1, bl.RemoveObjectiveDetails(Env(d.ID.ToString())));
            Assert.Equal(1, bl.RemoveObjectives(Env(o.ID.ToString())));
        }
    }
}
