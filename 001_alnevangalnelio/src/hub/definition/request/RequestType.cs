/*
 * Two request kinds; Document is zero, Log is one.
 */
namespace alnevan.galnelio.hub.definition.request;

public enum RequestType
{
    Document,

    Log
}
