/*
 * Recurrence is a property-backed record holding a name, an ordered list of directives and an
 * optional RecurrenceInternal settings node, all stored in its PropertyCollection. Setters write
 * straight to that collection and return the instance for chaining, while the directives and
 * settings are also kept as wrapper objects over their child nodes. When properties are assigned,
 * onPropertiesSet rebuilds those wrappers from the stored "Directives" and "_internal" nodes, and
 * IBuild.Prepare makes sure a directives collection exists.
 */
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.App.recurrence
{
    [Bindable(true)]
    public class Recurrence : Propertied, IBuild
    {
        #region Names

        public static class Names
        {
           public const string Internal = "_internal";
        }
        
        #endregion
        /// <summary>
        /// Stays null until a directive is added, Prepare runs or a "Directives" node is found on
        /// load; readers fall back to a shared empty list.
        /// </summary>
        protected DirectiveCollection _directives;
        protected RecurrenceInternal _internal;

        public Recurrence()
            : base("Recurrence")
        {
        }

        public Recurrence(PropertyCollection properties)
            : base(properties)
        {
        }

        #region Properties

        [Bindable(true)]
        public RecurrenceInternal Internal()
        {
            return _internal;
        }

        /// <summary>
        /// Keeps the given settings and stores their node under the "_internal" key that is read
        /// back on reload; null clears both.
        /// </summary>
        public Recurrence Internal(RecurrenceInternal i)
        {
            _internal = i;
            Properties.Properties(Names.Internal, i?.Properties);
            return this;
        }

        private void createInternal()
        {
            if (_internal == null)
            {
                _internal = new RecurrenceInternal(Properties.New(Names.Internal));
            }
        }


        [Bindable(true)]
        public string Name()
        {
            return Properties.String("Name");
        }

        public Recurrence Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        [Bindable(true)]
        [IsSorted(false)]
        public IOrdered<Directive> Directives()
        {
            return _directives ?? OrderedHelper<Directive>.Empty;
        }

        public Recurrence Directive(Directive directive)
        {
            // Creating the collection first means the first added directive also creates the
            // "Directives" child node under this record's properties.
            createDirectives();
            _directives.Add(directive);
            return this;
        }

        private void createDirectives()
        {
            if (_directives == null)
            {
                _directives = new DirectiveCollection(Properties.New("Directives"));
            }
        }

        #endregion
        #region Overrides

        protected override void onPropertiesSet()
        {
            // Only replaces the wrapper when a stored node exists; with no "Directives" node the
            // current field value is kept.
            if (Properties.Properties("Directives") is PropertyCollection existing)
            {
                _directives = new DirectiveCollection(existing);
            }

            if (Properties.Properties(Names.Internal) is PropertyCollection i)
            {
                _internal = new RecurrenceInternal(i);
            }
        }

        public static Recurrence Create(PropertyCollection properties)
        {
            return new Recurrence(properties);
        }

        #endregion
        #region IBuild
        /// <summary>
        /// Gives the builder a real, writable directives collection instead of the shared empty
        /// one, even when no directive was ever added.
        /// </summary>
        void IBuild.Prepare()
        {
            createDirectives();
        }
        #endregion
    };
}
