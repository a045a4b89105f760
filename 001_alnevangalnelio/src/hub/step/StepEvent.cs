/*
 * Describes a hub event named "Step" whose state lives in the inherited property collection. Flags
 * and the action string are read and written straight through Properties. Step info, the document
 * task and start parameters are also kept as typed objects in fields. Every setter returns the
 * event itself, so calls chain. When the properties are assigned, onPropertiesSet rebuilds the
 * typed fields from the nested property collections stored under their keys, so an event loaded
 * from properties offers the same typed views as one built through the setters.
 */
using alnevan.galnelio.app.documenttask;
using alnevan.galnelio.parameter;
using alnevan.galnelio.property;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.hub.step;

public class StepEvent : HubEvent<StepEvent> 
{
	/// <summary>
	/// Typed cache of the nested "StepInfo" properties; the setter and onPropertiesSet both fill
	/// it.
	/// </summary>
	private StepInfo? _stepInfo;
	private DocumentTask? _documentTask;
	private PropertiedCollection<ParameterPropertied>? _startParameters;
	
	public override string EventName => "Step";

	public StepInfo? Info()
	{
		return _stepInfo;
	}

	public StepEvent Info(StepInfo? info)
	{
		_stepInfo = info;
		// Stores the info's own property collection as a nested entry, so the step info travels
		// with the event's properties; a null info passes null here.
		Properties.Properties(Names.StepInfo, info?.Properties);
		return this;
	}
	
	public string? Action()
	{
		return Properties.String(Names.Action);
	}

	public StepEvent Action(string? action)
	{
		Properties.String(Names.Action, action);
		return this;
	}
	
	public bool IsExternalView()
	{
		// An absent flag reads as false; the same applies to the other non-nullable flags below.
		return Properties.BoolOrDefault(Names.IsExternalView, false)!.Value;
	}

	public StepEvent IsExternalView(bool isExternalView)
	{
		Properties.Bool(Names.IsExternalView, isExternalView);
		return this;
	}

	public bool DisableCommands()
	{
		return Properties.BoolOrDefault(Names.DisableCommands, false)!.Value;
	}

	public StepEvent DisableCommands(bool disableCommands)
	{
		Properties.Bool(Names.DisableCommands, disableCommands);
		return this;
	}
	
	public bool ShowTask()
	{
		return Properties.BoolOrDefault(Names.ShowTask, false)!.Value;
	}

	public StepEvent ShowTask(bool showTask)
	{
		Properties.Bool(Names.ShowTask, showTask);
		return this;
	}
	
	public bool IsReadOnly()
	{
		return Properties.BoolOrDefault("IsReadOnly", false)!.Value;
	}

	public StepEvent IsReadOnly(bool isReadOnly)
	{
		Properties.Bool("IsReadOnly", isReadOnly);
		return this;
	}
	
	/// <summary>
	/// These three pass no default and return bool?, and their setters accept null, unlike the
	/// flags above.
	/// </summary>
	public bool? IsDocumentTaskSource()
	{
		return Properties.BoolOrDefault(Names.IsDocumentTaskSource);
	}

	public StepEvent IsDocumentTaskSource(bool? isDocumentTaskSource)
	{
		Properties.Bool(Names.IsDocumentTaskSource, isDocumentTaskSource);
		return this;
	}

	public bool? IsDocumentTaskTarget()
	{
		return Properties.BoolOrDefault(Names.IsDocumentTaskTarget);
	}

	public StepEvent IsDocumentTaskTarget(bool? isDocumentTaskTarget)
	{
		Properties.Bool(Names.IsDocumentTaskTarget, isDocumentTaskTarget);
		return this;
	}

	public bool? IsDocumentTaskOwner()
	{
		return Properties.BoolOrDefault(Names.IsDocumentTaskOwner);
	}

	public StepEvent IsDocumentTaskOwner(bool? isDocumentTaskOwner)
	{
		Properties.Bool(Names.IsDocumentTaskOwner, isDocumentTaskOwner);
		return this;
	}

	public DocumentTask? DocumentTask()
	{
		return _documentTask;
	}

	public StepEvent DocumentTask(DocumentTask? documentTask)
	{
		// Nested under "DocumentTask", the key onPropertiesSet reads when it rebuilds
		// _documentTask.
		Properties.Properties("DocumentTask", documentTask?.Properties);
		_documentTask = documentTask;
		return this;
	}

	public bool LoadUnreadDiscussionsCount()
	{
		return Properties.BoolOrDefault("LoadUnreadDiscussionsCount", false)!.Value;
	}

	public StepEvent LoadUnreadDiscussionsCount(bool loadUnreadDiscussionsCount)
	{
		Properties.Bool("LoadUnreadDiscussionsCount", loadUnreadDiscussionsCount);
		return this;
	}
	
	/// <summary>
	/// Yields an empty sequence rather than null when no start parameters were ever set or loaded.
	/// </summary>
	public IEnumerable<ParameterPropertied> StartParameters() => _startParameters ?? Enumerable.Empty<ParameterPropertied>();

	public StepEvent StartParameters(IEnumerable<ParameterPropertied> parameters)
	{
		// Replaces any earlier collection, so earlier start parameters are dropped; the nested key
		// matches the one onPropertiesSet reads back.
		_startParameters = new PropertiedCollection<ParameterPropertied>(Properties.New("StartParameters"));
		
		foreach (var parameter in parameters)
		{
			_startParameters.Add(parameter);
		}

		return this;
	}
	
	public StepEvent StartParameter(ParameterPropertied parameter)
	{
		// Created lazily on first use, so repeated calls append to one collection instead of
		// replacing it.
		if (_startParameters == null)
		{
			_startParameters = new PropertiedCollection<ParameterPropertied>(Properties.New("StartParameters"));
		}
		
		_startParameters.Add(parameter);
		return this;
	} 
	
	public StepEvent() : base("StepEvent")
	{
	}

	public StepEvent(HubPath hubPath) : base("StepEvent", hubPath)
	{
	}

	public StepEvent(PropertyCollection properties) : base(properties)
	{
	}

	public override string? GetEventLabel()
	{
		// Joins path and action with a dash, so a path rendered as "a/b" with action "Open" gives
		// "a/b-Open"; a null action leaves "a/b-".
		return HubPath() + "-" + Action();
	}
	
	protected override void onPropertiesSet()
	{
		base.onPropertiesSet();
		
		// When a nested entry is absent, the matching field keeps its previous value and is not
		// reset to null.
		if (Properties.Properties(Names.StepInfo) is {} stepInfoProperties)
		{
			_stepInfo = new StepInfo(stepInfoProperties);
		}
		
		if (Properties.Properties("DocumentTask") is {} documentTaskProperties)
		{
			_documentTask = new DocumentTask(documentTaskProperties);
		}
		if (Properties.Properties("StartParameters") is {} startParametersProperties)
		{
			_startParameters = new PropertiedCollection<ParameterPropertied>(startParametersProperties);
		}
	}
	
	private static class Names
	{
		public const string StepEvent = "StepEvent";
		public const string StepInfo = "StepInfo";
		public const string ShowTask = "ShowTask";
		public const string Action = "Action";
		public const string IsExternalView = "IsExternalView";
		public const string DisableCommands = "DisableCommands";
		public const string IsDocumentTaskSource = "IsDocumentTaskSource";
		public const string IsDocumentTaskTarget = "IsDocumentTaskTarget";
		public const string IsDocumentTaskOwner = "IsDocumentTaskOwner";
	}
}
