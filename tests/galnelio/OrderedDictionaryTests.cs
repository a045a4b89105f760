/*
 * Checks that OrderedDictionary keeps its insertion order and its key lookup in step when it is
 * used through the non-generic IDictionary interface.
 */
using System.Collections;
using System.Linq;
using alnevan.galnelio.dictionary;
using Xunit;

namespace Program.Tests.galnelio
{
    public class OrderedDictionaryTests
    {
        [Fact]
        public void KeysAddedThroughTheNonGenericInterfaceKeepTheirOrder()
        {
            var ordered = new OrderedDictionary<string, int>();
            IDictionary dictionary = ordered;

            dictionary.Add("b", 1);
            dictionary.Add("a", 2);

            // Keys come back in insertion order, b before a, not sorted.
            Assert.Equal(new[] { "b", "a" }, ordered.Keys.ToArray());
            // The generic lookup must also see a key that was added through the non-generic
            // interface.
            Assert.True(ordered.ContainsKey("a"));
        }

        [Fact]
        public void AKeyRemovedThroughTheNonGenericInterfaceCanBeAddedAgain()
        {
            var ordered = new OrderedDictionary<string, int>();
            ordered.Add("a", 1);
            ordered.Add("b", 2);

            ((IDictionary)ordered).Remove("a");
            // Adding "a" again after a non-generic removal must not throw as a duplicate; it is
            // placed last, after b, and holds the new value 3.
            ordered.Add("a", 3);

            Assert.Equal(new[] { "b", "a" }, ordered.Keys.ToArray());
            Assert.Equal(3, ordered["a"]);
        }
    }
}
