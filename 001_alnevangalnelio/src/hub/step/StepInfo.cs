/*
 * Holds permission flags such as copy, edit, send, delete and move, plus related content for a
 * step, as named entries in a property collection. Flags and scalar values are read and written
 * directly on the collection. Nested objects are kept both as typed fields and as sub-collections:
 * the view, commands, action lists, aspects, process action, delete confirmation and calendar
 * configuration. Setters update both and return this for chaining, and onPropertiesSet rebuilds
 * the typed fields from whatever sub-collections are present.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.view;
using alnevan.galnelio.hub.command;
using alnevan.galnelio.hub.itemaction;
using alnevan.galnelio.hub.itemsaction;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.collection;
using alnevan.galnelio.calendar;
using alnevan.galnelio.accessLevel;

namespace alnevan.galnelio.hub.step
{
    public class StepInfo : Propertied
    {
        /// <summary>
        /// False is passed as the default, and .Value unwraps the nullable result into a plain
        /// bool; the other Can flags follow the same pattern.
        /// </summary>
        public bool CanCopy() => Properties.BoolOrDefault(Names.CanCopy, false).Value;
        public StepInfo CanCopy(bool canCopy) { Properties.Bool(Names.CanCopy, canCopy); return this; }

        /// <summary>
        /// Unlike the Can flags, this one stays nullable and no default is passed.
        /// </summary>
        public bool? UseProcessCopy() => Properties.BoolOrDefault(Names.UseProcessCopy);
        public StepInfo UseProcessCopy(bool? useProcessCopy) { Properties.Bool(Names.UseProcessCopy, useProcessCopy); return this; }

        public bool CanEdit() => Properties.BoolOrDefault(Names.CanEdit, false).Value;
        public StepInfo CanEdit(bool canEdit) { Properties.Bool(Names.CanEdit, canEdit); return this; }

        public bool CanSend() => Properties.BoolOrDefault(Names.CanSend, false).Value;
        public StepInfo CanSend(bool canSend) { Properties.Bool(Names.CanSend, canSend); return this; }

        public bool CanDelete() => Properties.BoolOrDefault(Names.CanDelete, false).Value;
        public StepInfo CanDelete(bool canDelete) { Properties.Bool(Names.CanDelete, canDelete); return this; }

        /// <summary>
        /// The key is written as a literal here and again in onPropertiesSet; the two must match or
        /// the confirmation is not rebuilt.
        /// </summary>
        private Confirmation _deleteConfirmation;
        public Confirmation DeleteConfirmation() => _deleteConfirmation;
        public StepInfo DeleteConfirmation(Confirmation confirmation) 
        { 
            _deleteConfirmation = confirmation; 
            Properties.Properties("DeleteConfirmation", confirmation?.Properties); 
            return this; 
        }

        public bool CanView() => Properties.BoolOrDefault(Names.CanView, false).Value;
        public StepInfo CanView(bool canView) { Properties.Bool(Names.CanView, canView); return this; }

        public bool CanHistory() => Properties.BoolOrDefault(Names.CanHistory, false).Value;
        public StepInfo CanHistory(bool canHistory) { Properties.Bool(Names.CanHistory, canHistory); return this; }

        public bool CanProcess() => Properties.BoolOrDefault(Names.CanProcess, false).Value;
        public StepInfo CanProcess(bool canProcess) { Properties.Bool(Names.CanProcess, canProcess); return this; }

        private StepProcessAction _process;
        public StepProcessAction Process() => _process;
        public StepInfo Process(StepProcessAction process) 
        { 
            _process = process; 
            Properties.Properties(Names.Process, process?.Properties);
            return this; 
        }

        public bool CanRestore() => Properties.BoolOrDefault(Names.CanRestore, false).Value;
        public StepInfo CanRestore(bool canRestore) { Properties.Bool(Names.CanRestore, canRestore); return this; }

        public bool CanHardDelete() => Properties.BoolOrDefault(Names.CanHardDelete, false).Value;
        public StepInfo CanHardDelete(bool canHardDelete) { Properties.Bool(Names.CanHardDelete, canHardDelete); return this; }

        public bool CanMove() => Properties.BoolOrDefault(Names.CanMove, false).Value;
        public StepInfo CanMove(bool canMove) { Properties.Bool(Names.CanMove, canMove); return this; }

        public bool IsProjectDirectoryEnforced() => Properties.BoolOrDefault(Names.IsProjectDirectoryEnforced, false).Value;
        public StepInfo IsProjectDirectoryEnforced(bool isProjectDirectoryEnforced) { Properties.Bool(Names.IsProjectDirectoryEnforced, isProjectDirectoryEnforced); return this; }

        private CalendarConfiguration _calendarConfiguration;
        public CalendarConfiguration CalendarConfiguration() => _calendarConfiguration;
        public StepInfo CalendarConfiguration(CalendarConfiguration calendarConfiguration) 
        { 
            Properties.Properties(Names.CalendarConfiguration, calendarConfiguration?.Properties);
            _calendarConfiguration = calendarConfiguration; 
            return this; 
        }

        /// <summary>
        /// None is passed as the default level.
        /// </summary>
        public EntityAccessLevel TaskAccessLevel() => Properties.EnumOrDefault(Names.TaskAccessLevel, EntityAccessLevel.None);
        public StepInfo TaskAccessLevel(EntityAccessLevel level) { Properties.Enum(Names.TaskAccessLevel, level); return this; }

        /// <summary>
        /// LastMarker and UnreadDiscussionsCount use literal keys and have no typed field, so
        /// onPropertiesSet does not touch them.
        /// </summary>
        public long? LastMarker() => Properties.LongOrDefault("LastMarker");
        public StepInfo LastMarker(long? lastMarker) { Properties.Long("LastMarker", lastMarker); return this; }

        private ViewEvent _view;
        public ViewEvent View() => _view;
        /// <summary>
        /// Setting the view replaces both the cached ViewEvent and its stored properties.
        /// </summary>
        public StepInfo View(ViewEvent view) { _view = view; Properties.Properties(Names.View, view?.Properties); return this; }

        private CommandsEvent _commands;
        public CommandsEvent Commands() => _commands;
        public StepInfo Commands(CommandsEvent commands) { _commands = commands; Properties.Properties(Names.Commands, commands?.Properties); return this; }

        private ItemActionInfoCollection _itemActionInfos;
        /// <summary>
        /// Returns an empty sequence until the list is created by a setter or by onPropertiesSet,
        /// so this getter never returns null.
        /// </summary>
        public IEnumerable<ItemActionInfo> ItemActionInfos() => _itemActionInfos ?? Enumerable.Empty<ItemActionInfo>();
        /// <summary>
        /// Replaces the whole list: it is created on demand, cleared, then filled from the
        /// argument, so repeated calls do not accumulate entries.
        /// </summary>
        public StepInfo ItemActionInfos(IEnumerable<ItemActionInfo> itemActionInfos)
        {
            createItemActionInfos();
            _itemActionInfos.Clear();
            _itemActionInfos.AddRange(itemActionInfos);

            return this;
        }
        /// <summary>
        /// Appends one action, creating the list on first use.
        /// </summary>
        public StepInfo ItemAction(ItemActionInfo itemActionInfo)
        {
            createItemActionInfos();
            _itemActionInfos.Add(itemActionInfo);

            return this;
        }

        private void createItemActionInfos()
        {
            if (_itemActionInfos == null)
            {
                // The sub-collection is created under the same literal key that onPropertiesSet
                // reads back.
                _itemActionInfos = new ItemActionInfoCollection(Properties.New("ItemActionInfos"));
            }
        }

        private ItemsActionInfoCollection _itemsActionInfos;
        public IEnumerable<ItemsActionInfo> ItemsActionInfos() => _itemsActionInfos ?? Enumerable.Empty<ItemsActionInfo>();
        /// <summary>
        /// Same replace-all pattern as ItemActionInfos, stored under the "ItemsActionInfos" key.
        /// </summary>
        public StepInfo ItemsActionInfos(IEnumerable<ItemsActionInfo> itemsActionInfos)
        {
            createItemsActionInfos();
            _itemsActionInfos.Clear();
            _itemsActionInfos.AddRange(itemsActionInfos);

            return this;
        }
        public StepInfo ItemsAction(ItemsActionInfo itemsActionInfo)
        {
            createItemsActionInfos();
            _itemsActionInfos.Add(itemsActionInfo);

            return this;
        }

        private void createItemsActionInfos()
        {
            if (_itemsActionInfos == null)
            {
                _itemsActionInfos = new ItemsActionInfoCollection(Properties.New("ItemsActionInfos"));
            }
        }

        private EntityDefDataAspectCollection _entityDefAspects;
        /// <summary>
        /// Aspects can only be added, never replaced; an unset list reads as OrderedHelper's empty
        /// instance.
        /// </summary>
        public IOrdered<EntityDefDataAspect> EntityDefAspects() => _entityDefAspects ?? OrderedHelper<EntityDefDataAspect>.Empty;
        public StepInfo AddEntityDefDataAspect(EntityDefDataAspect entityDefDataAspect)
        {
            if (_entityDefAspects == null)
            {
                _entityDefAspects = new EntityDefDataAspectCollection(Properties.New(Names.EntityDefAspects));
            }
            _entityDefAspects.Add(entityDefDataAspect);

            return this;
        }

        public long? UnreadDiscussionsCount() => Properties.LongOrDefault("UnreadDiscussionsCount");
        public StepInfo UnreadDiscussionsCount(long? unreadDiscussionsCount) { Properties.Long("UnreadDiscussionsCount", unreadDiscussionsCount); return this; }

        public StepInfo() : base(Names.StepInfo) { }
        public StepInfo(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Runs the base handling first, then builds each typed field from its sub-collection when
        /// one is present. A missing sub-collection leaves the field as it was.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var p = Properties.Properties(Names.View);
            if (p != null)
            {
                _view = new ViewEvent(p);
            }
            p = Properties.Properties(Names.Commands);
            if (p != null)
            {
                _commands = new CommandsEvent(p);
            }
            p = Properties.Properties("ItemActionInfos");
            if (p != null)
            {
                _itemActionInfos = new ItemActionInfoCollection(p);
            }
            p = Properties.Properties("ItemsActionInfos");
            if (p != null)
            {
                _itemsActionInfos = new ItemsActionInfoCollection(p);
            }
            p = Properties.Properties(Names.EntityDefAspects);
            if (p != null)
            {
                _entityDefAspects = new EntityDefDataAspectCollection(p);
            }
            p = Properties.Properties(Names.Process);
            if (p != null) 
            {
                _process = new StepProcessAction(p);
            }
            p = Properties.Properties("DeleteConfirmation");
            if (p != null) 
            {
                _deleteConfirmation = new Confirmation(p);
            }
            p = Properties.Properties(Names.CalendarConfiguration);
            if (p != null) 
            {
                _calendarConfiguration = new CalendarConfiguration(p);
            }
        }

        /// <summary>
        /// Property keys. View and Commands are stored as "ViewEvent" and "CommandsEvent", and
        /// changing any key makes the accessors look under a different entry.
        /// </summary>
        private static class Names
        {
            public const string StepInfo = "StepInfo";
            public const string View = "ViewEvent";
            public const string Commands = "CommandsEvent";
            public const string UseProcessCopy = "UseProcessCopy";
            public const string CanCopy = "CanCopy";
            public const string CanEdit = "CanEdit";
            public const string CanSend = "CanSend";
            public const string CanDelete = "CanDelete";
            public const string CanView = "CanView";
            public const string CanHistory = "CanHistory";
            public const string CanProcess = "CanProcess";
            public const string TaskAccessLevel = "TaskAccessLevel";
            public const string CanRestore = "CanRestore";
            public const string CanHardDelete = "CanHardDelete";
            public const string CanMove = "CanMove";
            public const string IsProjectDirectoryEnforced = "IsProjectDirectoryEnforced";
            public const string Process = "Process";
            public const string EntityDefAspects = "EntityDefAspects";
            public const string CalendarConfiguration = "CalendarConfiguration";
        }
    }
}
