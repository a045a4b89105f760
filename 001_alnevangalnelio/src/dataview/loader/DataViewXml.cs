namespace alnevan.galnelio.dataview.loader
{
    /// <summary>
    /// Element names of data view definitions and data views, as DataViewConfigurationLoader reads them.
    /// </summary>
    public static class DataViewXml
    {
        public const string DataView = "DataView";
        public const string DataViewDef = "DataViewDef";
    }
}
