/*
 * Checks the file loaders. A file item keeps its secondary storage path and nested markup file
 * through XML save and load. A folder built from an entity takes its id and partition id from the
 * entity's key.
 */
using System.Xml.Linq;
using alnevan.galnelio.file;
using alnevan.galnelio.file.loader;
using alnevan.galnelio.entity;
using Xunit;

namespace Program.Tests.galnelio
{
    public class FileItemLoaderTests
    {
        [Fact]
        public void AFileItemKeepsItsMarkupFileAndSecondaryStoragePathThroughSaveAndLoad()
        {
            var file = new FileItem { FileName = "plan.pdf", SecondaryStoragePath = "archive/plans" };
            file.MarkupFile = new FileItem { FileName = "plan.xfdf" };
            var loader = new FileItemLoader();

            // The XML is written to text and parsed again, so loading starts from serialized
            // markup, including the nested markup file element.
            FileItem back = loader.CreateFromXml(XElement.Parse(loader.CreateXml(file).ToString()));

            Assert.Equal("archive/plans", back.SecondaryStoragePath);
            Assert.NotNull(back.MarkupFile);
            Assert.Equal("plan.xfdf", back.MarkupFile.FileName);
        }

        [Fact]
        public void AFolderTakesItsPartitionIdFromTheKeysPartitionId()
        {
            // Id 12 and partition id 3 differ, so the test can tell which key field feeds which
            // folder field.
            var entity = new Entity("Folder", new EntityKey { Id = 12, PartitionId = 3 });

            Folder folder = new FolderLoader().CreateFromEntity(entity);

            Assert.Equal(12, folder.Id);
            Assert.Equal(3, folder.PartitionId);
        }
    }
}
