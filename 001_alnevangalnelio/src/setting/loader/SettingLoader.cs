/*
 * Converts single settings to and from XML. On write, the element name comes from the setting's
 * runtime type, and a type-specific overload writes the Name and Value children. On read,
 * createNew maps an element's local name to a new setting, and createFromXml fills it by the same
 * runtime-type dispatch. The names returned by getSingularXmlName match the cases in createNew, so
 * an element written for a type maps back to that same type.
 */
using System;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.setting;
using alnevan.galnelio.utility;
using IntegerSetting = alnevan.galnelio.setting.IntegerSetting;
using TextSetting = alnevan.galnelio.setting.TextSetting;
using TextValuesSetting = alnevan.galnelio.setting.TextValuesSetting;

namespace alnevan.galnelio.setting.loader
{
    public class SettingLoader : LoaderBase<Setting>
    {
        public SettingLoader() : base("Settings", "Settings")
        {
        }

        protected override void createFromXml(XElement appResourceXml, Setting appResource)
        {
            // Name is read for every setting, including types this method does not list; the typed
            // overloads read it again before their Value.
            appResource.Name = appResourceXml.GetString("Name");

            // Dispatch is by runtime type; BooleanSetting is filled inline with GetBool, because
            // no typed read overload exists for it.
            if (appResource is TextSetting)
            {
                // The cast gives the argument a static type that selects the private overload;
                // passing appResource as a Setting would call this method again without end.
                createFromXml(appResourceXml, appResource as TextSetting);
            }
            else if (appResource is TextValuesSetting)
            {
                createFromXml(appResourceXml, appResource as TextValuesSetting);
            }
            else if (appResource is IntegerSetting)
            {
                createFromXml(appResourceXml, appResource as IntegerSetting);
            }
            else if (appResource is NumberSetting)
            {
                createFromXml(appResourceXml, appResource as NumberSetting);
            }
            else if (appResource is BooleanSetting)
            {
                (appResource as BooleanSetting).Value = appResourceXml.GetBool("Value");
            }
        }

        /// <summary>
        /// A setting of a type not listed here gets no Name or Value written.
        /// </summary>
        protected override void createXml(Setting appResource, XElement appResourceXml)
        {
            if (appResource is TextSetting)
            {
                createXml(appResource as TextSetting, appResourceXml);
            }
            else if (appResource is TextValuesSetting)
            {
                createXml(appResource as TextValuesSetting, appResourceXml);
            }
            else if (appResource is IntegerSetting)
            {
                createXml(appResource as IntegerSetting, appResourceXml);
            }
            else if (appResource is NumberSetting)
            {
                createXml(appResource as NumberSetting, appResourceXml);
            }
            else if (appResource is BooleanSetting)
            {
                createXml(appResource as BooleanSetting, appResourceXml);
            }
        }

        /// <summary>
        /// Name and Value are written through the SetValue helper; the typed read overloads fetch
        /// the same names with GetString, GetInt or GetDecimal.
        /// </summary>
        private void createXml(TextSetting textSetting, XElement textSettingXml)
        {
            textSettingXml.SetValue("Name", textSetting.Name);
            textSettingXml.SetValue("Value", textSetting.Value);
        }

        private void createFromXml(XElement textSettingXml, TextSetting textSetting)
        {
            textSetting.Name = textSettingXml.GetString("Name");
            textSetting.Value = textSettingXml.GetString("Value");
        }

        private void createXml(TextValuesSetting textValuesSetting, XElement textValuesSettingXml)
        {
            textValuesSettingXml.SetValue("Name", textValuesSetting.Name);

            // Writes one Value child per entry in list order, so ["a","b"] becomes two Value
            // elements.
            foreach (string value in textValuesSetting.Values)
            {
                textValuesSettingXml.Add(new XElement("Value", value));
            }
        }

        private void createFromXml(XElement textValuesSettingXml, TextValuesSetting textValuesSetting)
        {
            textValuesSetting.Name = textValuesSettingXml.GetString("Name");

            // Appends each Value child's text to the existing list without clearing it.
            foreach (XElement valueXml in textValuesSettingXml.Elements("Value"))
            {
                textValuesSetting.Values.Add(valueXml.Value);
            }
        }

        private void createXml(IntegerSetting integerSetting, XElement integerSettingXml)
        {
            integerSettingXml.SetValue("Name", integerSetting.Name);
            integerSettingXml.SetValue("Value", integerSetting.Value);
        }

        private void createXml(BooleanSetting booleanSetting, XElement booleanSettingXml)
        {
            booleanSettingXml.SetValue("Name", booleanSetting.Name);
            booleanSettingXml.SetValue("Value", booleanSetting.Value);
        }

        private void createFromXml(XElement numberSettingXml, NumberSetting numberSetting)
        {
            numberSetting.Name = numberSettingXml.GetString("Name");
            // Read as a decimal, while IntegerSetting below is read with GetInt.
            numberSetting.Value = numberSettingXml.GetDecimal("Value");
        }

        private void createXml(NumberSetting numberSetting, XElement numberSettingXml)
        {
            numberSettingXml.SetValue("Name", numberSetting.Name);
            numberSettingXml.SetValue("Value", numberSetting.Value);
        }

        private void createFromXml(XElement integerSettingXml, IntegerSetting integerSetting)
        {
            integerSetting.Name = integerSettingXml.GetString("Name");
            integerSetting.Value = integerSettingXml.GetInt("Value");
        }

        /// <summary>
        /// These element names are the ones createNew switches on; unlisted types fall back to the
        /// base naming.
        /// </summary>
        protected override XName getSingularXmlName(Setting appResource, XName defaultSingularXmlName)
        {
            if (appResource is TextSetting)
            {
                return "TextSetting";
            }
            else if (appResource is TextValuesSetting)
            {
                return "TextValuesSetting";
            }
            else if (appResource is IntegerSetting)
            {
                return "IntegerSetting";
            }
            else if (appResource is NumberSetting)
            {
                return "NumberSetting";
            }
            else if (appResource is BooleanSetting)
            {
                return "BooleanSetting";
            }
            else
            {
                return base.getSingularXmlName(appResource, defaultSingularXmlName);
            }
        }

        protected override Setting createNew(XElement settingXml)
        {
            // Matches the local name only, so an XML namespace is ignored, while case matters; any
            // other name throws NotSupportedException naming the element. For example, an
            // IntegerSetting element yields a new IntegerSetting, whose Value is read with GetInt.
            switch (settingXml.Name.LocalName)
            {
                case "TextSetting":
                    return new TextSetting();
                case "TextValuesSetting":
                    return new TextValuesSetting();
                case "IntegerSetting":
                    return new IntegerSetting();
                case "NumberSetting":
                    return new NumberSetting();
                case "BooleanSetting":
                    return new BooleanSetting();
                default:
                    throw new NotSupportedException(string.Format("Could not create a type for '{0}'", settingXml.Name.LocalName));
            }
        }
    }
}
