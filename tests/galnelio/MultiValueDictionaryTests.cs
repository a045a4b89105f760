/*
 * Checks that a MultiValueDictionary built from another keeps that dictionary's case-insensitive
 * key comparer, even when the source has no entries to copy.
 */
using System;
using System.Linq;
using alnevan.galnelio.dictionary;
using Xunit;

namespace Program.Tests.galnelio
{
    public class MultiValueDictionaryTests
    {
        [Fact]
        public void ACopyOfAnEmptyDictionaryKeepsItsKeyComparer()
        {
            var original = new MultiValueDictionary<string, int>(StringComparer.OrdinalIgnoreCase);

            var copy = new MultiValueDictionary<string, int>(original);
            copy.Add("Code", 1);
            copy.Add("CODE", 2);

            // With the comparer kept, Code and CODE fold into one key. Without it there would be
            // two.
            Assert.Single(copy.GetKeys());
        }
    }
}
