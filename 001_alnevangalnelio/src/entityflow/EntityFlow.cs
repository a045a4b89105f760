using alnevan.galnelio.appresource;
using alnevan.galnelio.condition;
using alnevan.galnelio.loader;
using alnevan.galnelio.entityflow.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.galnelio.entityflow
{
	/// <summary>
	/// Represents an EntityFlow definition.
	/// </summary>
	[Loader(typeof(EntityFlowLoader))]
	[Bindable(true)]
	public class EntityFlow : AppResourceBase, IBuild
	{
		/// <summary>
		/// Unlike the Propertied types in these files, this definition keeps its settings in plain
		/// fields.
		/// </summary>
		private EntityFlowReferenceSettings _referenceLinkingSettings;
		private string _sourceEntityDef;
		private string _targetEntityDef;
		private string _label;
		private string _targetAppGroup;
		private string _targetView;
		private string _defaultTargetView;
		private string _targetWorkflow;
		private string _targetStartStep;
		private string _sourceView;
		private string _existingItemsDataSource;
		private List<Conditional> _where;
		private List<EntityFlowMapping> _mappings;
		private EntityFlowActionDirectiveCollection _postActionDirectives;
		private EntityFlowProcessDirective _newDirective;
		private EntityFlowProcessDirective _existingDirective;
		private EntityFlowProcessMap _processMap;
		private bool _disabled;

		/// <summary>
		/// Gets or sets the ReferenceLinkingSettings entity flow definition attribute.
		/// </summary>
		public EntityFlowReferenceSettings ReferenceLinkingSettings
		{
			get { return _referenceLinkingSettings; }
			set { _referenceLinkingSettings = value; }
		}

		/// <summary>
		/// Gets or sets the SourceEntityDef entity flow definition attribute.
		/// </summary>
		[Bindable(true)]
		[EntityDefEditor(deprecatedEnabled: true, excludeInternal: true)]
		public string SourceEntityDef
		{
			get { return _sourceEntityDef; }
			set { _sourceEntityDef = value; }
		}

		/// <summary>
		/// Gets or sets the TargetEntityDef entity flow definition attribute.
		/// </summary>
		[Bindable(true)]
		[EntityDefEditor(deprecatedEnabled: true, excludeInternal: false)]
		public string TargetEntityDef
		{
			get { return _targetEntityDef; }
			set { _targetEntityDef = value; }
		}

		/// <summary>
		/// Gets or sets the Label entity flow definition attribute.
		/// </summary>
		[Bindable(true)]
		public string Label
		{
			get { return _label; }
			set { _label = value; }
		}

		/// <summary>
		/// Gets or sets the TargetAppGroup entity flow definition attribute.
		/// </summary>
		[Bindable(true)]
		public string TargetAppGroup
		{
			get { return _targetAppGroup; }
			set { _targetAppGroup = value; }
		}

		/// <summary>
		/// Gets or sets the TargetView entity flow definition attribute.
		/// </summary>
		[Bindable(true)]
		public string TargetView
		{
			get { return _targetView; }
			set { _targetView = value; }
		}

		/// <summary>
		/// Gets or sets the DefaultTargetView entity flow definition attribute.
		/// </summary>
		[Bindable(true)]
		public string DefaultTargetView
		{
			get { return _defaultTargetView; }
			set { _defaultTargetView = value; }
		}

		/// <summary>
		/// Gets or sets the TargetWorkflow entity flow definition attribute.
		/// </summary>
		[Bindable(true)]
		public string TargetWorkflow
		{
			get { return _targetWorkflow; }
			set { _targetWorkflow = value; }
		}

		/// <summary>
		/// Gets or sets the TargetStartStep entity flow definition attribute.
		/// </summary>
		[Bindable(true)]
		public string TargetStartStep
		{
			get { return _targetStartStep; }
			set { _targetStartStep = value; }
		}

		/// <summary>
		/// Gets or sets the SourceView entity flow definition attribute.
		/// </summary>
		[Bindable(true)]
		public string SourceView
		{
			get { return _sourceView; }
			set { _sourceView = value; }
		}

		/// <summary>
		/// Gets or sets the ExistingItemsDataSource entity flow definition attribute.
		/// </summary>
		[Bindable(true)]
		public string ExistingItemsDataSource
		{
			get { return _existingItemsDataSource; }
			set { _existingItemsDataSource = value; }
		}

		/// <summary>
		/// Gets or sets the Where entity flow definition attribute.
		/// </summary>
		[Bindable(true)]
		public List<Conditional> Where
		{
			get { return _where; }
			set { _where = value; }
		}

		/// <summary>
		/// Gets or sets the Mappings entity flow definition attribute.
		/// </summary>
		[Bindable(true)]
		public List<EntityFlowMapping> Mappings
		{
			get { return _mappings; }
			set { _mappings = value; }
		}

		/// <summary>
		/// Gets or sets the Post Create Actions
		/// </summary>
		[Bindable(true)]
		[ReadOnly(true)]
		public EntityFlowActionDirectiveCollection PostActions
		{
			get { return _postActionDirectives; }
			set { _postActionDirectives = value; }
		}

		/// <summary>
		/// Gets or sets the NewDirective entity flow definition attribute.
		/// </summary>
		[Bindable(true)]
		[PropertyName("New")]
		public EntityFlowProcessDirective NewDirective
		{
			get { return _newDirective; }
			set { _newDirective = value; }
		}

		/// <summary>
		/// Gets or sets the ExistingDirective entity flow definition attribute.
		/// </summary>
		[Bindable(true)]
		[PropertyName("Existing")]
		public EntityFlowProcessDirective ExistingDirective
		{
			get { return _existingDirective; }
			set { _existingDirective = value; }
		}

		/// <summary>
		/// Gets or sets the ProcessMap entity flow definition attribute.
		/// </summary>
		[Bindable(true)]
		[PropertyName("ProcessMap")]
		public EntityFlowProcessMap ProcessMap
		{
			get { return _processMap; }
			set { _processMap = value; }
		}

		/// <summary>
		/// Gets or sets the Disabled entity flow definition attribute.
		/// </summary>
		[Bindable(true)]
		public bool Disabled
		{
			get { return _disabled; }
			set { _disabled = value; }
		}

		/// <summary>
		/// Constructs an EntityFlow instance.
		/// </summary>
		public EntityFlow()
		{
			// Lists and settings start non-null so callers can add to them without checks;
			// PostActions and the directives start null.
			Where = new List<Conditional>();
			Mappings = new List<EntityFlowMapping>();
			ReferenceLinkingSettings = new EntityFlowReferenceSettings();
		}

		/// <summary>
		/// Constructs an EntityFlow instance from another EntityFlow instance.
		/// </summary>
		/// <param name="entityFlow">Other EntityFlow instance.</param>
		public EntityFlow(EntityFlow entityFlow) : base(entityFlow)
		{
			Where = new List<Conditional>();
			Mappings = new List<EntityFlowMapping>();
			// The reference settings, conditions and mappings are copied one by one, so edits to
			// the copy do not reach the source flow.
			ReferenceLinkingSettings = new EntityFlowReferenceSettings(entityFlow.ReferenceLinkingSettings);

			SourceEntityDef = entityFlow.SourceEntityDef;
			TargetEntityDef = entityFlow.TargetEntityDef;
			Label = entityFlow.Label;
			TargetAppGroup = entityFlow.TargetAppGroup;
			TargetView = entityFlow.TargetView;
			DefaultTargetView = entityFlow.DefaultTargetView;
			TargetWorkflow = entityFlow.TargetWorkflow;
			TargetStartStep = entityFlow.TargetStartStep;
			SourceView = entityFlow.SourceView;
			ExistingItemsDataSource = entityFlow.ExistingItemsDataSource;
			Disabled = entityFlow.Disabled;

			foreach (Conditional conditional in entityFlow.Where)
			{
				Where.Add(new Conditional(conditional));
			}

			foreach (EntityFlowMapping mapping in entityFlow.Mappings)
			{
				Mappings.Add(new EntityFlowMapping(mapping));
			}

			// Post actions are copied only when present and non-empty; otherwise the copy keeps
			// null.
			if (entityFlow.PostActions != null && entityFlow.PostActions.Count() > 0)
			{
				// A new property collection is built from the source's properties before wrapping,
				// so the two flows do not share the same collection object.
				PropertyCollection postActionDirectives = new PropertyCollection(entityFlow.PostActions.Properties);
				PostActions = new EntityFlowActionDirectiveCollection(postActionDirectives);
			}

			// These three are assigned as references, so the copy and the source share the same
			// directive and process map objects.
			NewDirective = entityFlow.NewDirective;
			ExistingDirective = entityFlow.ExistingDirective;
			ProcessMap = entityFlow.ProcessMap;
		}

		/// <summary>
		/// Part of the resource builder presentation
		/// </summary>
		void IBuild.Prepare()
		{
			// Ensures a post action list exists for the designer; an existing list is kept.
			PostActions = PostActions ?? new EntityFlowActionDirectiveCollection("PostActions");
		}
	}
}
