/*
 * Builds data conditions through a fluent API. Each comparison method creates a new DataCondition
 * carrying the builder's path, dynamic flag and data type, sets the comparison type and its
 * operand, hands the condition to the supplied callback and returns the continuation object. This
 * lets an owner hand out a builder for one path and get itself back after one comparison. The
 * builder keeps no list of its own: what happens to each condition is up to the callback, and
 * calling two methods adds two separate conditions.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.hub.condition {
    /// <summary>
    /// T is the type handed back after each comparison; the builder never inspects it.
    /// </summary>
    public class DataConditionBuilder<T> {
        /// <summary>
        /// Returned unchanged by every comparison method.
        /// </summary>
        private readonly T _continuation;
        private readonly string _path;
        private readonly bool _isDynamic;
        /// <summary>
        /// Receives each finished condition and is invoked once per comparison call. There is no
        /// null check, so a null callback throws at the first call.
        /// </summary>
        private readonly System.Action<Condition> _addCondition;
        private readonly EntityAttributeDataType _dataType;

        /// <summary>
        /// Shorthand for a static path with the Default data type.
        /// </summary>
        public DataConditionBuilder(T continuation, System.Action<Condition> addCondition, string path) : this(continuation, addCondition, path, false, EntityAttributeDataType.Default) { }

        /// <summary>
        /// Stores the settings used for every condition this builder makes. None of them are
        /// validated, so a null or empty path passes straight through.
        /// </summary>
        public DataConditionBuilder(T continuation, System.Action<Condition> addCondition, string path, bool isDynamic, EntityAttributeDataType dataType) {
            _continuation = continuation;
            _addCondition = addCondition;
            _path = path;
            _isDynamic = isDynamic;
            _dataType = dataType;
        }

        /// <summary>
        /// String overloads store the operand in Value. For example, LessThan("10") on path Cost
        /// yields a data condition with Path Cost, type LessThan and Value "10". The text is stored
        /// exactly as given.
        /// </summary>
        public T LessThan(string value) {
            var datacondition = createDataCondition().ConditionType(DataConditionType.LessThan).Value(value);

            // The condition is handed over only after it is fully configured, so the callback
            // never receives a partly set condition.
            _addCondition.Invoke(datacondition);
            return _continuation;
        }

        /// <summary>
        /// Date overloads store a DateOffset and an optional Current instead of a Value. Current
        /// defaults to null and is passed straight to the condition's Current setter.
        /// </summary>
        public T LessThan(DateOffset dateTimeOffset, Current current = null) {
            var datacondition = createDataCondition().ConditionType(DataConditionType.LessThan).DateOffset(dateTimeOffset).Current(current);

            _addCondition.Invoke(datacondition);
            return _continuation;
        }

        public T LessThanOrEqualTo(string value) {
            var datacondition = createDataCondition().ConditionType(DataConditionType.LessThanOrEqualTo).Value(value);

            _addCondition.Invoke(datacondition);
            return _continuation;
        }

        public T LessThanOrEqualTo(DateOffset dateTimeOffset, Current current = null) {
            var datacondition = createDataCondition().ConditionType(DataConditionType.LessThanOrEqualTo).DateOffset(dateTimeOffset).Current(current);

            _addCondition.Invoke(datacondition);
            return _continuation;
        }

        public T GreaterThan(string value) {
            var datacondition = createDataCondition().ConditionType(DataConditionType.GreaterThan).Value(value);

            _addCondition.Invoke(datacondition);
            return _continuation;
        }

        public T GreaterThan(DateOffset dateTimeOffset, Current current = null) {
            var datacondition = createDataCondition().ConditionType(DataConditionType.GreaterThan).DateOffset(dateTimeOffset).Current(current);

            _addCondition.Invoke(datacondition);
            return _continuation;
        }

        public T GreaterThanOrEqualTo(string value) {
            var datacondition = createDataCondition().ConditionType(DataConditionType.GreaterThanOrEqualTo).Value(value);

            _addCondition.Invoke(datacondition);
            return _continuation;
        }

        public T GreaterThanOrEqualTo(DateOffset dateTimeOffset, Current current = null) {
            var datacondition = createDataCondition().ConditionType(DataConditionType.GreaterThanOrEqualTo).DateOffset(dateTimeOffset).Current(current);

            _addCondition.Invoke(datacondition);
            return _continuation;
        }

        public T EqualTo(string value) {
            var datacondition = createDataCondition().ConditionType(DataConditionType.EqualTo).Value(value);

            _addCondition.Invoke(datacondition);
            return _continuation;
        }

        public T EqualTo(DateOffset dateTimeOffset, Current current = null) {
            var datacondition = createDataCondition().ConditionType(DataConditionType.EqualTo).DateOffset(dateTimeOffset).Current(current);

            _addCondition.Invoke(datacondition);
            return _continuation;
        }

        public T NotEqualTo(string value) {
            var datacondition = createDataCondition().ConditionType(DataConditionType.NotEqualTo).Value(value);

            _addCondition.Invoke(datacondition);
            return _continuation;
        }

        public T NotEqualTo(DateOffset dateTimeOffset, Current current = null) {
            var datacondition = createDataCondition().ConditionType(DataConditionType.NotEqualTo).DateOffset(dateTimeOffset).Current(current);

            _addCondition.Invoke(datacondition);
            return _continuation;
        }

        /// <summary>
        /// Contains, DoesNotContain, StartsWith and EndsWith have only string forms, unlike the
        /// ordered and equality comparisons.
        /// </summary>
        public T Contains(string value) {
            var datacondition = createDataCondition().ConditionType(DataConditionType.Contains).Value(value);

            _addCondition.Invoke(datacondition);
            return _continuation;
        }

        public T DoesNotContain(string value) {
            var datacondition = createDataCondition().ConditionType(DataConditionType.DoesNotContain).Value(value);

            _addCondition.Invoke(datacondition);
            return _continuation;
        }

        public T StartsWith(string value) {
            var datacondition = createDataCondition().ConditionType(DataConditionType.StartsWith).Value(value);

            _addCondition.Invoke(datacondition);
            return _continuation;
        }
        public T EndsWith(string value) {
            var datacondition = createDataCondition().ConditionType(DataConditionType.EndsWith).Value(value);

            _addCondition.Invoke(datacondition);
            return _continuation;
        }

        /// <summary>
        /// The presence checks from here down to IsTrue set only the condition type and carry no
        /// operand.
        /// </summary>
        public T HasValue() {
            var datacondition = createDataCondition().ConditionType(DataConditionType.HasValue);

            _addCondition.Invoke(datacondition);
            return _continuation;
        }

        public T HasNoValue() {
            var datacondition = createDataCondition().ConditionType(DataConditionType.HasNoValue);

            _addCondition.Invoke(datacondition);
            return _continuation;
        }

        public T HasAttribute() {
            var datacondition = createDataCondition().ConditionType(DataConditionType.HasAttribute);

            _addCondition.Invoke(datacondition);
            return _continuation;
        }

        public T HasNoAttribute() {
            var datacondition = createDataCondition().ConditionType(DataConditionType.HasNoAttribute);

            _addCondition.Invoke(datacondition);
            return _continuation;
        }

        public T HasLink() {
            // HasLink and HasNoLink, like the attribute checks above, differ only in the type they
            // set.
            var datacondition = createDataCondition().ConditionType(DataConditionType.HasLink);

            _addCondition.Invoke(datacondition);
            return _continuation;
        }

        public T HasNoLink() {
            var datacondition = createDataCondition().ConditionType(DataConditionType.HasNoLink);

            _addCondition.Invoke(datacondition);
            return _continuation;
        }

        public T IsFalse() {
            var datacondition = createDataCondition().ConditionType(DataConditionType.IsFalse);

            _addCondition.Invoke(datacondition);
            return _continuation;
        }

        public T IsTrue() {
            var datacondition = createDataCondition().ConditionType(DataConditionType.IsTrue);

            _addCondition.Invoke(datacondition);
            return _continuation;
        }

        /// <summary>
        /// Method for distinct collection comparison.
        /// </summary>
        /// <param name="valuePath">Pertain to the collection's path.</param>
        public T IsDistinct(string valuePath) {
            // Stores the argument as ValuePath, not Value, which GetAllPaths and
            // GetAllDataConditions in DataCondition then pick up as a second path.
            var datacondition = createDataCondition().ConditionType(DataConditionType.IsDistinct).ValuePath(valuePath);

            _addCondition.Invoke(datacondition);
            return _continuation;
        }

        public T In(IEnumerable<string> values) {
            // Values are joined into one comma-separated string: ["a","b","c"] becomes "a,b,c",
            // and an empty sequence becomes an empty string. A null sequence makes ToArray throw
            // ArgumentNullException before anything is added.
            var datacondition = createDataCondition().ConditionType(DataConditionType.In).Values(string.Join(",", values.ToArray()));

            _addCondition.Invoke(datacondition);
            return _continuation;
        }

        public T NotIn(IEnumerable<string> values) {
            // Joins the values the same way In does; only the condition type differs.
            var datacondition = createDataCondition().ConditionType(DataConditionType.NotIn).Values(string.Join(",", values.ToArray()));

            _addCondition.Invoke(datacondition);
            return _continuation;
        }

        public T WhereAny(Condition childCondition) {
            // The child is nested inside the new data condition with Add rather than passed to the
            // callback on its own, so the owner only receives the wrapper.
            var dataCondition = createDataCondition().ConditionType(DataConditionType.WhereAny);
            dataCondition.Add(childCondition);
            _addCondition.Invoke(dataCondition);
            return _continuation;
        }

        public T WhereAll(Condition childCondition) {
            // Same as WhereAny, but with the type WhereAll.
            var dataCondition = createDataCondition().ConditionType(DataConditionType.WhereAll);
            dataCondition.Add(childCondition);
            _addCondition.Invoke(dataCondition);
            return _continuation;
        }

        /// <summary>
        /// Utility method to create a new data condition to configure
        /// </summary>
        private DataCondition createDataCondition() {
            // The single place the shared path, dynamic flag and data type are applied, so every
            // condition from this builder starts with the same three settings.
            return new DataCondition().Path(_path).IsDynamic(_isDynamic).DataType(_dataType);
        }
    }
}
