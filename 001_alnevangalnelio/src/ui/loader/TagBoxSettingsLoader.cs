/*
 * Converts tag box settings between objects and XML, taking every element name from the
 * TagBoxSettingsXml constants. Scalar options are read and written as plain values.
 * DisplayWarningOnNoEmailExists travels as the name of a BooleanType member. An optional
 * UnresolvedEntity child goes through an EntityLoader built with this loader's Session.
 */
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    public class TagBoxSettingsLoader : LoaderBase<TagBoxSettings>
    {
        public TagBoxSettingsLoader()
            : base(TagBoxSettingsXml.TagBoxSettings, TagBoxSettingsXml.TagBoxSettings)
        {
        }

        protected override void createFromXml(XElement tagBoxSettingsXml, TagBoxSettings tagBoxSettings)
        {
            tagBoxSettings.AllowUnresolved = tagBoxSettingsXml.GetBool(TagBoxSettingsXml.AllowUnresolved);
            // The text is parsed through EnumHelper with BooleanType.Default as the fallback
            // value. createXml writes the member name with ToString, so both sides use the same
            // format.
            tagBoxSettings.DisplayWarningOnNoEmailExists = EnumHelper<BooleanType>.Parse(tagBoxSettingsXml.GetString(TagBoxSettingsXml.DisplayWarningOnNoEmailExists), BooleanType.Default);
            tagBoxSettings.FilterParameter = tagBoxSettingsXml.GetString(TagBoxSettingsXml.FilterParameter);
            tagBoxSettings.LabelAttributeName = tagBoxSettingsXml.GetString(TagBoxSettingsXml.LabelAttributeName);
            tagBoxSettings.ValueAttribute = tagBoxSettingsXml.GetString(TagBoxSettingsXml.ValueAttribute);

            var unresolvedEntityXml = tagBoxSettingsXml.Element(TagBoxSettingsXml.UnresolvedEntity);
            if (unresolvedEntityXml != null)
            {
                // A new EntityLoader is created per call and receives the Session this loader
                // holds.
                var entitytLoader = new EntityLoader(Session);
                tagBoxSettings.UnresolvedEntity = entitytLoader.CreateFromXml(unresolvedEntityXml);
            }
        }

        protected override void createXml(TagBoxSettings tagBoxSettings, XElement tagBoxSettingsXml)
        {
            // The third argument passes false as the default for AllowUnresolved.
            tagBoxSettingsXml.SetValue(TagBoxSettingsXml.AllowUnresolved, tagBoxSettings.AllowUnresolved, false);
            tagBoxSettingsXml.SetValue(TagBoxSettingsXml.DisplayWarningOnNoEmailExists, tagBoxSettings.DisplayWarningOnNoEmailExists.ToString());
            tagBoxSettingsXml.SetValue(TagBoxSettingsXml.FilterParameter, tagBoxSettings.FilterParameter);
            tagBoxSettingsXml.SetValue(TagBoxSettingsXml.LabelAttributeName, tagBoxSettings.LabelAttributeName);
            tagBoxSettingsXml.SetValue(TagBoxSettingsXml.ValueAttribute, tagBoxSettings.ValueAttribute);

            if (tagBoxSettings.UnresolvedEntity != null)
            {
                var entitytLoader = new EntityLoader(Session);
                // The entity is written under the UnresolvedEntity name, the same name
                // createFromXml looks up.
                tagBoxSettingsXml.Add(entitytLoader.CreateXml(tagBoxSettings.UnresolvedEntity, TagBoxSettingsXml.UnresolvedEntity));
            }
        }
    }
}
