/*
 * Eight field kinds numbered zero to seven, Default first.
 */
namespace alnevan.galnelio.hub.definition.visual;

public enum DocumentsComponentFieldType
{
    Default,

    Text,

    CommentsText,

    YesNo,

    DocumentLink,

    FilePreviewStatus,

    DateTime,

    FileSize
}
