/*
 * Builds a two-level schema, a root holding a linked object Candidate that holds a text attribute
 * LastName. It checks that view models built from it join names into dotted paths and put the
 * attribute's label into the display path.
 */
using System.Collections.Generic;
using alnevan.galnelio.datasource.schema;
using alnevan.galnelio.entity;
using alnevan.reporting.DataSource.Schema;
using Xunit;

namespace Program.Tests.reporting
{
    public class DataSourceSchemaViewModelTests
    {
        [Fact]
        public void AnAttributeUnderALinkedObjectIsFilteredByItsDottedPath()
        {
            var schema = new DataSourceSchemaObject
            {
                Name = "Root",
                Nodes = new List<DataSourceSchemaNode>
                {
                    new DataSourceSchemaObject
                    {
                        Name = "Candidate",
                        Label = "Candidate",
                        LinkedEntityDef = "alnevan_PeopleManager.alnevan_Contact",
                        Nodes = new List<DataSourceSchemaNode>
                        {
                            new DataSourceSchemaAttribute { Name = "LastName", Label = "Last name", DataType = EntityAttributeDataType.Text }
                        }
                    }
                }
            };

            // The root view model has a null parent and builds one child view model for each
            // schema node.
            var root = new DataSourceSchemaObjectViewModel(schema, null);
            var candidate = Assert.IsType<DataSourceSchemaObjectViewModel>(Assert.Single(root.Nodes));
            var lastName = Assert.IsType<DataSourceSchemaAttributeViewModel>(Assert.Single(candidate.Nodes));

            // The root's path is null, so children are not prefixed: Candidate's path is
            // "Candidate", and LastName's is "Candidate.LastName".
            Assert.Null(root.Path);
            Assert.Equal("Candidate", candidate.Path);
            Assert.Equal("Candidate.LastName", lastName.Path);
            // The attribute's label "Last name" takes the place of its name here; Candidate's name
            // and label are the same, so this does not show which one the parent part uses.
            Assert.Equal("Candidate.Last name", lastName.DisplayPath);
        }
    }
}
