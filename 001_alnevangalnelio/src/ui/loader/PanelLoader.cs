using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// PanelLoader is a helper class that creates
    /// a Panel instance from an XML document
    /// and an XML document from a Panel.
    /// </summary>
    public class PanelLoader : LoaderBase<Panel>
    {
        /// <summary>
        /// Default constructor.  Will call the base class with the
        /// correct XML element names:   Panel and Panels.
        /// </summary>
        public PanelLoader()
            : base(PanelXml.Panel, PanelXml.Panels)
        {

        }

        /// <summary>
        /// Creates the fields within the Panel from the XML element.
        /// </summary>
        /// <param name="panelXml">XML to create/populate the Panel from.</param>
        /// <param name="panel">Panel to populate.</param>
        protected override void createFromXml(
            XElement panelXml, Panel panel)
        {
            XElement controlsXml =
                panelXml.Element(PanelXml.Controls);

            // Without a Controls element the panel's Controls list is left as it was.
            if (controlsXml != null)
            {
                ControlLoader loader = new ControlLoader();

                foreach (var item in controlsXml.Elements(ControlXml.Control))
                {
                    Control control = loader.CreateFromXml(item);

                    panel.Controls.Add(control);
                }
            }

            // The two Show flags fall back to Default but the delete confirmation falls back to
            // True; the same defaults are passed when saving so a round trip keeps them.
            panel.ShowNew = panelXml.GetEnum<BooleanType>(PanelXml.ShowNew, global::alnevan.galnelio.common.BooleanType.Default);
            panel.ShowDelete = panelXml.GetEnum<BooleanType>(PanelXml.ShowDelete, global::alnevan.galnelio.common.BooleanType.Default);
            panel.ShowDeleteConfirmation = panelXml.GetEnum<BooleanType>(PanelXml.ShowDeleteConfirmation, global::alnevan.galnelio.common.BooleanType.True);
            panel.ActionsRef = panelXml.GetString(PanelXml.ActionsRef);
            panel.Name = panelXml.GetString(PanelXml.Name);
            panel.Title = panelXml.GetString(PanelXml.Title);
        }

        /// <summary>
        /// Creates the Panel XML from the Panel.
        /// </summary>
        /// <param name="panel">Panel to create XML from.</param>
        /// <param name="panelXml">XML to populate.</param>
        protected override void createXml(
            Panel panel, XElement panelXml)
        {
            // A null Controls list writes no Controls element, while an empty list writes an empty
            // one; both read back as no controls added.
            if (panel.Controls != null)
            {
                ControlLoader loader = new ControlLoader();
                
                XElement controlsXml = new XElement(PanelXml.Controls);
                
                foreach (Control control in panel.Controls)
                {
                    XElement controlXml = loader.CreateXml(control);
                    controlsXml.Add(controlXml);
                }

                panelXml.Add(controlsXml);
            }

            // Each default here must match the one used when reading, or a value equal to the
            // default would read back differently.
            panelXml.SetValue(PanelXml.ShowNew, panel.ShowNew, global::alnevan.galnelio.common.BooleanType.Default);
            panelXml.SetValue(PanelXml.ShowDelete, panel.ShowDelete, global::alnevan.galnelio.common.BooleanType.Default);
            panelXml.SetValue(PanelXml.ShowDeleteConfirmation, panel.ShowDeleteConfirmation, global::alnevan.galnelio.common.BooleanType.True);
            panelXml.SetValue(PanelXml.ActionsRef, panel.ActionsRef);
            panelXml.SetValue(PanelXml.Name, panel.Name);
            panelXml.SetValue(PanelXml.Title, panel.Title);
        }

        public object BooleanType { get; set; }
    }
}
