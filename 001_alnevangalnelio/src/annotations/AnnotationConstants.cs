/*
 * String constants for annotation keys, format identifiers and version; DocumentElement matches
 * the root name that AnnotationHelper.GetMarkupSource treats as BlueBeam markup.
 */
namespace alnevan.galnelio.annotations
{
	public class AnnotationConstants
	{
		public const string PreCollaborationAnnotations = "Alnevan_PreCollaborationAnnotations";
		public const string AlnevanAnnotationIdFormat = "Alnevan";
		public const string CollaborationMode = "CollaborationMode";
		public const string DocumentElement = "DocumentElement";
		public const string Version1 = "1.0";
	}
}
