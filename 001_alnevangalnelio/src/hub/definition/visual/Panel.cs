/*
 * Describes a titled panel that can turn off section navigation and can carry a list of tags. It
 * is marked as a collection filtered to IItemsField, Tab, RadioButton and ViewDef. The title and
 * the navigation flag live directly in the shared properties. Tags are cached in a
 * PropertiedCollection that onPropertiesSet rebuilds from a Tagging child set, or that is created
 * when the first tag is added. culturize runs the title through the supplied tokenizer and writes
 * the result back.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.definition.visual
{
	[Bindable(true)]
	[IsCollection(new Type[] { },
		CollectionFilterTypes = new Type[]	{
									typeof(IItemsField),
									typeof(Tab),
									typeof(RadioButton),
									typeof(ViewDef)
								}
	)]
	public class Panel : Visual<Panel>
	{
		#region Constructors

		public Panel() : base("Panel")
		{
		}

		public Panel(string name) : base(name)
		{
		}

		public Panel(PropertyCollection properties) : base(properties)
		{
			// If Properties is still null after the base constructor, a new set named Panel is
			// made so the getters and setters below have a set to work on.
			if (Properties == null)
			{
				Properties = new PropertyCollection(Names.Panel);
			}
		}

		#endregion

		#region Properties

		public override string Type
		{
			get { return "Panel"; }
		}


		[Bindable(true)]
		public bool DisableSectionNavigation()
		{
			return Properties.BoolOrDefault("DisableSectionNavigation", false).Value;
		}

		public Panel DisableSectionNavigation(bool disableSectionNavigation)
		{
			Properties.Bool("DisableSectionNavigation", disableSectionNavigation);
			return this;
		}


		[Bindable(true)]
		[LabelEditor]
		public string Title()
		{
			return Properties.String(Names.Title);
		}

		public Panel Title(string title)
		{
			Properties.String(Names.Title, title);
			return this;
		}
		#endregion

		#region Methods

		protected override void culturize(Func<string, string> tokenizer)
		{
			base.culturize(tokenizer);
			// The title goes through the tokenizer and the returned text replaces it. After
			// culturize, the stored Title holds the tokenizer's output.
			var r = tokenizer(Title());
			Title(r);
		}
		#endregion

		#region Nested types

		private static class Names
		{
			public const string Panel = "Panel";
			public const string Title = "Title";
		}

		#endregion

		#region Tagging

		public IEnumerable<Tagging> Tagging()
		{
			var tagging = _tagging;

			// Returns an empty sequence instead of null when no tags were loaded or added.
			return tagging ?? Enumerable.Empty<Tagging>();
		}

		public Panel ClearTagging()
		{
			// Clears only an existing collection; when there is none, nothing is created.
			_tagging?.Clear();

			return this;
		}
		public Panel Tagging(Tagging tagging)
		{
			addTagging(tagging);

			return this;
		}

		private void addTagging(Tagging tagging)
		{
			// Makes sure the collection exists before adding to it.
			createTagging();
			_tagging.Add(tagging);
		}

		#endregion

		#region Fields

		private PropertiedCollection<Tagging> _tagging;

		#endregion

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var taggingProps = Properties.Properties("Tagging");
			if (taggingProps != null)
				_tagging = new PropertiedCollection<Tagging>(taggingProps);
		}

		private void createTagging()
		{
			// The collection made here is named Tagging, the same key onPropertiesSet reads, but
			// it is built from a name rather than from a child of Properties.
			if (_tagging == null)
				_tagging = new PropertiedCollection<Tagging>("Tagging");
		}
	}
} // end of namespace alnevan.galnelio.hub.definition.visual
