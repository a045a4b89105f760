/*
 * Defines deployment steps as typed views over a PropertyCollection. Each getter reads a named
 * entry and each fluent setter writes one, so the state lives in the collection rather than in
 * fields. A concrete class passes its own Names constant as the root name when built fresh, and
 * takes an existing collection when loaded. AppDeployment.Create maps a collection's PropertyName
 * to the matching subclass. AppDeploymentCollection hands that factory to its base so stored items
 * come back as their concrete types. AttributeMigrationDeployment also keeps a Mappings child
 * collection, created lazily on first add or by IBuild.Prepare and rebuilt from storage in
 * onPropertiesSet.
 */
using System;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using ComponentModel = System.ComponentModel;

namespace alnevan.galnelio.app.deployment
{
    /// <summary>
    /// Deployment step that carries only a group name. The constant it uses as its root name is
    /// also the key AppDeployment.Create matches to rebuild it.
    /// </summary>
    [ComponentModel.Bindable(true)]
    public class AddGroupDeployment : AppDeployment
    {
        /// <summary>
        /// A fresh instance roots its property collection under the name "AddGroup".
        /// </summary>
        public AddGroupDeployment() : base(Names.AddGroup)
        {
        }

        /// <summary>
        /// Wraps an already loaded collection; this is the constructor AppDeployment.Create calls
        /// for the "AddGroup" case.
        /// </summary>
        public AddGroupDeployment(PropertyCollection propertyCollection) : base(propertyCollection)
        {

        }

        [ComponentModel.Bindable(true)]
        public string GroupName()
        {
            return Properties.String(Names.GroupName);
        }

        /// <summary>
        /// Writes the value into the backing collection and returns this so calls can be chained.
        /// The inherited Name and Id setters return AppDeployment, so chaining after them loses the
        /// subclass type.
        /// </summary>
        public AddGroupDeployment GroupName(string groupName)
        {
            Properties.String(Names.GroupName, groupName);

            return this;
        }

        /// <summary>
        /// Hides the base Names class, so unqualified Names inside this type resolves here. These
        /// strings are the keys read from and written to the collection.
        /// </summary>
        public new static class Names
        {
            public const string AddGroup = "AddGroup";
            public const string GroupName = "GroupName";
        }
    }

    /// <summary>
    /// Deployment step holding a role name, a group name, an app name and a domain-default flag,
    /// all stored as entries of the backing collection.
    /// </summary>
    [ComponentModel.Bindable(true)]
    public class AddGroupRoleDeployment : AppDeployment
    {
        public AddGroupRoleDeployment() : base(Names.Name)
        {
        }

        public AddGroupRoleDeployment(PropertyCollection propertyCollection) : base(propertyCollection)
        {
        }

        [ComponentModel.Bindable(true)]
        public string RoleName()
        {
            return Properties.String(Names.RoleName);
        }

        public AddGroupRoleDeployment RoleName(string roleName)
        {
            Properties.String(Names.RoleName, roleName);
            return this;
        }

        [ComponentModel.Bindable(true)]
        public string GroupName()
        {
            return Properties.String(Names.GroupName);
        }

        public AddGroupRoleDeployment GroupName(string groupName)
        {
            Properties.String(Names.GroupName, groupName);
            return this;
        }

        [ComponentModel.Bindable(true)]
        public bool DomainDefaultOnly()
        {
            // A missing entry reads as false through the default passed to BoolOrDefault. Disabled
            // differs: it passes null and so can return null.
            return Properties.BoolOrDefault(AddGroupRoleDeployment.Names.DomainDefaultOnly, false).Value;
        }

        public AddGroupRoleDeployment DomainDefaultOnly(bool domainDefaultOnly)
        {
            Properties.Bool(AddGroupRoleDeployment.Names.DomainDefaultOnly, domainDefaultOnly);
            return this;
        }

        public string AppName()
        {
            return Properties.String(Names.AppName);
        }

        public AddGroupRoleDeployment AppName(string appName)
        {
            Properties.String(AddGroupRoleDeployment.Names.AppName, appName);
            return this;
        }

        /// <summary>
        /// Name doubles as the fresh root name and the Create switch key "AddGroupRole". GroupName
        /// is the same key string AddGroupDeployment uses.
        /// </summary>
        public new static class Names
        {
            public const string Name = "AddGroupRole";
            public const string RoleName = "RoleName";
            public const string AppName = "AppName";
            public const string GroupName = "GroupName";
            public const string DomainDefaultOnly = "DomainDefaultOnly";
        }
    }

    /// <summary>
    /// Base for every deployment step. It holds the Name, Id, On and Disabled entries shared by all
    /// steps, plus the factory that picks the subclass for a loaded collection.
    /// </summary>
    [Abstract]
    public class AppDeployment : Propertied
    {
        [ComponentModel.Bindable(true)]
        public string Name()
        {
            return Properties.String(Names.Name);
        }

        [ComponentModel.Bindable(true)]
        public string Id()
        {
            return Properties.String(Names.Id);
        }

        public AppDeployment Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public AppDeployment Id(string id)
        {
            Properties.String(Names.Id, id);
            return this;
        }

        /// <summary>
        /// Stores the nullable enum under "On"; passing null hands null to Properties.Enum for that
        /// key.
        /// </summary>
        public AppDeployment On(AppDeploymentOn? on)
        {
            Properties.Enum<AppDeploymentOn?>(AppDeployment.Names.On, on);
            return this;
        }

        public AppDeploymentOn? On()
        {
            // Reads back with EnumOrNull, so an absent entry yields null rather than a default
            // enum member.
            return Properties.EnumOrNull<AppDeploymentOn>(AppDeployment.Names.On);
        }

        [ComponentModel.Bindable(true)]
        public bool? Disabled()
        {
            // Tri-state: the null default makes an absent entry return null, letting callers tell
            // "not set" from an explicit false.
            return Properties.BoolOrDefault(Names.Disabled, null);
        }

        public AppDeployment Disabled(bool? disabled)
        {
            Properties.Bool(Names.Disabled, disabled);
            return this;
        }

        /// <summary>
        /// Roots a fresh collection under "AppDeployment". Create has no case for that name, so
        /// such a collection passed to Create yields null.
        /// </summary>
        public AppDeployment() : base(Names.AppDeployment)
        {
        }

        /// <summary>
        /// Lets subclasses supply their own root name, which Create later compares against
        /// PropertyName.
        /// </summary>
        public AppDeployment(string name) : base(name)
        {
        }

        public AppDeployment(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Entity definition a migration step targets; null here, and overridden by the two
        /// attribute steps to return their EntityDefName.
        /// </summary>
        public virtual string MigrationEntityDefName
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Factory used by AppDeploymentCollection that picks the concrete type from the
        /// collection's PropertyName. For example, a collection named "AttributeRename" yields an
        /// AttributeRenameDeployment wrapping that same collection.
        /// </summary>
        public static AppDeployment Create(PropertyCollection properties)
        {
            string name = properties.PropertyName;

            switch(name)
            {
                case AttributeMigrationDeployment.Names.Name: return new AttributeMigrationDeployment(properties);
                case AttributeRenameDeployment.Names.Name: return new AttributeRenameDeployment(properties);
                case "InstallEntitySet": return new EntitySetDeployment(properties);
                case "RemoveAutoNumber": return new RemoveAutoNumberDeployment(properties);
                case "InstallAutoNumber": return new InstallAutoNumberDeployment(properties);
                case "RemoveEntities": return new RemoveEntitiesDeployment(properties);
                case "ChangeAttributeDataType": return new ChangeAttributeDataTypeDeployment(properties);
                case "CopyAttributeMigration": return new CopyAttributeMigrationDeployment(properties);
                case AddGroupRoleDeployment.Names.Name: return new AddGroupRoleDeployment(properties);
                case "LookupToEntityMigration": return new LookupToEntityMigrationDeployment(properties);
                case "MigrateHub": return new MigrateHubDeployment(properties);
                case "DefaultHubPath": return new DefaultHubPathDeployment(properties);
                case "DefaultText": return new DefaultTextDeployment(properties);
                case "MigrateData": return new MigrateDataDeployment(properties);
                case AddGroupDeployment.Names.AddGroup: return new AddGroupDeployment(properties);
                case "ScheduleRecurrence": return new ScheduleRecurrenceDeployment(properties);
                case "system_Deployment": return new system.system_Deployment(properties);
            }

            // Any name not listed, including a null name, falls through to here. Callers of the
            // factory must therefore allow for a null item.
            return null;
        }

        /// <summary>
        /// Protected, so only subclasses see these keys; each subclass declares its own new Names
        /// for its extra entries.
        /// </summary>
        protected new static class Names
        {
            public const string AppDeployment = "AppDeployment";
            public const string Name = "Name";
            public const string Id = "Id";
            public const string Disabled = "Disabled";
            public const string On = "On";
        }
    }

    /// <summary>
    /// Collection of deployment steps whose items are materialized through AppDeployment.Create, by
    /// name or from an existing collection.
    /// </summary>
    public class AppDeploymentCollection : PropertiedCollection<AppDeployment>
    {
        public AppDeploymentCollection(string name) : base(name, AppDeployment.Create)
        {
        }

        public AppDeploymentCollection(PropertyCollection properties) : base(properties, AppDeployment.Create)
        {
        }
    }

    /// <summary>
    /// Abstract base that only forwards a root name or an existing collection to Propertied; it
    /// adds no entries of its own.
    /// </summary>
    public abstract class AppDeploymentItem : Propertied
    {

        public AppDeploymentItem(string name) : base(name)
        {
        }

        public AppDeploymentItem(PropertyCollection propertyCollection) : base(propertyCollection)
        {
        }

    }

    /// <summary>
    /// Migration step for one attribute of one entity definition, with an ordered list of Mapping
    /// items kept in a "Mappings" child collection.
    /// </summary>
    [ComponentModel.Bindable(true)]
    public class AttributeMigrationDeployment : AppDeployment, IBuild
    {
        /// <summary>
        /// Null until a mapping is added, Prepare runs, or onPropertiesSet finds a stored
        /// "Mappings" entry.
        /// </summary>
        private PropertiedCollection<Mapping> _mappings;

        public AttributeMigrationDeployment() : base(Names.Name)
        {
        }

        public AttributeMigrationDeployment(PropertyCollection propertyCollection) : base(propertyCollection)
        {
        }

        [ComponentModel.Bindable(true)]
        [EntityDefEditor(true, true)]
        public string EntityDefName()
        {
            return Properties.String(Names.EntityDefName);
        }

        public AttributeMigrationDeployment EntityDefName(string entityDef)
        {
            Properties.String(Names.EntityDefName, entityDef);
            return this;
        }

        [ComponentModel.Bindable(true)]
        [EntityDefAttributeEditor("EntityDefName")]
        public string AttributeName()
        {
            return Properties.String(Names.AttributeName);
        }

        public AttributeMigrationDeployment AttributeName(string attribute)
        {
            Properties.String(Names.AttributeName, attribute);
            return this;
        }

        [ComponentModel.Bindable(true)]
        public IOrdered<Mapping> Mappings()
        {
            // Never returns null: while no collection exists, callers get the shared empty ordered
            // sequence from OrderedHelper.
            return _mappings ?? OrderedHelper<Mapping>.Empty;
        }

        /// <summary>
        /// Creates the child collection through Properties.New on first use, then appends. Later
        /// calls keep adding to that same collection.
        /// </summary>
        public AttributeMigrationDeployment Mapping(Mapping mapping)
        {
            if(_mappings == null)
            {
                _mappings = new PropertiedCollection<Mapping>(Properties.New(Names.Mappings));
            }

            _mappings.Add(mapping);

            return this;
        }

        /// <summary>
        /// Runs the base handling first, then re-wraps a stored "Mappings" entry. If there is none,
        /// _mappings keeps whatever value it already had.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection mappingsProperties = Properties.Properties(Names.Mappings);

            if(mappingsProperties != null)
            {
                _mappings = new PropertiedCollection<Mapping>(mappingsProperties);
            }
        }

        /// <summary>
        /// Makes sure the Mappings child collection is created through Properties.New even when no
        /// mapping was ever added.
        /// </summary>
        void IBuild.Prepare()
        {
            createMappings();
        }

        private void createMappings()
        {
            if(_mappings == null)
            {
                _mappings = new PropertiedCollection<Mapping>(Properties.New(Names.Mappings));
            }
        }

        /// <summary>
        /// Reports EntityDefName as the migration target in place of the base null.
        /// </summary>
        public override string MigrationEntityDefName
        {
            get
            {
                return EntityDefName();
            }
        }

        public new static class Names
        {
            public const string Name = "AttributeMigration";
            public const string EntityDefName = "EntityDefName";
            public const string AttributeName = "AttributeName";
            public const string Mappings = "Mappings";
        }
    }

    /// <summary>
    /// Step that renames an attribute on an entity definition, holding the old and the new
    /// attribute name as separate entries.
    /// </summary>
    [ComponentModel.Bindable(true)]
    public class AttributeRenameDeployment : AppDeployment
    {
        public AttributeRenameDeployment() : base(Names.Name)
        {
        }

        public AttributeRenameDeployment(PropertyCollection propertyCollection) : base(propertyCollection)
        {
        }

        [ComponentModel.Bindable(true)]
        [EntityDefEditor(true, true)]
        public string EntityDefName()
        {
            return Properties.String(Names.EntityDefName);
        }

        public AttributeRenameDeployment EntityDefName(string entityDef)
        {
            Properties.String(Names.EntityDefName, entityDef);
            return this;
        }

        [ComponentModel.Bindable(true)]
        public string OldAttributeName()
        {
            return Properties.String(Names.OldAttributeName);
        }

        public AttributeRenameDeployment OldAttributeName(string attribute)
        {
            Properties.String(Names.OldAttributeName, attribute);
            return this;
        }

        [ComponentModel.Bindable(true)]
        [EntityDefAttributeEditor("EntityDefName")]
        public string NewAttributeName()
        {
            return Properties.String(Names.NewAttributeName);
        }

        public AttributeRenameDeployment NewAttributeName(string attribute)
        {
            Properties.String(Names.NewAttributeName, attribute);
            return this;
        }

        public override string MigrationEntityDefName
        {
            get
            {
                return EntityDefName();
            }
        }

        /// <summary>
        /// "AttributeRename" is both the fresh root name and the key Create uses to rebuild this
        /// type.
        /// </summary>
        public new static class Names
        {
            public const string Name = "AttributeRename";
            public const string EntityDefName = "EntityDefName";
            public const string OldAttributeName = "OldAttributeName";
            public const string NewAttributeName = "NewAttributeName";
        }
    }
}
