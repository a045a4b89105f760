/*
 * Describes app parts and references to them, stored in property collections.
 * PartDefinitionTypeMap pairs each invocation keyword with the definition kind it calls.
 * PartsReference names a part in an app and carries nested Properties and Targets children, and
 * PartToAssemble ties such a reference to a container of a given CLR type. The reference classes
 * keep typed caches of their nested children: setters write the cache and the child collection
 * together, and onPropertiesSet rebuilds the cache when a collection is attached. Collections
 * build their items through static factory methods.
 */
using alnevan.galnelio;
using alnevan.galnelio.property;
using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace alnevan.galnelio.app.parts
{
    public class PartDefinitionTypeMap
    {
        /// <summary>
        /// Maps invocation names to definition names. Most pairs share a name, but Event maps to
        /// OnEvent, View to ViewDef, Region to ContentRegion, Map to MapDef, Directives to
        /// DirectiveSet, Variables to VariableSet, Reference to Query, StepTo to Step and Approve
        /// to Approval. A duplicate key would make this initializer throw on first use of the type,
        /// so new invocation names must stay distinct.
        /// </summary>
        public static readonly Dictionary<string, string> PartInvocationDefinitionPairs = new Dictionary<string, string>
        {
            { Invocations.Function,   Definitions.Function   },
            { Invocations.Event,      Definitions.OnEvent    },
            { Invocations.View,       Definitions.ViewDef    },
            { Invocations.Form,       Definitions.Form       },
            { Invocations.Region,     Definitions.ContentRegion },
            { Invocations.Map,        Definitions.MapDef     },
            { Invocations.Directives, Definitions.DirectiveSet },
            { Invocations.Variables,  Definitions.VariableSet },
            { Invocations.QueryReference,        Definitions.Query      },
            { Invocations.StepTo,      Definitions.Step       },
            { Invocations.Start,      Definitions.Start      },
            { Invocations.Activity,   Definitions.Activity   },
            { Invocations.LogDef,     Definitions.LogDef     },
            { Invocations.Log,        Definitions.Log        },
            { Invocations.LogAction,  Definitions.LogAction  },
            { Invocations.ImportDef,  Definitions.ImportDef  },
            { Invocations.Actor,      Definitions.Actor      },
            { Invocations.Sharing,    Definitions.Sharing    },
            { Invocations.Approve,    Definitions.Approval   }
        };


        /// <summary>
        /// AttributeActor, GroupActor and RoleActor have no invocation mapped to them in the table
        /// above.
        /// </summary>
        public static class Definitions
        {
            public const string Activity       = "Activity";
            public const string Actor          = "Actor";
            public const string AttributeActor = "AttributeActor";
            public const string GroupActor     = "GroupActor";
            public const string RoleActor      = "RoleActor";
            public const string Function       = "Function";
            public const string OnEvent        = "OnEvent";
            public const string ViewDef        = "ViewDef";
            public const string ContentRegion  = "ContentRegion";
            public const string MapDef         = "MapDef";
            public const string Query          = "Query";
            public const string DirectiveSet   = "DirectiveSet";
            public const string VariableSet    = "VariableSet";
            public const string Step           = "Step";
            public const string Start          = "Start";
            public const string LogDef         = "LogDef";
            public const string Log            = "Log";
            public const string ImportDef      = "ImportDef";
            public const string Sharing        = "Sharing";
            public const string Form           = "Form";
            public const string LogAction      = "LogAction";
            public const string Approval       = "Approval";
        }


        public static class Invocations
        {
            public const string Function   = "Function";
            public const string Event      = "Event";
            public const string View       = "View";
            public const string Form       = "Form";
            public const string Region     = "Region";
            public const string Map        = "Map";
            public const string Directives = "Directives";
            public const string Variables  = "Variables";
            /// <summary>
            /// The constant is named QueryReference, but its value Reference is what serves as the
            /// dictionary key.
            /// </summary>
            public const string QueryReference      = "Reference";
            public const string StepTo     = "StepTo";
            public const string Start      = "Start";
            public const string Activity   = "Activity";
            public const string LogDef     = "LogDef";
            public const string Log        = "Log";
            public const string LogAction  = "LogAction";
            public const string ImportDef  = "ImportDef";
            public const string Actor      = "Actor";
            public const string Sharing    = "Sharing";
            public const string Approve    = "Approve";
        }
    }


    public class PartsReference : alnevan.galnelio.property.Propertied, IPartReference
    {
        private PartsReferenceProperties _partsReferenceProperties;
        private PartsReferenceTargets    _targets;

        public PartsReference(string name) : base(name) { }
        public PartsReference(PropertyCollection properties) : base(properties) { }

        public string                 Name() => Properties.String("Name");
        public PartsReference Name(string name) { Properties.String("Name", name); return this; }

        public string                 AppName() => Properties.String("AppName");
        public PartsReference AppName(string appName) { Properties.String("AppName", appName); return this; }

        /// <summary>
        /// A missing Type entry reads as PartDefinitionType.Default.
        /// </summary>
        public PartDefinitionType Type() => Properties.EnumOrDefault<PartDefinitionType>("Type", PartDefinitionType.Default);
        public PartsReference Type(PartDefinitionType type) { Properties.Enum<PartDefinitionType>("Type", type); return this; }

        public PartsReferenceProperties       PartsReferenceProperties() =>  _partsReferenceProperties;
        /// <summary>
        /// Unlike PartToAssemble.PartReference, this setter dereferences its argument, so it needs
        /// a non-null value. The same holds for the Targets setter.
        /// </summary>
        public PartsReference PartsReferenceProperties(PartsReferenceProperties properties) {
            _partsReferenceProperties = properties;
            Properties.Properties("Properties", properties.Properties);
            return this;
        }

        public PartsReferenceTargets          Targets() => _targets;
        public PartsReference Targets(PartsReferenceTargets targets) {
            _targets = targets;
            Properties.Properties("Targets", targets.Properties);
            return this;
        }

        /// <summary>
        /// Only children that are present replace the caches. If Properties or Targets is absent,
        /// the earlier cached wrapper is kept.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            PropertyCollection properties = Properties.Properties("Properties");
            if (properties != null)
                _partsReferenceProperties = new PartsReferenceProperties(properties);
            properties = Properties.Properties("Targets");
            if (properties != null)
                _targets = new PartsReferenceTargets(properties);
        }
    }

    public class PartsReferenceCollection : PropertiedCollection<PartsReference>
    {
        public PartsReferenceCollection(string name) : base(name, create) { }
        public PartsReferenceCollection(PropertyCollection properties) : base(properties, create) { }
        /// <summary>
        /// Factory handed to the base collection so that each child collection becomes a
        /// PartsReference.
        /// </summary>
        protected static PartsReference create(PropertyCollection properties) => new PartsReference(properties);
    }


    public class PartsReferenceProperties : Propertied
    {
        /// <summary>
        /// Holds the reference's free-form properties under a Properties element and adds no
        /// accessors of its own.
        /// </summary>
        public PartsReferenceProperties() : base("Properties") { }
        public PartsReferenceProperties(PropertyCollection properties) : base(properties) { }
    }


    public class PartsReferenceTargets : Propertied
    {
        private static class Names
        {
            public const string Targets = "Targets";
        }

        public PartsReferenceTargets() : base("Targets") { }
        public PartsReferenceTargets(PropertyCollection properties) : base(properties) { }

        [Bindable(true)]
        public string                 HubDef() => Properties.String("HubDef");
        public PartsReferenceTargets HubDef(string hubDef)  { Properties.String("HubDef", hubDef); return this; }

        /// <summary>
        /// Stored as a list of strings. The setter splits its argument on commas without trimming,
        /// so "a, b" is stored as the two entries "a" and " b".
        /// </summary>
        [Bindable(true)]
        public IEnumerable<string>    HubDefs() => Properties.Strings("HubDefs", true);
        public PartsReferenceTargets HubDefs(string hubDefs) { Properties.Strings("HubDefs", hubDefs.Split(','), true); return this; }

        [Bindable(true)]
        public string                 EntityDef() => Properties.String("EntityDef");
        public PartsReferenceTargets EntityDef(string entityDef) { Properties.String("EntityDef", entityDef); return this; }

        [Bindable(true)]
        public IEnumerable<string>    EntityDefs() => Properties.Strings("EntityDefs", true);
        public PartsReferenceTargets EntityDefs(string entityDefs) { Properties.Strings("EntityDefs", entityDefs.Split(','), true); return this; }
    }


    /// <summary>
    /// Typed form of PartToAssemble. GetPartType reports T, and T also fixes the container type.
    /// The Name, HubDefName and PartReference methods here hide the base ones so that chained calls
    /// keep the generic type, but a call through a base reference runs the base version.
    /// </summary>
    public class PartToAssemble<T> : PartToAssemble
    {
        /// <summary>
        /// The container lives only in this field and is never written to Properties, so it does
        /// not travel with the property collection.
        /// </summary>
        private IPartContainer<T> _partContainer;

        public PartToAssemble() : base() { }
        public PartToAssemble(PropertyCollection properties) : base(properties) { }

        public PartToAssemble<T> Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        public PartToAssemble<T> HubDefName(string hubDefName)
        {
            Properties.String("HubDefName", hubDefName);
            return this;
        }

        public override Type GetPartType() => typeof(T);
        public IPartContainer<T> Container() => _partContainer;
        public PartToAssemble<T> Container(IPartContainer<T> partContainer)
        {
            _partContainer = partContainer;
            return this;
        }

        public PartToAssemble<T> PartReference(PartsReference partReference)
        {
            // Writes the field inherited from the base class, so the base PartReference() getter
            // returns the reference set here.
            Properties.Properties("PartReference", partReference?.Properties);
            _partReference = partReference;
            return this;
        }
    }


    /// <summary>
    /// Base for parts to assemble. It holds the reference cache shared with the generic subclass,
    /// and its parameterless constructor creates the collection under the element name "name".
    /// </summary>
    public abstract class PartToAssemble : Propertied, IAppPartReference
    {
        protected PartsReference _partReference;

        public abstract Type GetPartType();

        public PartToAssemble() : base("name") { }
        public PartToAssemble(PropertyCollection properties) : base(properties) { }

        public string                 Name() => Properties.String("Name");
        public PartToAssemble Name(string name) { Properties.String("Name", name); return this; }

        public string                 HubDefName() => Properties.String("HubDefName");
        public PartToAssemble HubDefName(string hubDefName) { Properties.String("HubDefName", hubDefName); return this; }

        public PartsReference        PartReference() => _partReference;
        /// <summary>
        /// A null reference is accepted: ?. passes a null child collection, and the cache becomes
        /// null.
        /// </summary>
        public PartToAssemble PartReference(PartsReference partReference) {
            Properties.Properties("PartReference", partReference?.Properties);
            _partReference = partReference;
            return this;
        }

        /// <summary>
        /// Rebuilds the reference wrapper from a PartReference child when one exists. Otherwise the
        /// cache keeps its earlier value.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            PropertyCollection properties = Properties.Properties("PartReference");
            if (properties != null)
                _partReference = new PartsReference(properties);
        }
    }
}
