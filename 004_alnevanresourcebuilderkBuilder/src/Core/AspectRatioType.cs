/*
 * Aspect ratio choices, each with a Description attribute giving its display text.
 */
using System.ComponentModel;
namespace alnevan.resourcebuilder.kBuilder.Core
{
    public enum AspectRatioType
    {
        [Description("None")] None = 0,
        [Description("4:3")] FourXThree = 1,
        [Description("16:9")] SixteenXNine = 2,
    }
}
