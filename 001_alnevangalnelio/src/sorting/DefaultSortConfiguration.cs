/*
 * Holds the default sorts for one partition in a property collection, so that the whole
 * configuration can be stored as one tree. The DefaultSorts child collection is created on the
 * first DefaultSort call and rebuilt in onPropertiesSet when stored data holds that key.
 */
using System.Collections.Generic;
using alnevan.galnelio.property;

namespace alnevan.galnelio.sorting {
  public class DefaultSortConfiguration : Propertied {
    /// <summary>
    /// A shared empty sequence is returned instead of null when no default sort exists.
    /// </summary>
    private static readonly IEnumerable<DefaultSort> _empty = new DefaultSort[0];

    private static class Names {
      public const string DefaultSortConfiguration = "DefaultSortConfiguration";
      public const string PartitionId = "PartitionId";
      public const string DefaultSorts = "DefaultSorts";
    }

    private DefaultSortCollection _defaultSorts;

    public long PartitionId() {
      return Properties.Long(Names.PartitionId);
    }

    public DefaultSortConfiguration PartitionId(long partitionId) {
      Properties.Long(Names.PartitionId, partitionId);

      return this;
    }

    public IEnumerable<DefaultSort> DefaultSorts() {
      IEnumerable<DefaultSort> defaults = _defaultSorts;

      return defaults ?? _empty;
    }

    /// <summary>
    /// Reuses the existing collection so that earlier sorts are kept when more are added.
    /// </summary>
    public DefaultSortConfiguration DefaultSort(DefaultSort defaultSort) {
      if (_defaultSorts == null) {
        _defaultSorts = new DefaultSortCollection(Properties.New(Names.DefaultSorts));
      }

      _defaultSorts.Add(defaultSort);

      return this;
    }

    public DefaultSortConfiguration() : base(Names.DefaultSortConfiguration) { }
    public DefaultSortConfiguration(PropertyCollection properties) : base(properties) { }

    /// <summary>
    /// If the loaded properties have no DefaultSorts entry, the field stays null and DefaultSorts()
    /// yields the empty sequence.
    /// </summary>
    protected override void onPropertiesSet() {
      base.onPropertiesSet();

      var properties = Properties.Properties(Names.DefaultSorts);

      if (properties != null) {
        _defaultSorts = new DefaultSortCollection(properties);
      }
    }
  }
}
