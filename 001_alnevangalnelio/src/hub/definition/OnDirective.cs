/*
 * Describes a directive hook. It holds a Directive name string, an ordered list of directives and
 * an optional persist setting naming an entity definition. The two Directive overloads differ in
 * role: the string one sets the name key, while the Directive one appends to the list. The list is
 * created lazily and by IBuild.Prepare. onPropertiesSet rebuilds both the list and the persist
 * wrapper from loaded nested entries.
 */
using System;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition
{
	[Bindable(true)]
	public class OnDirective : Propertied, IBuild
	{
		private new static class Names
		{
			public const string OnDirective         = "OnDirective";
			public const string Directive           = "Directive";
			public const string Persist             = "Persist";
			public const string Directives          = "Directives";
		}


		/// <summary>
		/// ValuesEditor is given Names.Persist as its only listed value.
		/// </summary>
		[Bindable(true)]
		[DisplayLabel]
		[ValuesEditor(new string[] { Names.Persist })]
		public string Directive()
		{
			return Properties.String(Names.Directive);
		}

		public OnDirective Directive(string directive)
		{
			Properties.String(Names.Directive, directive);
			return this;
		}

		[Bindable(true)]
		[IsSorted(false)]
		public IOrdered<Directive> Directives()
		{
			return _directives ?? OrderedHelper<Directive>.Empty;
		}

		/// <summary>
		/// Appends to the directive list, creating it first if needed; it does not touch the
		/// Directive name key.
		/// </summary>
		public OnDirective Directive(Directive directive)
		{
			createDirectives();
			_directives.Add(directive);
			return this;
		}

		[Bindable(true)]
		public OnDirectivePersist Persist()
		{
			return _persist;
		}

		/// <summary>
		/// Keeps the field and the nested Persist entry in step; null clears both.
		/// </summary>
		public OnDirective Persist(OnDirectivePersist persist)
		{
			_persist = persist;
			this.Properties.Properties(Names.Persist, persist == null ? null : persist.Properties);
			return this;
		}

		/// <summary>
		/// Null unless set through Persist or rebuilt from a loaded Persist entry.
		/// </summary>
		private OnDirectivePersist _persist;
		private DirectiveCollection _directives;

		private void createDirectives()
		{
			if (_directives == null)
				_directives = new DirectiveCollection(Properties.New(Names.Directives));
		}

		public OnDirective() : base(Names.OnDirective)
		{
		}

		public OnDirective(PropertyCollection properties) : base(properties)
		{
		}

		/// <summary>
		/// Re-creates the directive list and persist wrapper from nested entries when present;
		/// missing entries leave the fields unchanged.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var directives = Properties.Properties(Names.Directives);
			if (directives != null)
				_directives = new DirectiveCollection(directives);
			var persist = Properties.Properties(Names.Persist);
			if (persist != null)
				_persist = new OnDirectivePersist(persist);
		}


		/// <summary>
		/// Creates only the directive list; the persist wrapper stays null unless set or loaded.
		/// </summary>
		void IBuild.Prepare()
		{
			createDirectives();
		}
	}
}
