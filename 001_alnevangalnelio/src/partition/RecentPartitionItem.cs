/*
 * Builds a display string for a recently used partition from its label, an optional number and an
 * optional domain key.
 */
using System.Text;

namespace alnevan.galnelio.partition
{
    public class RecentPartitionItem
    {
        public string DomainKey { get; set; }
        public long Id { get; set; }
        public string Label { get; set; }
        public string Path { get; set; }
        public string Number { get; set; }
        public long PartitionId { get; set; }
        public bool ShowNumber { get; set; }
        public bool ShowDomain { get; set; }

        /// <summary>
        /// Example: with ShowDomain and ShowNumber true, DomainKey "D", Path "D/A", Number "7" and
        /// Label "A", the result is "D: 7 - A". When Path equals DomainKey the domain prefix is
        /// dropped, and a null or empty Number drops the number part.
        /// </summary>
        public string DisplayPath
        {
            get
            {
                var sb = new StringBuilder();
                if (ShowDomain)
                {
                    if (Path != DomainKey)
                    {
                        sb.AppendFormat("{0}: ", DomainKey);
                    }
                }

                if (ShowNumber &&
                    !string.IsNullOrEmpty(Number))
                {
                    sb.AppendFormat("{0} - ", Number);
                }

                sb.Append(Label);

                return sb.ToString();
            }
        }
    }
}
