/*
 * Describes an automatic processing directive through string settings for an entity flow, an app
 * list, a required target workflow and two expressions, plus a Persist flag. All of them are kept
 * in the directive's property collection, and setters write the value and return the directive for
 * chaining. Neither onPropertiesSet nor IBuild.Prepare builds anything of its own, so every value
 * is read straight from the properties on each call.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.process;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class AutoProcessDirective : Directive, IBuild
    {
        private ProcessParameterPathCollection _parameterPaths;

        public AutoProcessDirective() : base(Names.AutoProcess)
        {

        }

        public AutoProcessDirective(PropertyCollection properties) : base(properties)
        {

        }

        [Bindable(true)]
        public string WithEntityFlow()
        {
            return Properties.String(Names.WithEntityFlow);
        }

        public AutoProcessDirective WithEntityFlow(string withEntityFlow)
        {
            Properties.String(Names.WithEntityFlow, withEntityFlow);
            return this;
        }

        [Bindable(true)]
        public string ToAppList()
        {
            return Properties.String(Names.ToAppList);
        }

        public AutoProcessDirective ToAppList(string toAppList)
        {
            Properties.String(Names.ToAppList, toAppList);
            return this;
        }

        [Bindable(true)]
        public string RequiredTargetWorkflow()
        {
            return Properties.String(Names.RequiredTargetWorkflow);
        }

        public AutoProcessDirective RequiredTargetWorkflow(string requiredTargetWorkflow)
        {
            Properties.String(Names.RequiredTargetWorkflow, requiredTargetWorkflow);
            return this;
        }

        /// <summary>
        /// ExpressionEditor marks this setting and TargetEntityExpression as expressions; the class
        /// stores the text without parsing it.
        /// </summary>
        [Bindable(true)]
        [ExpressionEditor]
        public string ParametersEntityExpression()
        {
            return Properties.String(Names.ParametersEntityExpression);
        }

        public AutoProcessDirective ParametersEntityExpression(string expression)
        {
            Properties.String(Names.ParametersEntityExpression, expression);
            return this;
        }

        [Bindable(true)]
        [ExpressionEditor]
        public string TargetEntityExpression()
        {
            return Properties.String(Names.TargetEntityExpression);
        }

        public AutoProcessDirective TargetEntityExpression(string expression)
        {
            Properties.String(Names.TargetEntityExpression, expression);
            return this;
        }

        /// <summary>
        /// The key "Persist" is a literal rather than a Names constant, so the getter and setter
        /// must change together. An unset flag reads as false.
        /// </summary>
        [Bindable(true)]
        public bool Persist()
        {
            return Properties.BoolOrDefault("Persist", false).Value;
        }

        public AutoProcessDirective Persist(bool persist)
        {
            Properties.Bool("Persist", persist);
            return this;
        }




        /// <summary>
        /// Only forwards to the base hook; there is no child collection to rewrap here.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
        }

        /// <summary>
        /// Required by IBuild; empty because this directive creates no collections.
        /// </summary>
        void IBuild.Prepare()
        {
        }

        /// <summary>
        /// Internal, so other classes in the same assembly can use these keys. Persist has no entry
        /// here.
        /// </summary>
        internal static class Names
        {
            public const string AutoProcess = "AutoProcess";
            public const string WithEntityFlow = "WithEntityFlow";
            public const string ToAppList = "ToAppList";
            public const string RequiredTargetWorkflow = "RequiredTargetWorkflow";
            public const string TargetEntityExpression = "TargetEntityExpression";
            public const string ParametersEntityExpression = "ParametersEntityExpression";
        }
    }
}
