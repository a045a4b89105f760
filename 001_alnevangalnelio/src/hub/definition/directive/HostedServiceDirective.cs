/*
 * Describes calling a hosted service through three settings: a method name, a payload expression
 * and the variable to receive the result. Each is a string under a literal key. The directive is
 * excluded from binding, and Prepare is empty because there is no lazily created child.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(false)]
    public class HostedServiceDirective : Directive, IBuild
    {
        public HostedServiceDirective() : base(Names.HostedService)
        {        
        }

        public HostedServiceDirective(PropertyCollection properties) 
            : base(properties)
        {
        }

        public void Prepare()
        {
        }

        public string Method()
        {
            return Properties.String("Method");
        }

        public HostedServiceDirective Method(string method)
        {
            Properties.String("Method", method);
            return this;
        }

        public string PayloadExpression()
        {
            return Properties.String("PayloadExpression");
        }

        /// <summary>
        /// Stores the expression text as given; nothing here parses or checks it.
        /// </summary>
        public HostedServiceDirective PayloadExpression(string payloadExpression)
        {
            Properties.String("PayloadExpression", payloadExpression);
            return this;
        }

        public string ResultVariable()
        {
            return Properties.String("ResultVariable");
        }

        /// <summary>
        /// Names the variable to receive the result; like the other setters it returns the instance
        /// for chaining.
        /// </summary>
        public HostedServiceDirective ResultVariable(string resultVariable)
        {
            Properties.String("ResultVariable", resultVariable);
            return this;
        }

        internal static class Names
        {
            public const string HostedService = "HostedService";
        }
    }
}
