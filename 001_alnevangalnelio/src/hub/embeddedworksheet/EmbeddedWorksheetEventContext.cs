using System;
using alnevan.galnelio.threading;

namespace alnevan.galnelio.hub.embeddedworksheet
{
    /// <summary>
    /// Defines a ThreadContext for enabling or disabling embedded worksheet events
    /// </summary>
    public class EmbeddedWorksheetEventContext : ThreadContext<EmbeddedWorksheetEventContext>
    {
        /// <summary>
        /// Disables all embedded events
        /// </summary>
        public Boolean DisableAll { get; private set; }

        /// <summary>
        /// Disables only the CellValueChanged event
        /// </summary>
        public Boolean DisableCellValueChanged { get; private set; }

        /// <summary>
        /// Disables only the RangePaste event.
        /// </summary>
        public Boolean DisableRangePaste { get; private set; }

        /// <summary>
        /// Disables only the ClipboardPaste event.
        /// </summary>
        public Boolean DisableClipboardPaste { get; private set; }

        /// <summary>
        /// Private, so contexts come only from the factory methods; base(true) is passed through to
        /// ThreadContext unchanged.
        /// </summary>
        private EmbeddedWorksheetEventContext(Boolean disableAll, Boolean disableCellValueChanged, Boolean disableRangePaste, Boolean disableClipboardPaste) : base(true)
        {
            this.DisableAll = disableAll;
            this.DisableCellValueChanged = disableCellValueChanged;
            this.DisableRangePaste = disableRangePaste;
            this.DisableClipboardPaste = disableClipboardPaste;
        }

        /// <summary>
        /// Creates a context that suppresses all events.
        /// </summary>
        /// <returns>An EmbeddedWorksheetEventContext that suppresses all events</returns>
        public static EmbeddedWorksheetEventContext SuppressAll()
        {
            // Sets every flag, including DisableAll, so each event check sees it as suppressed.
            return new EmbeddedWorksheetEventContext(true, true, true, true);
        }

        /// <summary>
        /// Creates a EmbeddedWorksheetEventContext that suppresses all events.
        /// </summary>
        /// <returns>An IDisposable (EmbeddedWorksheetEventContext) that suppresses all events</returns>
        public static IDisposable SuppressAllEvents()
        {
            // Returns the context as IDisposable so callers can scope suppression with a using
            // block.
            return SuppressAll();
        }
    }
}
