/*
 * Converts Section objects to and from XML. The base loader handles the common resource fields.
 * The app name, label, video link, overview, instructions and image source are each read and
 * written as named values of the section element.
 */
using System.Xml.Linq;

using alnevan.galnelio.utility;
using alnevan.galnelio.loader;
using alnevan.galnelio.appresource;

namespace alnevan.galnelio.apptour.loader
{
    public class SectionLoader : AppResourceLoaderBase<Section>
    {
        public SectionLoader() : base("Section", "Sections")
        {
        }

        protected override void createFromXml( XElement sectionXml, Section section )
        {
            // Base fields are read before the section-specific ones.
            base.createFromXml( sectionXml, section );

            section.AppName = sectionXml.GetString( "AppName" );
            section.Label = sectionXml.GetString( "Label" );
            section.VideoLink = sectionXml.GetString( "VideoLink" );
            section.Overview = sectionXml.GetString( "Overview" );
            section.Instructions = sectionXml.GetString( "Instructions" );
            section.ImageSourceUri = sectionXml.GetString( "ImageSourceUri" );
        }

        protected override void createXml( Section section, XElement sectionXml )
        {
            base.createXml( section, sectionXml );

            // Writes the same six names that createFromXml reads, so a section survives a round
            // trip through XML.
            sectionXml.SetValue( "AppName", section.AppName );
            sectionXml.SetValue( "Label", section.Label );
            sectionXml.SetValue( "VideoLink", section.VideoLink );
            sectionXml.SetValue( "Overview", section.Overview );
            sectionXml.SetValue(  "Instructions", section.Instructions );
            sectionXml.SetValue( "ImageSourceUri", section.ImageSourceUri );
        }
    }
}
