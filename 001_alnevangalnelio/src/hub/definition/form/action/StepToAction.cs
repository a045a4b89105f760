/*
 * Defines a step-to action with a Step name, a DisableOnEnterDirectives flag and an optional From
 * Sourcing. Step and the flag live only in the inherited Properties collection. From is also
 * cached in a field that the setter and onPropertiesSet keep in step with the stored nested
 * collection.
 */
using alnevan.galnelio.property;
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.form.action
{
    [Bindable(true)]
    public class StepToAction : Action
    {
        internal class Names
        {
            public const string StepTo                 = "StepTo";
            public const string Step                   = "Step";
            public const string DisableOnEnterDirectives = "DisableOnEnterDirectives";
            public const string From                   = "From";
        }

        /// <summary>
        /// Returned by From(); it stays null until the setter or onPropertiesSet assigns it.
        /// </summary>
        private Sourcing? _from;
        
        [Bindable(true)]
        [StepEditor]
        public string? Step()
        {
            return Properties.String(Names.Step);
        }

        public StepToAction Step(string? step)
        {
            Properties.String(Names.Step, step);
            return this;
        }

        [Bindable(true)]
        public bool DisableOnEnterDirectives()
        {
            // The false fallback makes an unset key read as false, so the ! and .Value yield a
            // plain bool.
            return Properties.BoolOrDefault(Names.DisableOnEnterDirectives, false)!.Value;
        }

        public StepToAction DisableOnEnterDirectives(bool disable)
        {
            Properties.Bool(Names.DisableOnEnterDirectives, disable);
            return this;
        }

        [Bindable(true)]
        public Sourcing? From()
        {
            return _from;
        }

        public StepToAction From(Sourcing? value)
        {
            Properties.Properties(Names.From, value?.Properties);
            _from = value;
            
            return this;
        }


        public StepToAction() : base(Names.StepTo)
        {

        }

        public StepToAction(PropertyCollection properties) : base(properties)
        {

        }

        /// <summary>
        /// Rebuilds _from only when a From collection is stored; otherwise the field keeps its
        /// current value.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var from = Properties.Properties(Names.From);
            if (from != null)
            {
                _from = new Sourcing(from);
            }
        }
    }
}
