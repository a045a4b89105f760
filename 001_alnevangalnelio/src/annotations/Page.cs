/*
 * Describes one page as a property collection: its index, current rotation, width and height,
 * horizontal and vertical ratios, and two display strings, each with a getter and a fluent setter
 * that returns the same Page. The rotation helper matches Index against an annotation's page
 * attribute and reads Width, Height and Rotation to transform coordinates. After each turn it
 * advances Rotation through the setter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.property;

namespace alnevan.galnelio.annotations
{
    public class Page : Propertied
    {
        static class Names
        {
            public const string Page = "Page";
            public const string Index = "Index";
            public const string Rotation = "Rotation";
            public const string Width = "Width";
            public const string Height = "Height";
            public const string HorizontalRatio = "HorizontalRatio";
            public const string VerticalRatio = "VerticalRatio";
            public const string DisplayUnits = "DisplayUnits";
            public const string ScaleDisplay = "ScaleDisplay";
        }

        /// <summary>
        /// Index, Width and Height are read without a fallback value, unlike Rotation and the two
        /// ratios.
        /// </summary>
        public int Index()
        {
            return Properties.Int(Names.Index);
        }

        public Page Index(int index)
        {
            Properties.Int(Names.Index, index);
            return this;
        }

        /// <summary>
        /// Defaults to r0 when no rotation is stored, so a new page counts as unrotated.
        /// </summary>
        public RotationAngle Rotation()
        {
            return Properties.EnumOrDefault(Names.Rotation, RotationAngle.r0);
        }

        public Page Rotation(RotationAngle angle)
        {
            Properties.Enum(Names.Rotation, angle);
            return this;
        }

        public double Width()
        {
            return Properties.Double(Names.Width);
        }

        public Page Width(double width)
        {
            Properties.Double(Names.Width, width);
            return this;
        }

        public double Height()
        {
            return Properties.Double(Names.Height);
        }

        public Page Height(double height)
        {
            Properties.Double(Names.Height, height);
            return this;
        }

        /// <summary>
        /// Returns 0.0 when the value is absent, as VerticalRatio also does.
        /// </summary>
        public double HorizontalRatio()
        {
            return Properties.DoubleOrDefault(Names.HorizontalRatio, 0.0).GetValueOrDefault();
        }

        public Page HorizontalRatio(double horizontalRatio)
        {
            Properties.Double(Names.HorizontalRatio, horizontalRatio);
            return this;
        }

        public double VerticalRatio()
        {
            return Properties.DoubleOrDefault(Names.VerticalRatio, 0.0).GetValueOrDefault();
        }

        public Page VerticalRatio(double verticalRatio)
        {
            Properties.Double(Names.VerticalRatio, verticalRatio);
            return this;
        }

        public string DisplayUnits()
        {
            return Properties.String(Names.DisplayUnits);
        }

        public Page DisplayUnits(string displayUnits)
        {
            Properties.String(Names.DisplayUnits, displayUnits);
            return this;
        }

        public string ScaleDisplay()
        {
            return Properties.String(Names.ScaleDisplay);
        }

        public Page ScaleDisplay(string scaleDisplay)
        {
            Properties.String(Names.ScaleDisplay, scaleDisplay);
            return this;
        }

        /// <summary>
        /// Creates an empty collection named Page; the second constructor wraps properties that
        /// already exist, such as those PageCollection hands to createPage.
        /// </summary>
        public Page() : base(Names.Page)
        {

        }

        public Page(PropertyCollection properties) : base(properties)
        {

        }
    }
}
