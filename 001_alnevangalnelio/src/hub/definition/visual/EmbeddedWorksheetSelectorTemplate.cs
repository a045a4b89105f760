/*
 * Extends Template with a list of template files. The list is created on a TemplateFiles node on
 * first add and rebuilt from that node by onPropertiesSet, and TemplateFiles() returns the shared
 * empty instance until then.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.feature.embeddedworksheet;
using alnevan.galnelio.property;
using alnevan.galnelio.ui;

namespace alnevan.galnelio.hub.definition.visual
{
  public class EmbeddedWorksheetSelectorTemplate : Template
  {
    PropertiedCollection<TemplateFile> _templateFiles;

    public EmbeddedWorksheetSelectorTemplate() : base()
    {

    }

    public EmbeddedWorksheetSelectorTemplate(PropertyCollection properties) : base(properties)
    {
    }

    private void createTemplateFiles()
    {
      if (_templateFiles == null)
      {
        _templateFiles = new PropertiedCollection<TemplateFile>(Properties.New("TemplateFiles"));
      }
    }

    public IOrdered<TemplateFile> TemplateFiles()
    {
      return _templateFiles ?? OrderedHelper<TemplateFile>.Empty;
    }

    public EmbeddedWorksheetSelectorTemplate TemplateFile(TemplateFile templateFile)
    {
      // Creates the list only while it is null, so repeated adds share one TemplateFiles node.
      this.createTemplateFiles();

      this._templateFiles.Add(templateFile);

      return this;
    }

    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();

      PropertyCollection templateFiles = this.Properties.Properties("TemplateFiles");

      // A missing node leaves the list unchanged.
      if (templateFiles != null)
      {
        this._templateFiles = new PropertiedCollection<TemplateFile>(templateFiles);
      }
    }
  }

}
