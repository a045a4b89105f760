/*
 * Holds one trigger definition for a calculated setting: a link attribute name, a trigger
 * attribute name, a trigger entity definition name and a CalculatedTriggerType.
 */
namespace alnevan.galnelio.entity.data.calculated
{
    public class CalculatedTrigger
    {
        private string _linkAttributeName;
        private string _triggerAttributeName;
        private string _triggerEntityDefName;
        private CalculatedTriggerType _triggerType;

        public CalculatedTrigger()
        {
            
        }

        /// <summary>
        /// Copies all four values; the three strings are immutable, so the copy shares no
        /// changeable state with the source.
        /// </summary>
        public CalculatedTrigger(CalculatedTrigger calculatedTrigger)
        {
            LinkAttributeName = calculatedTrigger.LinkAttributeName;
            TriggerAttributeName = calculatedTrigger.TriggerAttributeName;
            TriggerEntityDefName = calculatedTrigger.TriggerEntityDefName;
            TriggerType = calculatedTrigger.TriggerType;
        }

        public string LinkAttributeName
        {
            get { return _linkAttributeName; }
            set { _linkAttributeName = value; }
        }

        public string TriggerAttributeName
        {
            get { return _triggerAttributeName; }
            set { _triggerAttributeName = value; }
        }

        public string TriggerEntityDefName
        {
            get { return _triggerEntityDefName; }
            set { _triggerEntityDefName = value; }
        }

        public CalculatedTriggerType TriggerType
        {
            get { return _triggerType; }
            set { _triggerType = value; }
        }
    }
}
