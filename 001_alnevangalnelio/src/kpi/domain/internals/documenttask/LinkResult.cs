/*
 * Outcome of linking a document task: the linked target plus a notified-items collection, which
 * the constructor creates empty so a new instance never holds null there.
 */
using alnevan.galnelio.domainnotification;

namespace alnevan.galnelio.kpi.domain.internals.documenttask
{
    public class LinkResult
    {
        public TargetInfo TargetInfo { get; set; }

        public NotifiedItemCollection Notifieditems { get; set; }

        public LinkResult()
        {
            Notifieditems = new NotifiedItemCollection();
        }
    }
}
