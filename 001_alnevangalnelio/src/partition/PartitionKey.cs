/*
 * Identifies a partition by domain key and numeric Id; PartitionController sends lists of these
 * and reads one back.
 */
namespace alnevan.galnelio.partition
{
    public class PartitionKey
    {
        private string _domainKey;
        private long _id;

        public string DomainKey
        {
            get { return _domainKey; }
            set { _domainKey = value; }
        }

        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
    }
}
