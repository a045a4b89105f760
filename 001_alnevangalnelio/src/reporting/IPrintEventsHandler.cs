/*
 * Three callbacks, one for the start of printing, one for progress by page index, and one for the
 * end.
 */
namespace alnevan.galnelio.reporting
{
    public interface IPrintEventsHandler
    {
        void PrintStart();

        void PrintProgress(int pageIndex);

        void PrintEnd();
    }
}
