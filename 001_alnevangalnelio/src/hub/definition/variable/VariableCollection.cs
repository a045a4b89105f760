/*
 * Keeps an ordered set of variable definitions in a property collection named Variables and
 * rebuilds each entry as the matching Variable subclass. Both constructors pass createVariable to
 * PropertiedCollection as the factory for child property collections. The factory chooses the
 * concrete type from the child's PropertyName alone. The names in the switch must match the names
 * each variable class gives its own collection, so a new variable type needs a case here as well
 * as a class.
 */
using alnevan.galnelio.hub.definition.variable;
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.variable {

    public class VariableCollection:PropertiedCollection<Variable>
    {
        /// <summary>
        /// The parameterless form starts a new collection named Variables; the other wraps an
        /// existing collection, such as the one VariableSet finds under its Variables key.
        /// </summary>
        public VariableCollection(): base("Variables", createVariable){}
        public VariableCollection(PropertyCollection properties ):base( properties, createVariable) { }
        /// <summary>
        /// Maps a stored entry to its wrapper by name only. For example, an entry named TimeDiff,
        /// as written by the parameterless TimeDiffVariable constructor, comes back as a
        /// TimeDiffVariable around the same properties. Matching is exact and case-sensitive,
        /// because a C# string switch compares ordinally.
        /// </summary>
        private static Variable createVariable(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case "Data":
                    return new DataVariable(properties);
                case "VariableSet":
                    return new VariableSetVariable(properties);
                case "Add":
                    return new AddVariable(properties);
                case "Subtract":
                    return new SubtractVariable(properties);
                case "Multiply":
                    return new MultiplyVariable(properties);
                case "Divide":
                    return new DivideVariable(properties);
                case "Entities":
                    return new EntitiesVariable(properties);
                case "Sum":
                    return new SumVariable(properties);
                case "Absolute":
                    return new AbsoluteVariable(properties);
                case "TimeDiff":
                    return new TimeDiffVariable(properties);
                case "DateDiff":
                    return new DateDiffVariable(properties);
                case "Round":
                    return new RoundVariable(properties);
                case "Count":
                    return new CountVariable(properties);
                case "Cost":
                    return new CostVariable(properties);
                case "FormattedNumber":
                    return new FormattedNumberVariable(properties);
                case "RichText":
                    return new RichTextVariable(properties);
                case "Text":
                    return new TextVariable(properties);
                case "Join":
                    return new JoinVariable(properties);
                case "Dictionary":
                    return new DictionaryVariable(properties);
                case "List":
                    return new ListVariable(properties);
                case "ElementAt":
                    return new ElementAtVariable(properties);
                case "First":
                    return new FirstVariable(properties);
                case "Last":
                    return new LastVariable(properties);
                case "Intersect":
                    return new IntersectVariable(properties);
                case "Union":
                    return new UnionVariable(properties);
                case "Except":
                    return new ExceptVariable(properties);
                case "Formula":
                    return new FormulaVariable(properties);
                case "SmartString":
                    return new SmartStringVariable(properties);
                case "ResolveValue":
                    return new ResolveValueVariable(properties);
                case "OffsetDate":
                    return new OffsetDateVariable(properties);
                case "DatePart":
                    return new DatePartVariable(properties);
                case "FormattedCurrency":
                    return new FormattedCurrencyVariable(properties);
                case "RoundCurrency":
                    return new RoundCurrencyVariable(properties);
                case "CurrencyRate":
                    return new CurrencyRateVariable(properties);
                case "NextSequence":
                    return new NextSequenceVariable(properties);
                case "Configuration":
                    return new ConfigurationVariable(properties);
                case "String":
                    return new StringVariable(properties);
                case "ReferenceEvaluation":
                    return new ReferenceEvaluationVariable(properties);
                case "Replace":
                    return new ReplaceVariable(properties);
                case "EntitiesIndex":
                    return new EntitiesIndexVariable(properties);
                // This is the only case whose name carries a prefix joined by an underscore; the
                // string must match exactly as written.
                case "System_TaskParticipants":
                    return new System_TaskParticipantsVariable(properties);

                // Any name not listed, including a differently cased one such as timediff, yields
                // null instead of an exception, so handling of that entry is left to
                // PropertiedCollection.
                default:
                    return null;
            }
        }

        private static class Names
        {
            public const string Variables = "Variables";
        }

    }
}
