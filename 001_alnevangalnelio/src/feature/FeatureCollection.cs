/*
 * Keeps a property-backed list of features and builds each loaded entry through
 * Feature.createFeature. It adds lookups keyed by type: Get<T> finds a feature, Set<T> refuses to
 * add a second one of the same type, Replace<T> swaps a feature and Remove<T> drops it.
 */
using System.Linq;
using alnevan.galnelio.property;

namespace alnevan.galnelio.feature
{
    public class FeatureCollection : PropertiedCollection<Feature>
    {
        public FeatureCollection(string collectionName)
            : base(collectionName, Feature.createFeature)
        {
        }

        public FeatureCollection(PropertyCollection properties)
            : base(properties, Feature.createFeature)
        {
        }

        public T Get<T>()
            where T : Feature
        {
            // The "is" check also matches subclasses, so Get<Feature>() returns the first feature
            // of any kind.
            return this.FirstOrDefault(feature => feature is T) as T;
        }

        public void Set<T>(T feature)
            where T : Feature
        {
            if (this.Any(existing => existing is T))
            {
                // Throws when any existing entry is of type T or derives from it.
                throw new PlatformException("Feature Already Set");
            }

            this.Add(feature);
        }

        public void Replace<T>(T feature)
            where T : Feature
        {
            // Only the first match is removed, so duplicates added through Add stay. The new
            // feature is appended at the end, so its position in the list can change.
            Feature existing = this.FirstOrDefault(o => o is T);
            if (existing != null)
            {
                this.Remove(existing);
            }

            this.Add(feature);
        }

        public void Remove<T>()
            where T : Feature
        {
            Feature existing = this.FirstOrDefault(o => o is T);
            if (existing != null)
            {
                this.Remove(existing);
            }
        }
    }
}
