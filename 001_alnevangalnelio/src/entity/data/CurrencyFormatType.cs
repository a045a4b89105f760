/*
 * Byte-backed currency format modes: Default 0, Off 1, ImplicitL10NFormat 2.
 */
namespace alnevan.galnelio.entity.data
{
    public enum CurrencyFormatType : byte
    {
        Default,
        Off,
        ImplicitL10NFormat
    }
}
