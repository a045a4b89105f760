/*
 * MarkupsMappingContext is a thread context carrying one flag, ExcludeInternalMarkups. The flag is
 * fixed at construction and has a protected setter.
 */
using alnevan.galnelio.threading;

namespace alnevan.galnelio.hub.mapping
{
    public class MarkupsMappingContext:ThreadContext<MarkupsMappingContext>
    {
        public bool ExcludeInternalMarkups { get; protected set; }
        public MarkupsMappingContext(bool excludeInternalMarkups):base(useThreadStatic: true)
        {
            this.ExcludeInternalMarkups = excludeInternalMarkups;
        }
    }
}
