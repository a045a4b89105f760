/*
 * Carries shared state through a defaulting pass: suggested auto numbers, requested paths and the
 * entities already defaulted. The copy constructor starts a child context with empty requested
 * paths, a copy of the suggested numbers and a copy of each defaulted entity. Merge folds another
 * context's suggested numbers back into this one.
 */
using System.Collections.Generic;
using alnevan.galnelio.autonumber;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.entity
{
	public class EntityDefaultContext
	{
		private Entity _parentEntity;
		private EntitySet _contextEntitySet;

		public EntitySet ContextEntitySet { get; set; }
		public Entity ParentEntity { get; set; }
		public List<string> RequestedPaths { get; set; }
		public SuggestedAutoNumbers SuggestedAutoNumbers { get; set; }
		public List<DefaultedEntity> DefaultedEntities { get; set; }

		public EntityDefaultContext()
		{
			// set up initial suggested numbers
			SuggestedAutoNumbers = new SuggestedAutoNumbers();
			RequestedPaths = new List<string>();
			DefaultedEntities = new List<DefaultedEntity>();
		}

		/// <summary>
		/// ParentEntity and ContextEntitySet are not copied, and RequestedPaths starts empty.
		/// </summary>
		public EntityDefaultContext(EntityDefaultContext entityDefaultContext)
		{
			RequestedPaths = new List<string>();
			// A null source, or a source without suggested numbers, gets a new empty
			// SuggestedAutoNumbers instead.
			SuggestedAutoNumbers = entityDefaultContext?.SuggestedAutoNumbers != null ? new SuggestedAutoNumbers(entityDefaultContext.SuggestedAutoNumbers) : new SuggestedAutoNumbers();
			DefaultedEntities = new List<DefaultedEntity>();
			// Each DefaultedEntity is copied through its own constructor, so the two lists hold
			// separate instances.
			if (entityDefaultContext != null)
				foreach (var itemDefaultedEntity in entityDefaultContext.DefaultedEntities)
					DefaultedEntities.Add(new DefaultedEntity(itemDefaultedEntity));
		}

		/// <summary>
		/// Only suggested auto numbers are merged; the other context's requested paths and
		/// defaulted entities are not carried over.
		/// </summary>
		public void Merge(EntityDefaultContext entityDefaultContext) => SuggestedAutoNumbers.Merge(entityDefaultContext.SuggestedAutoNumbers);
	}
}
