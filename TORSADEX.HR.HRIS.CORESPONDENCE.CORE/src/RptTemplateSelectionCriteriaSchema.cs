/*
 * Links a template to one entity attribute as a selection criterion. It holds the ids and an
 * Active value as ints, each reading and writing its own field and starting at 0.
 */
namespace TORSADEX.HR.HRIS.CORESPONDENCE.CORE
{
    public class RptTemplateSelectionCriteriaSchema 
    {
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }
        public int TemplateID
        {
            get { return _templateID; }
            set { _templateID = value; }
        }
        /// <summary>
        /// EntityID reads and writes the field _pkEntityId.
        /// </summary>
        public int EntityID
        {
            get { return _pkEntityId; }
            set { _pkEntityId = value; }
        }
        public int AttributeID
        {
            get { return _attributeID; }
            set { _attributeID = value; }
        }
        public int Active
        {
            get { return _active; }
            set { _active = value; }
        }
      
        private int _id;
        private int _templateID;
        private int _pkEntityId;
        private int _attributeID;
        private int _active;
    }
}
