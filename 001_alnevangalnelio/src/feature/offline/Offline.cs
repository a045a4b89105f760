/*
 * Offline is a feature with no settings of its own; Feature.createFeature builds it for the name
 * "Offline".
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.feature.offline
{
    [Bindable(true)]
    public class Offline : Feature
    {
        public Offline()
            :base("Offline")
        {
        }

        public Offline(PropertyCollection properties)
            :base(properties)
        {
        }
    }
}
