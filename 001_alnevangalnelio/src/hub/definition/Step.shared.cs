/*
 * Describes one step of a hub definition as a fluent builder over a property collection, where
 * every setter returns the step and each value is stored under a key from Names in the Properties
 * collection inherited from Propertied. Scalar settings such as Name, Label, Sequence and the save
 * flags live only in Properties. Child collections and action objects are also cached in fields
 * that wrap sub-collections of Properties. The PropertyCollection constructor rebuilds those
 * fields from the same keys, so a step written through the setters can be read back from its
 * stored properties. IBuild.Prepare fills in empty collections, and GetDirectiveContainers exposes
 * a subset of the configured actions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.approval;
using alnevan.galnelio.hub.definition.design;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition
{
    public class Step : Propertied, IBuild, IDirectiveContainerEnumerable
    {	   
		/// <summary>
		/// Property keys under which each setting is stored. The PropertyCollection constructor
		/// reads the same keys, so renaming one changes which stored data a step can load. Step is
		/// the name passed to the base for a new, empty step.
		/// </summary>
		private static class Names 		
		{
			public const string Step = "Step";	
			public const string Name = "Name";
			public const string Label = "Label";
			public const string Views = "Views";
			public const string BindingSources = "BindingSources";
			public const string Commands = "Commands";
			public const string ItemActions = "ItemActions";
			public const string ItemsActions = "ItemsActions";
			public const string MapDefs = "MapDefs";
			public const string TaskDefs = "TaskDefs";
			public const string OnEvents = "OnEvents";
			public const string OnEnters = "OnEnters";
			public const string DisableSaveNew = "DisableSaveNew";
			public const string DisableSaveCopy = "DisableSaveCopy";
			public const string CreateReportActors = "CreateReportActors";
			public const string Inflow = "Inflow";
			public const string SequenceGroup = "SequenceGroup";
			public const string Sequence = "Sequence";
			public const string New = "New";
			public const string Copy = "Copy";
			public const string Delete = "Delete";
			public const string Edit = "Edit";
			public const string History = "History";
			public const string Process = "Process";
			public const string Save = "Save";
			public const string Send = "Send";
			public const string View = "View";
			public const string Approval = "Approval";
			public const string UseProcessCopy = "UseProcessCopy";
			public const string Restore = "Restore";
			public const string HardDelete = "HardDelete";
		}
		/// <summary>
		/// Each collection field stays null until its add method, IBuild.Prepare or the loading
		/// constructor creates it. The getters hide that null by returning an empty OrderedHelper
		/// sequence.
		/// </summary>
		private StepViewCollection _views;
		private BindingSourceDefCollection _bindingSources;
		private CommandCollection _commands;
		private MapDefCollection _mapDefs;
		private TaskDefCollection _taskDefs;
		private OnEventCollection _onEvents;
		private ItemActionCollection _itemActions;
		private ItemsActionCollection _itemsActions;
		/// <summary>
		/// Action fields mirror the sub-collections stored under the matching Names key, and each
		/// setter updates the field and the stored properties together.
		/// </summary>
		private StepAction _copy;
		private StepAction _new;
		private StepAction _delete;
		private StepAction _edit;
		private StepAction _history;
		private StepProcessAction _process;
		private StepAction _save;
		private StepAction _send;
		private StepAction _view;
		private StepInflow _stepInflow;
		private Approval _approval;
		private Design _design;
		private StepAction _restore;
		private StepAction _hardDelete;
		/// <summary>
		/// Cache for GetDirectiveContainers, built once on its first call.
		/// </summary>
		private List<StepAction> _stepActions;

		public Step AddView(StepView view)
		{
			// Creates the collection on first use, so a step that never adds a view never calls
			// Properties.New for Views.
			createViews();

			_views.Add(view);

			return this;
		}
		private void createViews()
		{
			if (_views == null)
			{
				_views = new StepViewCollection(Properties.New(Names.Views));
			}
		}

		public Step RemoveView(StepView view)
		{
			// Does nothing when no view has been added or loaded.
			if (_views != null)
			{
				_views.Remove(view);
			}

			return this;
		}

		public IOrdered<StepView> Views()
		{
			return _views ?? OrderedHelper<StepView>.Empty;
		}

		public bool HasView(string action)
		{
			// True only when some view's Action() equals action by ordinal string comparison. A
			// step without views returns false rather than throwing.
			return _views!= null && _views.FirstOrDefault( v => v.Action() == action) != null;
		}

		public Step BindingSource(BindingSourceDef bindingSource)
		{
			createBindingSources();

			_bindingSources.Add(bindingSource);

			return this;
		}

		private void createBindingSources()
		{
			if (_bindingSources == null)
			{
				_bindingSources = new BindingSourceDefCollection(Properties.New(Names.BindingSources));
			}
		}

		public Step RemoveBindingSource(BindingSourceDef bindingSource)
		{
			// Requires the collection to exist already, from BindingSource, IBuild.Prepare or
			// loaded data. On a fresh step _bindingSources is null and this call throws
			// NullReferenceException.
			_bindingSources.Remove(bindingSource);

			return this;
		}

		public IOrdered<BindingSourceDef> BindingSources()
		{
			return _bindingSources ?? OrderedHelper<BindingSourceDef>.Empty;
		}

		public Step Command(Command command)
		{
			createCommands();

			_commands.Add(command);

			return this;
		}

		private void createCommands()
		{
			if (_commands == null)
			{
				_commands = new CommandCollection(Properties.New(Names.Commands));
			}
		}

		public Step RemoveCommand(Command command)
		{
			// Same precondition as RemoveBindingSource: the commands collection must already
			// exist.
			_commands.Remove(command);

			return this;
		}

		public IOrdered<Command> Commands()
		{
			IOrdered<Command> commands;

			// Returns the live collection when there is one, so callers see later additions.
			// Otherwise it returns an empty placeholder that later additions do not reach.
			if (_commands != null)
			{
				commands = _commands;
			}
			else
			{
				commands = OrderedHelper<Command>.Empty;
			}

			return commands;
		}

		public IOrdered<ItemAction> ItemActions()
		{
			// Item actions have no add method here. The collection comes from the loaded
			// ItemActions sub-collection or is created empty by IBuild.Prepare.
			return _itemActions ?? OrderedHelper<ItemAction>.Empty;
		}

		private void createItemActions()
		{
			if (_itemActions == null)
			{
				_itemActions = new ItemActionCollection(Properties.New(Names.ItemActions));
			}
		}

		public IOrdered<ItemsAction> ItemsActions()
		{
			return _itemsActions ?? OrderedHelper<ItemsAction>.Empty;
		}

		private void createItemsActions()
		{
			if (_itemsActions == null)
			{
				_itemsActions = new ItemsActionCollection(Properties.New(Names.ItemsActions));
			}
		}

		public Step MapDef(MapDef mapDef)
		{
			createMapDefs();

			_mapDefs.Add(mapDef);

			return this;
		}

		private void createMapDefs()
		{
			if (_mapDefs == null)
			{
				_mapDefs = new MapDefCollection(Properties.New(Names.MapDefs));
			}
		}

		public Step RemoveMapDef(MapDef mapDef)
		{
			// The map definitions collection must already exist, or this throws.
			_mapDefs.Remove(mapDef);

			return this;
		}

		public IOrdered<MapDef> MapDefs()
		{
			return _mapDefs ?? OrderedHelper<MapDef>.Empty;
		}

		public Step TaskDef(TaskDef taskDef)
		{
			createTaskDefs();

			_taskDefs.Add(taskDef);

			return this;
		}

		private void createTaskDefs()
		{
			if (_taskDefs == null)
			{
				_taskDefs = new TaskDefCollection(Properties.New(Names.TaskDefs));
			}
		}

		public Step RemoveTaskDef(TaskDef taskDef)
		{
			// The task definitions collection must already exist, or this throws.
			_taskDefs.Remove(taskDef);

			return this;
		}

		public IOrdered<TaskDef> TaskDefs()
		{
			return _taskDefs ?? OrderedHelper<TaskDef>.Empty;
		}

		public string Name()
		{
			return Properties.String(Names.Name);
		}

		public Step Name(string name)
		{
			Properties.String(Names.Name, name);
			return this;
		}

		public string Label()
		{
			return Properties.String(Names.Label);
		}

		public Step Label(string value)
		{
			Properties.String(Names.Label, value);
			return this;
		}

		public bool DisableSaveNew()
		{
			// A missing key counts as false: BoolOrDefault is given a default of false and Value
			// unwraps it.
			return Properties.BoolOrDefault(Names.DisableSaveNew, false).Value;
		}

		public Step DisableSaveNew(bool disable)
		{
			Properties.Bool(Names.DisableSaveNew, disable);
			return this;
		}
		
		public bool DisableSaveCopy()
		{
			return Properties.BoolOrDefault(Names.DisableSaveCopy, false).Value;
		}

		public Step DisableSaveCopy(bool disable)
		{
			Properties.Bool(Names.DisableSaveCopy, disable);
			return this;
		}

		public string CreateReportActors()
		{
			return Properties.String(Names.CreateReportActors);
		}

		public Step CreateReportActors(string actors)
		{
			Properties.String(Names.CreateReportActors, actors);
			return this;
		}

		public IOrdered<OnEvent> OnEvents()
		{
			return _onEvents ?? OrderedHelper<OnEvent>.Empty;
		}

		public Step OnEvent(OnEvent onEvent)
		{
			createOnEvents();

			_onEvents.Add(onEvent);

			return this;
		}

		private void createOnEvents()
		{
			if (_onEvents == null)
			{
				_onEvents = new OnEventCollection(Properties.New(Names.OnEvents));
			}
		}

		public Step RemoveOnEvent(OnEvent onEvent)
		{
			// The events collection must already exist, or this throws.
			_onEvents.Remove(onEvent);

			return this;
		}

		public StepAction Restore()
		{
			return _restore;
		}

		public Step Restore(StepAction restore)
		{
			_restore = restore;
			// Stores the action's property collection under Restore so the stored properties stay
			// in step with the field. Passing null clears both, and the loading constructor
			// rebuilds _restore from this key.
			Properties.Properties(Names.Restore, restore?.Properties);
			return this;
		}

		public StepAction HardDelete()
		{
			return _hardDelete;
		}

		public Step HardDelete(StepAction hardDelete)
		{
			_hardDelete = hardDelete;
			Properties.Properties(Names.HardDelete, hardDelete?.Properties);
			return this;
		}

		public StepAction Copy()
		{
			return _copy;
		}

		public Step Copy(StepAction copy)
		{
			_copy = copy;
			Properties.Properties(Names.Copy, copy?.Properties);
			return this;
		}

		public StepAction New()
		{
			return _new;
		}

		public Step New(StepAction newStepAction)
		{
			_new = newStepAction;
			Properties.Properties(Names.New, newStepAction?.Properties);
			return this;
		}

		public StepAction Delete()
		{
			return _delete;
		}

		public Step Delete(StepAction delete)
		{
			_delete = delete;
			Properties.Properties(Names.Delete, delete?.Properties);
			return this;
		}

		public StepAction Edit()
		{
			return _edit;
		}

		public Step Edit(StepAction edit)
		{
			_edit = edit;
			Properties.Properties(Names.Edit, edit?.Properties);
			return this;
		}

		public StepAction History()
		{
			return _history;
		}

		public Step History(StepAction history)
		{
			_history = history;
			Properties.Properties(Names.History, history?.Properties);
			return this;
		}

		public StepProcessAction Process()
		{
			return _process;
		}

		public Step Process(StepAction process)
		{
			// Any StepAction is accepted but kept as a StepProcessAction built over its
			// Properties, so Process() can expose process-specific settings. The entry stored
			// under Process is the argument's own Properties.
			_process = process != null ? new StepProcessAction(process) : null;
			Properties.Properties(Names.Process, process?.Properties);
			return this;
		}

		public StepAction Save()
		{
			return _save;
		}
		
		public Step Save(StepAction save)
		{
			_save = save;
			Properties.Properties(Names.Save, save?.Properties);
			return this;
		}

		public StepAction Send()
		{
			return _send;
		}

		public Step Send(StepAction send)
		{
			_send = send;
			Properties.Properties(Names.Send, send?.Properties);
			return this;
		}

		public StepAction View()
		{
			return _view;
		}

		public Step View(StepAction view)
		{
			_view = view;
			Properties.Properties(Names.View, view?.Properties);
			return this;
		}

		public string SequenceGroup()
		{
			return Properties.String(Names.SequenceGroup);
		}

		public Step SequenceGroup(string sequenceGroup)
		{
			Properties.String(Names.SequenceGroup, sequenceGroup);
			return this;
		}

		public long Sequence()
		{
			return Properties.Long(Names.Sequence);
		}

		public Step Sequence(long sequence)
		{
			Properties.Long(Names.Sequence, sequence);
			return this;
		}

		public StepInflow Inflow()
		{
			return _stepInflow;
		}

		public Step Inflow(StepInflow inflow)
		{
			// Unlike the other setters, inflow must not be null, because its Properties is read
			// directly.
			createStepInflow();

			// The field holds a new StepInflow over the argument's Properties, not the passed
			// object itself.
			_stepInflow = new StepInflow(inflow.Properties);
			Properties.Properties(Names.Inflow, inflow.Properties);

			return this;
		}

		public Approval Approval()
		{
			return _approval;
		}

		public Step Approval(Approval approval)
		{
			// Null clears both the stored Approval entry and the field.
			Properties.Properties(Names.Approval, approval?.Properties);
			_approval = approval;
			return this;
		}

		public bool? UseProcessCopy()
		{
			// The nullable value is returned as BoolOrDefault gives it, with no default of false
			// applied, unlike DisableSaveNew.
			return Properties.BoolOrDefault(Names.UseProcessCopy);
		}

		public Step UseProcessCopy(bool? useProcessCopy)
		{
			Properties.Bool(Names.UseProcessCopy, useProcessCopy);
			return this;
		}

		private void createStepInflow()
		{
			if (_stepInflow == null)
			{
				_stepInflow = new StepInflow();
			}
		}

		[Bindable(true)]
		public Design Design()
		{
			return _design;
		}

		public Step Design(Design design)
		{
			_design = design;
			// Uses the literal key Design rather than a Names constant. The loading constructor
			// reads the same literal, and the two must match.
			Properties.Properties("Design", design?.Properties);
			return this;
		}

		void IBuild.Prepare()
		{
			// Ensures every child collection and the inflow exist, so a builder walking the step
			// never meets null there. The action fields, approval and design are left as they are.
			createBindingSources();
			createCommands();
			createItemActions();
			createItemsActions();
			createMapDefs();
			createOnEvents();
			createTaskDefs();
			createViews();
			createStepInflow();
		}

		public IEnumerable<IDirectiveContainer> GetDirectiveContainers()
		{
			// The list is built on the first call and then reused, so actions set afterwards are
			// not added. It holds, in this order, whichever of Save, Copy, Delete, Edit, History,
			// Send and View are set, and never New, Process, Restore or HardDelete. For example,
			// with only Edit and View set the result is [Edit, View].
			populateStepActionList();

			return _stepActions;
		}

		private void populateStepActionList()
		{
			if (_stepActions == null)
			{
				_stepActions = new List<StepAction>();

				// When all seven listed actions are null, the list stays empty.
				if (shouldPopulateStepActionList())
				{
					addStepAction(_save);
					addStepAction(_copy);
					addStepAction(_delete);
					addStepAction(_edit);
					addStepAction(_history);
					addStepAction(_send);
					addStepAction(_view);
				}
			}
		}

		private bool shouldPopulateStepActionList()
		{
			return _save != null || _copy != null || _delete != null || _edit != null || _history != null || _send != null || _view != null;
		}

		private void addStepAction(StepAction stepAction)
		{
			if (stepAction != null)
			{
				_stepActions.Add(stepAction);
			}
		}

		/// <summary>
		/// Starts a new, empty step whose property collection is named Step.
		/// </summary>
		public Step() : base(Names.Step)
		{
		}

		/// <summary>
		/// Rebuilds the cached fields from a stored property collection. Each sub-collection
		/// present under its key is wrapped in the matching collection or action type. A missing
		/// key leaves the field null, so the getters return empty or null.
		/// </summary>
		public Step(PropertyCollection properties) : base(properties)
		{
			var inflowCollection = properties.Properties(Names.Inflow);

			if (inflowCollection != null)
			{
				_stepInflow = new StepInflow(inflowCollection);
			}

			var viewCollection = properties.Properties(Names.Views);

			if (viewCollection != null)
			{
				_views = new StepViewCollection(viewCollection);
			}

			var bindingSourceCollection = properties.Properties(Names.BindingSources);

			if (bindingSourceCollection != null)
			{
				_bindingSources = new BindingSourceDefCollection(bindingSourceCollection);
			}

			var commandCollection = properties.Properties(Names.Commands);

			if (commandCollection != null)
			{
				_commands = new CommandCollection(commandCollection);
			}

			var itemActionCollection = properties.Properties(Names.ItemActions);

			if (itemActionCollection != null)
			{
				_itemActions = new ItemActionCollection(itemActionCollection);
			}

			var itemsActionCollection = properties.Properties(Names.ItemsActions);

			if (itemsActionCollection != null)
			{
				_itemsActions = new ItemsActionCollection(itemsActionCollection);
			}

			var taskDefCollection = properties.Properties(Names.TaskDefs);

			if (taskDefCollection != null)
			{
				_taskDefs = new TaskDefCollection(taskDefCollection);
			}

			var mapDefCollection = properties.Properties(Names.MapDefs);

			if (mapDefCollection != null)
			{
				_mapDefs = new MapDefCollection(mapDefCollection);
			}

			var onEventCollection = properties.Properties(Names.OnEvents);

			if (onEventCollection != null)
			{
				_onEvents = new OnEventCollection(onEventCollection);
			}

			var newCollection = Properties.Properties(Names.New);

			if (newCollection != null)
			{
				_new = new StepAction(newCollection);
			}

			var copyCollection = Properties.Properties(Names.Copy);

			if (copyCollection != null)
			{
				_copy = new StepAction(copyCollection);
			}

			var deleteCollection = Properties.Properties(Names.Delete);

			if (deleteCollection != null)
			{
				_delete = new StepAction(deleteCollection);
			}

			var editCollection = Properties.Properties(Names.Edit);

			if (editCollection != null)
			{
				_edit = new StepAction(editCollection);
			}

			var historyCollection = Properties.Properties(Names.History);

			if (historyCollection != null)
			{
				_history = new StepAction(historyCollection);
			}

			var processCollection = Properties.Properties(Names.Process);

			if (processCollection != null)
			{
				// The Process entry is loaded straight into a StepProcessAction, matching the type
				// the Process setter keeps in the field.
				_process = new StepProcessAction(processCollection);
			}

			var saveCollection = Properties.Properties(Names.Save);

			if (saveCollection != null)
			{
				_save = new StepAction(saveCollection);
			}

			var sendCollection = Properties.Properties(Names.Send);

			if (sendCollection != null)
			{
				_send = new StepAction(sendCollection);
			}

			var viewActionCollection = Properties.Properties(Names.View);

			if (viewActionCollection != null)
			{
				_view = new StepAction(viewActionCollection);
			}

			var restoreCollection = Properties.Properties(Names.Restore);

			if (restoreCollection != null)
			{
				_restore = new StepAction(restoreCollection);
			}

			var hardDeleteCollection = Properties.Properties(Names.HardDelete);

			if (hardDeleteCollection != null)
			{
				_hardDelete = new StepAction(hardDeleteCollection);
			}

			var approvalCollection = Properties.Properties(Names.Approval);

			if (approvalCollection != null)
			{
				_approval = new Approval(approvalCollection);
			}

			// Literal key, matching the Design setter.
			var designCollection = Properties.Properties("Design");

			if (designCollection != null)
			{
				_design = new Design(designCollection);
			}
		}
    }
}
