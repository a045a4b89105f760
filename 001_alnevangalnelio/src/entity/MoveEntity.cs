/*
 * Carries an entity's domain key and id together with the id of the partition it should move to.
 */
namespace alnevan.galnelio.entity
{
	public class MoveEntity
	{
		public string DomainKey { get; set; }
		public long EntityId { get; set; }
		public long TargetPartitionId { get; set; }
	}
}
