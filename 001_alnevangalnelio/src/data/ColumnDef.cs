namespace alnevan.galnelio.data
{
    /// <summary>
    /// Describes one report column: the field name sent to the server, plus its source and label.
    /// </summary>
    public class ColumnDef
    {
        // === Private Members ==========================================

        private string _name;
        private string _entityDef;
        private string _attribute;
        private string _label;

        // === Properties ===============================================

        /// <summary>
        /// Gets or sets the name of the report field that will be passed
        /// to the server.
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// Specifies the attribute that contains the value the reporting field maps to.
        /// </summary>
        public string EntityDef
        {
            get
            {
                return _entityDef;
            }
            set
            {
                _entityDef = value;
            }
        }

        public string Attribute
        {
            get
            {
                return _attribute;
            }
            set
            {
                _attribute = value;
            }
        }

        public string Label
        {
            get
            {
                return _label;
            }
            set
            {
                _label = value;
            }
        }
    }
}
