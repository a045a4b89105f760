/*
 * Describes a prompt with string settings (view definition, label, binding source, result path),
 * an enum Type, and one optional EnabledWhen condition. The condition sits in a nested EnabledWhen
 * collection mirrored by the protected _enabledWhen cache, which subclasses can reach.
 * onPropertiesSet rebuilds that cache after base processing when the node is present.
 */
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition
{
	[Bindable(true)]
	public class Prompt : Propertied
	{
		private static class Names
		{
			public const string Prompt = "Prompt";
			public const string ViewDef = "ViewDef";
			public const string Label = "Label";
			public const string BindingSource = "BindingSource";
			public const string ResultPath = "ResultPath";
			public const string Type = "Type";
			public const string EnabledWhen = "EnabledWhen";
		}

		/// <summary>
		/// Null until EnabledWhen is set or a stored EnabledWhen node is loaded.
		/// </summary>
		protected ConditionCollection _enabledWhen;

		[Bindable(true)]
		[ViewDefEditor]
		public string ViewDef()
		{
			return Properties.String(Names.ViewDef);
		}

		public Prompt ViewDef(string viewDef)
		{
			Properties.String("ViewDef", viewDef);
			return this;
		}

		[Bindable(true)]
		[LabelEditor]
		public string Label()
		{
			return Properties.String("Label");
		}

		public Prompt Label(string label)
		{
			Properties.String("Label", label);
			return this;
		}

		[Bindable(true)]
		[BindingSourceEditor]
		public string BindingSource()
		{
			return Properties.String("BindingSource");
		}

		public Prompt BindingSource(string bindingSource)
		{
			Properties.String("BindingSource", bindingSource);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public string ResultPath()
		{
			return Properties.String("ResultPath");
		}

		public Prompt ResultPath(string resultPath)
		{
			Properties.String("ResultPath", resultPath);
			return this;
		}

		/// <summary>
		/// Returns null when there is no cache or the cache holds no condition.
		/// </summary>
		[Bindable(true)]
		public Condition EnabledWhen()
		{
			var conditionCollection = _enabledWhen;
			if (conditionCollection == null) {
				return null;
			}
			return conditionCollection.FirstOrDefault();
		}

		/// <summary>
		/// Unlike PortableView.VisibleWhen, this setter creates the nested node on every first
		/// call, including EnabledWhen(null), which leaves an empty collection. An existing
		/// collection is cleared first, so at most one condition remains.
		/// </summary>
		public Prompt EnabledWhen(Condition enabledWhen)
		{
			if (_enabledWhen == null) {
				_enabledWhen = new ConditionCollection(Properties.New("EnabledWhen"));
			} else {
				_enabledWhen.Clear();
			}
			if (enabledWhen != null) {
				_enabledWhen.Add(enabledWhen);
			}
			return this;
		}

		[Bindable(true)]
		public PromptType Type()
		{
			// Passes PromptType.Default as the fallback value to EnumOrDefault.
			return Properties.EnumOrDefault<PromptType>("Type", PromptType.Default);
		}

		public Prompt Type(PromptType type)
		{
			Properties.Enum("Type", type);
			return this;
		}

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();
			PropertyCollection enabledWhen = Properties.Properties("EnabledWhen");
			if (enabledWhen != null) {
				_enabledWhen = new ConditionCollection(enabledWhen);
			}
		}

		public Prompt() : base("Prompt")
		{
		}

		public Prompt(PropertyCollection properties) : base(properties)
		{
		}
	}
}
