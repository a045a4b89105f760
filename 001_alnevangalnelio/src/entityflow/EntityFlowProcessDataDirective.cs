/*
 * A directive that can hold child directives, kept both in a typed DirectiveCollection and as the
 * Directives sub-collection of its properties. Children are added fluently, the collection is
 * created on the first add, and onPropertiesSet rebuilds it when properties are loaded. The
 * generic subclass repeats the add method so that chains return the concrete directive type.
 */
using alnevan.galnelio.app;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.collection;

namespace alnevan.galnelio.entityflow
{
    public abstract class EntityFlowProcessDataDirective : Directive
    {
        protected DirectiveCollection _directives;

		public EntityFlowProcessDataDirective(string name)
			: base(name)
		{
		}

        public EntityFlowProcessDataDirective(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Never null; returns an empty ordered sequence when no child was added or loaded.
        /// </summary>
        public IOrdered<Directive> Directives()
        {
			IOrdered<Directive> directives = _directives;
			return directives ?? OrderedHelper<Directive>.Empty;
        }

        public EntityFlowProcessDataDirective Directive(Directive directive)
		{
			createDirectives();
			_directives.Add(directive);
			return this;
		}

		protected void createDirectives()
		{
			if (_directives == null)
			{
                _directives = new DirectiveCollection(Properties.New("Directives"));
			}
		}

		/// <summary>
		/// Runs the base handling first and then picks up a loaded Directives sub-collection.
		/// Without one, _directives keeps its current value.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

            PropertyCollection directiveCollectionPropertyCollection = Properties.Properties("Directives");
            if (directiveCollectionPropertyCollection != null)
			{
                _directives = new DirectiveCollection(directiveCollectionPropertyCollection);
			}
		}
    }

    public abstract class EntityFlowProcessDataDirective<T> : EntityFlowProcessDataDirective where T : EntityFlowProcessDataDirective
    {
        public EntityFlowProcessDataDirective(string name)
            : base(name)
        {
        }

        public EntityFlowProcessDataDirective(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Hides the base Directive method so that, when X derives from
        /// EntityFlowProcessDataDirective&lt;X&gt;, new X().Directive(a).Directive(b) stays typed
        /// as X. The as cast gives null if this object is not a T.
        /// </summary>
        public new T Directive(Directive directive)
        {
            createDirectives();
            _directives.Add(directive);
            return this as T;
        }
    }
}
