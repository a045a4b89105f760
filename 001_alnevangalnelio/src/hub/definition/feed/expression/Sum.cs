/*
 * A sum expression over a path. The path is edited against an entity feed's EntityDef and stored
 * as a "Path" string, and the root name "Sum" is the string ExpressionFactory matches to rebuild
 * this type.
 */
using System.ComponentModel;

using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.feed.expression 
{
    [Bindable(true)]
    public class Sum : Expression
    {
        [Bindable(true)]
        [PathEditor("EntityDef", typeof(EntityFeedDef))]
        public string Path()
        {
            return Properties.String("Path");
        }

        /// <summary>
        /// Returns Sum rather than Expression, so Path can be chained before the inherited To
        /// setter.
        /// </summary>
        public Sum Path(string path)
        {
            Properties.String("Path", path);
            return this;
        }

        #region Construction
        public Sum()
            : base(Names.Sum)
        { }

        public Sum(PropertyCollection properties)
            : base(properties)
        { }
        #endregion

        private static class Names
        {
            public const string Sum = nameof(Sum);
        }
    }
}
