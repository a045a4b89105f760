/*
 * Holds the settings of a questionnaire build directive: a map path, a sections path, and the
 * entity definitions for sections and answers. Each getter uses ?? to fall back to a fixed default
 * when no string is stored, so callers always get a non-null value. For example, with nothing set,
 * SectionsPath() returns "Sections" and MapPath() returns "Definition". Setters write the given
 * string and return the directive for chaining.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class BuildQuestionnaireDirective : Directive
    {
        [Bindable(true)]
        [PathEditor]
        public string MapPath()
        {
            return Properties.String(Names.MapPath) ?? "Definition";
        }

        /// <summary>
        /// Passing null makes the getter fall back to "Definition" again, provided the stored value
        /// then reads as null.
        /// </summary>
        public BuildQuestionnaireDirective MapPath(string mapPath)
        {
            Properties.String(Names.MapPath, mapPath);
            return this;
        }

        /// <summary>
        /// Uses the same editor arguments as AnswerEntityDef; the default applies when no
        /// definition name is stored.
        /// </summary>
        [Bindable(true)]
        [EntityDefEditor(true, false)]
        public string SectionEntityDef()
        {
            return Properties.String(Names.SectionEntityDef) ?? "alnevan_Core.Questionnaire_Section";
        }

        public BuildQuestionnaireDirective SectionEntityDef(string sectionEntityDef)
        {
            Properties.String(Names.SectionEntityDef, sectionEntityDef);
            return this;
        }

        [Bindable(true)]
        [EntityDefEditor(true, false)]
        public string AnswerEntityDef()
        {
            return Properties.String(Names.AnswerEntityDef) ?? "alnevan_Core.Answer";
        }

        public BuildQuestionnaireDirective AnswerEntityDef(string answerEntityDef)
        {
            Properties.String(Names.AnswerEntityDef, answerEntityDef);
            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string SectionsPath()
        {
            return Properties.String(Names.SectionsPath) ?? "Sections";
        }

        /// <summary>
        /// The parameter is named sectionPath, but the value is stored under the SectionsPath key.
        /// </summary>
        public BuildQuestionnaireDirective SectionsPath(string sectionPath)
        {
            Properties.String(Names.SectionsPath, sectionPath);
            return this;
        }


        public BuildQuestionnaireDirective()
            : base(Names.BuildQuestionnaire)
        {

        }

        public BuildQuestionnaireDirective(PropertyCollection properties)
            : base(properties)
        {
        }


        private static class Names
        {
            public const string BuildQuestionnaire = "BuildQuestionnaire";
            public const string MapPath = "MapPath";
            public const string SectionsPath = "SectionsPath";
            public const string SectionEntityDef = "SectionEntityDef";
            public const string AnswerEntityDef = "AnswerEntityDef";
        }

    }
}
