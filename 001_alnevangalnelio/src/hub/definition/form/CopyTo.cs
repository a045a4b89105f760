/*
 * Copy form named "CopyTo" that keeps an ordered list of data explicits in a child node named
 * "Explicits", in addition to the inherited include options. That list follows the same pattern as
 * the base: the adders or prepare make it lazily, onPropertiesSet rebuilds it from the stored
 * node, and while it is absent it reads as an empty ordered set. Each override calls the base
 * version first and then adds its own step.
 */
using System.ComponentModel;
using System.Collections.Generic;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.query.explicits;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.form
{
    [Bindable(true)]
    public class CopyTo : CopyForm<CopyTo>
    {
        protected static class Names
        {
            public const string Explicits = nameof(Explicits);
        }
        
        /// <summary>
        /// Null until an explicit is added, prepare runs, or a loaded collection holds an
        /// "Explicits" node.
        /// </summary>
        private PropertiedCollection<DataExplicit> _explicits;

        #region Explicits
        
        [Bindable(true)]
        public IOrdered<DataExplicit> Explicits() {

            return _explicits ?? OrderedHelper<DataExplicit>.Empty;
        }

        public CopyTo Explicits(IEnumerable<DataExplicit> explicits)
        {
            createExplicits();
            _explicits.AddRange(explicits);
            return this;
        }
        
        public CopyTo Explicit(DataExplicit @explicit)
        {
            createExplicits();
            _explicits.Add(@explicit);
            return this;
        }

        private void createExplicits()
        {
            if(_explicits == null) _explicits = new PropertiedCollection<DataExplicit>(Properties.New(Names.Explicits));
        }

        #endregion
        
        public CopyTo() : base("CopyTo")
        {
        }
        
        public CopyTo(PropertyCollection properties) : base(properties)
        {
        }
        
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var explicitsProperties = Properties.Properties(Names.Explicits);

            if (explicitsProperties != null)
            {
                _explicits = new PropertiedCollection<DataExplicit>(explicitsProperties);
            }
        }
        
        protected override void culturize(System.Func<string, string> tokenizer)
        {
            base.culturize(tokenizer);
            
            foreach (var includeOption in IncludeOptions())
            {
                includeOption.Label(tokenizer(includeOption.Label()));
            }
        }

        protected override void prepare()
        {
            base.prepare();
            // Runs after the base has set up the include options, so a prepared CopyTo has both
            // child nodes.
            createExplicits();
        }
    }
}
