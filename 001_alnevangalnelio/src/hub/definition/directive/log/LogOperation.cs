using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive.log
{
	/// <summary>
	/// Base for log steps; holds the getters, while the generic subclass adds setters that return
	/// the concrete type.
	/// </summary>
	public abstract class LogOperation : Propertied
	{
		// The name of the log into which the entity will be added 
		public string LogName()
		{
			return this.Properties.String("LogName");
		}

		// The label of the log into which the entity will be added 
		public string LogLabel()
		{
			return this.Properties.String("LogLabel");
		}

		public LogOperation(string name) : base(name)
		{

		}

		public LogOperation(PropertyCollection properties) : base(properties)
		{
		}
	}


	/// <summary>
	/// The constraint lets the setters return the derived type, so calls can be chained without
	/// casts.
	/// </summary>
	public abstract class LogOperation<T> : LogOperation where T : LogOperation<T>
	{
		public T LogName(string logName)
		{
			this.Properties.String("LogName", logName);
			// Because of the constraint, the cast gives null only when T differs from the runtime
			// type.
			return this as T;
		}

		public T LogLabel(string logName)
		{
			this.Properties.String("LogLabel", logName);
			return this as T;
		}

		public LogOperation(string name) : base(name)
		{
		}

		public LogOperation(PropertyCollection properties) : base(properties)
		{
		}
	}

}
