/*
 * Models a lock directive that holds EntityId and Entity strings in the base Properties store and
 * an ordered list of nested directives. The list is a DirectiveCollection over a Directives
 * sub-collection with this directive as its container. It is created lazily by Directive(),
 * restored by onPropertiesSet or ensured by IBuild.Prepare.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class LockDirective
        : Directive, IBuild, IDirectiveContainer
    {
        [Bindable(true)]
        public string EntityId()
        {
            return (Properties.String("EntityId"));
        }

        /// <summary>
        /// Stores the argument unchanged under EntityId; the parameter name marks it as an
        /// expression, and nothing here evaluates it.
        /// </summary>
        public LockDirective EntityId(string entityIdExpression)
        {
            Properties.String("EntityId", entityIdExpression);
            return (this);
        }

        [Bindable(true)]
        public string Entity()
        {
            return (Properties.String("Entity"));
        }

        public LockDirective Entity(string entityExpression)
        {
            Properties.String("Entity", entityExpression);
            return (this);
        }

        /// <summary>
        /// Yields the shared empty ordered set until a directive is added or restored.
        /// </summary>
        [Bindable(true)]
        [IsSorted(false)]
        public IOrdered<Directive> Directives()
        {
            IOrdered<Directive> directives = _directives;
            return directives ?? OrderedHelper<Directive>.Empty;
        }

        public LockDirective Directive(Directive directive)
        {
            createDirectives();

            _directives.Add(directive);

            return (this);
        }

        private DirectiveCollection _directives;

        public LockDirective()
            : base(Names.Lock)
        {
        }

        public LockDirective(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Both this and onPropertiesSet apply Container(this), so nested directives see the same
        /// container whichever path built the list.
        /// </summary>
        private void createDirectives()
        {
            if (_directives == null)
                _directives = new DirectiveCollection(Properties.New("Directives")).Container(this);
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection directives = Properties.Properties("Directives");
            if (directives != null)
                _directives = new DirectiveCollection(directives).Container(this);
        }

        /// <summary>
        /// Reachable only via an IBuild reference; ensures the Directives sub-collection exists.
        /// </summary>
        void IBuild.Prepare()
        {
            createDirectives();
        }

        public static class Names
        {
            public const string LockDirective = "LockDirective";
            public const string Lock = "Lock";
        }
    }
}
