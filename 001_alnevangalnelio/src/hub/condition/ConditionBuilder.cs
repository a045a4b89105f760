/*
 * Fluent builder that appends conditions to a list. AnyOf, AllOf and NoneOf each run a callback on
 * a nested builder over a fresh list, then wrap that list in a group condition and append the
 * group. Data hands a DataConditionBuilder the private addCondition callback. ModifyDataCondition
 * walks the built tree and swaps DataCondition nodes for whatever a mutator returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.condition
{
    public class ConditionBuilder
    {
        private List<Condition> _conditions;
        
        /// <summary>
        /// Keeps the caller's list itself, not a copy, so conditions added here appear in that
        /// list. The IEnumerable overload copies into a new list instead.
        /// </summary>
        public ConditionBuilder(List<Condition> conditions)
        {
            _conditions = conditions;
        }
        
        public ConditionBuilder(IEnumerable<Condition> conditions) : this(conditions.ToList())
        {
        }
        
        /// <summary>
        /// existingConditions are copied into the nested list first, so they come before anything
        /// build adds, and the caller's sequence is left alone. The group is appended only after
        /// build returns. A null build throws NullReferenceException.
        /// </summary>
        public ConditionBuilder AnyOf(Action<ConditionBuilder> build, IEnumerable<Condition> existingConditions = null)
        {
            var thisConditions = existingConditions != null ? new List<Condition>(existingConditions) : new List<Condition>();
            var conditionBuilder = new ConditionBuilder(thisConditions);

            build.Invoke(conditionBuilder);

            var anyOf = new AnyOfCondition(thisConditions);
            
            _conditions.Add(anyOf);

            return this;
        }
        
        /// <summary>
        /// Same steps as AnyOf, but the nested list is wrapped in an AllOfCondition.
        /// </summary>
        public ConditionBuilder AllOf(Action<ConditionBuilder> build, IEnumerable<Condition> existingConditions = null)
        {
            var thisConditions = existingConditions != null ? new List<Condition>(existingConditions) : new List<Condition>();
            var conditionBuilder = new ConditionBuilder(thisConditions);

            build.Invoke(conditionBuilder);

            var anyOf = new AllOfCondition(thisConditions);

            _conditions.Add(anyOf);

            return this;
        }
        
        /// <summary>
        /// Same steps as AnyOf, but the nested list is wrapped in a NoneOfCondition.
        /// </summary>
        public ConditionBuilder NoneOf(Action<ConditionBuilder> build, IEnumerable<Condition> existingConditions = null)
        {
            var thisConditions = existingConditions != null ? new List<Condition>(existingConditions) : new List<Condition>();
            var conditionBuilder = new ConditionBuilder(thisConditions);

            build.Invoke(conditionBuilder);

            var anyOf = new NoneOfCondition(thisConditions);

            _conditions.Add(anyOf);

            return this;
        }
        
        /// <summary>
        /// The DataConditionBuilder receives this builder and addCondition, so the condition it
        /// produces is appended to this builder's list.
        /// </summary>
        public DataConditionBuilder<ConditionBuilder> Data(string path)
        {
            return new DataConditionBuilder<ConditionBuilder>(this, addCondition, path);
        }

        public DataConditionBuilder<ConditionBuilder> Data(string path, bool isDynamic, EntityAttributeDataType dataType)
        {
            return new DataConditionBuilder<ConditionBuilder>(this, addCondition, path, isDynamic, dataType);
        }
        
        /// <summary>
        /// Appends one LinkCondition with the path and a from-range. Calling with no ids passes an
        /// empty array.
        /// </summary>
        public ConditionBuilder FromLink(string path, params long[] entityRange)
        {
            var linkCondition = new LinkCondition().Path(path).FromEntityRange(entityRange);
            _conditions.Add(linkCondition);
            return this;
        }
        
        public ConditionBuilder ToLink(string path, params long[] entityRange)
        {
            var linkCondition = new LinkCondition().Path(path).ToEntityRange(entityRange);
            _conditions.Add(linkCondition);
            return this;
        }
        
        public ConditionBuilder Match(string path)
        {
            var matchCondition = new MatchCondition().Path(path);
            _conditions.Add(matchCondition);
            return this;
        }
        
        /// <summary>
        /// Builds a TaskStatusCondition straight from the four arguments and appends it.
        /// </summary>
        public ConditionBuilder TaskStatus(string taskDef, string state, DataConditionType conditionType, string value)
        {
            var taskStatusCondition = new TaskStatusCondition(taskDef, state, conditionType, value);
            _conditions.Add(taskStatusCondition);
            return this;
        }

        /// <summary>
        /// Only the first condition in the list is looked at. If it is a DataCondition, the whole
        /// list is cleared and replaced by the mutator's result, so any later conditions are
        /// dropped. Otherwise its children are walked. For example, in [AllOf[Data a], Data c] only
        /// a reaches the mutator. An empty list or a null mutator does nothing.
        /// </summary>
        public void ModifyDataCondition(Func<DataCondition, Condition> mutator)
        {
            if (mutator == null)
                return;
            
            var rootCondition = _conditions?.FirstOrDefault();

            if (rootCondition == null)
                return;

            if (rootCondition is DataCondition rootCondIsData)
            {
                _conditions.Clear();
                _conditions.Add(mutator.Invoke(rootCondIsData));
            }
            else
                modifyDataCondition(_conditions?.FirstOrDefault(), mutator);
        }

        /// <summary>
        /// Loops over a snapshot (ToList), so Remove and Insert on the live collection don't break
        /// the loop. index counts positions, so a replacement lands in the slot it came from. For
        /// example, in [Data a, AnyOf[..], Data b], a is replaced at 0, the AnyOf at 1 is walked,
        /// and b is replaced at 2. A node is swapped only when the mutator returns a different
        /// object; returning the same one keeps in-place edits. Only ICollectionCondition children
        /// are walked, so a DataCondition's own children are not visited.
        /// </summary>
        private void modifyDataCondition(PropertiedCollection<Condition> conditions, Func<DataCondition, Condition> mutator)
        {
            if (conditions == null)
                return;

            var index = 0;
            
            foreach (var condition in conditions.ToList())
            {
                if (condition is DataCondition)
                {
                    var cond = condition as DataCondition;
                    var newCond = mutator.Invoke(cond);

                    if (!ReferenceEquals(newCond, cond))
                    {
                        conditions.Remove(cond);
                        conditions.Insert(index, newCond);
                    }
                }
                else if (condition is ICollectionCondition)
                    modifyDataCondition(condition, mutator);

                index++;
            }
        }
        
        /// <summary>
        /// Callback handed to DataConditionBuilder. Condition appends a prebuilt condition through
        /// the same path.
        /// </summary>
        private void addCondition(Condition condition) { _conditions.Add(condition); }
        public ConditionBuilder Condition(Condition condition) { addCondition(condition); return this; }
    }
}
