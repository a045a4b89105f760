/*
 * An abstract attribute value that carries its change state and at most one earlier value.
 * Subclasses provide the typed comparison, cloning, emptiness and formatting. This base class uses
 * that earlier value to decide whether the attribute is added, updated or removed when persisted.
 * The constructor stops earlier values from chaining, so each attribute points back at most one
 * step.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.entity
{
	/// <summary>
	/// StringEnumConverter writes these values to JSON as their names, not as numbers.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum ValidationType
	{
		Unviewed,
		Valid
	}

	public abstract class AttributeData
	{
		[JsonProperty("6V8J8px-4027434325")]
		public AttributeData Initial { get; protected set; }
		[JsonProperty("6V8J8px-4027434328")]
		public AttributeState ChangeState { get; protected set; }
		public abstract AttributeType Type { get; }
		public virtual bool RequiresFill { get { return false; } }
		public abstract bool IsEmpty { get; }

		/// <summary>
		/// Returns false when there is no earlier value to compare against. Otherwise the typed
		/// check in the subclass decides.
		/// </summary>
		public bool IsInitialValue<T>(T value)
		{
			// Nothing to compare to
			if (Initial == null)
			{
				return false;
			}

			return isInitialValue(value);
		}

		internal virtual bool IsModified { get { return ChangeState == AttributeState.Modified; } }

		internal virtual bool isModified(HashSet<EntityData> checkedEntities)
		{
			return ChangeState == AttributeState.Modified;
		}

		/// <summary>
		/// With no earlier value, the attribute is new, so the result is Add. With an earlier
		/// value, a non-empty attribute gives Update and an empty one gives Remove. For example, a
		/// value cleared after loading gives Remove.
		/// </summary>
		public PersistenceType PersistenceType()
		{
            if ((Initial) != null)
            {
                if (!IsEmpty)
                {
                    return alnevan.galnelio.hub.entity.PersistenceType.Update;
                }
                else
                {
                    return alnevan.galnelio.hub.entity.PersistenceType.Remove;
                }
            }
			return alnevan.galnelio.hub.entity.PersistenceType.Add;
		}

		public abstract AttributeData Clone(AttributeState state, EntityData parent);

		protected abstract bool isInitialValue<T>(T value);
		public abstract bool IsCurrentValue<T>(T value);
        public abstract bool HasCurrentValue(AttributeData attributeData);

		public AttributeData(AttributeState changeState)
		{
			ChangeState = changeState;
		}

		/// <summary>
		/// Keeps a single earlier value. If this attribute and the given one are both Current,
		/// nothing is remembered. If the given value already has its own Initial, that older value
		/// is kept instead of the given one. So for A with A.Initial = B, Initial becomes B, and
		/// chains never grow past one link.
		/// </summary>
		public AttributeData(AttributeState changeState, AttributeData initial)
			: this(changeState)
		{
			// Don't remember intial value that is identical to current value
			if (changeState == AttributeState.Current 
				&& initial != null && initial.ChangeState == AttributeState.Current)
			{
				Initial = null;
				return;
			}

			// Things get really old, really fast if we create chains of initial values.
			// We're only interested in a single initial value
			if (initial == null || initial.Initial == null)
			{
				Initial = initial;
				return;
			}
			Initial = initial.Initial;
		}

		public abstract string ToString(bool verbose, int indentLevel, HashSet<EntityData> traversed);

		public abstract int CompareTo(AttributeData other);

        public abstract string ToActivityFormat();
        public abstract object ToObject();
    }
}
