// Stand-in for Telerik.Web.UI's RadComboBox: a drop-down list rendered as an HTML select, holding its
// items in view state, bound from a data source and raising SelectedIndexChanged on post-back; the items
// its markup lists (inside it or its Items tag) join its items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    /// <summary>An item of a list control: a text and a value.</summary>
    public class ControlItem : Control
    {
        public string Text { get; set; }
        string value;
        /// <summary>An item made without a value has the empty one.</summary>
        public string Value { get { return value ?? string.Empty; } set { this.value = value; } }
    }

    public class RadComboBoxItem : ControlItem
    {
        public RadComboBoxItem() : this(string.Empty, string.Empty) { }
        public RadComboBoxItem(string text) : this(text, text) { }
        public RadComboBoxItem(string text, string value) { Text = text; Value = value; Enabled = true; }

        public bool Selected { get; set; }
        public bool Enabled { get; set; }
        public RadComboBox ComboBoxParent { get; internal set; }
        public int Index { get { return ComboBoxParent == null ? -1 : ComboBoxParent.Items.IndexOf(this); } }
        public object DataItem { get; internal set; }
    }

    public class RadComboBoxItemCollection : IEnumerable<RadComboBoxItem>
    {
        readonly RadComboBox owner;
        readonly List<RadComboBoxItem> items = new List<RadComboBoxItem>();

        internal RadComboBoxItemCollection(RadComboBox owner) { this.owner = owner; }

        public int Count { get { return items.Count; } }
        public RadComboBoxItem this[int index] { get { return items[index]; } }
        public void Add(RadComboBoxItem item) { item.ComboBoxParent = owner; items.Add(item); }
        public void Insert(int index, RadComboBoxItem item) { item.ComboBoxParent = owner; items.Insert(index, item); }
        public void Remove(RadComboBoxItem item) { items.Remove(item); }
        public void RemoveAt(int index) { items.RemoveAt(index); }
        public void Clear() { items.Clear(); }
        public int IndexOf(RadComboBoxItem item) { return items.IndexOf(item); }
        public RadComboBoxItem FindItemByValue(string value) { return items.Find(i => i.Value == value); }
        public RadComboBoxItem FindItemByText(string text) { return items.Find(i => i.Text == text); }
        public int FindItemIndexByText(string text) { RadComboBoxItem i = FindItemByText(text); return i == null ? -1 : IndexOf(i); }
        public IEnumerator<RadComboBoxItem> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    public class RadComboBoxSelectedIndexChangedEventArgs : EventArgs
    {
        public RadComboBoxSelectedIndexChangedEventArgs(string text, string oldText, string value, string oldValue)
        {
            Text = text; OldText = oldText; Value = value; OldValue = oldValue;
        }
        public string Text { get; private set; }
        public string OldText { get; private set; }
        public string Value { get; private set; }
        public string OldValue { get; private set; }
    }

    public delegate void RadComboBoxSelectedIndexChangedEventHandler(object sender, RadComboBoxSelectedIndexChangedEventArgs e);

    public class RadComboBoxItemEventArgs : EventArgs
    {
        public RadComboBoxItemEventArgs(RadComboBoxItem item) { Item = item; }
        public RadComboBoxItem Item { get; private set; }
    }

    /// <summary>Items written inside the combo box in the markup, directly or in its Items tag, join its items.</summary>
    [ParseChildren(false), ControlBuilder(typeof(RadComboBoxItemsBuilder))]
    public class RadComboBox : WebControl, IPostBackDataHandler
    {
        readonly RadComboBoxItemCollection items;
        string postedOldText, postedOldValue;
        // The value posted in this request: a rebind on post-back keeps it chosen, as the posted text is kept.
        string postedValue;
        // Text typed that matches no item (AllowCustomText).
        string customText;
        // A value chosen before the items it names are bound: the next DataBind chooses it.
        string cachedValue;
        // This request's post changed the choice: the text shown stays when the selection is cleared or
        // a text no item has is set afterwards, as with the real control.
        bool choicePosted;

        /// <summary>
        /// Renders as a select element, or an input with a datalist, and posts its chosen value
        /// under its UniqueID here; RadComboBox renders a div holding a text input and its
        /// drop-down list, and posts its state through a hidden client-state field.
        /// </summary>
        public RadComboBox() : base(HtmlTextWriterTag.Select) { items = new RadComboBoxItemCollection(this); }

        public RadComboBoxItemCollection Items { get { return items; } }
        public object DataSource { get; set; }
        public string DataTextField { get; set; }
        public string DataValueField { get; set; }
        public bool AppendDataBoundItems { get; set; }
        public bool AutoPostBack { get; set; }
        /// <summary>
        /// EmptyMessage only changes SelectedIndex here and is never shown, while the real control
        /// shows it in the input when no item is chosen and no text typed; MarkFirstMatch and
        /// OpenDropDownOnLoad are kept but have no effect here, unlike the real control, which
        /// highlights the first matching item as text is typed and opens the drop-down when the
        /// page loads.
        /// </summary>
        public string EmptyMessage { get; set; }
        public bool MarkFirstMatch { get; set; }
        public bool AllowCustomText { get; set; }
        public bool OpenDropDownOnLoad { get; set; }

        public event RadComboBoxSelectedIndexChangedEventHandler SelectedIndexChanged;
        public event EventHandler<RadComboBoxItemEventArgs> ItemDataBound;

        public int SelectedIndex
        {
            get
            {
                if (customText != null) return -1;
                for (int i = 0; i < items.Count; i++) if (items[i].Selected) return i;
                return items.Count > 0 && string.IsNullOrEmpty(EmptyMessage) ? 0 : -1;
            }
            set
            {
                string kept = value < 0 && choicePosted ? Text : null;
                customText = string.IsNullOrEmpty(kept) ? null : kept;
                for (int i = 0; i < items.Count; i++) items[i].Selected = i == value;
            }
        }

        public RadComboBoxItem SelectedItem { get { int i = SelectedIndex; return i < 0 ? null : items[i]; } }

        public string SelectedValue
        {
            get { RadComboBoxItem item = SelectedItem; return item == null ? string.Empty : item.Value; }
            set
            {
                RadComboBoxItem item = items.FindItemByValue(value);
                if (item != null) SelectedIndex = item.Index;
                cachedValue = item == null ? value : null;
            }
        }

        public string Text
        {
            get { RadComboBoxItem item = SelectedItem; return customText ?? (item == null ? string.Empty : item.Text); }
            set
            {
                RadComboBoxItem item = items.FindItemByText(value);
                SelectedIndex = item == null ? -1 : item.Index;
                if (item == null && (AllowCustomText || choicePosted)) customText = string.IsNullOrEmpty(value) ? null : value;
            }
        }

        public void ClearSelection() { SelectedIndex = -1; }
        public RadComboBoxItem FindItemByValue(string value) { return items.FindItemByValue(value); }
        public RadComboBoxItem FindItemByText(string text) { return items.FindItemByText(text); }
        public int FindItemIndexByValue(string value) { RadComboBoxItem i = items.FindItemByValue(value); return i == null ? -1 : i.Index; }
        public int FindItemIndexByText(string text) { RadComboBoxItem i = items.FindItemByText(text); return i == null ? -1 : i.Index; }

        public override void DataBind()
        {
            OnDataBinding(EventArgs.Empty);
            // Bound to nothing (a grid row binding its template), it keeps the items its markup lists.
            IEnumerable data = DataSourceHelper.Rows(DataSource);
            if (data == null) return;
            if (!AppendDataBoundItems) items.Clear();
            foreach (object row in data)
            {
                string text = DataSourceHelper.Field(row, DataTextField);
                string value = string.IsNullOrEmpty(DataValueField) ? text : DataSourceHelper.Field(row, DataValueField);
                RadComboBoxItem item = new RadComboBoxItem(text, value) { DataItem = row };
                items.Add(item);
                if (ItemDataBound != null) ItemDataBound(this, new RadComboBoxItemEventArgs(item));
            }
            RadComboBoxItem posted = ItemPosted(cachedValue ?? postedValue);
            cachedValue = null;
            if (posted != null && !items.Cast<RadComboBoxItem>().Any(i => i.Selected)) posted.Selected = true;
        }

        protected override void AddParsedSubObject(object obj)
        {
            RadComboBoxItem item = obj as RadComboBoxItem;
            RadComboBoxItemsTag tag = obj as RadComboBoxItemsTag;
            if (item != null) Items.Add(item);
            else if (tag != null) foreach (RadComboBoxItem i in tag.Items) Items.Add(i);
            else base.AddParsedSubObject(obj);
        }

        protected override object SaveViewState()
        {
            List<string> state = new List<string>();
            foreach (RadComboBoxItem item in items)
            {
                state.Add(item.Text); state.Add(item.Value); state.Add(item.Selected ? "1" : "0"); state.Add(item.Enabled ? "1" : "0");
            }
            return new object[] { base.SaveViewState(), state.ToArray(), customText };
        }

        protected override void LoadViewState(object savedState)
        {
            object[] saved = savedState as object[];
            if (saved == null) { base.LoadViewState(savedState); return; }
            base.LoadViewState(saved[0]);
            string[] state = (string[])saved[1];
            items.Clear();
            for (int i = 0; i + 3 < state.Length; i += 4)
                items.Add(new RadComboBoxItem(state[i], state[i + 1]) { Selected = state[i + 2] == "1", Enabled = state[i + 3] == "1" });
            customText = (string)saved[2];
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null) Page.RegisterRequiresPostBack(this);
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            if (AutoPostBack && Page != null)
                writer.AddAttribute("onchange", Page.ClientScript.GetPostBackEventReference(this, string.Empty));
            base.AddAttributesToRender(writer);
        }

        /// <summary>With AllowCustomText the box is a text input offering the items' texts.</summary>
        protected override void Render(HtmlTextWriter writer)
        {
            if (!AllowCustomText) { base.Render(writer); return; }
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
            writer.AddAttribute("list", ClientID + "_items");
            if (AutoPostBack && Page != null)
                writer.AddAttribute("onchange", Page.ClientScript.GetPostBackEventReference(this, string.Empty));
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_items");
            writer.RenderBeginTag("datalist");
            foreach (RadComboBoxItem item in items)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Value, item.Text ?? string.Empty);
                writer.RenderBeginTag(HtmlTextWriterTag.Option);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            int selected = SelectedIndex;
            if (customText != null)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Value, customText);
                writer.AddAttribute(HtmlTextWriterAttribute.Selected, "selected");
                writer.RenderBeginTag(HtmlTextWriterTag.Option);
                writer.WriteEncodedText(customText);
                writer.RenderEndTag();
            }
            for (int i = 0; i < items.Count; i++)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Value, PostedValue(i));
                if (i == selected) writer.AddAttribute(HtmlTextWriterAttribute.Selected, "selected");
                if (!items[i].Enabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
                writer.RenderBeginTag(HtmlTextWriterTag.Option);
                writer.WriteEncodedText(items[i].Text ?? string.Empty);
                writer.RenderEndTag();
            }
        }

        // An item whose value an earlier item has is posted with its index: the real control posts the chosen
        // item's text with its value and raises SelectedIndexChanged when either changed, so choosing it is noticed.
        string PostedValue(int i)
        {
            string value = items[i].Value;
            return FindItemIndexByValue(value) == i ? value : value + "#" + i;
        }

        RadComboBoxItem ItemPosted(string posted)
        {
            return items.FindItemByValue(posted) ?? (posted != null && posted.Contains("#") ? items.FirstOrDefault(i => PostedValue(i.Index) == posted) : null);
        }

        bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            if (posted == null) return false;
            postedOldText = Text; postedOldValue = SelectedValue;
            RadComboBoxItem item = ItemPosted(posted) ?? (AllowCustomText ? items.FindItemByText(posted) : null);
            if (item == null && AllowCustomText)
            {
                if (posted == Text) return false;
                Text = posted;
                return choicePosted = true;
            }
            postedValue = posted;
            if (item == null || item.Index == SelectedIndex) return false;
            SelectedIndex = item.Index;
            return choicePosted = true;
        }

        void IPostBackDataHandler.RaisePostDataChangedEvent()
        {
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(this, new RadComboBoxSelectedIndexChangedEventArgs(Text, postedOldText, SelectedValue, postedOldValue));
        }
    }

    /// <summary>The Items tag of a combo box in the markup: the items written in it.</summary>
    [ControlBuilder(typeof(RadComboBoxItemsBuilder))]
    public class RadComboBoxItemsTag : Control
    {
        internal readonly System.Collections.Generic.List<RadComboBoxItem> Items = new System.Collections.Generic.List<RadComboBoxItem>();

        protected override void AddParsedSubObject(object obj)
        {
            RadComboBoxItem item = obj as RadComboBoxItem;
            if (item != null) Items.Add(item);
        }
    }

    /// <summary>Reads the Items tag and the RadComboBoxItem tags in a combo box's markup (written without runat="server").</summary>
    public class RadComboBoxItemsBuilder : ControlBuilder
    {
        public override Type GetChildControlType(string tagName, System.Collections.IDictionary attribs)
        {
            string name = tagName.Substring(tagName.IndexOf(':') + 1);
            if (string.Equals(name, "Items", StringComparison.OrdinalIgnoreCase)) return typeof(RadComboBoxItemsTag);
            if (string.Equals(name, "RadComboBoxItem", StringComparison.OrdinalIgnoreCase)) return typeof(RadComboBoxItem);
            return null;
        }
    }

    /// <summary>Reads rows and fields from the data sources the pages bind: DataSet, DataTable, DataView, lists.</summary>
    static class DataSourceHelper
    {
        public static IEnumerable Rows(object source)
        {
            System.Data.DataSet dataSet = source as System.Data.DataSet;
            if (dataSet != null) return dataSet.Tables.Count == 0 ? null : dataSet.Tables[0].DefaultView;
            System.Data.DataTable table = source as System.Data.DataTable;
            if (table != null) return table.DefaultView;
            return source as IEnumerable;
        }

        public static string Field(object row, string field)
        {
            if (string.IsNullOrEmpty(field)) return Convert.ToString(row);
            return Convert.ToString(DataBinder.GetPropertyValue(row, field));
        }
    }
}
