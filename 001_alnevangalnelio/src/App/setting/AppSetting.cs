/*
 * Defines typed application settings that keep their data in a property collection. Each setting
 * stores a name, a display label, a default value and a flag that turns off user configuration, as
 * string or bool properties under fixed keys. Getters read those keys, and setters write them and
 * return the setting so calls can chain. The generic subclass repeats the setters with its own
 * return type. Create picks the concrete setting class from the collection's property name, and
 * the settings collection uses it as the factory for its children.
 */
using System;
using alnevan.galnelio.common;
using alnevan.galnelio.command;
using alnevan.galnelio.controller;
using alnevan.galnelio.cost.feature.configuration;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.service;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.app.setting
{
    #region AppSetting
    public abstract class AppSetting : Propertied
    {
        /// <summary>
        /// Property keys shared by every getter and setter here; a renamed key changes where values
        /// are both written and read.
        /// </summary>
        protected static class Names
        {
            public const string Name = "Name";
            public const string Label = "Label";
            public const string DefaultValue = "DefaultValue";
            public const string DisableUserConfiguration = "DisableUserConfiguration";
        }

        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public AppSetting Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public AppSetting Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public string DefaultValue()
        {
            return Properties.String(Names.DefaultValue);
        }

        public AppSetting DefaultValue(string defaultValue)
        {
            Properties.String(Names.DefaultValue, defaultValue);
            return this;
        }

        public bool DisableUserConfiguration()
        {
            // A setting with no stored flag reads as false, so user configuration stays enabled
            // unless the flag was set explicitly.
            return Properties.BoolOrDefault(Names.DisableUserConfiguration, false).Value;
        }

        public AppSetting DisableUserConfiguration(bool disableUserConfiguration)
        {
            Properties.Bool(Names.DisableUserConfiguration, disableUserConfiguration);
            return this;
        }

        /// <summary>
        /// Public entry that forwards to the overridable culturize, so a subclass can translate
        /// more than the label. The base version passes the current label through the tokenizer and
        /// stores whatever comes back as the new label.
        /// </summary>
        public void Culturize(Func<string, string> tokenizer)
        {
            culturize(tokenizer);
        }

        public virtual void culturize(Func<string, string> tokenizer)
        {
            Label(tokenizer(Label()));
        }

        public AppSetting(string name) : base(name)
        {
        }

        public AppSetting(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Maps the collection's property name to a concrete setting class: "Boolean", "Text",
        /// "Cost" and "CostProjectConfigurationSettings" each get their own type. Any other name
        /// returns null rather than throwing, and that includes a name that differs only in letter
        /// case, because the switch compares strings exactly.
        /// </summary>
        public static AppSetting Create(PropertyCollection properties)
        {
            AppSetting returnAppSetting = null;
            switch (properties.PropertyName)
            {
                case "Boolean":
                    returnAppSetting = new BooleanAppSetting(properties);
                    break;
                case "Text":
                    returnAppSetting = new TextAppSetting(properties);
                    break;
                case "Cost":
                    returnAppSetting = new CostAppSetting(properties);
                    break;
                case "CostProjectConfigurationSettings":
                    returnAppSetting = new CostProjectConfigurationSettings(properties);
                    break;
                default:
                    return null;
            }
            return returnAppSetting;
        }
    }

    /// <summary>
    /// Re-declares the chaining setters with new, so callers that hold the concrete type keep it
    /// across chained calls. Each setter casts this with as, which yields null when the instance is
    /// not a T, so chaining only works when T is the deriving class itself.
    /// </summary>
    public abstract class AppSetting<T> : AppSetting where T : AppSetting
    {
        public new T Name(string name)
        {
            Properties.String(Names.Name, name);
            return this as T;
        }

        public new T DefaultValue(string defaultValue)
        {
            Properties.String(Names.DefaultValue, defaultValue);
            return this as T;
        }

        public new T DisableUserConfiguration(bool disableUserConfiguration)
        {
            Properties.Bool(Names.DisableUserConfiguration, disableUserConfiguration);
            return this as T;
        }

        public AppSetting(string name) : base(name)
        {
        }

        public AppSetting(PropertyCollection properties) : base(properties)
        {
        }
    }

    /// <summary>
    /// Builds its children through AppSetting.Create, so each stored child becomes the setting type
    /// named by its property name.
    /// </summary>
    public class AppSettingCollection : PropertiedCollection<AppSetting>
    {
        public AppSettingCollection(string name) : base(name, AppSetting.Create)
        {
        }

        public AppSettingCollection(PropertyCollection properties) : base(properties, AppSetting.Create)
        {}
    }
    #endregion AppSetting
}
