/*
 * Reads and writes the four settings of an EntityFilter. Each setting has a fixed default, used
 * both when reading a missing value and when writing.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.data.loader
{
    public class EntityFilterLoader : LoaderBase<EntityFilter>
    {
        public EntityFilterLoader(SessionInstance session) : base(EntityFilterXml.EntityFilter, EntityFilterXml.EntityFilters, session)
        {
        }

        protected override void createFromXml(XElement entityFilterXml, EntityFilter entityFilter)
        {
            // IsActive is the only setting that defaults to true; ExcludeNonRecyclables and
            // IncludeFileFolders default to false, and InactiveState to Default.
            entityFilter.ExcludeNonRecyclables = entityFilterXml.GetBool(EntityFilterXml.ExcludeNonRecyclables, false);
            entityFilter.IsActive = entityFilterXml.GetBool(EntityFilterXml.IsActive, true);
            entityFilter.IncludeFileFolders = entityFilterXml.GetBool(EntityFilterXml.IncludeFileFolders, false);
            entityFilter.InactiveState = entityFilterXml.GetEnum<InactiveState>(EntityFilterXml.InactiveState, InactiveState.Default);
        }

        protected override void createXml(EntityFilter entityFilter, XElement entityFilterXml)
        {
            // Each call passes the same default used when reading, so reading and writing agree on
            // what an absent entry stands for.
            entityFilterXml.SetValue(EntityFilterXml.ExcludeNonRecyclables, entityFilter.ExcludeNonRecyclables, false);
            entityFilterXml.SetValue(EntityFilterXml.IsActive, entityFilter.IsActive, true);
            entityFilterXml.SetValue(EntityFilterXml.IncludeFileFolders, entityFilter.IncludeFileFolders, false);
            // InactiveState is handled as a string, so its default is also passed as
            // InactiveState.Default.ToString() to be compared with the converted value.
            entityFilterXml.SetValue(EntityFilterXml.InactiveState, entityFilter.InactiveState.ToString(), InactiveState.Default.ToString());
        }
    }
}
