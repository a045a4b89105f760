/*
 * Data-contract record describing a conflict when saving to a list: whether the destination file
 * exists, its file name, its destination partition and a lock state; the Loader attribute attaches
 * a loader type to it.
 */
using System.Runtime.Serialization;
using alnevan.galnelio.entity.data.entitylock;
using alnevan.galnelio.entity.data.state;
using alnevan.galnelio.loader;
using alnevan.galnelio.entity.loader;

namespace alnevan.galnelio.entity
{
    [DataContract]
    [Loader(typeof(SaveToListConflictResultLoader))]
    public class SaveToListConflictResult
    {
        [DataMember]
        public bool DestinationFileExists { get; set; }

        [DataMember]
        public string FileName { get; set; }

        [DataMember]
        public long DestinationPartition { get; set; }

        [DataMember]
        public State<EntityLock, EntityLockStateEnum> LockState { get; set; }
    }
}
