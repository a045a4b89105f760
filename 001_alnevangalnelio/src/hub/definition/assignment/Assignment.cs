using System;
using System.ComponentModel;
using System.Linq;

using alnevan.galnelio.entity;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.embeddedworksheet;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.assignment {
    /// <summary>
    ///     Represents an Assignment to be made during a transaction workflow operation. Subclasses define specific behavior
    ///     for assignment values.
    /// </summary>
    /// <seealso cref="Empty"/>
    /// <seealso cref="SmartString"/>
    /// <seealso cref="VariableAssignment"/>
    public abstract class Assignment : Propertied {
        /// <summary>
        ///     Constructs an instance of this class with a supplied name.
        /// </summary>
        /// <param name="name"> The name of this assignment.</param>
        public Assignment(string name) : base(name) { }

        /// <summary>
        /// Constructs an instance of this class from a <see cref="PropertyCollection"/>.
        /// </summary>
        /// <param name="properties">A <see cref="PropertyCollection"/> containing the properties of this assignment.</param>
        public Assignment(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Each collection holds at most one condition. The setters clear it before adding.
        /// </summary>
        private ConditionCollection _conditions;
        private ConditionCollection _itemsConditions;

        /// <summary>
        ///     Gets the document update id of this assignment.
        /// </summary>
        [Bindable(false)]
        public long AssignmentId() {
            // Reads as 0 when unset.
            return Properties.LongOrDefault("AssignmentId", 0) ?? 0;
        }

        /// <summary>
        ///     Sets the assignment id of this operation.
        /// </summary>
        /// <param name="documentUpdateId"> The new value of the document update id that this assignment is associated to.</param>
        /// <returns>This instance of <see cref="Assignment" />, for property set chaining.</returns>
        public Assignment AssignmentId(long documentUpdateId) {
            Properties.Long("AssignmentId", documentUpdateId);
            return this;
        }

        /// <summary>
        ///     Gets the path to apply this assignment to.
        /// </summary>
        [Bindable(true)]
        [PathEditor]
        public string To() {
            return Properties.String("To");
        }

        /// <summary>
        ///     Sets the To of this operation.
        /// </summary>
        /// <param name="to"> The new value of the path to apply this assignment to.</param>
        /// <returns>This instance of <see cref="Assignment" />, for property set chaining.</returns>
        public Assignment To(string to) {
            Properties.String("To", to);

            return this;
        }

        /// <summary>
        /// Gets the path to apply this assignment to.
        /// </summary>
        public string ToExpression() {
            return Properties.String("ToExpression");
        }

        /// <summary>
        /// Sets the ToExpression of this operation.
        /// </summary>
        /// <param name="toExpression">The new value of the expression path.</param>
        /// <returns>This instance of <see cref="Assignment"/>, for property set chaining.</returns>
        public Assignment ToExpression(string toExpression) {
            Properties.String("ToExpression", toExpression);

            return this;
        }
        
        /// <summary>
        ///     Gets the state that this assignment applies within.
        /// </summary>
        [Bindable(true)]
        public AppliesWhenType AppliesWhen() {
            return Properties.EnumOrDefault("AppliesWhen", AppliesWhenType.Always);
        }

        /// <summary>
        ///     Sets the state that this assignment applies within.
        /// </summary>
        /// <param name="type"> The new value representing the state that this assignment applies within.</param>
        /// <returns>This instance of <see cref="Assignment" />, for property set chaining.</returns>
        public Assignment AppliesWhen(AppliesWhenType type) {
            Properties.Enum("AppliesWhen", type);
            return this;
        }

        [Bindable(true)]
        public Condition Condition() {
            return _conditions?.FirstOrDefault();
        }

        /// <summary>
        /// Setting null clears the existing condition but leaves the empty "Condition" collection
        /// in place. The collection is created only for a non-null condition.
        /// </summary>
        public Assignment Condition(Condition condition) {
            _conditions?.Clear();

            if (condition != null) {
                if (_conditions == null) {
                    _conditions = new ConditionCollection(Properties.New("Condition"));
                }

                _conditions.Add(condition);
            }

            return this;
        }

        [Bindable(true)]
        public Condition ItemsCondition() {
            return _itemsConditions?.FirstOrDefault();
        }

        /// <summary>
        /// Same rule as Condition, stored under "ItemsCondition".
        /// </summary>
        public Assignment ItemsCondition(Condition itemsConditions) {
            _itemsConditions?.Clear();

            if (itemsConditions != null) {
                if (_itemsConditions == null) {
                    _itemsConditions = new ConditionCollection(Properties.New("ItemsCondition"));
                }

                _itemsConditions.Add(itemsConditions);
            }

            return this;
        }

        /// <summary>
        ///     Gets whether or not applications of the assignment are initial value-based.
        /// </summary>
        [Bindable(true)]
        public bool IsInitialValue() {
            // An explicit IsInitialValue of true wins. Otherwise a legacy SuppressModified flag is
            // also treated as initial-value, so old definitions still behave that way.
            if (Properties.BoolOrDefault("IsInitialValue", false) ?? false) {
                return true;
            }

            // We have SuppressModified in some workflows that caused an edit on the document.
            // however, if this was crafted as an initial value-only type of assignment, SuppressModified 
            // should be honored.
            return Properties.BoolOrDefault("SuppressModified", false) ?? false;
        }

        /// <summary>
        ///     Sets whether or not applications of the assignment are initial value-based.
        /// </summary>
        /// <param name="isInitialValue"> The new value representing whether or not assignments are initial value-based</param>
        /// <returns>This instance of <see cref="Assignment" />, for property set chaining.</returns>
        public Assignment IsInitialValue(bool isInitialValue) {
            Properties.Bool("IsInitialValue", isInitialValue);
            return this;
        }

        /// <summary>
        /// Sets whether or not applications of the assignment are initial value-based.
        /// </summary>
        [Obsolete]
        public Assignment SuppressModified(bool suppressModified) {
            Properties.Bool("SuppressModified", suppressModified);

            return this;
        }

        /// <summary>
        /// Gets the data type of this assignment.
        /// </summary>
        /// <returns>The entity attribute data type.</returns>
        public virtual EntityAttributeDataType DataType() {
            // Subclasses override this to report the type they assign. Empty and Resolve keep
            // Default.
            return EntityAttributeDataType.Default;
        }

        /// <summary>
        ///     Allows custom culturization of any fields that subclasses may inherit from operations or more specific assignment types.
        /// </summary>
        /// <param name="tokenizer">Function that takes a resource key and returns the culturized value.</param>
        public void Culturize(Func<string, string> tokenizer) {
            culturize(tokenizer);
        }

        /// <summary>
        /// Hook for subclasses. The public Culturize always routes through here.
        /// </summary>
        protected virtual void culturize(Func<string, string> tokenizer) {
            // do nothing by default.
        }

        /// <summary>
        /// Does not call base.onPropertiesSet, unlike the calendar types. Rebuilds conditions and
        /// the worksheet mapping from the stored collections.
        /// </summary>
        protected override void onPropertiesSet() {
            PropertyCollection conditions = Properties.Properties("Condition");
            if (conditions != null) {
                this._conditions = new ConditionCollection(conditions);
            }

            PropertyCollection itemsConditions = Properties.Properties("ItemsCondition");
            if (itemsConditions != null) {
                this._itemsConditions = new ConditionCollection(itemsConditions);
            }

            PropertyCollection worksheet = Properties.Properties("Worksheet");
            if (worksheet != null) {
                _worksheet = new EmbeddedWorksheetMapping(worksheet);
            }
        }

        private EmbeddedWorksheetMapping _worksheet;
        [Bindable(true)]
        public EmbeddedWorksheetMapping Worksheet() {
            return _worksheet;
        }

        /// <summary>
        /// Null clears both the cached mapping and the stored "Worksheet" collection.
        /// </summary>
        public Assignment Worksheet(EmbeddedWorksheetMapping worksheet) {
            _worksheet = worksheet;
            Properties.Properties("Worksheet", worksheet?.Properties);
            return this;
        }
    }
}
