/*
 * Two partition sources; Shell is zero, App is one.
 */
namespace alnevan.galnelio.hub.definition.visual;

public enum FolderPartitionSource
{
    Shell,

    App
}
