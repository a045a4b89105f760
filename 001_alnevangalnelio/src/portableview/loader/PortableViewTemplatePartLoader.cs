/*
 * Reads and writes a PortableViewTemplatePart on top of AppResourceLoaderBase, whose hooks run
 * first on the same element and object. Key, Name, AppName, template type and part type are read
 * and written on the part's element. The two enums are stored as member names, with Word and Table
 * as read fallbacks. The part's file content is a FileItem nested in a PartData wrapper.
 */
using System.Xml.Linq;

using alnevan.galnelio.appresource;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

using alnevan.galnelio.file.loader;
using alnevan.galnelio.file;

namespace alnevan.galnelio.portableview.loader
{
  public class PortableViewTemplatePartLoader : AppResourceLoaderBase<PortableViewTemplatePart>
  {
    protected override void createFromXml(XElement partXml, PortableViewTemplatePart part)
    {
      base.createFromXml(partXml, part);

      var keyXml = partXml.Element(XmlAttributes.Key);
      if (keyXml != null)
      {
        part.Key = _entityKeyLoader.CreateFromXml(keyXml);
      }

      part.Name = partXml.GetString(XmlAttributes.Name);
      part.AppName = partXml.GetString(XmlAttributes.AppName);

      part.TemplateType = partXml.GetEnum<PortableViewTemplateType>(XmlAttributes.TemplateType, PortableViewTemplateType.Word);
      part.PartType = partXml.GetEnum<TemplatePartType>(XmlAttributes.PartType, TemplatePartType.Table);

      var partDataXml = partXml.Element(XmlAttributes.PartData);
      // PartData is assigned only when the wrapper and its FileItem child are both present; a part
      // with null PartData writes no wrapper, so it reads back unchanged.
      if (partDataXml != null)
      {
        var fileLoader = new FileItemLoader();
        var fileXml = partDataXml.Element(alnevan.galnelio.file.XmlAttributes.FileItem);
        if (fileXml != null)
        {
          part.PartData = fileLoader.CreateFromXml(fileXml);
        }
      }
    }

    protected override void createXml(PortableViewTemplatePart part, XElement partXml)
    {
      base.createXml(part, partXml);

      if (part.Key != null)
      {
        partXml.Add(_entityKeyLoader.CreateXml(part.Key, XmlAttributes.Key));
      }

      partXml.SetValue(XmlAttributes.AppName, part.AppName);
      partXml.SetValue(XmlAttributes.Name, part.Name);
      partXml.SetValue(XmlAttributes.TemplateType, part.TemplateType.ToString());
      // Both enums are written by ToString, giving member names that the GetEnum reads above
      // convert back.
      partXml.SetValue(XmlAttributes.PartType, part.PartType.ToString());
      
      if (part.PartData != null)
      {
        var fileLoader = new FileItemLoader();
        var dataXml = new XElement(XmlAttributes.PartData);

        dataXml.Add(fileLoader.CreateXml(part.PartData, alnevan.galnelio.file.XmlAttributes.FileItem));

        partXml.Add(dataXml);
      }
    }

    #region constructors
    /// <summary>
    /// Shared by every instance of this loader, like the key loaders of the sibling template
    /// loaders.
    /// </summary>
    private static alnevan.galnelio.entity.loader.EntityKeyLoader _entityKeyLoader = new alnevan.galnelio.entity.loader.EntityKeyLoader();

    public PortableViewTemplatePartLoader() : this(null) { }

    public PortableViewTemplatePartLoader(SessionInstance session) : base(XmlAttributes.PortableViewTemplatePart, XmlAttributes.PortableViewTemplateParts, session) { }
    #endregion constructors
  }
}
