/*
 * Builds a Folder from an Entity: the ids come from the entity key, named values from the entity's
 * attribute list, and the creation time is floored at 1 January 1980.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.file.loader
{
    public class FolderLoader
    {
        public Folder CreateFromEntity(Entity entity)
        {
            Folder folder = new Folder();
            var key = entity.Key;
            if (key != null)
            {
                // Id and PartitionId are set from the key's Id and PartitionId.
                folder.Id = key.Id;
                folder.PartitionId = key.PartitionId;
            }
            foreach (var entityAttribute in entity.Attributes)
            {
                // Only the text after the last dot counts, so "Folder.Name" and "Name" both set
                // Name. Unmatched names are ignored, and when CreatedDate and CreatedDateTime are
                // both present the later one wins.
                var nameParts = entityAttribute.Name.Split('.');
                var name = nameParts[nameParts.Length - 1];
                switch (name)
                {
                    case "Name":
                        folder.Name = (string)entityAttribute.Value;
                        break;
                    case "PartitionPath":
                        folder.PartitionPath = (string)entityAttribute.Value;
                        break;
                    case "CreatedDate":
                    case "CreatedDateTime":
                        // The value must be a boxed DateTime, and the cast throws on anything
                        // else, including null; the same holds for the bool below.
                        folder.CreatedDateTimeUtc = ((System.DateTime)entityAttribute.Value).ToUniversalTime();
                        break;
                    case "IsProjectFolder":
                        folder.IsProjectFolder = (bool)entityAttribute.Value;
                        break;
                }
            }
            // The 1980 floor has unspecified kind, so ToUniversalTime treats it as local time. In
            // a UTC+2 zone the floor becomes 1979-12-31 22:00 UTC.
            var minDateTime = new System.DateTime(1980, 1, 1);
            if (folder.CreatedDateTimeUtc < minDateTime.ToUniversalTime())
            {
                folder.CreatedDateTimeUtc = minDateTime.ToUniversalTime();
            }
            return folder;
        }
    }
}
