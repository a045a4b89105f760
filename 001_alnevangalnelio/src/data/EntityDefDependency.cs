/*
 * Names one entity definition as a dependency; the copy constructor duplicates that name.
 */
namespace alnevan.galnelio.data
{
	public class EntityDefDependency
	{
		#region Members
		private string _entityDefName;
		#endregion

		#region Public members
		public string EntityDefName
		{
			get { return _entityDefName; }
			set	{ _entityDefName = value; }
		}
		#endregion

		#region Constructors
		public EntityDefDependency()
		{
		}

		public EntityDefDependency(EntityDefDependency entityDefDependency)
		{
			EntityDefName = entityDefDependency.EntityDefName;
		}
		#endregion
	}
}
