/*
 * Script block holding one AppName string; Copy makes a new block via the copy constructor, which
 * also passes the source to the base copy constructor.
 */
namespace alnevan.galnelio.blockscript.blocks
{
	public class SuppressHub : Block
	{
		public override string BlockName => "SuppressHub";

		public string AppName { get; set; }

		public override Block Copy()
		{
			return new SuppressHub(this);
		}

		public SuppressHub() : base() { }

		public SuppressHub(SuppressHub other) : base(other)
		{
			AppName = other.AppName;
		}
	}
}
