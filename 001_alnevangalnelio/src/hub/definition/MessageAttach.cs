/*
 * Describes what gets attached to a message. It covers a files string, flags for portable views,
 * references and entities, the scopes that views and references come from, and an ordered list of
 * reference paths. Scalars are stored as property keys. The path list is a wrapper over a nested
 * ReferencePaths collection, created lazily by ReferencePath or Prepare and rebuilt by
 * onPropertiesSet.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition
{
	[Bindable(true)]
	public class MessageAttach : Propertied, IBuild
	{
		private new static class Names
		{
			public const string Attach                = "Attach";
			public const string Files                 = "Files";
			public const string PortableViewNames     = "PortableViewNames";
			public const string PortableViews         = "PortableViews";
			public const string PortableViewsFrom     = "PortableViewsFrom";
			public const string PortableViewsFromPath = "PortableViewsFromPath";
			public const string References            = "References";
			public const string ReferencesFrom        = "ReferencesFrom";
			public const string Entities              = "Entities";
			public const string ReferencePaths        = "ReferencePaths";
		}

		/// <summary>
		/// Files is read here but written by Value, which stores under the same Files key.
		/// </summary>
		public string Files()
		{
			return this.Properties.String(Names.Files);
		}

		public MessageAttach Value(string files)
		{
			this.Properties.String(Names.Files, files);
			return this;
		}

		/// <summary>
		/// Null until a path is added, Prepare runs, or a ReferencePaths entry is loaded;
		/// ReferencePaths() returns the shared empty ordered list until then.
		/// </summary>
		private MessageAttachReferencePathCollection _messageAttachReferencePaths;

		[Bindable(true)]
		public bool? PortableViews()
		{
			return this.Properties.BoolOrDefault(Names.PortableViews);
		}

		public MessageAttach PortableViews(bool? portableViews)
		{
			this.Properties.Bool(Names.PortableViews, portableViews);
			return this;
		}

		[Bindable(true)]
		public string PortableViewNames()
		{
			return this.Properties.String(Names.PortableViewNames);
		}

		public MessageAttach PortableViewNames(string portableViewNames)
		{
			this.Properties.String(Names.PortableViewNames, portableViewNames);
			return this;
		}

		/// <summary>
		/// Falls back to EntityDataScope.Default when nothing is stored.
		/// </summary>
		[Bindable(true)]
		public EntityDataScope PortableViewsFrom()
		{
			return this.Properties.EnumOrDefault(Names.PortableViewsFrom, EntityDataScope.Default);
		}


		public MessageAttach PortableViewsFrom(EntityDataScope portableViewsFrom)
		{
			this.Properties.Enum(Names.PortableViewsFrom, portableViewsFrom);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public string PortableViewsFromPath()
		{
			return this.Properties.String(Names.PortableViewsFromPath);
		}

		public MessageAttach PortableViewsFromPath(string portableViewsFromPath)
		{
			this.Properties.String(Names.PortableViewsFromPath, portableViewsFromPath);
			return this;
		}

		[Bindable(true)]
		public bool? References()
		{
			return this.Properties.BoolOrDefault(Names.References);
		}

		public MessageAttach References(bool? references)
		{
			this.Properties.Bool(Names.References, references);
			return this;
		}

		[Bindable(true)]
		public bool? Entities()
		{
			return this.Properties.BoolOrDefault(Names.Entities);
		}

		public MessageAttach Entities(bool? entities)
		{
			this.Properties.Bool(Names.Entities, entities);
			return this;
		}

		/// <summary>
		/// Same fallback as PortableViewsFrom: EntityDataScope.Default when unset. The setter sits
		/// further down.
		/// </summary>
		[Bindable(true)]
		public EntityDataScope ReferencesFrom()
		{
			return this.Properties.EnumOrDefault(Names.ReferencesFrom, EntityDataScope.Default);
		}

		[Bindable(true)]
		public IOrdered<MessageAttachReferencePath> ReferencePaths()
		{
			return _messageAttachReferencePaths ?? OrderedHelper<MessageAttachReferencePath>.Empty;
		}

		/// <summary>
		/// Creates the path collection if needed, then appends the path to it.
		/// </summary>
		public MessageAttach ReferencePath(MessageAttachReferencePath referencePath)
		{
			createReferencePaths();
			_messageAttachReferencePaths.Add(referencePath);
			return this;
		}

		/// <summary>
		/// Public, so callers can force creation. Repeat calls keep the existing collection and its
		/// paths.
		/// </summary>
		public void createReferencePaths()
		{
			if (_messageAttachReferencePaths == null)
				_messageAttachReferencePaths = new MessageAttachReferencePathCollection(Properties.New(Names.ReferencePaths));
		}

		public MessageAttach RemoveReferencePath(MessageAttachReferencePath referencePath)
		{
			_messageAttachReferencePaths.Remove(referencePath);
			return this;
		}

		public MessageAttach ReferencesFrom(EntityDataScope referencesFrom)
		{
			this.Properties.Enum(Names.ReferencesFrom, referencesFrom);
			return this;
		}

		public MessageAttach() : base(Names.Attach)
		{
		}

		public MessageAttach(PropertyCollection properties) : base(properties)
		{
		}

		/// <summary>
		/// Re-creates the reference path wrapper from a loaded ReferencePaths entry. Without one,
		/// the field is left as it was.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var messageAttachReferencePaths = Properties.Properties(Names.ReferencePaths);
			if (messageAttachReferencePaths != null)
				_messageAttachReferencePaths = new MessageAttachReferencePathCollection(messageAttachReferencePaths);
		}

		/// <summary>
		/// Creates the reference path collection so it exists even with no paths.
		/// </summary>
		void IBuild.Prepare()
		{
			createReferencePaths();
		}
	}
}
