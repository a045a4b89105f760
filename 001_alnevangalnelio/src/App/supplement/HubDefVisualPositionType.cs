namespace alnevan.galnelio.app.supplement
{
	/// <summary>
	/// Specifies how a serialized hub def visual entity should be positioned relative to ones with the same name, 
	/// in terms of the method called on the parent/target.
	/// </summary>
	public enum HubDefVisualPositionType
	{
		/// <summary>
		/// In this mode a hub def construct will not be positioned by merging, but rather on the basis of the SupplementPosition value
		/// and the AddChild,AddTop,... methods.
		/// </summary>
		Default,
		/// <summary>
		/// In the context of this setting, this is for visual definitions, which will call AddChildBefore.
		/// </summary>
		BeforeNamed,
		/// <summary>
		/// In the context of this setting, this is for visual definitions, which will call AddChildAfter.
		/// </summary>
		AfterNamed,
		/// <summary>
		/// In the context of this setting, this is for visual definitions, which will call AddTop.
		/// </summary>
		First,
		/// <summary>
		/// In the context of this setting, this is for visual definitions, which will call AddChild.
		/// </summary>
		Last
	}
}
