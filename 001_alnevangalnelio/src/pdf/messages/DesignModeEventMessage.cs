/*
 * Immutable message holding the object that raised a design-mode event and the flag it reports,
 * both set once in the constructor.
 */
namespace alnevan.galnelio.pdf.messages
{
    public class DesignModeEventMessage
    {
        public object Source
        {
            get;
        }

        public bool IsDesignMode
        {
            get;
        }

        public DesignModeEventMessage(object source, bool isDesignMode)
        {
            Source = source;
            IsDesignMode = isDesignMode;
        }
    }
}
