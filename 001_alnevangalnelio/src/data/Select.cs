/*
 * A mutable description of one element to select (by default an attribute) with its name, alias,
 * data type and other settings, plus lists of child Selects, sorts, where conditionals and data
 * function parameters. The list-valued properties are created lazily by their getters, so readers
 * get an empty list rather than null. The three building constructors set ElementType to
 * "Attribute" unless told otherwise, and MaxLevel to 1 unless a value is passed. The copy
 * constructor builds a separate tree by copying each child Select, Sort, Conditional, Parameter,
 * template and default through their own copy constructors; SelectTemplate copies its Selects the
 * same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.condition;
using alnevan.galnelio.entity;
using alnevan.galnelio.parameter;
using alnevan.galnelio.script;

namespace alnevan.galnelio.data
{
    /// <summary>
    /// Select that can be included in DataSourceCriteria to specify data to return for an entity / attribute.
    /// </summary>
    public class Select
    {

        public const int MAXLEVEL = 99;
        private SelectType _type;
        private string _elementType;
        private ScriptSettings _platformScript;
        private string _name;
        private string _alias;
        private EntityAttributeDataType _dataType;
        /// <summary>
        /// Child Selects stay null until the Attributes getter runs or a copy is made from a source
        /// with at least one child.
        /// </summary>
        private List<Select> _attributes;
        private int _maxLevel;
        private DefaultModeType _defaultMode;
        private List<Sort> _sort;
        private List<Conditional> _where;
        private bool _keyOnly;
        private SelectTemplate _selectTemplate;
        private string _linkedEntityDef;
        private WorkflowContextModeType _workflowContextMode;
        private SelectCopyMode _copyMode;
        private string _description;
        private string _label;
        private SelectDefault _default;
        private string _dataFunction;
        private ParameterCollection _dataFunctionParameters;



        public SelectType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string ElementType
        {
            get { return _elementType; }
            set { _elementType = value; }
        }

        public ScriptSettings PlatformScript
        {
            get { return _platformScript; }
            set { _platformScript = value; }
        }

        /// <summary>
        /// Name of the Entity (table) or Attribute (field) to be selected.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// An alternative name for the Select (in reference to another type e.g. report field)
        /// </summary>
        public string Alias
        {
            get { return _alias; }
            set { _alias = value; }
        }

        public EntityAttributeDataType DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        /// <summary>
        /// Created on first read, so this getter never returns null. Assigning null is allowed and
        /// the next read replaces it with a new empty list. Items added to the returned list change
        /// this Select.
        /// </summary>
        public List<Select> Attributes
        {
            get
            {
                if (_attributes == null)
                {
                    _attributes = new List<Select>();
                }
                return _attributes;
            }
            set { _attributes = value; }
        }

        public int MaxLevel
        {
            get { return _maxLevel; }
            set { _maxLevel = value; }
        }

        public DefaultModeType DefaultMode
        {
            get { return _defaultMode; }
            set { _defaultMode = value; }
        }

        /// <summary>
        /// Created on first read like Attributes, so callers can add sorts without a null check.
        /// </summary>
        public List<Sort> Sort
        {
            get
            {
                if (_sort == null)
                {
                    _sort = new List<Sort>();
                }
                return _sort;
            }
            set { _sort = value; }
        }

        /// <summary>
        /// Created on first read like Attributes; assigning null only lasts until the next read.
        /// </summary>
        public List<Conditional> Where
        {
            get
            {
                if (_where == null)
                {
                    _where = new List<Conditional>();
                }
                return _where;
            }
            set { _where = value; }
        }

        public bool KeyOnly
        {
            get { return _keyOnly; }
            set { _keyOnly = value; }
        }

        public SelectTemplate SelectTemplate
        {
            get { return _selectTemplate; }
            set { _selectTemplate = value; }
        }

        public string LinkedEntityDef
        {
            get { return _linkedEntityDef; }
            set { _linkedEntityDef = value; }
        }

        public WorkflowContextModeType WorkflowContextMode
        {
            get { return _workflowContextMode; }
            set { _workflowContextMode = value; }
        }

        public SelectCopyMode CopyMode
        {
            get { return _copyMode; }
            set { _copyMode = value; }
        }

        /// <summary>
        /// Description of the attribute (much longer than the label usually).
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public SelectDefault Default
        {
            get { return _default; }
            set { _default = value; }
        }

        public string DataFunction
        {
            get { return _dataFunction; }
            set { _dataFunction = value; }
        }

        /// <summary>
        /// Created on first read, so data function parameters can be added straight to the result.
        /// </summary>
        public ParameterCollection DataFunctionParameters
        {
            get
            {
                if (_dataFunctionParameters == null)
                {
                    _dataFunctionParameters = new ParameterCollection();
                }
                return _dataFunctionParameters;
            }
            set { _dataFunctionParameters = value; }
        }

        public IncludeMode IncludeMode { get; set; }

        public EntityDefAttribute AttributeDef { get; set; }

        public string AppName { get; set; }

        /// <summary>
        /// Name and Alias stay null here, and DataType keeps the enum's zero value.
        /// </summary>
        public Select()
        {
            this.ElementType = "Attribute";
            this.MaxLevel = 1;
        }

        /// <summary>
        /// Alias copies the name: new Select("Price") has Name and Alias both "Price", DataType
        /// Default and MaxLevel 1.
        /// </summary>
        public Select(string name, int maxLevel = 1)
        {
            this.ElementType = "Attribute";
            this.Name = name;
            this.Alias = name;
            this.DataType = EntityAttributeDataType.Default;
            this.MaxLevel = maxLevel;
        }

        /// <summary>
        /// A null or empty alias falls back to the name: ("Entity", "Order", null) gives Alias
        /// "Order". DataType is not set and keeps the enum's zero value.
        /// </summary>
        public Select(string elementType, string name, string alias, int maxLevel = 1)
        {
            this.ElementType = elementType;
            this.Name = name;
            this.Alias = !string.IsNullOrEmpty(alias) ? alias : name;
            this.MaxLevel = maxLevel;
        }

        /// <summary>
        /// Copy Constructor.  Does a deep copy.
        /// </summary>
        /// <param name="select">Source Select.</param>
        public Select(Select select)
        {
            // The source is dereferenced at once, so it must not be null.
            this.Type = select.Type;
            this.ElementType = select.ElementType;
            // ScriptSettings is rebuilt through its own copy constructor only when the source has
            // one; otherwise the copy's field stays null.
            if (select._platformScript != null)
            {
                this._platformScript = new ScriptSettings(select._platformScript);
            }
            this.Name = select.Name;
            this.Alias = select.Alias;
            this.DataType = select.DataType;
            this.DataFunction = select.DataFunction;
            // Reads the backing field, not the getter, so copying never creates lists on the
            // source. A null or empty source list leaves the copy's field null, and the lazy
            // getter still gives callers an empty list. Each child goes through this same
            // constructor, so nested Selects are copied to any depth.
            if (select._attributes != null && select._attributes.Any())
            {
                _attributes = new List<Select>();
                foreach (Select attribute in select._attributes)
                {
                    _attributes.Add(new Select(attribute));
                }
            }
            if (select._sort != null && select._sort.Any())
            {
                _sort = new List<Sort>();
                foreach (Sort sort in select._sort)
                {
                    _sort.Add(new Sort(sort));
                }
            }
            if (select._where != null && select._where.Any())
            {
                _where = new List<Conditional>();
                foreach (Conditional conditional in select._where)
                {
                    _where.Add(new Conditional(conditional));
                }
            }
            this.MaxLevel = select.MaxLevel;
            this.DefaultMode = select.DefaultMode;
            this.KeyOnly = select.KeyOnly;
            if (select.SelectTemplate != null)
            {
                // SelectTemplate's copy constructor copies its own Selects with this constructor,
                // so the template's contents are separate from the source's too.
                this.SelectTemplate = new SelectTemplate(select.SelectTemplate);
            }
            this.LinkedEntityDef = select.LinkedEntityDef;
            this.WorkflowContextMode = select.WorkflowContextMode;
            this.CopyMode = select.CopyMode;
            this.Label = select.Label;
            this.Description = select.Description;
            if (select.Default != null)
            {
                this.Default = new SelectDefault(select.Default);
            }
            // An empty source collection leaves the copy's parameters null until
            // DataFunctionParameters is read.
            if (select._dataFunctionParameters != null && select._dataFunctionParameters.Any())
            {
                _dataFunctionParameters = new ParameterCollection();
                foreach (Parameter parameter in select._dataFunctionParameters)
                {
                    this._dataFunctionParameters.Add(new Parameter(parameter));
                }
            }
            // AttributeDef is assigned as is, without a copy constructor, unlike the nested
            // objects above.
            this.AttributeDef = select.AttributeDef;
            this.AppName = select.AppName;
            this.IncludeMode = select.IncludeMode;
        }

    }
}
