/*
 * A property-backed collection of AppSettingInfo entries with an optional partition id. The base
 * collection calls createAppSettingInfo as its factory to turn each child property group into an
 * AppSettingInfo.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.setting;

public class AppSettingInfoCollection : PropertiedCollection<AppSettingInfo>
{    
    /// <summary>
    /// Returns one instance created when the type loads, so every caller gets the same object and
    /// anything added to it is seen by all of them.
    /// </summary>
    public static AppSettingInfoCollection Empty => _empty;
    
    /// <summary>
    /// Returns null when no partition id is stored.
    /// </summary>
    public long? PartitionId()
    {
        return Properties.LongOrDefault(Names.PartitionId);
    }
    
    public AppSettingInfoCollection PartitionId(long? partitionId)
    {
        Properties.Long(Names.PartitionId, partitionId);
        
        return this;
    }
    
    #region Construction
    
    public AppSettingInfoCollection() : base(Names.AppSettingInfos, createAppSettingInfo)
    {
        
    }
    
    public AppSettingInfoCollection(PropertyCollection properties) : base(properties, createAppSettingInfo)
    {
        
    }
    
    private static AppSettingInfo createAppSettingInfo(PropertyCollection properties)
    {
        return new AppSettingInfo(properties);
    }

    #endregion
    
    private static AppSettingInfoCollection _empty = new AppSettingInfoCollection();
    
    internal static class Names
    {
        public const string AppSettingInfos = nameof(AppSettingInfos);
        public const string PartitionId = nameof(PartitionId);
    }
}
