/*
 * Holds one legacy hub command: its display strings, the operations it runs and the conditions for
 * showing it. The copy constructor gives the copy its own lists. It clones each operation through
 * its virtual Copy and each condition through the Conditional copy constructor, so changing the
 * copy's lists leaves the source's lists as they were. LegacyHubCommandLoader fills these objects
 * from XML and writes them back.
 */
using alnevan.galnelio.hub.definition.legacy.operation;
using alnevan.galnelio.condition;
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.definition.legacy
{
    public class LegacyHubCommand
    {
        private string _label;
        private string _name;
        private string _attribute;
        private string _actor;
        private List<LegacyHubOperation> _operations;
        private List<Conditional> _visibleWhen;

        /// <summary>
        /// Starts both lists empty so loaders can append to Operations without a null check.
        /// </summary>
        public LegacyHubCommand()
        {
            Operations = new List<LegacyHubOperation>();
            VisibleWhen = new List<Conditional>();
        }

        /// <summary>
        /// Null or empty source lists give empty lists here, never null.
        /// </summary>
        public LegacyHubCommand(LegacyHubCommand flowCommand)
        {
            Name = flowCommand.Name;
            Label = flowCommand.Label;
            Attribute = flowCommand.Attribute;
            Actors = flowCommand.Actors;
            Operations = new List<LegacyHubOperation>();
            VisibleWhen = new List<Conditional>();

            if (flowCommand.Operations != null && flowCommand.Operations.Any())
            {
                foreach (var operation in flowCommand.Operations)
                {
                    // Each operation must be a subtype that overrides Copy, because the base
                    // LegacyHubOperation.Copy throws NotImplementedException.
                    Operations.Add(operation.Copy());
                }
            }

            if (flowCommand.VisibleWhen != null && flowCommand.VisibleWhen.Any())
            {
                foreach (var item in flowCommand.VisibleWhen)
                {
                    VisibleWhen.Add(new Conditional(item));
                }
            }
        }

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Attribute
        {
            get { return _attribute; }
            set { _attribute = value; }
        }

        /// <summary>
        /// Backed by _actor and read from and written to the XML element named Actor.
        /// </summary>
        public string Actors
        {
            get { return _actor; }
            set { _actor = value; }
        }

        public List<LegacyHubOperation> Operations
        {
            get { return _operations; }
            set { _operations = value; }
        }

        public List<Conditional> VisibleWhen
        {
            get { return _visibleWhen; }
            set { _visibleWhen = value; }
        }
    }
}
