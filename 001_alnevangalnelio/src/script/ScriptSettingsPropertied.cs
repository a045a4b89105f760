/*
 * Property-bag form of script settings: the script text sits in Properties under "Script", while
 * parameters and method redirects are PropertiedCollection wrappers over child entries made by
 * Properties.New. Each collection field stays null until an add, IBuild.Prepare, or
 * onPropertiesSet finding an existing entry creates it, and the readers return OrderedHelper's
 * Empty instead of null. Mutators return this so calls can be chained.
 */
namespace alnevan.galnelio.script
{
	using alnevan.galnelio.parameter;
	using alnevan.galnelio.property;
	using alnevan.galnelio.resourcebuilder;
	using alnevan.galnelio.collection;
	using System.ComponentModel;
	using System.Collections.Generic;
	using System.Linq;


	[Bindable(true)]
	[alnevan.generators.StringProperty("Script")]
	[alnevan.generators.Property<PropertiedCollection<ParameterPropertied>>("Parameters")]
	[alnevan.generators.Property<PropertiedCollection<MethodRedirectPropertied>>("MethodRedirects")]
	public class ScriptSettingsPropertied : Propertied, IBuild
	{
		public ScriptSettingsPropertied() : base("ScriptSettingsPropertied") { }
		/// <summary>
		/// Null means no Parameters child exists yet; every method that adds checks and creates it
		/// first.
		/// </summary>
		private PropertiedCollection<ParameterPropertied> _parameters;
		private PropertiedCollection<MethodRedirectPropertied> _methodRedirects;
		public ScriptSettingsPropertied(PropertyCollection properties) : base(properties) { }
		[Bindable(true)]
		public string Script()
		{
			return Properties.String("Script");
		}

		public ScriptSettingsPropertied Script(string script)
		{
			Properties.String("Script", script);
			return this;
		}
		[Bindable(true)]
		public IOrdered<ParameterPropertied> Parameters()
		{
			// Never returns null: an absent collection reads as OrderedHelper's Empty.
			return _parameters ?? OrderedHelper<ParameterPropertied>.Empty;
		}

		/// <summary>
		/// Appends rather than replaces; a null or empty sequence changes nothing and leaves an
		/// absent collection absent. The sequence is enumerated by Any and again by AddRange.
		/// </summary>
		public ScriptSettingsPropertied Parameters(IEnumerable<ParameterPropertied> parameters)
		{
			if (parameters != null && parameters.Any())
			{
				if (_parameters == null)
				{
					_parameters = new PropertiedCollection<ParameterPropertied>(Properties.New("Parameters"));
				}

				_parameters.AddRange(parameters);
			}
			return this;
		}

		public ScriptSettingsPropertied AddParameter(ParameterPropertied parameter)
		{
			if (_parameters == null)
			{
				_parameters = new PropertiedCollection<ParameterPropertied>(Properties.New("Parameters"));
			}
			_parameters.Add(parameter);
			return this;
		}

		public ScriptSettingsPropertied RemoveParameter(ParameterPropertied parameter)
		{
			// No-op when the collection was never created.
			_parameters?.Remove(parameter);
			return this;
		}
		[Bindable(true)]
		public IOrdered<MethodRedirectPropertied> MethodRedirects()
		{
			return _methodRedirects ?? OrderedHelper<MethodRedirectPropertied>.Empty;
		}

		/// <summary>
		/// Same append-only, skip-on-empty rule as Parameters(IEnumerable).
		/// </summary>
		public ScriptSettingsPropertied MethodRedirects(IEnumerable<MethodRedirectPropertied> methodRedirects)
		{
			if (methodRedirects != null && methodRedirects.Any())
			{
				if (_methodRedirects == null)
				{
					_methodRedirects = new PropertiedCollection<MethodRedirectPropertied>(Properties.New("MethodRedirects"));
				}

				_methodRedirects.AddRange(methodRedirects);
			}
			return this;
		}

		public ScriptSettingsPropertied AddMethodRedirect(MethodRedirectPropertied methodRedirect)
		{
			if (_methodRedirects == null)
			{
				_methodRedirects = new PropertiedCollection<MethodRedirectPropertied>(Properties.New("MethodRedirects"));
			}
			_methodRedirects.Add(methodRedirect);
			return this;
		}

		public ScriptSettingsPropertied RemoveMethodRedirect(MethodRedirectPropertied methodRedirect)
		{
			_methodRedirects?.Remove(methodRedirect);
			return this;
		}
		/// <summary>
		/// Runs after a new property bag is set: both wrappers are rebuilt from its existing child
		/// entries, and a missing entry leaves the field null, dropping any wrapper tied to the
		/// previous bag.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();
			_parameters = Properties.Properties("Parameters")?.ToPropertiedCollection<ParameterPropertied>();
			_methodRedirects = Properties.Properties("MethodRedirects")?.ToPropertiedCollection<MethodRedirectPropertied>();
		}
		/// <summary>
		/// Ensures both child entries exist, so after Prepare the collections are empty rather than
		/// null.
		/// </summary>
		void IBuild.Prepare()
		{
			if (_parameters == null)
			{
				_parameters = new PropertiedCollection<ParameterPropertied>(Properties.New("Parameters"));
			}
			if (_methodRedirects == null)
			{
				_methodRedirects = new PropertiedCollection<MethodRedirectPropertied>(Properties.New("MethodRedirects"));
			}
		}
	}
}
