/*
 * Supplies a copy's source entity, its compiled definition, and file contents keyed by entity.
 */
using alnevan.galnelio.file;
using Org.BouncyCastle.Asn1.X509;
using System.Collections.Generic;

namespace alnevan.galnelio.entity
{
    public interface ICopyEntitySource
    {
        ICompiledEntityDef EntityDef { get; }
        Dictionary<Entity, FileItem> FileDataByFileDataEntity { get; }
        Dictionary<Entity, byte[]> FileDataBySaveFileEntity { get; }
        Entity SourceEntity { get; }
    }
}
