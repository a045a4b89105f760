/*
 * Typed wrappers over a PropertyCollection tree that describe supplements to entity and hub
 * definitions. The name of each node (Add, Update, Remove, Copy) decides which class a static
 * Create factory builds. Each collection class passes its element type's Create to the
 * PropertiedCollection base as the item factory, and Create returns null for names it does not
 * handle. Several collections also override onPropertiesSet to flatten action groups. In such a
 * group, a child named after a SupplementAction has each of its own children wrapped, tagged with
 * that action in a SupplementAction text property, and added as an item; the group node is then
 * removed. HubDef and HubDefCommand instead keep typed sub-collections in fields, which are
 * rebuilt from named children in onPropertiesSet or created on the first add under a new named
 * child.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.query.explicits;
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.app.supplement
{
    /// <summary>
    /// Attribute supplement entry that stores its supplement action as text under the
    /// SupplementAction key of its own properties.
    /// </summary>
    public class EntityDefAttribute : EntityDefAttributePropertied
    {
        public EntityDefAttribute(PropertyCollection properties) : base(properties) { }
        /// <summary>
        /// None is the default handed to EnumOrDefault, used when no readable SupplementAction
        /// value is present.
        /// </summary>
        public SupplementAction SupplementAction() => Properties.EnumOrDefault<SupplementAction>("SupplementAction", alnevan.galnelio.app.supplement.SupplementAction.None);
        /// <summary>
        /// Stores the enum's name, not its number, and returns this so it can be chained right
        /// after construction, as Create and the collection below do.
        /// </summary>
        public EntityDefAttribute SupplementAction(SupplementAction action) { Properties.String("SupplementAction", action.ToString()); return this; }
        public static new EntityDefAttribute? Create(PropertyCollection properties)
        {
            // The switch matches the three action names exactly; any other property name yields
            // null, so the factory makes nothing for that node.
            switch(properties.PropertyName)
            {
                case "Add":
                case "Update":
                case "Remove":
                    // TryParse's result is not checked; the parsed action is written back through
                    // the chained setter, so a node named "Update" yields an attribute over that
                    // same node tagged with the parsed value.
                    Enum.TryParse(properties.PropertyName, true, out SupplementAction action);
                    return new EntityDefAttribute(properties).SupplementAction(action);
                default: return null;
            }
        }

        private class Names 
        {
            public const string Attributes = "Attributes";
   
        }
    }
    /// <summary>
    /// Attribute collection that also accepts grouped input, where one child named after a
    /// SupplementAction holds several attributes sharing that action.
    /// </summary>
    public class EntityDefAttributeCollection : PropertiedCollection<EntityDefAttribute>
    {
        
        public EntityDefAttributeCollection(string collectionName) : base(collectionName, EntityDefAttribute.Create) { }
        public EntityDefAttributeCollection(PropertyCollection properties) : base(properties, EntityDefAttribute.Create) { }
        /// <summary>
        /// Flattening runs before base.onPropertiesSet, so the base never sees the group nodes that
        /// addMultiple removes.
        /// </summary>
        protected override void onPropertiesSet()
        {
           
            // ToList takes a snapshot because addMultiple removes groups from Properties during
            // the loop; enumerating Properties directly would change the sequence being walked.
            foreach(var pc in Properties.ToList())
                addMultiple(pc);
            
            base.onPropertiesSet();
        }
        /// <summary>
        /// Example: a child "Add" with children a and b becomes two items, one wrapping a and one
        /// wrapping b, each with SupplementAction set from "Add". The "Add" node is then dropped
        /// from Properties, and the inner nodes keep their own names.
        /// </summary>
        private void addMultiple(PropertyCollection pc)
        {
            // Empty groups and children whose name does not parse are left in place. This TryParse
            // overload is case-sensitive, unlike the one in Create, so a child named "add" is not
            // flattened here.
            if (pc.Count == 0 || !Enum.TryParse(pc.PropertyName, out SupplementAction action))
                return;
            foreach (var inner in pc)
                Add(new EntityDefAttribute(inner).SupplementAction(action));
            // The group node is removed only after every inner node has been added, leaving the
            // flattened items in its place.
            Properties.Remove(pc);
        }
    }
    
    /// <summary>
    /// Entity definition collection that flattens action groups and also picks up nested
    /// Attributes, ParentEntityDefs, EntityEvents and Copy sections from its children into typed
    /// collections.
    /// </summary>
    public class EntityDefCollection : PropertiedCollection<EntityDef>
    {
        /// <summary>
        /// Each of these four fields holds the section from the last child that has one; a later
        /// child without the section does not clear it.
        /// </summary>
        private EntityDefAttributeCollection? _attributes;
        private ParentEntityDefCollection? _parentEntityDefs;
        private EntityDefEntityEventSupplementCollection? _entityevents;
        private EntityDefCopyCollection? _copy;


        public EntityDefCollection(string collectionName) : base(collectionName, EntityDef.Create) { }
        public EntityDefCollection(PropertyCollection properties) : base(properties, EntityDef.Create) { }
        internal class Names
        {
            public const string Attributes = "Attributes";
            public const string ParentEntityDefs = "ParentEntityDefs";
            public const string EntityEvents = "EntityEvents";
            public const string Copy = "Copy";
        }
        protected override void onPropertiesSet()
        {
            // Every child is checked in order, including action groups that addMultiple later
            // removes. If two children carry the same section, the later one replaces the field
            // value.
            foreach (var pc in Properties.ToList())
            {
                var attributes = pc.Properties(Names.Attributes);
                if (attributes != null)
                    _attributes = new EntityDefAttributeCollection(attributes);

                var parentEntityDefs = pc.Properties(Names.ParentEntityDefs);
                if (parentEntityDefs != null)
                    _parentEntityDefs = new ParentEntityDefCollection(parentEntityDefs);

                var entityevents = pc.Properties(Names.EntityEvents);
                if(entityevents!=null)
                    _entityevents = new EntityDefEntityEventSupplementCollection(entityevents);

                var copy = pc.Properties(Names.Copy);
                if(copy!=null)
                    _copy = new EntityDefCopyCollection(copy);

            }
            // Until the base marks construction as finished, only the section fields are filled;
            // base handling and flattening wait for a call made after construction.
            if (!_constructed)
                return;
            // Here the base runs before flattening, the reverse of the other collections in this
            // file, so the base still sees the group nodes when it runs.
            base.onPropertiesSet();
            foreach (var pc in Properties.ToList())
                addMultiple(pc);
        }
        /// <summary>
        /// Each inner node of a non-empty group with a parsable name becomes an EntityDef tagged
        /// with the group's action, and then the group is removed.
        /// </summary>
        private void addMultiple(PropertyCollection pc)
        {
            if (pc.Count == 0 || !Enum.TryParse(pc.PropertyName, out SupplementAction action))
                return;
            foreach (var inner in pc)
                Add(new EntityDef(inner).SupplementAction(action));
            Properties.Remove(pc);
        }
    }

    /// <summary>
    /// Copy definition extended with a supplement action; Create accepts only Add, Update and
    /// Remove nodes and tags the result with the parsed action.
    /// </summary>
    public class EntityDefCopy : alnevan.galnelio.entity.copy.Copy
    {
        private EntityDefCopySourceCollection? _sources;
        public EntityDefCopy(PropertyCollection properties) : base(properties) { }
        public SupplementAction SupplementAction() => Properties.EnumOrDefault<SupplementAction>("SupplementAction", alnevan.galnelio.app.supplement.SupplementAction.None);
        public EntityDefCopy SupplementAction(SupplementAction action) { Properties.String("SupplementAction", action.ToString()); return this; }
        public static new EntityDefCopy? Create(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case "Add":
                case "Update":
                case "Remove":
                    Enum.TryParse(properties.PropertyName, true, out SupplementAction action);
                    return new EntityDefCopy(properties).SupplementAction(action);
                default: return null;
            }
        }        
    }
    /// <summary>
    /// Copy supplement collection that flattens action groups and also takes a Sources section from
    /// any child into an EntityDefCopySourceCollection.
    /// </summary>
    public class EntityDefCopyCollection : PropertiedCollection<EntityDefCopy>
    {
        private EntityDefCopySourceCollection? _sources;
        internal class Names
        {
            public const string Sources = "Sources";        
        }

        public EntityDefCopyCollection(string collectionName) : base(collectionName, EntityDefCopy.Create) { }
        public EntityDefCopyCollection(PropertyCollection properties) : base(properties, EntityDefCopy.Create) { }  
        protected override void onPropertiesSet()
        {
            foreach(var pc in Properties.ToList())
            {
                // addMultiple may remove pc from Properties, but pc is still held here, so its
                // Sources section is read even from a group that was just flattened.
                addMultiple(pc);                
                // If several children have a Sources section, the last one wins and replaces the
                // earlier ones.
                var sources = pc.Properties(Names.Sources);
                if(sources!=null)
                    _sources = new EntityDefCopySourceCollection(sources);
            }
            // Called after flattening, so the removed groups are gone when the base runs.
            base.onPropertiesSet();
        }
        /// <summary>
        /// Example: a child "Remove" with one inner node yields one EntityDefCopy over that node,
        /// with SupplementAction set from the parsed "Remove"; the group node is then removed.
        /// </summary>
        private void addMultiple(PropertyCollection pc)
        {
            if (pc.Count == 0 || !Enum.TryParse(pc.PropertyName, out SupplementAction action))
                return;
            foreach (var inner in pc)
                Add(new EntityDefCopy(inner).SupplementAction(action));
            Properties.Remove(pc);
        }
    }


    /// <summary>
    /// Copy source entry that records its supplement action in the same way as the other supplement
    /// classes in this file.
    /// </summary>
    public class EntityDefCopySource : Propertied
    {
        private alnevan.galnelio.entity.copy.setvalue.SetValues? _setValues;
        private alnevan.galnelio.entity.copy.Excludes? _excludes;
        private ExplicitCollection? _explicits;        
        public SupplementAction SupplementAction() => Properties.EnumOrDefault<SupplementAction>("SupplementAction", alnevan.galnelio.app.supplement.SupplementAction.None);
        public EntityDefCopySource SupplementAction(SupplementAction action) { Properties.String("SupplementAction", action.ToString()); return this; }
        public EntityDefCopySource(string name) : base(name) { }
        public EntityDefCopySource(PropertyCollection properties) : base(properties) { }
        public static new EntityDefCopySource? Create(PropertyCollection properties)
        {
            // Only Add, Update and Remove nodes produce a copy source; any other name returns null
            // to the collection's factory call.
            switch (properties.PropertyName)
            {
                case "Add":
                case "Update":
                case "Remove":
                    Enum.TryParse(properties.PropertyName, true, out SupplementAction action);
                    return new EntityDefCopySource(properties).SupplementAction(action);
                default: return null;
            }
        }      

        private class Names 
        {
            public const string CopySources = "CopySources";
   
        }
    }
    /// <summary>
    /// Copy source collection that turns groups into tagged items before the base handler runs, in
    /// the same way as EntityDefAttributeCollection.
    /// </summary>
    public class EntityDefCopySourceCollection : PropertiedCollection<EntityDefCopySource>
    {
        public EntityDefCopySourceCollection(string collectionName) : base(collectionName, EntityDefCopySource.Create) { }
        public EntityDefCopySourceCollection(PropertyCollection properties) : base(properties, EntityDefCopySource.Create) { }
        protected override void onPropertiesSet()
        {
           
            // A snapshot is needed because addMultiple removes entries from Properties during the
            // loop.
            foreach(var pc in Properties.ToList())
                addMultiple(pc);
            
            base.onPropertiesSet();
        }
        private void addMultiple(PropertyCollection pc)
        {
            // Groups with no children, or with a name that is not a case-sensitive
            // SupplementAction name, are skipped and stay in Properties.
            if (pc.Count == 0 || !Enum.TryParse(pc.PropertyName, out SupplementAction action))
                return;
            foreach (var inner in pc)
                Add(new EntityDefCopySource(inner).SupplementAction(action));
            Properties.Remove(pc);
        }
    }

    /// <summary>
    /// Entity event definition from the hub entity events namespace, extended with a supplement
    /// action stored in its properties.
    /// </summary>
    public class EntityDefEntityEventSupplement : alnevan.galnelio.hub.entityevents.EntityDefEntityEvent
    {
        public SupplementAction SupplementAction() => Properties.EnumOrDefault<SupplementAction>("SupplementAction", alnevan.galnelio.app.supplement.SupplementAction.None);
        public EntityDefEntityEventSupplement SupplementAction(SupplementAction action) { Properties.String("SupplementAction", action.ToString()); return this; }
        public EntityDefEntityEventSupplement(string name) : base(name) { }
        public EntityDefEntityEventSupplement(PropertyCollection properties) : base(properties) { }
        /// <summary>
        /// Any node name other than the three actions returns null, so such a child produces no
        /// event supplement from this factory.
        /// </summary>
        public static new EntityDefEntityEventSupplement? Create(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case "Add":
                case "Update":
                case "Remove":
                    Enum.TryParse(properties.PropertyName, true, out SupplementAction action);
                    return new EntityDefEntityEventSupplement(properties).SupplementAction(action);
                default: return null;
            }
        }
    }

    /// <summary>
    /// Event supplement collection; flattening runs over a snapshot of Properties before the base
    /// handler.
    /// </summary>
    public class EntityDefEntityEventSupplementCollection : PropertiedCollection<EntityDefEntityEventSupplement>
    {
        public EntityDefEntityEventSupplementCollection(string collectionName) : base(collectionName, EntityDefEntityEventSupplement.Create) { }
        public EntityDefEntityEventSupplementCollection(PropertyCollection properties) : base(properties, EntityDefEntityEventSupplement.Create) { }
        protected override void onPropertiesSet()
        {
            foreach (var pc in Properties.ToList())
                addMultiple(pc);
            base.onPropertiesSet();
        }
        /// <summary>
        /// Each inner node of a non-empty, parsable group is wrapped as an event supplement tagged
        /// with the group's action, and then the group node is dropped.
        /// </summary>
        private void addMultiple(PropertyCollection pc)
        {
            if (pc.Count == 0 || !Enum.TryParse(pc.PropertyName, out SupplementAction action))
                return;
            foreach (var inner in pc)
                Add(new EntityDefEntityEventSupplement(inner).SupplementAction(action));
            Properties.Remove(pc);
        }
    }
    /// <summary>
    /// Named expression entry that, unlike the other supplement classes here, carries no
    /// SupplementAction.
    /// </summary>
    public class EntityDefExpression : Propertied
    {
        public string? Name() => Properties.String("Name");
        public EntityDefExpression Name(string? name) { Properties.String("Name", name); return this; }
        public EntityDefExpression(string name) : base(name) { }
        public EntityDefExpression(PropertyCollection properties) : base(properties) { }
        /// <summary>
        /// Only Add nodes map to a class (AddEntityDefExpression); Update, Remove and every other
        /// name yield null, so they produce no expression.
        /// </summary>
        public static EntityDefExpression? Create(PropertyCollection properties)
        {
            switch(properties.PropertyName)
            {
                case "Add":
                    return new AddEntityDefExpression(properties);                
                default: return null;
            }
        }

        private class Names 
        {
            public const string Expressions = "Expressions";
   
        }
    }

    /// <summary>
    /// Passes EntityDefExpression.Create as its factory and has no onPropertiesSet override, so
    /// grouped children are not flattened into separate items.
    /// </summary>
    public class EntityDefExpressionCollection : PropertiedCollection<EntityDefExpression>
    {
        public EntityDefExpressionCollection(string collectionName) : base(collectionName, EntityDefExpression.Create) { }
        public EntityDefExpressionCollection(PropertyCollection properties) : base(properties, EntityDefExpression.Create) { }
    }
    /// <summary>
    /// Parent reference supplement that keeps a Ref string and a SupplementAction, both stored in
    /// its properties.
    /// </summary>
    public class EntityDefParentEntityDef : ParentEntityDefPropertied
    {
        public string? Ref() => Properties.String("Ref");
        public EntityDefParentEntityDef Ref(string? Ref) { Properties.String("Ref", Ref); return this; }
        public SupplementAction SupplementAction() => Properties.EnumOrDefault<SupplementAction>("SupplementAction", alnevan.galnelio.app.supplement.SupplementAction.None);
        public EntityDefParentEntityDef SupplementAction(SupplementAction action) { Properties.String("SupplementAction", action.ToString()); return this; }
        public EntityDefParentEntityDef(PropertyCollection properties) : base(properties) { }
        /// <summary>
        /// The node name selects the action; only Add, Update and Remove produce an entry, and
        /// other names return null.
        /// </summary>
        public static new EntityDefParentEntityDef? Create(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case "Add":
                case "Update":
                case "Remove":
                    Enum.TryParse(properties.PropertyName, true, out SupplementAction action);
                    return new EntityDefParentEntityDef(properties).SupplementAction(action);
                default: return null;
            }
        }
       
        private class Names 
        {
            public const string ParentEntityDefs = "ParentEntityDefs";
   
        }
    }



    /// <summary>
    /// Abstract hub definition whose concrete kind is chosen by node name in Create. It exposes
    /// eleven optional sections, each a typed collection held in a field and backed by a named
    /// child of its properties.
    /// </summary>
    public abstract class HubDef : Propertied
    {
        /// <summary>
        /// A null field means the section is absent: the matching reader then returns an empty
        /// sequence, and the first add creates the section.
        /// </summary>
        private HubDefViewDefCollection? _viewDefs;
        private HubDefLogDefCollection? _logDef;
        private HubDefQueryCollection? _queries;
        private HubDefApprovalCollection? _approvals;
        private HubDefActorCollection? _actors;
        private HubDefOnEventCollection? _onEvents;
        private HubDefStepCollection? _steps;
        private HubDefContentRegionCollection? _contentRegions;
        private HubDefFunctionCollection? _functions;
        private HubDefLogCollection? _logs;
        private HubDefFormCollection? _forms;

        public string? Name() => Properties.String("Name");
        public HubDef Name(string? name) { Properties.String("Name", name); return this; }
        /// <summary>
        /// Read back as a nullable UpdateMode through EnumOrNull, while the setter takes raw text,
        /// so the stored string is only interpreted when it is read.
        /// </summary>
        public UpdateMode? Mode() => Properties.EnumOrNull<UpdateMode>("Mode");
        public HubDef Mode(string? mode) { Properties.String("Mode", mode); return this; }
        public string? From() => Properties.String("From");
        public HubDef From(string? inheritExisting) { Properties.String("From", inheritExisting); return this; }
        /// <summary>
        /// The cast gives both operands of ?? the same type, so a missing collection yields an
        /// empty sequence rather than null.
        /// </summary>
        public IEnumerable<HubDefViewDef> ViewDefs() => (IEnumerable<HubDefViewDef>?)_viewDefs ?? Enumerable.Empty<HubDefViewDef>();
        /// <summary>
        /// On first use, the collection wraps what Properties.New returns for the ViewDefs key, and
        /// later calls reuse the field; the other adders follow the same create-then-add pattern
        /// with their own keys.
        /// </summary>
        public HubDef ViewDef(HubDefViewDef viewDef) { if (_viewDefs == null) _viewDefs = new HubDefViewDefCollection(Properties.New(Names.ViewDefs)); _viewDefs.Add(viewDef); return this; }
        public IEnumerable<HubDefLogDef> LogDefs() => (IEnumerable<HubDefLogDef>?)_logDef ?? Enumerable.Empty<HubDefLogDef>();
        public HubDef LogDef(HubDefLogDef logDef) { if (_logDef == null) _logDef = new HubDefLogDefCollection(Properties.New(Names.LogDef)); _logDef.Add(logDef); return this; }
        public IEnumerable<HubDefQuery> Queries() => (IEnumerable<HubDefQuery>?)_queries ?? Enumerable.Empty<HubDefQuery>();
        public HubDef Query(HubDefQuery query) { if (_queries == null) _queries = new HubDefQueryCollection(Properties.New(Names.Queries)); _queries.Add(query); return this; }
        public IEnumerable<HubDefApproval> Approvals() => (IEnumerable<HubDefApproval>?)_approvals ?? Enumerable.Empty<HubDefApproval>();
        public HubDef Approval(HubDefApproval approval) { if (_approvals == null) _approvals = new HubDefApprovalCollection(Properties.New(Names.Approvals)); _approvals.Add(approval); return this; }
        public IEnumerable<HubDefActor> Actors() => (IEnumerable<HubDefActor>?)_actors ?? Enumerable.Empty<HubDefActor>();
        public HubDef Actor(HubDefActor actor) { if (_actors == null) _actors = new HubDefActorCollection(Properties.New(Names.Actors)); _actors.Add(actor); return this; }
        public IEnumerable<HubDefOnEvent> OnEvents() => (IEnumerable<HubDefOnEvent>?)_onEvents ?? Enumerable.Empty<HubDefOnEvent>();
        public HubDef OnEvent(HubDefOnEvent onEvent) { if (_onEvents == null) _onEvents = new HubDefOnEventCollection(Properties.New(Names.OnEvents)); _onEvents.Add(onEvent); return this; }
        public IEnumerable<HubDefStep> Steps() => (IEnumerable<HubDefStep>?)_steps ?? Enumerable.Empty<HubDefStep>();
        public HubDef Step(HubDefStep step) { if (_steps == null) _steps = new HubDefStepCollection(Properties.New(Names.Steps)); _steps.Add(step); return this; }
        public IEnumerable<HubDefContentRegion> ContentRegions() => (IEnumerable<HubDefContentRegion>?)_contentRegions ?? Enumerable.Empty<HubDefContentRegion>();
        /// <summary>
        /// Same lazy pattern as the one-line adders, written out over several lines.
        /// </summary>
        public HubDef ContentRegion(HubDefContentRegion contentRegion)
        {
            if (_contentRegions == null)
                _contentRegions = new HubDefContentRegionCollection(Properties.New(Names.ContentRegions));
            _contentRegions.Add(contentRegion);
            return this;
        }
        public IEnumerable<HubDefFunction> Functions() => (IEnumerable<HubDefFunction>?)_functions ?? Enumerable.Empty<HubDefFunction>();
        public HubDef Function(HubDefFunction function) { if (_functions == null) _functions = new HubDefFunctionCollection(Properties.New(Names.Functions)); _functions.Add(function); return this; }
        public IEnumerable<HubDefLog> Logs() => (IEnumerable<HubDefLog>?)_logs ?? Enumerable.Empty<HubDefLog>();
        public HubDef Log(HubDefLog log) { if (_logs == null) _logs = new HubDefLogCollection(Properties.New(Names.Logs)); _logs.Add(log); return this; }
        public IEnumerable<HubDefForm> Forms() => (IEnumerable<HubDefForm>?)_forms ?? Enumerable.Empty<HubDefForm>();
        public HubDef Form(HubDefForm form) { if (_forms == null) _forms = new HubDefFormCollection(Properties.New(Names.Forms)); _forms.Add(form); return this; }

        public HubDef(string name) : base(name) { }
        public HubDef(PropertyCollection properties) : base(properties) { }
        /// <summary>
        /// Update, Add and Copy map to their subclasses; any other name returns null, so such a
        /// node yields no hub definition.
        /// </summary>
        public static HubDef? Create(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case "Update":
                    return new UpdateHubDef(properties);
                case "Add":
                    return new AddHubDef(properties);
                case "Copy":
                    return new CopyHubDef(properties);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Rebuilds each section field from the child with the same key. A missing child leaves the
        /// field as it was rather than clearing it, so a section built earlier keeps its field.
        /// </summary>
        protected override void onPropertiesSet()
        {
            var viewDefs = Properties.Properties(Names.ViewDefs);
            if (viewDefs != null)
                _viewDefs = new HubDefViewDefCollection(viewDefs);
            var logDef = Properties.Properties(Names.LogDef);
            if (logDef != null)
                _logDef = new HubDefLogDefCollection(logDef);
            var queries = Properties.Properties(Names.Queries);
            if (queries != null)
                _queries = new HubDefQueryCollection(queries);
            var approvals = Properties.Properties(Names.Approvals);
            if (approvals != null)
                _approvals = new HubDefApprovalCollection(approvals);
            var actors = Properties.Properties(Names.Actors);
            if (actors != null)
                _actors = new HubDefActorCollection(actors);
            var onEvents = Properties.Properties(Names.OnEvents);
            if (onEvents != null)
                _onEvents = new HubDefOnEventCollection(onEvents);
            var steps = Properties.Properties(Names.Steps);
            if (steps != null)
                _steps = new HubDefStepCollection(steps);
            var contentRegions = Properties.Properties(Names.ContentRegions);
            if (contentRegions != null)
                _contentRegions = new HubDefContentRegionCollection(contentRegions);
            var functions = Properties.Properties(Names.Functions);
            if (functions != null)
                _functions = new HubDefFunctionCollection(functions);
            var logs = Properties.Properties(Names.Logs);
            if (logs != null)
                _logs = new HubDefLogCollection(logs);
            var forms = Properties.Properties(Names.Forms);
            if (forms != null)
                _forms = new HubDefFormCollection(forms);
        }
        /// <summary>
        /// These keys are shared by the readers in onPropertiesSet and the lazy adders, so both
        /// address the same child of Properties.
        /// </summary>
        internal class Names
        {
            public const string ViewDefs = "ViewDefs";
            public const string LogDef = "LogDef";
            public const string Queries = "Queries";
            public const string Approvals = "Approvals";
            public const string Actors = "Actors";
            public const string OnEvents = "OnEvents";
            public const string Steps = "Steps";
            public const string ContentRegions = "ContentRegions";
            public const string Functions = "Functions";
            public const string Logs = "Logs";
            public const string Forms = "Forms";
        }
    }
    public abstract class HubDefActor : Propertied
    {
        public HubDefActor(string name) : base(name) { }
        public HubDefActor(PropertyCollection properties) : base(properties) { }
        /// <summary>
        /// Only Add nodes produce an actor, as AddHubDefActor; any other name returns null.
        /// </summary>
        public static HubDefActor? Create(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case "Add":
                    return new AddHubDefActor(properties);
                default:
                    return null;
            }
        }
    }
    public class HubDefActorCollection : PropertiedCollection<HubDefActor>
    {
        public HubDefActorCollection(string collectionName) : base(collectionName, HubDefActor.Create) { }
        public HubDefActorCollection(PropertyCollection properties) : base(properties, HubDefActor.Create) { }
    }
    public abstract class HubDefApproval : Propertied
    {
        public HubDefApproval(string name) : base(name) { }
        public HubDefApproval(PropertyCollection properties) : base(properties) { }
        /// <summary>
        /// Update and Add map to their approval subclasses, and every other name returns null.
        /// </summary>
        public static HubDefApproval? Create(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case "Update":
                    return new UpdateHubDefApproval(properties);
                case "Add":
                    return new AddHubDefApproval(properties);
                default:
                    return null;
            }
        }
    }
    public class HubDefApprovalCollection : PropertiedCollection<HubDefApproval>
    {
        public HubDefApprovalCollection(string collectionName) : base(collectionName, HubDefApproval.Create) { }
        public HubDefApprovalCollection(PropertyCollection properties) : base(properties, HubDefApproval.Create) { }
    }
    /// <summary>
    /// Approval step whose Mode is read as a nullable UpdateMode in the same way as HubDef.Mode.
    /// </summary>
    public abstract class HubDefApprovalStep : Propertied
    {
        public HubDefApprovalStep(string name) : base(name) { }
        public HubDefApprovalStep(PropertyCollection properties) : base(properties) { }
        public UpdateMode? Mode() => Properties.EnumOrNull<UpdateMode>("Mode");
        public HubDefApprovalStep Mode(string? mode) { Properties.String("Mode", mode); return this; }
        /// <summary>
        /// Only Update nodes produce a step; Add, Remove and other names return null.
        /// </summary>
        public static HubDefApprovalStep? Create(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case "Update":
                    return new UpdateHubDefApprovalStep(properties);
                default:
                    return null;
            }
        }
    }
    public class HubDefApprovalStepCollection : PropertiedCollection<HubDefApprovalStep>
    {
        public HubDefApprovalStepCollection(string collectionName) : base(collectionName, HubDefApprovalStep.Create) { }
        public HubDefApprovalStepCollection(PropertyCollection properties) : base(properties, HubDefApprovalStep.Create) { }
    }
    public abstract class HubDefApprovalView : Propertied
    {
        public HubDefApprovalView(string name) : base(name) { }
        public HubDefApprovalView(PropertyCollection properties) : base(properties) { }
        /// <summary>
        /// Only Add nodes produce an approval view; any other name returns null.
        /// </summary>
        public static HubDefApprovalView? Create(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case "Add":
                    return new AddHubDefApprovalView(properties);
                default:
                    return null;
            }
        }
    }
    public class HubDefApprovalViewCollection : PropertiedCollection<HubDefApprovalView>
    {
        public HubDefApprovalViewCollection(string collectionName) : base(collectionName, HubDefApprovalView.Create) { }
        public HubDefApprovalViewCollection(PropertyCollection properties) : base(properties, HubDefApprovalView.Create) { }
    }


    /// <summary>
    /// Top-level list of hub definitions, built through HubDef.Create; a child named anything other
    /// than Update, Add or Copy gets null from the factory.
    /// </summary>
    public class HubDefCollection : PropertiedCollection<HubDef>
    {
        public HubDefCollection(string collectionName) : base(collectionName, HubDef.Create) { }
        public HubDefCollection(PropertyCollection properties) : base(properties, HubDef.Create) { }
    }
    /// <summary>
    /// Abstract command with a Name and an optional Directives section, handled with the same lazy
    /// pattern as the sections of HubDef.
    /// </summary>
    public abstract class HubDefCommand : Propertied
    {
        private HubDefDirectiveCollection? _directives;
        public HubDefCommand(string name) : base(name) { }
        public HubDefCommand(PropertyCollection properties) : base(properties) { }
        public string? Name() => Properties.String("Name");
        public HubDefCommand Name(string? name) { Properties.String("Name", name); return this; }
        public IEnumerable<HubDefDirective> Directives() => (IEnumerable<HubDefDirective>?)_directives ?? Enumerable.Empty<HubDefDirective>();
        /// <summary>
        /// The first call creates the Directives collection over Properties.New with that key;
        /// later calls add to the same collection.
        /// </summary>
        public HubDefCommand Directive(HubDefDirective directive) { if (_directives == null) _directives = new HubDefDirectiveCollection(Properties.New(Names.Directives)); _directives.Add(directive); return this; }
        /// <summary>
        /// Replaces _directives only when a Directives child exists; otherwise any collection
        /// already built stays in the field.
        /// </summary>
        protected override void onPropertiesSet()
        {
            var directives = Properties.Properties(Names.Directives);
            if (directives != null)
                _directives = new HubDefDirectiveCollection(directives);
        }
        /// <summary>
        /// Add, Update and Remove each map to a command subclass, and any other name returns null.
        /// </summary>
        public static new HubDefCommand? Create(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case "Add":
                    return new AddHubDefCommand(properties);
                case "Update":
                    return new UpdateHubDefCommand(properties);
                case "Remove":
                    return new RemoveHubDefCommand(properties);
                default:
                    return null;
            }
        }
        internal class Names
        {
            public const string Directives = "Directives";
        }
    }
    /// <summary>
    /// Command collection whose items come from HubDefCommand.Create; it has no group flattening.
    /// </summary>
    public class HubDefCommandCollection : PropertiedCollection<HubDefCommand>
    {
        public HubDefCommandCollection(string collectionName) : base(collectionName, HubDefCommand.Create) { }
        public HubDefCommandCollection(PropertyCollection properties) : base(properties, HubDefCommand.Create) { }
    }
}
