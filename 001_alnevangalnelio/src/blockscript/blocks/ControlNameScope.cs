namespace alnevan.galnelio.blockscript.blocks
{
	/// <summary>
	/// <para>Values assume flags, otherwise the set member is being used.</para>
	/// </summary>
	public enum ControlNameScope
	{
		/// <summary>
		/// Refers to the set member <see cref="View"/>
		/// </summary>
		Default,
		/// <summary>
		/// Refers to the set member <see cref="View"/>
		/// </summary>
		View,
		/// <summary>
		/// Container is the only scope with no comment of its own here.
		/// </summary>
		Container
	}
}
