/*
 * Models a document task as typed views over nested PropertyCollections. A DocumentTask holds
 * scalar entries plus Source, Target and Link sub-objects and a list of commands; a Link in turn
 * holds data matches, events, labels and mappers. A setter for a sub-object writes that object's
 * Properties into the parent under a fixed key and caches the wrapper in a field, and the getter
 * returns the cached wrapper. When loaded from stored data, each onPropertiesSet looks up those
 * same keys and re-wraps any it finds, so getters work after loading. Lists are created lazily on
 * first add or by IBuild.Prepare, and the collection classes use the Create factories to wrap
 * their items.
 */
using System;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.mapper;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using ComponentModel = System.ComponentModel;

namespace alnevan.galnelio.app.documenttask
{
    /// <summary>
    /// Root of the task definition. Scalar values live only in the backing collection, while
    /// Source, Target, Link and the commands list are also cached as wrapper fields.
    /// </summary>
    [ComponentModel.Bindable(true)]
    public class DocumentTask : Propertied, IBuild
    {
        [ComponentModel.Bindable(true)]
        public IOrdered<DocumentTaskCommand> Commands()
        {
            // Returns the shared empty ordered sequence until the first command is added or
            // Prepare runs, so callers never see null.
            return _commands ?? OrderedHelper<DocumentTaskCommand>.Empty;
        }

        /// <summary>
        /// Ensures the commands collection exists, then appends the given command to it.
        /// </summary>
        public DocumentTask Command(DocumentTaskCommand command)
        {
            createCommands();
            _commands.Add(command);
            return this;
        }

        /// <summary>
        /// Lazy creation shared by Command and Prepare. A collection already set by onPropertiesSet
        /// is kept, so stored commands are not replaced by an empty one.
        /// </summary>
        private void createCommands()
        {
            if(_commands == null)
            {
                _commands = new DocumentTaskCommandCollection(Properties.New(Names.Commands));
            }
        }

        [ComponentModel.Bindable(true)]
        public string Name()
        {
            // Scalar entries here use string literals as keys rather than Names constants, so each
            // literal must match the stored key exactly.
            return Properties.String("Name");
        }

        public DocumentTask Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        [ComponentModel.Bindable(true)]
        [AppNameEditor(false)]
        public string AppName()
        {
            return Properties.String("AppName");
        }

        public DocumentTask AppName(string appName)
        {
            Properties.String("AppName", appName);
            return this;
        }

        public string Extensions()
        {
            return Properties.String("Extensions");
        }

        public DocumentTask Extensions(string extensions)
        {
            Properties.String("Extensions", extensions);
            return this;
        }

        [ComponentModel.Bindable(true)]
        public Source Source()
        {
            // Returns the cached wrapper, not a fresh read of the entry, so it reflects the last
            // setter call or the last onPropertiesSet.
            return _source;
        }

        public DocumentTask Source(Source source)
        {
            // Stores the source's own collection under "Source" before caching the object. A null
            // argument passes null for that key and sets the cached field to null.
            Properties.Properties("Source", source?.Properties);
            _source = source;
            return this;
        }

        [ComponentModel.Bindable(true)]
        public Target Target()
        {
            return _target;
        }

        public DocumentTask Target(Target target)
        {
            // Same pattern as Source: the target's collection goes under "Target", then the
            // wrapper is cached.
            Properties.Properties("Target", target?.Properties);
            _target = target;
            return this;
        }

        [ComponentModel.Bindable(true)]
        public Link Link()
        {
            return _link;
        }

        public DocumentTask Link(Link link)
        {
            // The link's collection goes under "Link", the same string a fresh Link uses as its
            // root name.
            Properties.Properties("Link", link?.Properties);
            _link = link;
            return this;
        }

        /// <summary>
        /// The only member of this class marked Bindable(false); it is still read and written
        /// through the same string entry as the others.
        /// </summary>
        [ComponentModel.Bindable(false)]
        public string SourceDomainCode()
        {
            return Properties.String("SourceDomainCode");
        }

        public DocumentTask SourceDomainCode(string sourceDomainCode)
        {
            Properties.String("SourceDomainCode", sourceDomainCode);
            return this;
        }

        /// <summary>
        /// A fresh task is rooted under "DocumentTask"; its sub-objects and commands start null.
        /// </summary>
        public DocumentTask() : base("DocumentTask")
        {

        }

        public DocumentTask(PropertyCollection properties) : base(properties)
        {

        }

        /// <summary>
        /// Factory handed to DocumentTaskCollection so each stored item becomes a DocumentTask over
        /// its own collection.
        /// </summary>
        public static DocumentTask Create(PropertyCollection properties)
        {
            return new DocumentTask(properties);
        }

        /// <summary>
        /// Rebuilds the cached wrappers from stored entries. Keys that are absent leave the
        /// matching field as it was rather than clearing it.
        /// </summary>
        protected override void onPropertiesSet()
        {
            PropertyCollection sourceProperties = Properties.Properties("Source");

            if(sourceProperties != null)
            {
                _source = new Source(sourceProperties);
            }

            PropertyCollection targetProperties = Properties.Properties("Target");

            if(targetProperties != null)
            {
                _target = new Target(targetProperties);
            }

            PropertyCollection linkProperties = Properties.Properties("Link");

            if(linkProperties != null)
            {
                _link = new Link(linkProperties);
            }

            PropertyCollection commandsProperties = Properties.Properties(Names.Commands);

            if(commandsProperties != null)
            {
                _commands = new DocumentTaskCommandCollection(commandsProperties);
            }
        }


        /// <summary>
        /// Ensures a Commands collection exists even when none was added, through the same lazy
        /// path as Command.
        /// </summary>
        void IBuild.Prepare()
        {
            createCommands();
        }

        #region Private Fields

        /// <summary>
        /// Cached wrappers over child collections, kept in step with the backing entries by the
        /// setters and by onPropertiesSet.
        /// </summary>
        private Source _source;
        private Target _target;
        private Link _link;
        private DocumentTaskCommandCollection _commands;

        #endregion

        /// <summary>
        /// Commands is the only key here given a constant; it is used both when creating the list
        /// and when reloading it.
        /// </summary>
        public static class Names
        {
            public const string Commands = "Commands";
        }
    }

    /// <summary>
    /// List of tasks whose items are wrapped through DocumentTask.Create. The parameterless form
    /// uses the root name "DocumentTasks".
    /// </summary>
    public class DocumentTaskCollection : PropertiedCollection<DocumentTask>
    {
        private static class Names
        {
            public const string DocumentTasks = "DocumentTasks";
        }

        public DocumentTaskCollection() : this(Names.DocumentTasks)
        {

        }

        public DocumentTaskCollection(string name) : base(name, DocumentTask.Create)
        {

        }

        public DocumentTaskCollection(PropertyCollection properties) : base(properties, DocumentTask.Create)
        {

        }
    }


    /// <summary>
    /// One command of a document task. Identifier, label, actor string and completion event are
    /// stored as strings, and the Mapper and Permission sub-objects are cached the same way
    /// DocumentTask caches its own.
    /// </summary>
    [ComponentModel.Bindable(true)]
    public class DocumentTaskCommand : Propertied
    {
        [ComponentModel.Bindable(true)]
        public string Identifier()
        {
            return Properties.String("Identifier");
        }

        public DocumentTaskCommand Identifier(string identifier)
        {
            Properties.String("Identifier", identifier);
            return this;
        }

        [ComponentModel.Bindable(true)]
        [LabelEditor]
        public string Label()
        {
            return Properties.String("Label");
        }

        public DocumentTaskCommand Label(string label)
        {
            Properties.String("Label", label);
            return this;
        }

        [ComponentModel.Bindable(true)]
        public Mapper Mapper()
        {
            return _mapper;
        }

        /// <summary>
        /// Writes the mapper's collection under "Mapper", then caches it. Null passes null for the
        /// key and clears the field.
        /// </summary>
        public DocumentTaskCommand Mapper(Mapper mapper)
        {
            Properties.Properties("Mapper", mapper?.Properties);
            _mapper = mapper;
            return this;
        }

        [ComponentModel.Bindable(true)]
        [ActorsEditor(ActorsEditorAttribute.DefaultActor.Everyone)]
        public string Actors()
        {
            return Properties.String("Actors");
        }

        public DocumentTaskCommand Actors(string actors)
        {
            Properties.String("Actors", actors);
            return this;
        }

        [ComponentModel.Bindable(true)]
        public string CompleteEvent()
        {
            return Properties.String("CompleteEvent");
        }

        public DocumentTaskCommand CompleteEvent(string completeEvent)
        {
            Properties.String("CompleteEvent", completeEvent);
            return this;
        }

        [ComponentModel.Bindable(true)]
        public Permission Permission()
        {
            return _permission;
        }

        public DocumentTaskCommand Permission(Permission permission)
        {
            // Here the field is set before the entry is written, the reverse of Mapper. Either way
            // both end up referring to the same permission object.
            _permission = permission;
            Properties.Properties(Names.Permission, permission?.Properties);
            return this;
        }

        /// <summary>
        /// A fresh command is rooted under "Command".
        /// </summary>
        public DocumentTaskCommand() : base(Names.Command)
        {
        }

        public DocumentTaskCommand(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Re-wraps stored Mapper and Permission entries; missing ones leave the fields unchanged.
        /// </summary>
        protected override void onPropertiesSet()
        {
            PropertyCollection mapperProperties = Properties.Properties("Mapper");

            if(mapperProperties != null)
            {
                _mapper = new Mapper(mapperProperties);
            }

            PropertyCollection permissionProperties = Properties.Properties(Names.Permission);

            if(permissionProperties != null)
            {
                _permission = new Permission(permissionProperties);
            }
        }

        /// <summary>
        /// Factory used by DocumentTaskCommandCollection to wrap each stored command.
        /// </summary>
        public static DocumentTaskCommand Create(PropertyCollection properties)
        {
            return new DocumentTaskCommand(properties);
        }

        #region Private Fields

        private Mapper _mapper;
        private Permission _permission;

        #endregion

        #region Class Definitions

        public static class Names
        {
            public const string Command = "Command";
            public const string Permission = "Permission";
        }

        #endregion
    }

    /// <summary>
    /// Command list that wraps each stored item through DocumentTaskCommand.Create, whether created
    /// by name or from an existing collection.
    /// </summary>
    public class DocumentTaskCommandCollection : PropertiedCollection<DocumentTaskCommand>
    {
        public DocumentTaskCommandCollection(string name) : base(name, DocumentTaskCommand.Create) { }

        public DocumentTaskCommandCollection(PropertyCollection properties) : base(properties, DocumentTaskCommand.Create) { }
    }

    /// <summary>
    /// Link settings of a task: a path string, an ordered list of data matches, and optional
    /// events, labels and mappers, each stored as a child collection.
    /// </summary>
    [ComponentModel.Bindable(true)]
    public class Link : Propertied, IBuild
    {
        [ComponentModel.Bindable(true)]
        [PathEditor]
        public string ResolvePreviousByPath()
        {
            return Properties.String("ResolvePreviousByPath");
        }

        public Link ResolvePreviousByPath(string resolvePreviousByPath)
        {
            Properties.String("ResolvePreviousByPath", resolvePreviousByPath);
            return this;
        }

        [ComponentModel.Bindable(true)]
        public IOrdered<DataMatch> DataMatches()
        {
            // Never null: yields the shared empty sequence until a match is added, Prepare runs,
            // or stored matches are loaded.
            return _dataMatches ?? OrderedHelper<DataMatch>.Empty;
        }

        /// <summary>
        /// Ensures the DataMatches collection exists, then appends to it.
        /// </summary>
        public Link DataMatch(DataMatch dataMatch)
        {
            createDataMatches();
            _dataMatches.Add(dataMatch);

            return this;
        }

        /// <summary>
        /// Creates the DataMatches child through Properties.New only when none exists, so matches
        /// loaded by onPropertiesSet survive.
        /// </summary>
        private void createDataMatches()
        {
            if(_dataMatches == null)
            {
                _dataMatches = new DataMatchCollection(Properties.New(Names.DataMatches));
            }
        }

        [ComponentModel.Bindable(true)]
        public LinkEvents Events()
        {
            return _events;
        }

        public Link Events(LinkEvents events)
        {
            // Uses LinkEvents.Names.Events as the key, the same string LinkEvents uses as its own
            // root name, so a fresh LinkEvents is stored under "Events".
            Properties.Properties(LinkEvents.Names.Events, events?.Properties);
            _events = events;
            return this;
        }

        [ComponentModel.Bindable(true)]
        public LinkLabels Labels()
        {
            return _labels;
        }

        public Link Labels(LinkLabels labels)
        {
            // Stored under "Labels", matching the root name of a fresh LinkLabels.
            Properties.Properties(LinkLabels.Names.Labels, labels?.Properties);
            _labels = labels;
            return this;
        }

        [ComponentModel.Bindable(true)]
        public LinkMappers Mappers()
        {
            return _mappers;
        }

        public Link Mappers(LinkMappers mappers)
        {
            // Stored under "Mappers", matching the root name of a fresh LinkMappers.
            Properties.Properties(LinkMappers.Names.Mappers, mappers?.Properties);
            _mappers = mappers;

            return this;
        }

        /// <summary>
        /// The "Link" root name matches the key DocumentTask uses when storing a link.
        /// </summary>
        public Link() : base("Link")
        {

        }

        public Link(PropertyCollection properties) : base(properties)
        {

        }

        /// <summary>
        /// Calls base first, then re-wraps DataMatches, Events, Labels and Mappers when present.
        /// Each lookup uses the same key as its setter, so changing a key in one place needs the
        /// same change in the other.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection dataMatchesProperties = Properties.Properties(Names.DataMatches);

            if(dataMatchesProperties != null)
            {
                _dataMatches = new DataMatchCollection(dataMatchesProperties);
            }

            PropertyCollection eventsProperties = Properties.Properties(LinkEvents.Names.Events);

            if(eventsProperties != null)
            {
                _events = new LinkEvents(eventsProperties);
            }

            PropertyCollection labelsProperties = Properties.Properties(LinkLabels.Names.Labels);

            if(labelsProperties != null)
            {
                _labels = new LinkLabels(labelsProperties);
            }

            PropertyCollection mappersProperties = Properties.Properties(LinkMappers.Names.Mappers);

            if(mappersProperties != null)
            {
                _mappers = new LinkMappers(mappersProperties);
            }
        }


        /// <summary>
        /// Ensures the DataMatches collection exists before building, even when it is empty.
        /// </summary>
        void IBuild.Prepare()
        {
            createDataMatches();
        }

        #region Private Fields

        /// <summary>
        /// Cached wrappers for the link's child collections; null until set or loaded.
        /// </summary>
        private DataMatchCollection _dataMatches;
        private LinkEvents _events;
        private LinkLabels _labels;
        private LinkMappers _mappers;

        #endregion

        #region Class Definitions
        public static class Names
        {
            public const string DataMatches = "DataMatches";
        }
        #endregion
    }

    /// <summary>
    /// Holds three string entries, LinkedNew, LinkedExisting and Unlinked, each under a key equal
    /// to its member name.
    /// </summary>
    [ComponentModel.Bindable(true)]
    public class LinkEvents : Propertied
    {
        [ComponentModel.Bindable(true)]
        public string LinkedNew()
        {
            return Properties.String("LinkedNew");
        }

        public LinkEvents LinkedNew(string linkedNew)
        {
            Properties.String("LinkedNew", linkedNew);
            return this;
        }

        [ComponentModel.Bindable(true)]
        public string LinkedExisting()
        {
            return Properties.String("LinkedExisting");
        }

        public LinkEvents LinkedExisting(string linkedExisting)
        {
            Properties.String("LinkedExisting", linkedExisting);
            return this;
        }

        [ComponentModel.Bindable(true)]
        public string Unlinked()
        {
            return Properties.String("Unlinked");
        }

        public LinkEvents Unlinked(string unlinked)
        {
            Properties.String("Unlinked", unlinked);
            return this;
        }

        /// <summary>
        /// A fresh instance is rooted under "Events", the key Link stores it under.
        /// </summary>
        public LinkEvents() : base(Names.Events)
        {
        }

        public LinkEvents(PropertyCollection properties) : base(properties)
        {
        }


        #region Class Definitions
        public static class Names
        {
            public const string Events = "Events";
        }
        #endregion
    }

    /// <summary>
    /// Holds eight label strings, each under a key equal to its member name.
    /// </summary>
    [ComponentModel.Bindable(true)]
    public class LinkLabels : Propertied
    {

        [ComponentModel.Bindable(true)]
        [LabelEditor]
        public string NoDataMatched()
        {
            return Properties.String("NoDataMatched");
        }

        public LinkLabels NoDataMatched(string linkLabels)
        {
            Properties.String("NoDataMatched", linkLabels);
            return this;
        }

        [ComponentModel.Bindable(true)]
        [LabelEditor]
        public string DataMatched()
        {
            return Properties.String("DataMatched");
        }

        public LinkLabels DataMatched(string dataMatched)
        {
            Properties.String("DataMatched", dataMatched);
            return this;
        }

        [ComponentModel.Bindable(true)]
        [LabelEditor]
        public string AutoMatch()
        {
            return Properties.String("AutoMatch");
        }

        public LinkLabels AutoMatch(string autoMatch)
        {
            Properties.String("AutoMatch", autoMatch);
            return this;
        }

        [ComponentModel.Bindable(true)]
        [LabelEditor]
        public string Matching()
        {
            return Properties.String("Matching");
        }

        public LinkLabels Matching(string matching)
        {
            Properties.String("Matching", matching);
            return this;
        }

        [ComponentModel.Bindable(true)]
        [LabelEditor]
        public string MatchUnavailable()
        {
            return Properties.String("MatchUnavailable");
        }

        public LinkLabels MatchUnavailable(string matchUnavailable)
        {
            Properties.String("MatchUnavailable", matchUnavailable);
            return this;
        }

        [ComponentModel.Bindable(true)]
        [LabelEditor]
        public string NewFromPrevious()
        {
            return Properties.String("NewFromPrevious");
        }

        public LinkLabels NewFromPrevious(string newFromPrevious)
        {
            Properties.String("NewFromPrevious", newFromPrevious);
            return this;
        }

        [ComponentModel.Bindable(true)]
        [LabelEditor]
        public string NewFromTask()
        {
            return Properties.String("NewFromTask");
        }

        public LinkLabels NewFromTask(string newFromTask)
        {
            Properties.String("NewFromTask", newFromTask);
            return this;
        }

        [ComponentModel.Bindable(true)]
        [LabelEditor]
        public string New()
        {
            return Properties.String("New");
        }

        public LinkLabels New(string @new)
        {
            Properties.String("New", @new);
            return this;
        }

        /// <summary>
        /// A fresh instance is rooted under "Labels", the key Link stores it under.
        /// </summary>
        public LinkLabels() : base(Names.Labels)
        {
        }

        public LinkLabels(PropertyCollection properties) : base(properties)
        {
        }

        #region Class Definitions
        public static class Names
        {
            public const string Labels = "Labels";

        }
        #endregion
    }

    /// <summary>
    /// Five optional Mapper slots, each stored as a child collection under a key equal to its
    /// member name and cached in a field.
    /// </summary>
    [ComponentModel.Bindable(true)]
    public class LinkMappers : Propertied
    {
        [ComponentModel.Bindable(true)]
        public Mapper PreviousToNew()
        {
            return _previousToNew;
        }

        /// <summary>
        /// Writes the mapper's collection under "PreviousToNew" and caches it. The other four
        /// setters follow this same pattern with their own keys.
        /// </summary>
        public LinkMappers PreviousToNew(Mapper previousToNew)
        {
            Properties.Properties("PreviousToNew", previousToNew?.Properties);
            _previousToNew = previousToNew;
            return this;
        }


        [ComponentModel.Bindable(true)]
        public Mapper TaskToNewFromPrevious()
        {
            return _taskToNewFromPrevious;
        }

        public LinkMappers TaskToNewFromPrevious(Mapper taskToNewFromPrevious)
        {
            Properties.Properties("TaskToNewFromPrevious", taskToNewFromPrevious?.Properties);
            _taskToNewFromPrevious = taskToNewFromPrevious;
            return this;
        }

        [ComponentModel.Bindable(true)]
        public Mapper TaskToNew()
        {
            return _taskToNew;
        }

        public LinkMappers TaskToNew(Mapper taskToNew)
        {
            Properties.Properties("TaskToNew", taskToNew?.Properties);
            _taskToNew = taskToNew;
            return this;
        }

        [ComponentModel.Bindable(true)]
        public Mapper TaskToExisting()
        {
            return _taskToExisting;
        }

        public LinkMappers TaskToExisting(Mapper taskToExisting)
        {
            Properties.Properties("TaskToExisting", taskToExisting?.Properties);
            _taskToExisting = taskToExisting;
            return this;
        }

        [ComponentModel.Bindable(true)]
        public Mapper New()
        {
            return _new;
        }

        public LinkMappers New(Mapper @new)
        {
            Properties.Properties("New", @new?.Properties);
            _new = @new;
            return this;
        }

        /// <summary>
        /// A fresh instance is rooted under "Mappers", the key Link stores it under.
        /// </summary>
        public LinkMappers() : base(Names.Mappers)
        {
        }

        public LinkMappers(PropertyCollection properties) : base(properties)
        {
        }


        /// <summary>
        /// Calls base first, then re-wraps each of the five mapper entries it finds. Absent entries
        /// keep their current field value.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection previousToNewProperties = Properties.Properties("PreviousToNew");

            if(previousToNewProperties != null)
            {
                _previousToNew = new Mapper(previousToNewProperties);
            }

            PropertyCollection taskToNewFromPreviousProperties = Properties.Properties("TaskToNewFromPrevious");

            if(taskToNewFromPreviousProperties != null)
            {
                _taskToNewFromPrevious = new Mapper(taskToNewFromPreviousProperties);
            }

            PropertyCollection taskToNewProperties = Properties.Properties("TaskToNew");

            if(taskToNewProperties != null)
            {
                _taskToNew = new Mapper(taskToNewProperties);
            }

            PropertyCollection taskToExistingProperties = Properties.Properties("TaskToExisting");

            if(taskToExistingProperties != null)
            {
                _taskToExisting = new Mapper(taskToExistingProperties);
            }

            PropertyCollection newProperties = Properties.Properties("New");

            if(newProperties != null)
            {
                _new = new Mapper(newProperties);
            }
        }


        #region Private Fields

        /// <summary>
        /// Cached Mapper wrappers, one per slot, matching the keys used by the setters and by
        /// onPropertiesSet.
        /// </summary>
        private Mapper _previousToNew;
        private Mapper _taskToNewFromPrevious;
        private Mapper _taskToNew;
        private Mapper _taskToExisting;
        private Mapper _new;

        #endregion

        #region Class Definitions
        public static class Names
        {
            public const string Mappers = "Mappers";
        }
        #endregion
    }

    /// <summary>
    /// Holds AppName and Identifier entries. A fresh instance is rooted under "Source", the same
    /// key DocumentTask stores it under.
    /// </summary>
    [ComponentModel.Bindable(true)]
    public class Source : Propertied
    {
        [ComponentModel.Bindable(true)]
        public string AppName()
        {
            return Properties.String("AppName");
        }

        public Source AppName(string appName)
        {
            Properties.String("AppName", appName);
            return this;
        }

        [ComponentModel.Bindable(true)]
        public string Identifier()
        {
            return Properties.String("Identifier");
        }

        public Source Identifier(string identifier)
        {
            Properties.String("Identifier", identifier);
            return this;
        }

        public Source() : base("Source")
        {
        }

        public Source(PropertyCollection properties) : base(properties)
        {

        }
    }

    /// <summary>
    /// Holds a single EntityDef entry. A fresh instance is rooted under "Target", matching the key
    /// DocumentTask uses.
    /// </summary>
    [ComponentModel.Bindable(true)]
    public class Target : Propertied
    {
        [ComponentModel.Bindable(true)]
        [EntityDefEditor(true, true)]
        public string EntityDef()
        {
            return Properties.String("EntityDef");
        }

        public Target EntityDef(string entityDef)
        {
            Properties.String("EntityDef", entityDef);
            return this;
        }

        public Target() : base("Target")
        {
        }

        public Target(PropertyCollection properties) : base(properties)
        {
        }
    }
}
