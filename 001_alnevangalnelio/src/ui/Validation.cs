/*
 * Describes one client-side validation rule: its type, a name and a description, along with a
 * length, a host script, an expression, a comparison field and operator, and optional numeric
 * minimum and maximum values. The class only stores these values and evaluates nothing itself. The
 * copy constructor copies every property and clones HostScript when one is present.
 */
using System;
using alnevan.galnelio.condition;
using alnevan.galnelio.script;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// structure to hold client side validation info 
    /// </summary>
    public class Validation
    {
        /// <summary>
        /// An enum with seven kinds of rule. Required is its first member, so it is the default
        /// ValidationType value, and the parameterless constructor also sets it explicitly.
        /// </summary>
        public enum ValidationType
        {
            Required,
            Length,
            Date,
            Script,
            Regex,
            FieldCompare,
            NumericRange
        }
        #region Constructor

        public Validation()
        {
            this.ValidationDescription = string.Empty;
            this.Name = string.Empty;
            // Length starts at int.MinValue, not 0, and a copy keeps that value. Anything reading
            // Length therefore sees int.MinValue whenever Length was never assigned.
            this.Length = int.MinValue;
            this.Type = ValidationType.Required;
            this.HostScript = new ScriptSettings();
        }

        public Validation(Validation validation)
        {
            this.Type = validation.Type;
            this.Name = validation.Name;
            this.Length = validation.Length;
            this.ValidationDescription = validation.ValidationDescription;
            // HostScript is cloned only when present. A source whose HostScript was set to null
            // gives a copy with a null HostScript, even though the parameterless constructor never
            // leaves it null.
            if (validation.HostScript != null)
            {
                this.HostScript = new ScriptSettings(validation.HostScript);
            }
            this.Expression = validation.Expression;
            this.CompareToField = validation.CompareToField;
            this.CompareToOperator = validation.CompareToOperator;
			this.MinValue = validation.MinValue;
			this.MaxValue = validation.MaxValue;
        }

        #endregion

        #region Properties
        public ValidationType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string ValidationDescription
        {
            get { return _validationDescription; }
            set { _validationDescription = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public int Length
        {
            get { return _length; }
            set { _length = value; }
        }

        public ScriptSettings HostScript
        {
            get { return _hostScript; }
            set { _hostScript = value; }
        }

        public string Expression
        {
            get { return _expression; }
            set { _expression = value; }
        }

        public OperatorType CompareToOperator
        {
            get { return _compareToOperator; }
            set { _compareToOperator = value; }
        }

        public string CompareToField
        {
            get { return _compareToField; }
            set { _compareToField = value; }
        }

		/// <summary>
		/// These bounds are nullable, so either one can be left unset. Both start null and are
		/// copied as they are.
		/// </summary>
		public decimal? MinValue
		{
			get { return _minValue; }
			set { _minValue = value; }
		}

		public decimal? MaxValue
		{
			get { return _maxValue; }
			set { _maxValue = value; }
		}
		#endregion

        #region Fields
        private ValidationType _type;
        private string _validationDescription;
        private string _name;
        private int _length;
        private ScriptSettings _hostScript;
        private string _expression;
        private OperatorType _compareToOperator;
        private string _compareToField;
		private decimal? _minValue;
		private decimal? _maxValue;
		#endregion
	}
}
