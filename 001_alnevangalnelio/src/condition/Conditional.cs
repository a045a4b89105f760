/*
 * Holds one condition, or a group of nested conditions, as bindable properties: target, operator,
 * value or parameter, comparison, date and data-type settings, optional host and platform scripts,
 * and an optional hub Condition. Child conditions and scripts live in private fields that their
 * getters create on demand, so callers never get a null list or null script settings. The copy
 * constructor builds a separate tree by recursing through the children and copying or cloning each
 * reference-type member. It reads the private fields directly, so parts the source never created
 * are not created just by copying.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.script;
using System.ComponentModel;

namespace alnevan.galnelio.condition
{

    [Bindable(true)]
    public class Conditional
    {
        ConditionalType _type;
        ComparisonType _comparisonType;
        DateType _dateType;
        DateOffsetType _dateOffsetType;
        string _target;
        OperatorType _operator;
        string _value;
        string _parameter;
        List<Conditional> _conditionals;
        string _name;
        EntityAttributeDataType _dataType;
        ScriptSettings _hostScript;
        ScriptSettings _platformScript;
        
        /// <summary>
        /// Holds at most one item, exposed through HubCondition, and stays null until a non-null
        /// condition is assigned.
        /// </summary>
        private ConditionCollection _hubConditions;

        #region Properties

        [Bindable(true)]
        public ConditionalType Type
          {
          get
            {
            return _type;
            }
          set
            {
            _type = value;
            }
          }

        [Bindable(true)]
        public ComparisonType ComparisonType
        {
          get
            {
            return _comparisonType;
            }
          set
            {
            _comparisonType = value;
            }
        }

        [Bindable(true)]
        public DateType DateType
        {
          get
            {
            return _dateType;
            }
          set
            {
            _dateType = value;
            }
          }

        [Bindable(true)]
        public DateOffsetType DateOffsetType
        {
          get
            {
            return _dateOffsetType;
            }
          set
            {
            _dateOffsetType = value;
            }
          }

        [Bindable(true)]
        public string FilterName { get; set; }

        [Bindable(true)]
        public string Target
          {
          get
            {
            return _target;
            }
          set
            {
            _target = value;
            }
          }

        [Bindable(true)]
        public OperatorType Operator
          {
          get
            {
            return _operator;
            }
          set
            {
            _operator = value;
            }
          }

        [Bindable(true)]
        public string Value
          {
          get
            {
            // Value falls back to Parameter when no non-empty value was set; for example, Value ""
            // with Parameter "p1" reads as "p1".
            if(!string.IsNullOrEmpty(_value))
                {
                return _value;
                }
            return Parameter;
            }
          set
            {
            _value = value;
            }
          }

        [Bindable(true)]
        public string Parameter
          {
          get
            {
            return _parameter;
            }
          set
            {
            _parameter = value;
            }
          }

        [Bindable(true)]
        public List<Conditional> Conditionals
          {
          get
            {
            // The list is created on first read and then kept, so adding to the returned list
            // changes this conditional.
            return _conditionals ?? (_conditionals = new List<Conditional>());
            }
          set
            {
            _conditionals = value;
            }
          }

        [Bindable(true)]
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

        [Bindable(true)]
        public EntityAttributeDataType DataType
          {
          get
            {
            return _dataType;
            }
          set
            {
            _dataType = value;
            }
          }

        public ScriptSettings HostScript
        {
          get
          {
          return _hostScript ?? (_hostScript = new ScriptSettings());
          }
          set
          {
          _hostScript = value;
          }
        }

        public ScriptSettings PlatformScript
          {
          get
            {
            return _platformScript ?? ( _platformScript = new ScriptSettings() );
            }
          set
            {
            _platformScript = value;
            }
          }

        public Condition HubCondition
        {
          get
          {
          var conditions = _hubConditions;
          return conditions?.FirstOrDefault();
          }
          // Setting replaces any existing condition: the collection is cleared first and then the
          // new one is added, so it never holds more than one. Assigning null clears the
          // collection but keeps it allocated.
          set
          {
          _hubConditions?.Clear();
          if(value != null)
            {
            if(_hubConditions == null)
              {
              _hubConditions = new ConditionCollection("HubCondition");
              }
            _hubConditions.Add(value);
            }
          }

        }
        #endregion

    #region Constructors

	    public Conditional()
	      {
	      // ComparisonType and DataType start at Default rather than the enums' zero values.
	      ComparisonType = ComparisonType.Default;
	      DataType = EntityAttributeDataType.Default;
	      }

	    public Conditional(Conditional conditional) : this()
	      {
	      Type = conditional.Type;
	      Target = conditional.Target;
	      Operator = conditional.Operator;
	      // Parameter is set before Value, and Value is copied through its getter. A source with
	      // an empty value and Parameter "p1" therefore gives a copy whose own value is "p1".
	      Parameter = conditional.Parameter;
	      Value = conditional.Value;
	      FilterName = conditional.FilterName;

	      // Children are copied recursively with this constructor, so editing the copy's tree
	      // leaves the source's tree unchanged. A null or empty source list leaves the copy's list
	      // to be created lazily.
	      if(conditional._conditionals != null && conditional._conditionals.Any())
		      {
		      _conditionals = new List<Conditional>();
		      foreach(var child in conditional._conditionals)
			    {
			      _conditionals.Add(new Conditional(child));
			    }
		      }

	      // The hub condition is cloned through ConditionFactory rather than shared. It goes
	      // through the HubCondition setter, so the copy gets its own collection.
	      if(conditional.HubCondition != null)
	        {
          HubCondition = ConditionFactory.CloneCondition(conditional.HubCondition);
	        }

	      Name = conditional.Name;
	      // These assignments overwrite the Default values set by the chained parameterless
	      // constructor.
	      ComparisonType = conditional.ComparisonType;
	      DataType = conditional.DataType;
	      DateType = conditional.DateType;
	      DateOffsetType = conditional.DateOffsetType;

	      // Script settings are copied only when the source had created them, so a source script
	      // that was never touched stays unallocated in the copy too.
	      if(conditional._hostScript!=null)
	        {
	        _hostScript = new ScriptSettings(conditional._hostScript);
	        }

	      if(conditional._platformScript!=null)
        {
	        _platformScript = new ScriptSettings(conditional._platformScript);
        }
      }

    #endregion

    }
}
