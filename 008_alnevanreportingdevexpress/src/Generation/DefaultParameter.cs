/*
 * Pairs a parameter name with the CLR type it carries; both are set at construction and can be
 * changed afterwards.
 */
using System;
using Parameter = DevExpress.XtraReports.Parameters.Parameter;

namespace alnevan.reporting.devexpress.Generation
{
    internal class DefaultParameter
    {
        public string Name { get; set; }
        
        public Type Type { get; set; }
        
        public DefaultParameter(string name, Type type)
        {
            this.Name = name;
            this.Type = type;
        }
    }
}
