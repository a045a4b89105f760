namespace alnevan.galnelio.entity.loader.pack
{
    /// <summary>
    /// The enum value is the format number written to the data; One is 1 and Two is 2, so
    /// renumbering breaks stored packs.
    /// </summary>
    public enum Version { One = 01, Two = 2 };        //Works for bulk keys but does not support flags
}
