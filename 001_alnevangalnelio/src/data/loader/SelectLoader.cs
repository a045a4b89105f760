using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.data.loader
{
  /// <summary>
  /// Loader for the <see cref="Select" />.
  /// </summary>
  public class SelectLoader
  {
    #region Private variables

    /// <summary>
    /// A single static instance is shared by every SelectLoader and every thread.
    /// </summary>
    private static ParameterCollectionLoader _parameterCollectionLoader = new ParameterCollectionLoader();

    #endregion

    #region Public methods

    /// <summary>
    /// Create a <see cref="Select" /> instance by parsing the
    /// <see cref="XElement" />.
    /// </summary>
    /// <param name="selectXml">The <see cref="XElement" /> object to parse.</param>
    /// <returns>A new <see cref="Select" /> instance</returns>
    public Select CreateFromTemplateXml(XElement selectXml)
    {
      // Template selects are built with the parameterless constructor, so MaxLevel is not read
      // here.
      var select = new Select();
      select.Name = selectXml.GetString("Name");
      createFromXml(select, selectXml, true);
      return select;
    }

    /// <summary>
    /// Create a <see cref="Select" /> instance by parsing the
    /// <see cref="XElement" />.
    /// </summary>
    /// <param name="selectXml">The <see cref="XElement" /> object to parse.</param>
    /// <returns>A new <see cref="Select" /> instance</returns>
    public Select CreateFromXml(XElement selectXml)
    {
      // MaxLevel defaults to 1 when absent, matching CreateXml, which writes it only above 1.
      var select = new Select(selectXml.GetString("Name"),
                              selectXml.GetInt("MaxLevel", 1));
      createFromXml(select, selectXml, false);
      return select;
    }

    /// <summary>
    /// Creates a <see cref="XElement" /> object from the specified
    /// <see cref="Select" />.
    /// </summary>
    /// <param name="select">The <see cref="Select" /> object to create the
    /// <see cref="XElement" /> from.</param>
    /// <returns>An new <see cref="XElement" /> object.</returns>
    public XElement CreateXml(Select select)
    {
      // The element name comes from ElementType, which is set from the element name on read, so
      // the tag survives a round trip.
      var selectXml = new XElement(select.ElementType);
      selectXml.SetValue("Name", select.Name);
      selectXml.SetValue("Type", EnumHelper<SelectType>.ToString(select.Type), SelectType.Default.ToString());
      selectXml.SetValue("DefaultMode", EnumHelper<DefaultModeType>.ToString(select.DefaultMode), DefaultModeType.Default.ToString());
      selectXml.SetValue("CopyMode", EnumHelper<SelectCopyMode>.ToString(select.CopyMode), SelectCopyMode.Default.ToString());
      selectXml.SetValue("DataFunction", select.DataFunction);

      // Alias is written only when it differs from Name; on read an absent or empty Alias leaves
      // the Select's own value untouched.
      if (select.Alias != select.Name)
      {
        selectXml.SetAttributeValue("Alias", select.Alias);
      }

      // Values of 1 or less are not written, so on reload anything not above 1 comes back as 1.
      if (select.MaxLevel > 1)
      {
        selectXml.SetAttributeValue("MaxLevel", select.MaxLevel);
      }

      if (select.DataType != EntityAttributeDataType.Default)
      {
        selectXml.SetAttributeValue("DataType", select.DataType.ToString());
      }

      if (select.Attributes != null && select.Attributes.Count > 0)
      {
        var attributesXml = new XElement("Attributes");
        foreach (var attribute in select.Attributes)
        {
          // Nested attributes recurse through CreateXml, so each one keeps its own ElementType
          // tag.
          attributesXml.Add(CreateXml(attribute));
        }
        selectXml.Add(attributesXml);
      }

      if (select.Sort != null && select.Sort.Count > 0)
      {
        var sortLoader = new SortLoader();
        selectXml.Add(sortLoader.CreateXmlFromList(select.Sort, "Order"));
      }
      if (select.Where != null && select.Where.Count > 0)
      {
        var whereLoader = new ConditionalLoader();
        selectXml.Add(whereLoader.CreateXmlFromList(select.Where, "Where"));
      }

      // The conditionLoader cannot be used here since the conditions are saved relative to BusinessEntity and not the complete path to the attribute.

      var platformScriptLoader = new ScriptSettingsLoader();
      // The script goes in the "PlatformScript" slot, which createFromXml reads back under the
      // same name.
      platformScriptLoader.CreateInParentXml(selectXml, "PlatformScript", select.PlatformScript);

      var selectTemplateLoader = new SelectTemplateLoader();
      // Writes either a Ref value or a full element; see SelectTemplateLoader.CreateInParentXml.
      selectTemplateLoader.CreateInParentXml(selectXml, "SelectTemplate", select.SelectTemplate);

      selectXml.SetValue("LinkedEntityDef", select.LinkedEntityDef);
      selectXml.SetValue("Description", select.Description);
      selectXml.SetValue("Label", select.Label);
      selectXml.SetValue("WorkflowContextMode", EnumHelper<WorkflowContextModeType>.ToString(select.WorkflowContextMode), WorkflowContextModeType.Default.ToString());
      selectXml.SetValue("KeyOnly", select.KeyOnly, false);

      if (select.Default != null)
      {
        var defaultXml = new XElement("Default");
        defaultXml.SetValue("SourcePath", select.Default.SourcePath);
        selectXml.Add(defaultXml);
      }

      // Parameters are written only when the collection exists; the read side always assigns
      // whatever the loader returns.
      if (select.DataFunctionParameters != null)
      {
        _parameterCollectionLoader.CreateInParentXml(selectXml, "DataFunctionParameters", select.DataFunctionParameters);
      }

      return selectXml;
    }

    /// <summary>
    /// Create <see cref="XElement" /> instances from the
    /// specified <see cref="ICollection{Select}" />.
    /// </summary>
    /// <param name="selects">The selects to convert.</param>
    /// <returns>A new "Select" element holding the created elements.</returns>
    public XElement CreateListXml(IEnumerable<Select> selects)
    {
      // The container element is always named "Select", whatever the item tags are.
      return new XElement("Select", from item in selects
                                    select CreateXml(item));
    }

    /// <summary>
    /// Create a <see cref="List{Select}" /> object from
    /// the specified <see cref="XElement" />.
    /// </summary>
    /// <param name="parentXml">The parent <see cref="XElement" /> to use.</param>
    /// <returns>A new <see cref="List{Select} {Select}" /> object.</returns>
    public List<Select> CreateListFromTemplateXml(XElement parentXml)
    {
      // Every child element is parsed as a select in template mode, whatever its name.
      return parentXml.Elements().Select(item => CreateFromTemplateXml(item)).ToList();
    }

    /// <summary>
    /// Create a <see cref="List{Select}" /> object from
    /// the specified <see cref="XElement" />.
    /// </summary>
    /// <param name="parentXml">The parent <see cref="XElement" /> to use.</param>
    /// <returns>A new <see cref="List{Select} {Select}" /> object.</returns>
    public List<Select> CreateListFromXml(XElement parentXml)
    {
      // Every child element is parsed, whatever its name.
      return parentXml.Elements().Select(item => CreateFromXml(item)).ToList();
    }

    /// <summary>
    /// Create a <see cref="XElement" /> object from the specified
    /// <see cref="List{Select}" />.
    /// </summary>
    /// <param name="selects">The <see cref="Select" /> objects to create the
    /// <see cref="XElement" /> from.</param>
    /// <param name="parentElementName">Name of the parent element.</param>
    /// <returns>An new <see cref="XElement" /> object.</returns>
    public XElement CreateXmlFromList(IEnumerable<Select> selects, XName parentElementName)
    {
      var listXml = new XElement(parentElementName);
      foreach (var select in selects)
      {
        listXml.Add(CreateXml(select));
      }

      return listXml;
    }

    #endregion

    #region Internal methods

    /// <summary>
    /// createFromTemplate is passed on so nested attributes are built the same way as their parent.
    /// </summary>
    private void createFromXml(Select select, XElement selectXml, bool createFromTemplate)
    {
      // KeyOnly is written with false as its default, so the read side has to treat an absent
      // value as false.
      select.KeyOnly = selectXml.GetBool("KeyOnly");
      select.CopyMode = EnumHelper<SelectCopyMode>.Parse(selectXml.GetString("CopyMode"), SelectCopyMode.Default);

      // An empty Alias is treated like a missing one and keeps the existing alias.
      var alias = selectXml.GetString("Alias", string.Empty);
      if (!string.IsNullOrEmpty(alias))
      {
        select.Alias = alias;
      }

      select.Type = selectXml.GetEnum<SelectType>("Type", SelectType.Default);
      // The tag name is saved so CreateXml recreates the same element name.
      select.ElementType = selectXml.Name.ToString();
      // DataType is only parsed when present as an attribute, matching the write side, which adds
      // it only when it is not Default.
      if (selectXml.Attribute("DataType") != null)
      {
        select.DataType = EnumHelper<EntityAttributeDataType>.Parse(selectXml.GetString("DataType"), EntityAttributeDataType.Default);
      }

      select.DefaultMode = selectXml.GetEnum<DefaultModeType>("DefaultMode", DefaultModeType.Default);

      // Elements never returns null, so this check is always true; an absent "Attributes"
      // container simply yields no children.
      var attributesXml = selectXml.Elements("Attributes");
      if (attributesXml != null)
      {
        // Only children named "Attribute" are read, although CreateXml writes each child under its
        // own ElementType.
        foreach (var attributeXml in attributesXml.Elements("Attribute"))
        {
          if (createFromTemplate)
          {
            select.Attributes.Add(CreateFromTemplateXml(attributeXml));
          }
          else
          {
            select.Attributes.Add(CreateFromXml(attributeXml));
          }
        }
      }

      if (selectXml.Element("Order") != null)
      {
        var sortLoader = new SortLoader();
        select.Sort = sortLoader.CreateListFromXml(selectXml.Element("Order"));
      }

      if (selectXml.Element("Where") != null)
      {
        var whereLoader = new ConditionalLoader();
        // The true argument is passed through to ConditionalLoader unchanged.
        select.Where = whereLoader.CreateListFromXml(selectXml.Element("Where"), true);
      }

      // The conditionLoader cannot be used here since the conditions are saved relative to BusinessEntity and not the complete path to the attribute.

      var platformScriptLoader = new ScriptSettingsLoader();
      select.PlatformScript = platformScriptLoader.CreateFromParentXml(selectXml, "PlatformScript", true);

      var selectTemplateLoader = new SelectTemplateLoader();
      select.SelectTemplate = selectTemplateLoader.CreateFromParentXml(selectXml, "SelectTemplate");

      select.LinkedEntityDef = selectXml.GetString("LinkedEntityDef");
      select.Description = selectXml.GetString("Description");
      select.Label = selectXml.GetString("Label");
      select.WorkflowContextMode = selectXml.GetEnum<WorkflowContextModeType>("WorkflowContextMode", WorkflowContextModeType.Default);

      var defaultXml = selectXml.Element("Default");
      if (defaultXml != null)
      {
        var select2Default = new SelectDefault();
        select2Default.SourcePath = defaultXml.GetString("SourcePath");
        select.Default = select2Default;
      }

      // Read after the template and default so the order matches nothing else; the order of these
      // reads does not matter.
      select.DataFunction = selectXml.GetString("DataFunction");
      // This is always assigned, so on reload it takes whatever the loader returns for an absent
      // "DataFunctionParameters".
      select.DataFunctionParameters = _parameterCollectionLoader.CreateFromParentXml(selectXml, "DataFunctionParameters");
    }

    #endregion

  }

  /// <summary>
  /// Loader for the <see cref="SelectTemplate" />.
  /// </summary>
  public class SelectTemplateLoader : LoaderBase<SelectTemplate>
  {
    #region constructors

    /// <summary>
    /// Creates a new instance of the <see cref="SelectTemplateLoader" />.
    /// </summary>
    public SelectTemplateLoader()
      : base("SelectTemplate", "SelectTemplates")
    {
    }

    #endregion

    /// <summary>
    /// Create a <see cref="SelectTemplate" /> object from
    /// the value of the specified parent <see cref="XElement" />
    /// attribute or element.
    /// </summary>
    /// <param name="parentXml">The parent <see cref="XElement" /> to
    /// check for the attribute or element.</param>
    /// <param name="attributeOrElementName">Name of the attribute or element.</param>
    /// <returns>A new <see cref="SelectTemplate" /> object.</returns>
    public SelectTemplate CreateFromParentXml(XElement parentXml,
                                              string attributeOrElementName)
    {
      // A non-empty value under this name is treated as a plain Ref and takes precedence over an
      // element of the same name.
      var selectTemplateRef = parentXml.GetString(attributeOrElementName);
      if (!string.IsNullOrEmpty(selectTemplateRef))
      {
        return new SelectTemplate { Ref = selectTemplateRef };
      }

      // Otherwise a child element carrying the full template is parsed.
      var selectTemplateElement = parentXml.Element(attributeOrElementName);
      if (selectTemplateElement != null)
      {
        return CreateFromXml(selectTemplateElement);
      }

      return null;
    }

    /// <summary>
    /// Create <see cref="XElement" /> instances for the specified
    /// <see cref="SelectTemplate" />.
    /// </summary>
    /// <param name="parentXml">The parent <see cref="XElement" /> to create child elements in.</param>
    /// <param name="attributeOrElementName">Name of the attribute or element.</param>
    /// <param name="selectTemplate">The <see cref="SelectTemplate" /> instance.</param>
    public void CreateInParentXml(XElement parentXml, string attributeOrElementName, SelectTemplate selectTemplate)
    {

      // A template without a Ref is not written at all, so it is lost on round trip even if it has
      // qualifiers or selects.
      if (selectTemplate == null || string.IsNullOrEmpty(selectTemplate.Ref))
      {
        return;
      }

      if (string.IsNullOrEmpty(selectTemplate.NameQualifier) && string.IsNullOrEmpty(selectTemplate.AliasQualifier) &&
        !string.IsNullOrEmpty(selectTemplate.Ref))
      {
        // Identical reference - just add it as attribute
        parentXml.SetValue(attributeOrElementName, selectTemplate.Ref);
      }
      else
      {
        // With any qualifier set, the full element is written so the qualifiers survive reloading.
        parentXml.Add(CreateXml(selectTemplate, attributeOrElementName));
      }
    }

    #region Internal methods

    /// <summary>
    /// Create the <see cref="SelectTemplate" /> instance from the
    /// <see cref="XElement" />.
    /// </summary>
    /// <param name="selectTemplateXml">The <see cref="XElement"/> instance.</param>
    /// <param name="selectTemplate">The <see cref="SelectTemplate" /> instance
    /// to load.</param>
    protected override void createFromXml(XElement selectTemplateXml, SelectTemplate selectTemplate)
    {
      selectTemplate.Name = selectTemplateXml.GetString("Name");
      selectTemplate.Ref = selectTemplateXml.GetString("Ref");
      selectTemplate.NameQualifier = selectTemplateXml.GetString("NameQualifier");
      selectTemplate.AliasQualifier = selectTemplateXml.GetString("AliasQualifier");

      // Only direct "Attribute" children are read, each as a template select with its nested
      // attributes.
      if (selectTemplateXml.Elements("Attribute").Any())
      {
        var selectLoader = new SelectLoader();
        foreach (var attribute in selectTemplateXml.Elements("Attribute"))
        {
          selectTemplate.Select.Add(selectLoader.CreateFromTemplateXml(attribute));
        }
      }
    }

    /// <summary>
    /// Create the <see cref="XElement" /> instance from this
    /// <see cref="SelectTemplate" />.
    /// </summary>
    /// <param name="selectTemplate">The <see cref="SelectTemplate" />
    /// instance to load the <see cref="XElement" /> from.</param>
    /// <param name="selectTemplateXml">The <see cref="XElement" /> instance
    /// to load the rest of the data from.</param>
    protected override void createXml(SelectTemplate selectTemplate, XElement selectTemplateXml)
    {
      selectTemplateXml.SetValue("Name", selectTemplate.Name);

      selectTemplateXml.SetValue("Ref", selectTemplate.Ref);
      selectTemplateXml.SetValue("NameQualifier", selectTemplate.NameQualifier);
      selectTemplateXml.SetValue("AliasQualifier", selectTemplate.AliasQualifier);

      if (selectTemplate.Select != null && selectTemplate.Select.Count > 0)
      {
        var selectLoader = new SelectLoader();
        foreach (var attribute in selectTemplate.Select)
        {
          // Each select is written under its own ElementType, so reading back finds it only when
          // that tag is "Attribute".
          selectTemplateXml.Add(selectLoader.CreateXml(attribute));
        }
      }
    }

    #endregion
  }
}
