/*
 * Holds how an event handler runs: an optional mode, the names of events for failure and
 * completion, and a concurrency key. All are stored under literal string keys that match the
 * method names. Mode is nullable end to end, so it can be left unset.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
	public class OnEventExecution : Propertied
	{
		/// <summary>
		/// Read through EnumOrNull, so the result is null when no mode is stored; the setter takes
		/// a nullable mode as well.
		/// </summary>
		public OnEventExecutionMode? Mode()
		{
			return this.Properties.EnumOrNull<OnEventExecutionMode>("Mode");
		}

		public OnEventExecution Mode(OnEventExecutionMode? mode)
		{
			this.Properties.Enum("Mode", mode);
			return this;
		}

		public string FailedEvent()
		{
			return this.Properties.String("FailedEvent");
		}

		public OnEventExecution FailedEvent(string failedEvent)
		{
			this.Properties.String("FailedEvent", failedEvent);
			return this;
		}

		public string CompleteEvent()
		{
			return this.Properties.String("CompleteEvent");
		}

		public OnEventExecution CompleteEvent(string completeEvent)
		{
			this.Properties.String("CompleteEvent", completeEvent);
			return this;
		}

		public string ConcurrencyKey()
		{
			return this.Properties.String("ConcurrencyKey");
		}

		public OnEventExecution ConcurrencyKey(string concurrencyKey)
		{
			this.Properties.String("ConcurrencyKey", concurrencyKey);
			return this;
		}

		public OnEventExecution() : base("OnEventExecution")
		{
		}

		public OnEventExecution(PropertyCollection properties) : base(properties)
		{
		}
	}
}
