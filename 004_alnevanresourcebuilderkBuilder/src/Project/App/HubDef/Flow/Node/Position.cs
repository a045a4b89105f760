/*
 * Typed wrapper over a property collection that stores a flow node's X, Y and ZIndex. Each value
 * has a getter method that returns 0 when the property is missing. A same-named setter method
 * returns this so calls chain, for example new Position(props).X(10).Y(20).ZIndex(1).
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Flow.Node
{
    public sealed class Position : Propertied
    {
        private static class Names
        {
            public const string Position = "Position";
            public const string X = "X";
            public const string Y = "Y";
            public const string ZIndex = "ZIndex";

        }

        /// <summary>
        /// DoubleOrDefault with 0 means a missing X reads as 0.0 instead of failing.
        /// </summary>
        public double X() => Properties.DoubleOrDefault(Names.X, 0).Value;
        public Position X(double x)
        {
            Properties.Double(Names.X, x) ;
            return this;
        }
        public double Y() => Properties.DoubleOrDefault(Names.Y, 0).Value;
        public Position Y(double y)
        {
            Properties.Double(Names.Y, y);
            return this;
        }
        public int ZIndex() => Properties.IntOrDefault(Names.ZIndex, 0).Value;
        public Position ZIndex(int zIndex)
        {
            Properties.Int(Names.ZIndex, zIndex);
            return this;
        }

        public Position(string name)
            : base(name) { }
        public Position(PropertyCollection properties)
            : base(properties) { }
    }
}
