/*
 * Defines a condition named Lineage with two strings, a path and an Of value, each under its own
 * key. Each getter reads its key, and each setter writes it and returns the instance, so a
 * condition can be built as new LineageCondition().Path(p).Of(o).
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.condition
{
    [Bindable(true)]
    public class LineageCondition : Condition
    {
        /// <summary>
        /// Names is public, so other code can read these keys directly.
        /// </summary>
        public static class Names
        {
            public const string Path = "Path";
            public const string Of = "Of";
        }

        [Bindable(true)]
        [PathEditor]
        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public LineageCondition Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        [Bindable(true)]
        public string Of()
        {
            return Properties.String(Names.Of);
        }

        public LineageCondition Of(string  of)
        {
            Properties.String(Names.Of, of);
            return this;
        }
        public LineageCondition() : base("Lineage")
        {

        }

        public LineageCondition(PropertyCollection properties) : base(properties)
        {

        }
    }
}
