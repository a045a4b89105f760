/*
 * A typed wrapper over a hub event's property collection that carries the data for saving one
 * invitation template. Each value is stored under a key from the private Names class and read or
 * written through an overloaded pair of methods. The getter reads the collection and the setter
 * writes it and returns the same event, so setters can be chained into one builder expression.
 * Most getters fall back to 0 or false when a key is absent. The template body is held as a
 * one-element EntityData list under two keys.
 */
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.hub.onboarding
{
	public class SaveInvitationTemplateEvent : HubEvent<SaveInvitationTemplateEvent>
	{
		/// <summary>
		/// Builds an empty event tagged with the event name; values are added afterwards through
		/// the chained setters.
		/// </summary>
		public SaveInvitationTemplateEvent()
			: base(Names.SaveInvitationTemplateEvent)
		{
		}

		public SaveInvitationTemplateEvent(HubPath hubPath)
			: base(Names.SaveInvitationTemplateEvent, hubPath)
		{
		}

		/// <summary>
		/// Wraps a collection that already holds values, so every getter reads straight from it
		/// with no setter calls needed.
		/// </summary>
		public SaveInvitationTemplateEvent(PropertyCollection properties)
			: base(properties)
		{
		}

		/// <summary>
		/// Drops "Event" from the name: "SaveInvitationTemplateEvent" becomes
		/// "SaveInvitationTemplate"; Replace removes every occurrence, and this name has only one.
		/// </summary>
		public override string EventName => Names.SaveInvitationTemplateEvent.Replace("Event", string.Empty);

		/// <summary>
		/// Key strings for the property collection; renaming a value changes the stored key, and
		/// collections written under the old key would no longer match.
		/// </summary>
		private static class Names
		{
			public const string SaveInvitationTemplateEvent = "SaveInvitationTemplateEvent";
			public const string Id = "Id";
			public const string DomainId = "DomainId";
			public const string OriginalPartitionId = "OriginalPartitionId";
			public const string CurrentPartitionId = "CurrentPartitionId";
			public const string Name = "Name";
			public const string IsEnabled = "IsEnabled";
			public const string IsNew = "IsNew";
			public const string IsOverridden = "IsOverridden";
			public const string HasOverrideChanged = "HasOverrideChanged";
			public const string OverrideId = "OverrideId";
			public const string InvitationTemplateEntityId = "InvitationTemplateEntityId";
			/// <summary>
			/// The stored keys are "EntityData" and "EntityDataPack", not the member names, so
			/// other code must use these exact strings.
			/// </summary>
			public const string InvitationTemplateEntityData = "EntityData";
			public const string InvitationTemplateEntityDataPack = "EntityDataPack";
			public const string HasError = "HasError";
			public const string ErrorMessage = "ErrorMessage";
		}

		/// <summary>
		/// No label is produced for this event; callers always get an empty string.
		/// </summary>
		public override string GetEventLabel()
		{
			return string.Empty;
		}

		public long Id()
		{
			// LongOrDefault yields a nullable value, and GetValueOrDefault turns an absent Id into
			// 0, so 0 can mean either unset or an explicit zero.
			return Properties.LongOrDefault(Names.Id).GetValueOrDefault();
		}

		public SaveInvitationTemplateEvent Id(long id)
		{
			// Writes the value and returns this, so calls chain as new
			// SaveInvitationTemplateEvent().Id(5).Name("x").
			Properties.Long(Names.Id, id);
			return this;
		}
		
		public long DomainId()
		{
			// Unlike the other long getters, this one reads with Long instead of LongOrDefault, so
			// an absent DomainId is handled by Long itself, not turned into 0 here.
			return Properties.Long(Names.DomainId);
		}

		public SaveInvitationTemplateEvent DomainId(long domainId)
		{
			Properties.Long(Names.DomainId, domainId);
			return this;
		}

		public long OriginalPartitionId()
		{
			return Properties.LongOrDefault(Names.OriginalPartitionId).GetValueOrDefault();
		}

		public SaveInvitationTemplateEvent OriginalPartitionId(long originalPartitionId)
		{
			Properties.Long(Names.OriginalPartitionId, originalPartitionId);
			return this;
		}

		public long CurrentPartitionId()
		{
			return Properties.LongOrDefault(Names.CurrentPartitionId).GetValueOrDefault();
		}

		public SaveInvitationTemplateEvent CurrentPartitionId(long currentPartitionId)
		{
			Properties.Long(Names.CurrentPartitionId, currentPartitionId);
			return this;
		}

		public string Name()
		{
			// String getters have no default step, so what comes back for a missing key is
			// whatever String returns.
			return Properties.String(Names.Name);
		}

		public SaveInvitationTemplateEvent Name(string name)
		{
			Properties.String(Names.Name, name);
			return this;
		}

		public bool IsEnabled()
		{
			return Properties.BoolOrDefault(Names.IsEnabled).GetValueOrDefault();
		}

		public SaveInvitationTemplateEvent IsEnabled(bool isEnabled)
		{
			Properties.Bool(Names.IsEnabled, isEnabled);
			return this;
		}

		public bool IsNew()
		{
			return Properties.BoolOrDefault(Names.IsNew).GetValueOrDefault();
		}

		public SaveInvitationTemplateEvent IsNew(bool isNew)
		{
			Properties.Bool(Names.IsNew, isNew);
			return this;
		}
		
		public bool IsOverridden()
		{
			return Properties.BoolOrDefault(Names.IsOverridden).GetValueOrDefault();
		}

		public SaveInvitationTemplateEvent IsOverridden(bool isOverridden)
		{
			Properties.Bool(Names.IsOverridden, isOverridden);
			return this;
		}
		
		public bool HasOverrideChanged()
		{
			return Properties.BoolOrDefault(Names.HasOverrideChanged).GetValueOrDefault();
		}

		public SaveInvitationTemplateEvent HasOverrideChanged(bool hasOverrideChanged)
		{
			Properties.Bool(Names.HasOverrideChanged, hasOverrideChanged);
			return this;
		}
		
		public long OverrideId()
		{
			return Properties.LongOrDefault(Names.OverrideId).GetValueOrDefault();
		}

		public SaveInvitationTemplateEvent OverrideId(long overrideId)
		{
			Properties.Long(Names.OverrideId, overrideId);
			return this;
		}
		
		public long InvitationTemplateEntityId()
		{
			return Properties.LongOrDefault(Names.InvitationTemplateEntityId).GetValueOrDefault();
		}

		public SaveInvitationTemplateEvent InvitationTemplateEntityId(long invitationTemplateEntityId)
		{
			Properties.Long(Names.InvitationTemplateEntityId, invitationTemplateEntityId);
			return this;
		}
		
		public EntityData InvitationTemplateEntityData()
		{
			var entityDataArr = Properties.EntityDatas(Names.InvitationTemplateEntityData, Names.InvitationTemplateEntityDataPack);
			// The null-conditional returns null when no array is stored, and FirstOrDefault
			// returns null when the array is empty; otherwise only the first element is returned.
			return entityDataArr?.FirstOrDefault();
		}

		public SaveInvitationTemplateEvent InvitationTemplateEntityData(EntityData invitationTemplateEntityData)
		{
			// Wraps the single value in a one-element array because the collection stores
			// EntityData as a list; a later call replaces the list.
			Properties.EntityDatas(Names.InvitationTemplateEntityData, Names.InvitationTemplateEntityDataPack, new[] { invitationTemplateEntityData });
			return this;
		}
		
		public bool HasError()
		{
			// HasError reads as false until a setter stores true.
			return Properties.BoolOrDefault(Names.HasError).GetValueOrDefault();
		}

		public SaveInvitationTemplateEvent HasError(bool hasError)
		{
			Properties.Bool(Names.HasError, hasError);
			return this;
		}

		public string ErrorMessage()
		{
			return Properties.String(Names.ErrorMessage);
		}

		public SaveInvitationTemplateEvent ErrorMessage(string errorMessage)
		{
			Properties.String(Names.ErrorMessage, errorMessage);
			return this;
		}
	}
}
