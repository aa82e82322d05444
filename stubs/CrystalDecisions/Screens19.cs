// Plain stand-in for more of CrystalDecisions.Shared that the root screens (MyAssessmentSearch to
// REF_SWIPS) call: parameter fields with their current discrete values, handed to the report viewer.
using System.Collections.Generic;

namespace CrystalDecisions.Shared
{
    public partial class ParameterValue { }

    public partial class ParameterDiscreteValue : ParameterValue
    {
        public object Value { get; set; }
    }

    public partial class ParameterValues : List<ParameterValue> { }

    public partial class ParameterField
    {
        readonly ParameterValues currentValues = new ParameterValues();
        public string Name { get; set; }
        public ParameterValues CurrentValues { get { return currentValues; } }
    }

    public partial class ParameterFields : List<ParameterField> { }
}
