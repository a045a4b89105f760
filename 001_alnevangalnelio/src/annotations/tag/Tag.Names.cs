/*
 * Holds tag name constants; it has only Location.
 */
using System.Runtime.CompilerServices;

namespace alnevan.galnelio.annotations.tag;

public static class Tags
{
    public const string Location = "Location";

}
