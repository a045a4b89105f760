/*
 * Configures a template selector for embedded worksheets: a label, switches for the type and name
 * selectors, auto-select and auto-load settings, an apply command, a single template mapping and a
 * list of selectable templates. Settings live in the property collection, and the mapping, the
 * list and the change-template prompt are also held as typed objects. onPropertiesSet rebuilds
 * these objects and fills in defaults for the mapping and the prompt, so Template() and
 * ChangeTemplatePrompt() are set after it runs. culturize and ApplyDataTag then adjust labels.
 */
using alnevan.galnelio.collection;
using System.Linq;
using alnevan.galnelio.hub.command;
using alnevan.galnelio.hub.definition.embeddedworksheet;
using alnevan.galnelio.property;
using alnevan.galnelio.ui;

namespace alnevan.galnelio.hub.definition.visual
{
  [System.ComponentModel.Bindable(true)]
  public class EmbeddedWorksheetSelector : Visual<EmbeddedWorksheetSelector>, ILabeled
  {
    /// <summary>
    /// ChangeTemplatePromptLabel is a bracketed token used as the default prompt label. The prefix
    /// and view name are joined with a colon into EmbeddedWorksheet:ChangeTemplatePrompt, which
    /// becomes the prompt's view definition.
    /// </summary>
    public static class Names
    {
        public const string ChangeTemplatePromptLabel = "[EmbeddedWorksheet_ChangeTemplateTitleLabel]";
        public const string EmbeddedWorksheetFeaturePrefix = "EmbeddedWorksheet";
        public const string ChangeTemplatePromptViewDefName = "ChangeTemplatePrompt";
    }

    /// <summary>
    /// Typed views over the ChangeTemplatePrompt, Template and Templates nodes.
    /// </summary>
    EmbeddedWorksheetPromptAction _changeTemplatePromptAction;
    private EmbeddedWorksheetTemplate _template;
    private PropertiedCollection<EmbeddedWorksheetSelectorTemplate> _templates;

    public EmbeddedWorksheetSelector() :
      base("EmbeddedWorksheetSelector")
    {
    }

    public EmbeddedWorksheetSelector(PropertyCollection properties) : base(properties)
    {
    }

    public override string Type
    {
      get { return "EmbeddedWorksheetSelector"; }
    }

    [System.ComponentModel.Bindable(true)]
    public string Label()
    {
      return this.Properties.String("Label");
    }

    public EmbeddedWorksheetSelector Label(string label)
    {
      this.Properties.String("Label", label);
      return this;
    }

    [System.ComponentModel.Bindable(true)]
    public EmbeddedWorksheetSelectorDefault AutoSelectTemplateType()
    {
      // Both AutoSelect getters fall back to EmbeddedWorksheetSelectorDefault.Default.
      return this.Properties.EnumOrDefault("AutoSelectTemplateType", EmbeddedWorksheetSelectorDefault.Default);
    }

    public EmbeddedWorksheetSelector AutoSelectTemplateType(EmbeddedWorksheetSelectorDefault templateTypeDefault)
    {
      this.Properties.Enum("AutoSelectTemplateType", templateTypeDefault);
      return this;
    }


    [System.ComponentModel.Bindable(true)]
    public bool ShowTemplateTypeSelector()
    {
      // The type selector is hidden unless enabled. The name selector and apply command below
      // default to shown, and AutoLoadTemplate defaults to off.
      return this.Properties.BoolOrDefault("ShowTemplateTypeSelector", false).GetValueOrDefault();
    }

    public EmbeddedWorksheetSelector ShowTemplateTypeSelector(bool showSelector)
    {
      this.Properties.Bool("ShowTemplateTypeSelector", showSelector);
      return this;
    }

    [System.ComponentModel.Bindable(true)]
    public string DefaultTemplateType()
    {
      return this.Properties.String("DefaultTemplateType");
    }

    public EmbeddedWorksheetSelector DefaultTemplateType(string templateType)
    {
      this.Properties.String("DefaultTemplateType", templateType);
      return this;
    }


    [System.ComponentModel.Bindable(true)]
    public bool ShowTemplateNameSelector()
    {
      return this.Properties.BoolOrDefault("ShowTemplateNameSelector", true).GetValueOrDefault();
    }

    public EmbeddedWorksheetSelector ShowTemplateNameSelector(bool showSelector)
    {
      this.Properties.Bool("ShowTemplateNameSelector", showSelector);
      return this;
    }

    [System.ComponentModel.Bindable(true)]
    public EmbeddedWorksheetSelectorDefault AutoSelectTemplateName()
    {
      return this.Properties.EnumOrDefault("AutoSelectTemplateName", EmbeddedWorksheetSelectorDefault.Default);
    }

    public EmbeddedWorksheetSelector AutoSelectTemplateName(EmbeddedWorksheetSelectorDefault templateVersionDefault)
    {
      this.Properties.Enum("AutoSelectTemplateName", templateVersionDefault);
      return this;
    }


    [System.ComponentModel.Bindable(true)]
    public bool ShowApplyCommand()
    {
      return this.Properties.BoolOrDefault("ShowApplyCommand", true).GetValueOrDefault();
    }

    public EmbeddedWorksheetSelector ShowApplyCommand(bool show)
    {
      this.Properties.Bool("ShowApplyCommand", show);
      return this;
    }

    [System.ComponentModel.Bindable(true)]
    public bool AutoLoadTemplate()
    {
      return this.Properties.BoolOrDefault("AutoLoadTemplate", false).GetValueOrDefault();
    }

    public EmbeddedWorksheetSelector AutoLoadTemplate(bool autoExecute)
    {
      this.Properties.Bool("AutoLoadTemplate", autoExecute);
      return this;
    }

    public EmbeddedWorksheetPromptAction ChangeTemplatePrompt()
    {
      return this._changeTemplatePromptAction;
    }
    
    public EmbeddedWorksheetSelector ChangeTemplatePrompt(EmbeddedWorksheetPromptAction prompt)
    {
      // Writes the node before the field. A null prompt passes null as the node and sets the field
      // to null.
      this.Properties.Properties("ChangeTemplatePrompt", prompt?.Properties);
      this._changeTemplatePromptAction = prompt;
      return this;
    }

    [System.ComponentModel.Bindable(false)]
    public string AppName()
    {
      return this.Properties.String("AppName");
    }
    
    public EmbeddedWorksheetSelector AppName(string value)
    {
      this.Properties.String("AppName", value);
      return this;
    }

    public EmbeddedWorksheetTemplate Template()
    {
      return this._template;
    }

    /// <summary>
    /// Sets the single mapping stored under Template. The overload taking an
    /// EmbeddedWorksheetSelectorTemplate appends to the Templates list instead, so the argument
    /// type decides which node changes.
    /// </summary>
    public EmbeddedWorksheetSelector Template(EmbeddedWorksheetTemplate template)
    {
      this._template = template;

      Properties.Properties("Template", template.Properties);
      return this;
    }

    public IOrdered<EmbeddedWorksheetSelectorTemplate> Templates()
    {
      return this._templates ?? OrderedHelper<EmbeddedWorksheetSelectorTemplate>.Empty;
    }

    public EmbeddedWorksheetSelector Template(EmbeddedWorksheetSelectorTemplate template)
    {
      createTemplates();

      this._templates.Add(template);

      return this;
    }

    private void createTemplates()
    {
      if (_templates == null)
      {
        // Created on a Templates node on first add, the key onPropertiesSet reads back.
        _templates = new PropertiedCollection<EmbeddedWorksheetSelectorTemplate>(Properties.New("Templates"));
      }
    }

    protected override void culturize(System.Func<string, string> tokenizer)
    {
      // Runs the base first, then replaces this label and each listed template's label; the single
      // Template mapping and the change-template prompt are not touched here.
      base.culturize(tokenizer);
      
      this.Label(tokenizer(this.Label()));

      if (this.Templates() != null && this.Templates().Any()) {
        foreach (EmbeddedWorksheetSelectorTemplate template in Templates() ) 
        {
          template.Label(tokenizer(template.Label()));
        }
      }
    }

    public override void ApplyDataTag(DataTag dataTag)
    {
      base.ApplyDataTag(dataTag);

      // A null tag leaves the label as it is; otherwise the tag's label replaces it.
      if (dataTag != null)
      {
        this.Label(dataTag.Label);
      }
    }

    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();

      PropertyCollection templates = this.Properties.Properties("Template");

      // A stored Template node is wrapped as is; otherwise a new node is built with default paths,
      // so _template is set either way.
      if (templates != null)
      {
        _template = new EmbeddedWorksheetTemplate(templates);
      }
      else
      {
        _template = new EmbeddedWorksheetTemplate(Properties.New("Template"));
        // The default mapping reads template type, name and file from the TemplateType,
        // TemplateName and EmbeddedWorksheetDocument paths.
        _template.TypePath("TemplateType");
        _template.NamePath("TemplateName");
        _template.FilePath("EmbeddedWorksheetDocument");
      }

      PropertyCollection templatesCollection = this.Properties.Properties("Templates");

      if (templatesCollection != null) {
        _templates = new PropertiedCollection<EmbeddedWorksheetSelectorTemplate>(templatesCollection);
      }

      PropertyCollection prompt = this.Properties.Properties("ChangeTemplatePrompt");

      if(prompt != null)
      {
        _changeTemplatePromptAction = new EmbeddedWorksheetPromptAction(prompt);

        // A stored action that has no prompt gets the default prompt; a stored prompt is kept.
        if(_changeTemplatePromptAction!= null && _changeTemplatePromptAction.Prompt() == null)
        {
          PromptInfo changeTemplatepPrompt = new PromptInfo().Type(PromptType.EmbeddedWorksheet).Label(Names.ChangeTemplatePromptLabel).ViewDef(Names.EmbeddedWorksheetFeaturePrefix + ":" + Names.ChangeTemplatePromptViewDefName);
          _changeTemplatePromptAction.Prompt(changeTemplatepPrompt);              
        }
      }
      else
      {
        // With no stored node, creates an action named ChangeTemplatePrompt and attaches the
        // default prompt.
        _changeTemplatePromptAction = new EmbeddedWorksheetPromptAction(nameof(ChangeTemplatePrompt));

        if(_changeTemplatePromptAction!= null && _changeTemplatePromptAction.Prompt() == null)
        {
          PromptInfo changeTemplatepPrompt = new PromptInfo().Type(PromptType.EmbeddedWorksheet).Label(Names.ChangeTemplatePromptLabel).ViewDef(Names.EmbeddedWorksheetFeaturePrefix + ":" + Names.ChangeTemplatePromptViewDefName);
          _changeTemplatePromptAction.Prompt(changeTemplatepPrompt);
        }

        // Writes the new action's node back, so a later pass through onPropertiesSet takes the
        // stored branch above.
        this.Properties.Properties("ChangeTemplatePrompt", _changeTemplatePromptAction.Properties);
      }
    }
  }
}
