/*
 * Checks SortLoader's mapping between an Attribute element and a Sort: the name, direction and
 * data type are read, and written back with the direction as ASC or DESC and with the data type
 * left out when it is the default. Sort.ParseSortOrder is also checked on an unknown word and on
 * empty text.
 */
using System;
using System.Xml.Linq;
using alnevan.galnelio.data;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.entity;
using Xunit;

namespace Program.Tests.galnelio
{
    public class SortLoaderTests
    {
        [Fact]
        public void ReadsAnOrderAttributeIntoASortAndWritesItBack()
        {
            var loader = new SortLoader();

            // DESC maps to Descending, and the DataType text to the enum member of the same name.
            var sort = loader.CreateFromXml(XElement.Parse("<Attribute Name=\"Amount\" Direction=\"DESC\" DataType=\"Currency\" />"));

            Assert.Equal("Amount", sort.FieldName);
            Assert.Equal(Sort.SortOrder.Descending, sort.Direction);
            Assert.Equal(EntityAttributeDataType.Currency, sort.DataType);

            var xml = loader.CreateXml(sort);
            Assert.Equal("Attribute", xml.Name.LocalName);
            Assert.Equal("Amount", (string)xml.Attribute("Name"));
            Assert.Equal("DESC", (string)xml.Attribute("Direction"));
            Assert.Equal("Currency", (string)xml.Attribute("DataType"));
        }

        [Fact]
        public void AMissingDirectionKeepsAscendingAndTheDefaultTypeIsNotWritten()
        {
            var loader = new SortLoader();

            // With no Direction or DataType attributes, the sort falls back to Ascending and
            // Default.
            var sort = loader.CreateFromXml(XElement.Parse("<Attribute Name=\"Name\" />"));

            Assert.Equal(Sort.SortOrder.Ascending, sort.Direction);
            Assert.Equal(EntityAttributeDataType.Default, sort.DataType);
            var xml = loader.CreateXml(sort);
            Assert.Equal("ASC", (string)xml.Attribute("Direction"));
            // A Default data type writes no DataType attribute, while the direction is still
            // written as ASC.
            Assert.Null(xml.Attribute("DataType"));
        }

        [Fact]
        public void AnUnknownDirectionReadsAsAscending()
        {
            // An unrecognised word such as sideways reads as Ascending, yet empty text throws
            // ArgumentException instead of falling back.
            Assert.Equal(Sort.SortOrder.Ascending, Sort.ParseSortOrder("sideways"));
            Assert.Throws<ArgumentException>(() => Sort.ParseSortOrder(""));
        }
    }
}
