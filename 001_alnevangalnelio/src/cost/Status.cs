using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.cost
{
	[Bindable(true)]
	public class Status : Propertied
	{
		private static class Names
		{
			public const string Name = "Name";
			public const string Locked = "Locked";
			public const string Status = "Status";
		}

		#region Constructors

		public Status()
			: base(Names.Status)
		{
		}

		public Status(PropertyCollection properties)
			: base(properties)
		{
		}

		#endregion

		[Bindable(true)]
		public string Name()
		{
			return Properties.String(Names.Name);
		}

		public Status Name(string name)
		{
			Properties.String(Names.Name, name);
			return this;
		}

		[Bindable(true)]
		public bool Locked()
		{
			// A missing Locked property reads as false.
			return Properties.BoolOrDefault(Names.Locked, false).GetValueOrDefault();
		}

		/// <summary>
		/// Sets a boolean value indicating whether the <see cref="Status"/> is locked.
		/// </summary>
		/// <param name="locked">If set to <c>true</c> locked.</param>
		/// <returns>This status.</returns>
		public Status Locked(bool locked = false)
		{
			Properties.Bool(Names.Locked, locked);
			return this;
		}
	}
}
