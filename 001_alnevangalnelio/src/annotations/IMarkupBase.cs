/*
 * Base contract giving a markup its file source value and definition string.
 */
using alnevan.galnelio.file;

namespace alnevan.galnelio.annotations;

public interface IMarkupBase
{
    FileMarkupSource SourceValue { get; }

    string Definition { get; }
}
