/*
 * Checks that turning page 0, sized 600 by 800, clockwise and then counterclockwise in one
 * RotateSpecificPages call gives back the square markup's rect exactly as written. Any drift from
 * rounding, or from the two turns not undoing each other, would change the text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.annotations;
using Xunit;

namespace Program.Tests.galnelio
{
    public class MarkupsPageRotationHelperTests
    {
        [Fact]
        public void AClockwiseThenCounterClockwiseTurnOfOnePageLeavesTheMarkupInPlace()
        {
            // The helper takes the markup as XFDF text and the page sizes it turns against. The
            // square sits from 100,50 to 200,150 on page 0.
            var helper = new MarkupsPageRotationHelper(
                "<xfdf xmlns=\"http://ns.adobe.com/xfdf/\"><annots><square page=\"0\" rect=\"100,50,200,150\" name=\"sq\"/></annots></xfdf>",
                new List<Page> { new Page().Index(0).Width(600).Height(800) });

            // The list holds both turns for page 0, with the clockwise turn first.
            var turned = helper.RotateSpecificPages(new List<Tuple<int, RotateDirection>>
            {
                Tuple.Create(0, RotateDirection.ClockWise),
                Tuple.Create(0, RotateDirection.CounterClockWise)
            });

            // The result is XFDF text again. The square is found by its namespaced element name,
            // and its rect must match the input character for character.
            Assert.Equal("100,50,200,150", XElement.Parse(turned).Descendants(XName.Get("square", "http://ns.adobe.com/xfdf/")).Single().Attribute("rect").Value);
        }
    }
}
