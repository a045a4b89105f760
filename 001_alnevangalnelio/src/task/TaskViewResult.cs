/*
 * Keeps a ViewResult and its XML text in step. JSON carries only the XML, and the object is
 * rebuilt from it on first read.
 */
using System.Xml.Linq;
using alnevan.galnelio.service;
using alnevan.galnelio.ui;
using alnevan.galnelio.ui.loader;
using Newtonsoft.Json;

namespace alnevan.galnelio.task
{
    public class TaskViewResult
    {
        #region TaskViewResult
        private ViewResult _viewResult;

        public string ViewResultXml { get; set; }
        public TaskLogData TaskLogData { get; set; }

        [JsonIgnore]
        public ViewResult ViewResult
        {
            get
            {
                // Parses only while nothing is cached and the XML isn't blank; after that,
                // assigning ViewResultXml does not replace the cached object. Malformed XML makes
                // XElement.Parse throw here.
                if ((_viewResult == null) && !string.IsNullOrWhiteSpace(ViewResultXml))
                {
                    var viewResultLoader = new ViewResultLoader();
                    _viewResult = viewResultLoader.CreateFromXml(XElement.Parse(ViewResultXml));
                }
                return _viewResult;
            }
            set
            {
                // Compares references, so assigning the same object again skips rebuilding the
                // XML.
                if (_viewResult != value)
                {
                    _viewResult = value;
                    var viewResultLoader = new ViewResultLoader();
                    ViewResultXml = viewResultLoader.CreateXml(_viewResult).ToString();
                }
            }
        }
        #endregion TaskViewResult
    }
}
