namespace alnevan.galnelio.common
{
	/// <summary>
	/// An interface to signify that there is a name property, and for the 
	/// caller to be able to obtain the Name property value from any of the 
	/// inherited generic object type.
	/// </summary>
	public interface INamedObject
		
	{
		/// <summary>
		/// Gets the value of the Name property. 
		/// </summary>
		string Name
		{
			// Read-only here; implementers choose how the name is stored.
			get;
		}
	}
}
