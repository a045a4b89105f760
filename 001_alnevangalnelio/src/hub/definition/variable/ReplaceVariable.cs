/*
 * Defines a "Replace" variable that holds a RegEx pattern, a With replacement and a
 * ReplaceWithEmptyString flag. It extends the non-generic Variable, so inherited setters such as
 * Name return Variable, while its own setters return ReplaceVariable.
 */
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.variable
{
    [System.ComponentModel.Bindable(true)]
    public class ReplaceVariable : Variable
    {
        /// <summary>
        /// `new` hides the protected Variable.Names, so inside this class Names.Replace and the
        /// other keys resolve to this class.
        /// </summary>
        public new static class Names
        {
            public const string Replace = "Replace";
            public const string RegEx = "RegEx";
            public const string With = "With";
            public const string ReplaceWithEmptyString = "ReplaceWithEmptyString";
        }

        public ReplaceVariable() : base(Names.Replace)
        {

        }

        /// <summary>
        /// Lets a caller register these same settings under a different name.
        /// </summary>
        public ReplaceVariable(string name) : base(name)
        {

        }

        public ReplaceVariable(PropertyCollection properties) : base(properties)
        {

        }

        [System.ComponentModel.Bindable(true)]
        [ExpressionEditor]
        public string RegEx() => Properties.String("RegEx");

        public ReplaceVariable RegEx(string regex)
        {
            Properties.String("RegEx", regex);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        [ExpressionEditor]
        public string With() => Properties.String("With");

        public ReplaceVariable With(string with)
        {
            Properties.String("With", with);
            return this;
        }

        /// <summary>
        /// Typed as bool? but falls back to false when the key is missing, so an unset flag reads
        /// as false rather than null; the setter accepts only a plain bool.
        /// </summary>
        [System.ComponentModel.Bindable(true)]
        public bool? ReplaceWithEmptyString() => Properties.BoolOrDefault(Names.ReplaceWithEmptyString, false);

        public ReplaceVariable ReplaceWithEmptyString(bool replaceWithEmptyString)
        {
            Properties.Bool(Names.ReplaceWithEmptyString, replaceWithEmptyString);
            return this;
        }
    }
}
