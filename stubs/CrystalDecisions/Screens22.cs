// Plain stand-in for more of CrystalDecisions.Shared (the Crystal Reports runtime) that the report classes
// of the performance screens name: the export options type their toolbox attribute points at.
namespace CrystalDecisions.Shared
{
    public partial class ExportOptions { }
}
