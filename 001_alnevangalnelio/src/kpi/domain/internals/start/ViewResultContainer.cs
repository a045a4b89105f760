/*
 * Holds one named view result for a partition. The ViewResult is stored as an XML string property
 * and converted with a shared ViewResultLoader on each read and write.
 */
using System;
using System.Xml.Linq;
using alnevan.galnelio.app;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.ui;
using alnevan.galnelio.ui.loader;

namespace alnevan.galnelio.kpi.domain.internals.start
{
    public class ViewResultContainer : Propertied
    {
        /// <summary>
        /// One loader instance is shared by every container through this static field.
        /// </summary>
        private static ViewResultLoader _viewResultLoader = new ViewResultLoader();

        public long? PartitionId()
        {
            return Properties.LongOrDefault("PartitionId", null);
        }

        public ViewResultContainer PartitionId(long? partitionId)
        {
            Properties.Long("PartitionId", partitionId);
            return this;
        }

        public string ViewName()
        {
            return Properties.String("ViewName");
        }


        public ViewResultContainer ViewName(string viewName)
        {
            Properties.String("ViewName", viewName);
            return this;
        }

        /// <summary>
        /// Parses the XML again on each call. Empty or missing XML gives null, and malformed XML
        /// throws from XElement.Parse.
        /// </summary>
        public ViewResult ViewResult()
        {
            var xml = Properties.String("ViewResult");
            if (string.IsNullOrEmpty(xml))
            {
                return null;
            }

            return _viewResultLoader.CreateFromXml(XElement.Parse(xml));
        }

        /// <summary>
        /// Null is stored as an empty string, so the getter returns null again.
        /// </summary>
        public ViewResultContainer ViewResult(ViewResult viewResult)
        {
            if (viewResult == null)
            {
                Properties.String("ViewResult", "");
            }
            else
            {
                string xml = _viewResultLoader.CreateXml(viewResult).ToString();
                Properties.String("ViewResult", xml);
            }
            return this;
        }


        #region Constructors

        public ViewResultContainer() : base("ViewResultContainer") { }

        public ViewResultContainer(PropertyCollection properties) : base(properties) { }

        #endregion

        /// <summary>
        /// Factory handed to ViewResultContainerCollection so that each stored property group can
        /// be wrapped as a container.
        /// </summary>
        public static ViewResultContainer Create(PropertyCollection properties)
        {
            return new ViewResultContainer(properties);
        }
    }
}
