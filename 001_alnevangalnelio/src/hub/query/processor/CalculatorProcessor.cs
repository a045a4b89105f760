/*
 * Configures a processor, stored entirely in its property collection, that names an application
 * and one or more entity definitions, and presents itself as the attribute provider for the single
 * definition held under EntityDef. Getters read and fluent setters write the shared Properties
 * keys listed in Names, so a value set through one overload is what the matching getter returns.
 * On the provider side it answers a lookup only for that one definition name, and its Resolve
 * returns null for every path.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using System.Collections;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.query.processor
{
    public class CalculatorProcessor : Processor, IEntityDefMetadataProvider, IEntityDefAttributeProvider, IEnumerable<IEntityDefAttribute>
    {
        /// <summary>
        /// The parameterless constructor passes the type name to the base class, while the other
        /// constructor rebuilds an instance around an existing property collection.
        /// </summary>
        public CalculatorProcessor() : base(Names.CalculatorProcessor)
        {
        }

        public CalculatorProcessor(PropertyCollection properties) : base(properties)
        {
        }

        public string AppName()
        {
            return Properties.String(Names.AppName);
        }

        public CalculatorProcessor AppName(string appName)
        {
            Properties.String(Names.AppName, appName);
            return this;
        }

        public string EntityDef()
        {
            return Properties.String(Names.EntityDef);
        }

        public CalculatorProcessor EntityDef(string entityDef)
        {
            Properties.String(Names.EntityDef, entityDef);
            return this;
        }

        public IEnumerable<string> EntityDefs()
        {
            return Properties.Strings(Names.EntityDefs, false);
        }

        /// <summary>
        /// Both EntityDefs setters write the same key that EntityDefs() reads back as a sequence.
        /// </summary>
        public CalculatorProcessor EntityDefs(string entityDefs)
        {
            Properties.String(Names.EntityDefs, entityDefs);
            return this;
        }

        public CalculatorProcessor EntityDefs(IEnumerable<string> entityDefs)
        {
            Properties.Strings(Names.EntityDefs, entityDefs, false);
            return this;
        }

        public override bool? ImplicitsRequired => true;

        /// <summary>
        /// Matches by exact, case-sensitive string equality against EntityDef(), so any other name
        /// yields null, including every name when no EntityDef is set. entityDefName must not be
        /// null because Equals is called on it.
        /// </summary>
        public IEntityDefAttributeProvider GetEntityDef(string entityDefName)
        {
            if (entityDefName.Equals(EntityDef()))
            {
                return this;
            }
            return null;
        }

        public IEnumerator<IEntityDefAttribute> GetEnumerator()
        {
            return null;
        }

        public IEntityDefAttribute Resolve(string path)
        {
            return null;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return null;
        }

        private static class Names
        {
            public const string CalculatorProcessor = "CalculatorProcessor";
            public const string AppName = "AppName";
            public const string EntityDef = "EntityDef";
            public const string EntityDefs = "EntityDefs";
        }
    }
}
