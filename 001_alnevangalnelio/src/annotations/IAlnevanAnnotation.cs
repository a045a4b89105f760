/*
 * Declares an annotation holder that extends IMarkupBase, with getter and setter pairs in which
 * each setter returns the interface, so calls can chain. It keeps an ordered list of annotations
 * and a separate ordered list of removed entries, and it offers markup queries and cleanup of
 * closed and stamp annotations.
 */
#pragma warning disable CA1707
using alnevan.galnelio.collection;
using alnevan.galnelio.file;
using System;

namespace alnevan.galnelio.annotations;

public interface IAlnevanAnnotation : IMarkupBase
{
    bool CollaborationMode();

    string RawData();
    /// <summary>
    /// Setters return IAlnevanAnnotation, allowing chains such as a.RawData(x).UserId(y).
    /// </summary>
    IAlnevanAnnotation RawData( string rawData );

    string UserId();
    IAlnevanAnnotation UserId( string userId );

    string Source();
    HostMarkupSource HostMarkupSource();

    /// <remarks>
    /// timestamp is NA for now
    /// </remarks>
    DateTime? TimeStamp();
    IAlnevanAnnotation TimeStamp( DateTime created );

    string Version();
    IAlnevanAnnotation Version( string version );

    IAlnevanAnnotation Annotation( BaseAnnotation annotation );
    IOrdered<BaseAnnotation> Annotations();

    IAlnevanAnnotation AddRemoveAnnotation( Removed removed );
    IOrdered<Removed> RemovedAnnotations();
    void RemoveRemovedAnnotations( Removed removed );

    bool HasActiveMarkups { get; }
    bool HasMarkupInfo { get; }
    /// <summary>
    /// status defaults to null when omitted.
    /// </summary>
    bool UpdateMarkupComments( string markupId, string comment, string status = null );
    bool MarkupHasAnnotation( string markupId );

    void CleanClosedAnnotations();
    void RemoveStampAnnotations();
}
