// Stand-in for Telerik.Web.UI's input controls (RadTextBox, RadNumericTextBox, RadMaskedTextBox) and
// date and time pickers: text boxes built on System.Web's TextBox; the pickers parse the posted text; the
// numeric box keeps its number format and range, the time picker its display options.
using System;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadInputControl : TextBox
    {
        public string EmptyMessage { get; set; }
    }

    public class RadTextBox : RadInputControl { }

    public class RadMaskedTextBox : RadInputControl
    {
        public string Mask { get; set; }
    }

    public class NumberFormat
    {
        public int DecimalDigits { get; set; } = 2;
    }

    public class RadNumericTextBox : RadInputControl
    {
        readonly NumberFormat numberFormat = new NumberFormat();
        public NumberFormat NumberFormat { get { return numberFormat; } }
        public double MaxValue { get; set; } = double.MaxValue;
        public double MinValue { get; set; } = double.MinValue;

        /// <summary>The number in the box, or null when it is empty or not a number.</summary>
        public double? Value
        {
            get
            {
                double value;
                return double.TryParse(Text, NumberStyles.Any, CultureInfo.InvariantCulture, out value) ? value : (double?)null;
            }
            set { Text = value.HasValue ? value.Value.ToString(CultureInfo.InvariantCulture) : string.Empty; }
        }

        /// <summary>The box keeps a number, so its text reads as that number ("60.0000" bound from a decimal column reads "60").</summary>
        public override string Text
        {
            get
            {
                double value;
                return double.TryParse(base.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out value) ? value.ToString(CultureInfo.InvariantCulture) : base.Text;
            }
            set { base.Text = value; }
        }
    }

    /// <summary>The text part of a date picker.</summary>
    public class DateInput : RadInputControl
    {
        public string DateFormat { get; set; }
        public string DisplayDateFormat { get; set; }
    }

    public class DatePopupButton : WebControl { }

    /// <summary>A date picker: a text box whose text is read as a date in the picker's format.</summary>
    public class RadDateTimePicker : WebControl, INamingContainer
    {
        readonly DateInput dateInput = new DateInput { ID = "dateInput" };
        readonly DatePopupButton popupButton = new DatePopupButton();

        public RadDateTimePicker()
        {
            MinDate = new DateTime(1980, 1, 1);
            MaxDate = new DateTime(2099, 12, 31);
        }

        protected virtual string Format { get { return "yyyy-MM-dd HH:mm"; } }

        public DateInput DateInput { get { return dateInput; } }
        public DatePopupButton DatePopupButton { get { return popupButton; } }
        public DateTime MinDate { get; set; }
        public DateTime MaxDate { get; set; }
        public bool AutoPostBack { get { return dateInput.AutoPostBack; } set { dateInput.AutoPostBack = value; } }

        DateTime? oldDate;
        public event Telerik.Web.UI.Calendar.SelectedDateChangedEventHandler SelectedDateChanged;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            dateInput.TextChanged += (sender, args) =>
            {
                if (SelectedDateChanged != null) SelectedDateChanged(this, new Telerik.Web.UI.Calendar.SelectedDateChangedEventArgs(oldDate, SelectedDate));
            };
        }

        public DateTime? SelectedDate
        {
            get
            {
                DateTime value;
                string text = dateInput.Text.Trim();
                if (text.Length == 0) return null;
                if (DateTime.TryParseExact(text, Format, CultureInfo.InvariantCulture, DateTimeStyles.None, out value)
                    || DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
                    return value;
                return null;
            }
            set { dateInput.Text = value.HasValue ? value.Value.ToString(Format, CultureInfo.InvariantCulture) : string.Empty; }
        }

        public object DbSelectedDate
        {
            get { return SelectedDate.HasValue ? (object)SelectedDate.Value : DBNull.Value; }
            set { SelectedDate = value == null || value is DBNull || Convert.ToString(value) == string.Empty ? (DateTime?)null : Convert.ToDateTime(value); }
        }

        public void Clear() { SelectedDate = null; }

        protected override void LoadViewState(object savedState)
        {
            base.LoadViewState(savedState);
            oldDate = SelectedDate;
        }

        protected override void CreateChildControls()
        {
            Controls.Add(dateInput);
        }

        // A page that disables typing in the date (DateInput.Enabled = false) leaves the date to the calendar pop-up,
        // which this stand-in has not: its text box stands for the pop-up and stays enabled while the picker is.
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (IsEnabled && popupButton.Enabled) dateInput.Enabled = true;
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            EnsureChildControls();
        }
    }

    public class RadDatePicker : RadDateTimePicker
    {
        protected override string Format { get { return "yyyy-MM-dd"; } }
    }

    public class RadTimePicker : RadDateTimePicker
    {
        protected override string Format { get { return "HH:mm"; } }
        public bool ShowPopupOnFocus { get; set; }
    }
}
