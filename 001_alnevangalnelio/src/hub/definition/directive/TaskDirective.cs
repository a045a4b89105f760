/*
 * Describes creating a task from a task definition for a set of actors. It holds participant
 * limits, a sourcing object, a tokenization object, a unique-participants flag, a due-date resolve
 * mode and a message for too few actors. Scalar settings live in the inherited Properties store.
 * Sourcing and Tokenization are kept in two places: as nested properties under their keys and as
 * cached objects. The setters update both together, and onPropertiesSet rebuilds the caches from
 * the store. Getters give defaults for unset counts and flags, and return null for an unset
 * due-date mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using alnevan.galnelio.hub.definition.form.action;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.definition.directive
{
	[Bindable(true)]
	public class TaskDirective : Directive<TaskDirective>
	{
		private static class Names
		{
			public const string Task = "Task";
			public const string Actors = "Actors";
			public const string TaskDef = "TaskDef";
			public const string MinimumParticipants = "MinimumParticipants";
			public const string MaximumParticipants = "MaximumParticipants";
			public const string From = "From";
			public const string Tokenization = "Tokenization";
			public const string UniqueParticipants = "UniqueParticipants";
			public const string DueDateResolveMode = "DueDateResolveMode";
			public const string InsufficientActorCountMessage = "InsufficientActorCountMessage";
		}

		/// <summary>
		/// Cached object forms of the From and Tokenization entries; the From() and Tokenization()
		/// getters return these fields directly.
		/// </summary>
		private Sourcing _from;
		private Tokenization _tokenization;

		[Bindable(true)]
		[TaskDefEditor]
		public string TaskDef() { return Properties.String(Names.TaskDef); }

		public TaskDirective TaskDef(string taskDef)
		{
			Properties.String(Names.TaskDef, taskDef);
			return this;
		}

		[Bindable(true)]
		[ActorsEditor(ActorsEditorAttribute.DefaultActor.Everyone)]
		public string Actors() { return Properties.String(Names.Actors); }

		public TaskDirective Actors(string actors)
		{
			Properties.String(Names.Actors, actors);
			return this;
		}

		/// <summary>
		/// An unset minimum reads as 1 and an unset maximum reads as 0, each through the default
		/// passed to IntOrDefault.
		/// </summary>
		[Bindable(true)]
		public int MinimumParticipants() { return Properties.IntOrDefault(Names.MinimumParticipants, 1).Value; }

		public TaskDirective MinimumParticipants(int participantCount)
		{
			Properties.Int(Names.MinimumParticipants, participantCount);
			return this;
		}

		[Bindable(true)]
		public int MaximumParticipants() { return Properties.IntOrDefault(Names.MaximumParticipants, 0).Value; }

		public TaskDirective MaximumParticipants(int participantCount)
		{
			Properties.Int(Names.MaximumParticipants, participantCount);
			return this;
		}

		[Bindable(true)]
		public Sourcing From() { return _from; }

		public TaskDirective From(Sourcing from)
		{
			// A null Sourcing passes null to the store and clears the cache; Tokenization works
			// the same way.
			Properties.Properties(Names.From, from?.Properties);
			_from = from;
			return this;
		}

		[Bindable(true)]
		public Tokenization Tokenization() { return _tokenization; }
		public TaskDirective Tokenization(Tokenization mergeData)
		{
			Properties.Properties(Names.Tokenization, mergeData?.Properties);
			_tokenization = mergeData;
			return this;
		}

		[Bindable(true)]
		public bool UniqueParticipants() { return Properties.BoolOrDefault(Names.UniqueParticipants, false).GetValueOrDefault(); }

		public TaskDirective UniqueParticipants(bool uniqueParticipants)
		{
			Properties.Bool(Names.UniqueParticipants, uniqueParticipants);
			return this;
		}

		/// <summary>
		/// EnumOrNull keeps an unset mode as null, so it can be told apart from every enum value.
		/// </summary>
		[Bindable(true)]
		public DueDateResolvementType? DueDateResolveMode() { return Properties.EnumOrNull<DueDateResolvementType>(Names.DueDateResolveMode); }

		public TaskDirective DueDateResolveMode(DueDateResolvementType dueDateResolveMode)
		{
			Properties.Enum(Names.DueDateResolveMode, dueDateResolveMode);
			return this;
		}

		[Bindable(true)]
		public string InsufficientActorCountMessage() { return Properties.String(Names.InsufficientActorCountMessage); }

		public TaskDirective InsufficientActorCountMessage(string insufficientActorCountMessage)
		{
			Properties.String(Names.InsufficientActorCountMessage, insufficientActorCountMessage);
			return this;
		}

		protected override void onPropertiesSet()
		{
			// Each cache is rebuilt only when its key is present, and both caches are rebuilt
			// before the base hook runs.
			var jo = Properties.Properties(Names.From);
			if (jo != null)
				_from = new Sourcing(jo);
			jo = Properties.Properties(Names.Tokenization);
			if (jo != null)
			{
				_tokenization = new Tokenization(jo);
			}

			base.onPropertiesSet();
		}

		public TaskDirective() : base(Names.Task) { }
		public TaskDirective(PropertyCollection properties) : base(properties) { }
	}
}
