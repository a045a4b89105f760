/*
 * Describes a copy directive entry: a target step, a view name and one entity data object. The
 * entity data is stored through the EntityDatas helper under a pair of property names. An entry is
 * built either around an entity data to copy or from an existing property collection.
 */
using System;
using System.Linq;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    public class CopyEntry : EntryOf<CopyEntry>
    {
        private  static class Names
        {
            public const string Copy = "Copy";
            public const string EntityDataStrings = "EntityDataStrings";
            public const string EntityDataPack = "EntityDataPack";
            public const string ToStep = "ToStep";
            public const string View = "View";
        }

        public string ToStep()
        {
            return Properties.String(Names.ToStep);
        }

        public CopyEntry ToStep(string toStep)
        {
            Properties.String(Names.ToStep, toStep);
            return this;
        }

        public string View()
        {
            return Properties.String(Names.View);
        }

        public CopyEntry View(string view)
        {
            Properties.String(Names.View, view);
            return this;
        }

        /// <summary>
        /// The helper reads back a sequence of entity data and only the first is returned; null
        /// comes back when the helper yields null or an empty sequence.
        /// </summary>
        public EntityData EntityData()
        {
            var entityDatas = Properties.EntityDatas(Names.EntityDataStrings, Names.EntityDataPack);
            return entityDatas?.FirstOrDefault();
        }

        public CopyEntry EntityData(EntityData entityData)
        {
            Properties.EntityDatas(Names.EntityDataStrings, Names.EntityDataPack, entityData);
            return this;
        }

        /// <summary>
        /// Stores the given entity data right away, so an entry made this way always has its
        /// payload written under the two property names.
        /// </summary>
        public CopyEntry(EntityData entityData) : base(Names.Copy)
        {
            EntityData(entityData);
        }

        public CopyEntry(PropertyCollection properties) : base(properties)
        {

        }
    }
}
