/*
 * Holds a single path string; the copy constructor takes the path from another instance.
 */
namespace alnevan.galnelio.entity
{
	public class Invalidation
	{
		private string _path;

		public string Path
		{
			get => _path;
			set => _path = value;
		}

		public Invalidation() { }
		public Invalidation(Invalidation invalidation) { Path = invalidation.Path; }
	}
}
