/*
 * Describes closing tasks. It holds a Tasks string, an optional task entity id and contact entity
 * id, two "only" flags, a mapping source and a close-attempted flag. Every value sits in the
 * inherited Properties store under a key from Names. Getters supply defaults for unset flags and
 * for the mapping source, while the ids come back as a stored string or a nullable long. Each
 * setter returns this for chaining.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive
{
	[Bindable(true)]
	public class TaskCloseDirective : Directive
	{
		private static class Names
		{
			public const string TaskClose = "TaskClose";
			public const string Tasks = "Tasks";
			public const string CloseChildrenOnly = "CloseChildrenOnly";
			public const string From = "From";
			public const string TaskEntityId = "TaskEntityId";
			public const string CloseOwnedOnly = "CloseOwnedOnly";
			public const string ContactEntityId = "ContactEntityId";
			public const string CloseAttempted = "CloseAttempted";
		}

		[Bindable(true)]
		public string Tasks() { return Properties.String(Names.Tasks); }

		public TaskCloseDirective Tasks(string tasks)
		{
			Properties.String(Names.Tasks, tasks);
			return this;
		}

		[Bindable(true)]
		public string TaskEntityId() { return Properties.String(Names.TaskEntityId); }

		public TaskCloseDirective TaskEntityId(string taskEntityId)
		{
			Properties.String(Names.TaskEntityId, taskEntityId);
			return this;
		}

		/// <summary>
		/// An unset key reads as false through the supplied default; CloseOwnedOnly follows the
		/// same pattern.
		/// </summary>
		[Bindable(true)]
		public bool CloseChildrenOnly() { return Properties.BoolOrDefault(Names.CloseChildrenOnly, false).Value; }

		public TaskCloseDirective CloseChildrenOnly(bool closeChildrenOnly)
		{
			Properties.Bool(Names.CloseChildrenOnly, closeChildrenOnly);
			return this;
		}

		[Bindable(true)]
		public bool CloseOwnedOnly() { return Properties.BoolOrDefault(Names.CloseOwnedOnly, false).Value; }

		public TaskCloseDirective CloseOwnedOnly(bool closeOwnedOnly)
		{
			Properties.Bool(Names.CloseOwnedOnly, closeOwnedOnly);
			return this;
		}

		/// <summary>
		/// An unset key reads as MapFrom.Default through EnumOrDefault.
		/// </summary>
		[Bindable(true)]
		public MapFrom From() { return Properties.EnumOrDefault(Names.From, MapFrom.Default); }
		public TaskCloseDirective From(MapFrom mapFrom)
		{
			Properties.Enum(Names.From, mapFrom);
			return this;
		}

		/// <summary>
		/// Returns null when no id is stored, and the setter accepts null as well.
		/// </summary>
		[Bindable(true)]
		public long? ContactEntityId() { return Properties.LongOrDefault(Names.ContactEntityId); }

		public TaskCloseDirective ContactEntityId(long? contactEntityId)
		{
			Properties.Long(Names.ContactEntityId, contactEntityId);
			return this;
		}

		/// <summary>
		/// Uses GetValueOrDefault instead of .Value, so a null from the store also reads as false.
		/// The other flags rely on the false default passed to BoolOrDefault.
		/// </summary>
		[Bindable(true)]
		public bool CloseAttempted() { return Properties.BoolOrDefault(Names.CloseAttempted, false).GetValueOrDefault(); }

		public TaskCloseDirective CloseAttempted(bool closeAttempted)
		{
			Properties.Bool(Names.CloseAttempted, closeAttempted);
			return this;
		}

		public TaskCloseDirective() : base(Names.TaskClose) { }
		public TaskCloseDirective(PropertyCollection properties) : base(properties) { }
	}
}
