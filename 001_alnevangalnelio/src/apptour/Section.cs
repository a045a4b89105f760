/*
 * Holds one section of an app tour: its app name, label, video link, overview text, instructions
 * and image source. The Loader attribute ties the class to SectionLoader. The copy constructor
 * copies the base resource data and then each of these six values.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.apptour
{
    [Loader(typeof(loader.SectionLoader))]
    public class Section : AppResourceBase
    {
        private string appName;
        private string label;
        private string videoLink;
        private string overview;
        private string instructions;
        private string imageSourceUri;

        public Section() : base() {}

        /// <summary>
        /// Every field here is a string, so the copy shares no mutable state with the source beyond
        /// what the base copy does.
        /// </summary>
        public Section(Section section) : base(section)
        {
            this.AppName = section.AppName;
            this.Label = section.Label;
            this.VideoLink = section.VideoLink;
            this.Overview = section.Overview;
            this.Instructions = section.Instructions;
            this.ImageSourceUri = section.ImageSourceUri;
        }

        public string AppName
        {
            get { return this.appName; }
            set { this.appName = value; }
        }
        public string Label
        {
            get { return this.label; }
            set { this.label = value; }
        }
        public string VideoLink
        {
            get { return this.videoLink; }
            set { this.videoLink = value; }
        }
        public string Overview
        {
            get { return this.overview; }
            set { this.overview = value; }
        }
        public string Instructions
        {
            get { return this.instructions; }
            set { this.instructions = value; }
        }
        public string ImageSourceUri
        {
            get { return this.imageSourceUri; }
            set { this.imageSourceUri = value; }
        }

    }
}
