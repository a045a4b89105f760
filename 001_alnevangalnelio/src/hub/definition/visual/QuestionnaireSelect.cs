/*
 * A select definition for questionnaires. It derives from Select and only sets its type name,
 * "QuestionnaireSelect".
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class QuestionnaireSelect : Select
    {
        #region Object Model

        public override string Type { get { return "QuestionnaireSelect"; } }

        #region Construction

        public QuestionnaireSelect() : base("QuestionnaireSelect") { }

        public QuestionnaireSelect(PropertyCollection properties) : base(properties) { }

        #endregion Construction

        #endregion Object Model
    }
}
