/*
 * PortableViewHandler asks the mapping context for the source entity's portable views. When at
 * least one exists, it builds a File entity holding a single FileData that describes the first
 * view, and adds that File to the target attribute as a new item.
 */
using System.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.hub.mapping
{
    public class PortableViewHandler : EntityHandler
    {
        public PortableViewHandler(IMappingHandler next, Mapping mapping, EntityDefAttribute fromAttribute, EntityDefAttribute toAttribute, IRuntimeMappingContext mappingContext = null) : base(next, mapping, fromAttribute, toAttribute, mappingContext)
        {
        }

        protected override void onMap(IRuntimeMappingContext mappingContext)
        {
            var views = mappingContext.GetPortableViews(mappingContext.From.Id(), false, false);
            // Only use the first one
            if (views != null && views.Any())
            {
                var portableView = views.First();
                // The File and the FileData both copy the source's domain key and partition id, so
                // they are created alongside the source entity.
                var file = new EntityData("alnevan_Core.alnevan_File").DomainKey(mappingContext.From.DomainKey()).PartitionId(mappingContext.From.PartitionId());
                var fileData = new EntityData("alnevan_Core.alnevan_FileData").DomainKey(mappingContext.From.DomainKey()).PartitionId(mappingContext.From.PartitionId());
                fileData.String("FileName", portableView.FileName);
                fileData.Integer("FileId", portableView.FileId);
                fileData.Guid("Guid", portableView.Guid);
                // The same FileData instance is added under both Files and CurrentFile, so the
                // current file is the one entry in the list.
                file.Add("Files", fileData, EntityAttributeDataItemState.New);
                file.Add("CurrentFile", fileData, EntityAttributeDataItemState.New);
                mappingContext.To.Add(To.Name, file, EntityAttributeDataItemState.New);
            }
        }
    }
}
