/*
 * Declares a sealed, parameterless ThreadContext subtype whose constructor passes true to its
 * base.
 */
namespace alnevan.resourcebuilder.kBuilder.Core
{
    public sealed class SwapGridSeriesContext : alnevan.galnelio.threading.ThreadContext<SwapGridSeriesContext>
    {
        public SwapGridSeriesContext() : base(true) { }
    }

}
