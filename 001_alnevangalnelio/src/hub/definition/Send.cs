/*
 * Describes a send step: an after-script string, ordered To and CC recipient lists, and a set of
 * explicit data paths, all held as named children of Properties. Each list is wrapped in a typed
 * collection. That collection is created the first time an item is added, or rebuilt from the
 * stored child in onPropertiesSet when the object is built from existing properties. Readers
 * return an empty sequence when a list was never created, and adders return the instance for
 * chaining.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.query.explicits;
using alnevan.galnelio.property;


namespace alnevan.galnelio.hub.definition
{
    public class Send : Propertied
    {
        /// <summary>
        /// Can hold entries of any Explicit type; DataExplicits() exposes only the DataExplicit
        /// ones.
        /// </summary>
        private ExplicitCollection? _explicits;
        private RecipientCollection? _cc;
        private RecipientCollection? _to;

        public string? AfterScript()
        {
            return this.Properties.String(Names.AfterScript);
        }

        public Send AfterScript(string? afterScript)
        {
            this.Properties.String(Names.AfterScript, afterScript);
            return this;
        }

        public Send CC(Recipient cc)
        {
            // Creates the CC child collection on first use, so the recipient is stored under the
            // CC name.
            createCCs();
            _cc.Add(cc);

            return this;
        }

        private void createCCs()
        {
            if (_cc == null)
                _cc = new RecipientCollection(this.Properties.New(Names.CC));
        }

        public Send RemoveCC(Recipient cc)
        {
            _cc.Remove(cc);

            return this;
        }

        /// <summary>
        /// Gets the CCs to be emailed.
        /// </summary>
        [Bindable(true)]
        public IOrdered<Recipient> CCs()
        {
            // Assigning to the interface type lets the null-coalescing fall back to the shared
            // empty list when no CC was ever added, so callers never receive null.
            IOrdered<Recipient> recipients = _cc;

            return recipients ?? OrderedHelper<Recipient>.Empty;
        }

        public Send To(Recipient to)
        {
            createTOs();
            _to.Add(to);

            return this;
        }

        private void createTOs()
        {
            if (_to == null)
                _to = new RecipientCollection(this.Properties.New(Names.To));
        }

        public Send RemoveTo(Recipient to)
        {
            _to.Remove(to);

            return this;
        }

        /// <summary>
        /// Gets the TOs to be emailed.
        /// </summary>
        [Bindable(true)]
        public IOrdered<Recipient> TOs()
        {
            IOrdered<Recipient> recipients = _to;

            return recipients ?? OrderedHelper<Recipient>.Empty;
        }

        public IEnumerable<DataExplicit> DataExplicits()
        {
            if (_explicits == null)
                return Enumerable.Empty<DataExplicit>();

            // OfType skips any entry in the collection that is not a DataExplicit.
            return _explicits.OfType<DataExplicit>();
        }

        public Send DataExplicits(params string[] paths)
        {
            // The cast selects the IEnumerable overload; without it, a string array would bind
            // back to this params overload and call itself.
            return DataExplicits((IEnumerable<string>)paths);
        }

        public Send DataExplicits(IEnumerable<string> paths)
        {
            // Each path is wrapped in a new DataExplicit and appended in order; an empty sequence
            // adds nothing but still returns the instance.
            foreach (string path in paths)
            {
                DataExplicit @explicit = new DataExplicit(path);
                addExplicit(@explicit);
            }

            return this;
        }

        /// <summary>
        /// Creates an instance of Send
        /// </summary>
        public Send()
            : base(nameof(Send))
        {
        }

        public Send(PropertyCollection properties)
            : base(properties)
        { }

        /// <summary>
        /// Called when properties set.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Each of the three children is rebuilt only if present, so a list absent from the
            // stored properties keeps its current field value.
            PropertyCollection properties = Properties.Properties(Names.Explicits);
            if (properties != null)
                _explicits = new ExplicitCollection(properties);

            properties = Properties.Properties(Names.CC);
            if (properties != null)
                _cc = new RecipientCollection(properties);

            properties = Properties.Properties(Names.To);
            if (properties != null)
                _to = new RecipientCollection(properties);
        }

        /// <summary>
        /// Follows the same create-on-first-use pattern as createCCs and createTOs, here for the
        /// Explicits child.
        /// </summary>
        private void addExplicit(query.explicits.Explicit @explicit)
        {
            if (_explicits == null)
                _explicits = new ExplicitCollection(Properties.New(Names.Explicits));

            _explicits.Add(@explicit);
        }

        private static class Names
        {
            public const string Send = nameof(Send);
            public const string Explicits = nameof(Explicits);
            public const string To = nameof(To);
            public const string CC = nameof(CC);
            public const string AfterScript = nameof(AfterScript);
        }
    }
}
