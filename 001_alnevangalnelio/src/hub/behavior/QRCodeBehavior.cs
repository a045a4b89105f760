/*
 * A persist behavior with no settings of its own, registered under the name "QRCode". Both
 * constructors set its persist phase to PrePersist, replacing any stored phase.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.behavior
{
    [Bindable(true)]
    public class QRCodeBehavior : PersistBehavior<QRCodeBehavior>
    {
        public const string QRCodeName = "QRCode";

        public QRCodeBehavior() : base(QRCodeName) { this.PersistPhase(alnevan.galnelio.hub.behavior.PersistPhase.PrePersist); }
        public QRCodeBehavior(PropertyCollection properties) : base(properties) { this.PersistPhase(alnevan.galnelio.hub.behavior.PersistPhase.PrePersist); }
    }


}
