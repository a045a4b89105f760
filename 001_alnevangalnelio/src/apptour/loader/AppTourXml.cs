/*
 * App tour name strings as constants, in singular and plural pairs for tours, topics and sections,
 * plus per-item texts such as VideoLink, Overview, Instructions and ImageSourceUri; each value
 * equals its field name.
 */
namespace alnevan.galnelio.apptour.loader
{
	public static class AppTourXml
	{
		public const string AppTour = "AppTour";
		public const string AppTours = "AppTours";
		public const string Id = "Id";
		public const string Topic = "Topic";
		public const string Topics = "Topics";
		public const string Section = "Section";
		public const string Sections = "Sections";
		public const string AppName = "AppName";
		public const string Label = "Label";
		public const string Name = "Name";
		public const string VideoLink = "VideoLink";
		public const string Overview = "Overview";
		public const string Instructions = "Instructions";
		public const string ImageSourceUri = "ImageSourceUri";
	}
}
