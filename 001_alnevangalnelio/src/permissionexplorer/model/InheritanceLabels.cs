/*
 * Immutable pair of text labels for the overridden and inherited states, set once in the
 * constructor.
 */
namespace alnevan.galnelio.permissionexplorer.model
{
	public class InheritanceLabels
	{
		public string Overridden { get; }

		public string Inherited { get; }

		public InheritanceLabels(string overridden, string inherited)
		{
			Overridden = overridden;
			Inherited = inherited;
		}
	} 
}
