/*
 * Describes a "Report" directive by three path strings: ReportPath, ReportNamePath and
 * OutputFilePath. Each is stored in the base property bag under the key of the same name in Names
 * and carries a path editor attribute. The setters return the directive so calls can be chained,
 * and the property bag is its only state.
 */
using System;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive
{
    [ Bindable(true) ]
    public class ReportDirective : Directive<ReportDirective>
    {
        /// <summary>
        /// Public, unlike the key holders in NewDirective and ProcessDirective, so code outside the
        /// class can address these properties by the same names. Changing a value changes which
        /// stored entry is read.
        /// </summary>
        public static class Names
        {
            public const string Report = "Report";
            public const string ReportPath = "ReportPath";
            public const string ReportNamePath = "ReportNamePath";
            public const string OutputFilePath = "OutputFilePath";
        }

        [ Bindable(true) ]
        [ PathEditor ]
        public string? ReportPath()
        {
            return Properties.String( Names.ReportPath );
        }

        public ReportDirective ReportPath( string? value )
        {
            Properties.String( Names.ReportPath, value );
            return this;
        }

        [ Bindable(true) ]
        [ PathEditor ]
        public string? ReportNamePath()
        {
            return Properties.String( Names.ReportNamePath );
        }

        public ReportDirective ReportNamePath( string? value )
        {
            Properties.String( Names.ReportNamePath, value );
            return this;
        }

        [ Bindable(true) ]
        [ PathEditor ]
        public string? OutputFilePath()
        {
            return Properties.String( Names.OutputFilePath );
        }

        public ReportDirective OutputFilePath( string? value )
        {
            Properties.String( Names.OutputFilePath, value );
            return this;
        }

        /// <summary>
        /// Directive constructor called by GALNELIO Framework to supply instance of class for action.
        /// </summary>
        public ReportDirective() 
            : base( Names.Report )
        {
        }

        /// <summary>
        /// Directive constructor called by GALNELIO Framework to supply instance of class for action.
        /// </summary>
        /// <param name="properties"></param>
        public ReportDirective( PropertyCollection properties ) 
            : base( properties )
        {
        }
    }
}
