/*
 * Checks that the list view over a label dictionary returns -1 from IndexOf for a label whose key
 * the dictionary lacks, as IList requires.
 */
using System.Collections.Generic;
using alnevan.galnelio.culture;
using alnevan.resourcebuilder.kBuilder.Project.App.Label;
using Xunit;

namespace Program.Tests.kBuilder
{
    public class LabelDictionaryCollectionTests
    {
        [Fact]
        public void ALabelThatIsNotInTheDictionaryHasNoPosition()
        {
            var labels = new Dictionary<string, Label> { ["Title"] = new Label { Key = "Title", Value = "Orders" } };
            IList<Label> collection = new LabelDictionaryCollection(labels);

            Assert.Equal(-1, collection.IndexOf(new Label { Key = "Other", Value = "Other" }));
        }
    }
}
