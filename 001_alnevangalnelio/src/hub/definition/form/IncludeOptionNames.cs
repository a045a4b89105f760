/*
 * Holds lowercase include option keys as literal strings, so renaming a constant leaves its value
 * unchanged.
 */
namespace alnevan.galnelio.hub.definition.form;

public static class IncludeOptionNames
{
    public const string Configuration = "configuration";

    public const string Folders = "folders";

    public const string Files = "files";

    public const string Groups = "groups";

    public const string Documents = "documents";
}
