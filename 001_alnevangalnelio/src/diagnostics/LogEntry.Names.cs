namespace alnevan.galnelio.diagnostics {
	public partial class LogEntry {
		/// <summary>
		/// The property names that the class attributes declare, each stored under its own name.
		/// </summary>
		public static class Names {
			public const string Tag = "Tag";
			public const string Message = "Message";
			public const string DeliveryRequired = "DeliveryRequired";
			public const string Time = "Time";
			public const string Level = "Level";
		}
	}
}
