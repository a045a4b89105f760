/*
 * Reads and writes a PortableViewTemplate on top of AppResourceLoaderBase, whose own hooks run
 * first on the same element and object. The template's Key is a nested element handled by a shared
 * EntityKeyLoader, and its names and labels are plain values. Its type is stored as the enum
 * member name. Its file content sits as a FileItem inside a TemplateData wrapper element and is
 * loaded with FileItemLoader.
 */
using System.Xml.Linq;

using alnevan.galnelio.appresource;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.file.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.portableview.loader
{
  public class PortableViewTemplateLoader : AppResourceLoaderBase<PortableViewTemplate>
  {
    protected override void createFromXml(XElement templateXml, PortableViewTemplate template)
    {
      // The base reads the app-resource fields before this override fills the template-specific
      // ones on the same object.
      base.createFromXml(templateXml, template);

      var keyXml = templateXml.Element(XmlAttributes.Key);
      if (keyXml != null)
      {
        template.Key = _entityKeyLoader.CreateFromXml(keyXml);
      }

      template.Name    = templateXml.GetString(XmlAttributes.Name);
      template.Label   = templateXml.GetString(XmlAttributes.Label);
      template.AppName = templateXml.GetString(XmlAttributes.AppName);
      template.PortableViewName  = templateXml.GetString(XmlAttributes.PortableViewName);
      template.PortableViewLabel = templateXml.GetString(XmlAttributes.PortableViewLabel);

      // The type is written with ToString below, giving the enum member name, which this read
      // converts back; Word is the fallback handed to GetEnum.
      template.TemplateType = templateXml.GetEnum<PortableViewTemplateType>(XmlAttributes.TemplateType, PortableViewTemplateType.Word);
      
      var dataXml = templateXml.Element(XmlAttributes.TemplateData);
      // TemplateData is set only when both the wrapper and its FileItem child exist; otherwise it
      // keeps its starting value.
      if(dataXml != null)
      {
        var fileLoader = new FileItemLoader();
        var fileXml = dataXml.Element(alnevan.galnelio.file.XmlAttributes.FileItem);
        if(fileXml != null)
        {
          template.TemplateData = fileLoader.CreateFromXml(fileXml);
        }
      }
    }

    protected override void createXml(PortableViewTemplate template, XElement templateXml)
    {
      base.createXml(template, templateXml);

      if (template.Key != null)
      {
        templateXml.Add(_entityKeyLoader.CreateXml(template.Key, XmlAttributes.Key));
      }

      templateXml.SetValue(XmlAttributes.AppName, template.AppName);
      templateXml.SetValue(XmlAttributes.Name, template.Name);
      templateXml.SetValue(XmlAttributes.Label, template.Label);
      templateXml.SetValue(XmlAttributes.PortableViewName, template.PortableViewName);
      templateXml.SetValue(XmlAttributes.PortableViewLabel, template.PortableViewLabel);
      templateXml.SetValue(XmlAttributes.TemplateType, template.TemplateType.ToString());

      // A null TemplateData writes no wrapper element at all, which the read side treats the same
      // as a wrapper with no FileItem.
      if (template.TemplateData != null)
      {
        var fileLoader = new FileItemLoader();
        var dataXml = new XElement(XmlAttributes.TemplateData);

        dataXml.Add(fileLoader.CreateXml(template.TemplateData, alnevan.galnelio.file.XmlAttributes.FileItem));

        templateXml.Add(dataXml);
      }
    }

    #region constructors
    private static alnevan.galnelio.entity.loader.EntityKeyLoader _entityKeyLoader = new alnevan.galnelio.entity.loader.EntityKeyLoader();

    public PortableViewTemplateLoader() : this(null) { }

    public PortableViewTemplateLoader(SessionInstance session) : base(XmlAttributes.PortableViewTemplate, XmlAttributes.PortableViewTemplates, session) { }
    #endregion constructors
  }
}
