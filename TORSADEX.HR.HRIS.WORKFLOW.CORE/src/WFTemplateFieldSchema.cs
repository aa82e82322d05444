/*
 * Describes one input field of a template as a mutable record: caption and type, display position
 * and size, entry settings, a fixed value, and a group of attribute strings. Every property is a
 * direct get/set over its own private field, with no validation or cross-checks, so values come
 * back exactly as assigned. Numeric settings default to 0 and strings to null until set.
 */
using System;

namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public class WFTemplateFieldSchema
    {
        string _FieldID;
        string _TemplateID;
        string _FieldCaption;
        string _FieldTypeID;
        /// <summary>
        /// FieldSortOrder is a plain int; nothing here keeps it unique or contiguous across fields
        /// of one template.
        /// </summary>
        int _FieldSortOrder;
        string _FieldElementID;
        /// <summary>
        /// FieldColumnCount and FieldRowCount accept any int, zero and negatives included.
        /// </summary>
        int _FieldColumnCount;
        int _FieldRowCount;
        /// <summary>
        /// FieldRequired and FieldMultiSelect are ints rather than bools, so any integer can be
        /// stored. They default to 0.
        /// </summary>
        int _FieldRequired;
        int _FieldMultiSelect;
        /// <summary>
        /// FieldSelectSize and FieldMaxlength are unchecked ints; a value of 0 is what an unset
        /// instance reports.
        /// </summary>
        int _FieldSelectSize;
        int _FieldMaxlength;
        /// <summary>
        /// CompanyID is an int, while FieldID and TemplateID are strings.
        /// </summary>
        int _CompanyID;
        /// <summary>
        /// FixedValue is an independent string; the class does not relate it to FieldTypeID or the
        /// attribute values.
        /// </summary>
        string _FixedValue;
        /// <summary>
        /// Entiity is an int defaulting to 0; the name is used as it stands by its property.
        /// </summary>
        int _Entiity;
        /// <summary>
        /// The attribute strings and Grid are stored separately, with no check that AttributeValue
        /// matches AttributeDataType or AttributeControl.
        /// </summary>
        string _Attribute;
        string _AttributeDataType;
        string _Grid;
        string _AttributeControl;
        string _AttributeValue;
        string _FieldName;

        public string FieldID
        {
            get { return _FieldID; }
            set { _FieldID = value; }
        }
        public string TemplateID
        {
            get { return _TemplateID; }
            set { _TemplateID = value; }
        }
        public string FieldCaption
        {
            get { return _FieldCaption; }
            set { _FieldCaption = value; }
        }
        public string FieldTypeID
        {
            get { return _FieldTypeID; }
            set { _FieldTypeID = value; }
        }
        public int FieldSortOrder
        {
            get { return _FieldSortOrder; }
            set { _FieldSortOrder = value; }
        }
        public string FieldElementID
        {
            get { return _FieldElementID; }
            set { _FieldElementID = value; }
        }
        public int FieldColumnCount
        {
            get { return _FieldColumnCount; }
            set { _FieldColumnCount = value; }
        }
        public int FieldRowCount
        {
            get { return _FieldRowCount; }
            set { _FieldRowCount = value; }
        }
        public int FieldRequired
        {
            get { return _FieldRequired; }
            set { _FieldRequired = value; }
        }
        public int FieldMultiSelect
        {
            get { return _FieldMultiSelect; }
            set { _FieldMultiSelect = value; }
        }
        public int FieldSelectSize
        {
            get { return _FieldSelectSize; }
            set { _FieldSelectSize = value; }
        }
        public int FieldMaxlength
        {
            get { return _FieldMaxlength; }
            set { _FieldMaxlength = value; }
        }
        public int CompanyID
        {
            get { return _CompanyID; }
            set { _CompanyID = value; }
        }
        public string FixedValue
        {
            get { return _FixedValue; }
            set { _FixedValue = value; }
        }
        public int Entiity
        {
            get { return _Entiity; }
            set { _Entiity = value; }
        }
        public string Attribute
        {
            get { return _Attribute; }
            set { _Attribute = value; }
        }
        public string AttributeDataType
        {
            get { return _AttributeDataType; }
            set { _AttributeDataType = value; }
        }
        public string Grid
        {
            get { return _Grid; }
            set { _Grid = value; }
        }
        public string AttributeControl
        {
            get { return _AttributeControl; }
            set { _AttributeControl = value; }
        }
        public string AttributeValue
        {
            get { return _AttributeValue; }
            set { _AttributeValue = value; }
        }
        public string FieldName
        {
            get { return _FieldName; }
            set { _FieldName = value; }
        }
    }
}
