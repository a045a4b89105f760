/*
 * A persist behavior with no settings, registered as "TrackChildLineage". Its constructors set the
 * phase to PostPersist, replacing any phase carried by loaded properties.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.behavior
{
    public class TrackChildLineageBehavior : PersistBehavior<TrackChildLineageBehavior>
    {
        public static class Names
        {
            public const string TrackChildLineage = "TrackChildLineage";
        }

        public TrackChildLineageBehavior() : base(Names.TrackChildLineage) { this.PersistPhase(alnevan.galnelio.hub.behavior.PersistPhase.PostPersist); }
        public TrackChildLineageBehavior(PropertyCollection properties) : base(properties) { this.PersistPhase(alnevan.galnelio.hub.behavior.PersistPhase.PostPersist); }
    }
}
