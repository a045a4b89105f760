/*
 * The count expression. Its root name "Count" is what ExpressionFactory matches to rebuild it, and
 * EntityFeedDefConverter adds an instance of it to each aggregate it creates.
 */
using System.ComponentModel;

using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.feed.expression
{
    [Bindable(true)]
    public class Count : Expression
    {
        #region Construction
        public Count()
            : base(Names.Count)
        { }

        public Count(PropertyCollection properties)
            : base(properties)
        { }
        #endregion

        private static class Names
        {
            public const string Count = nameof(Count);
        }
    }
}
