/*
 * Form definition named "DesignReviewAction" that stores five event names, a file status attribute
 * path, a lookup list and an array of entity data records in its property collection. The event
 * names and the path are plain string properties. The lookup list is kept both as a child node and
 * as a cached LookupList field, and the entity data array is read and written through the
 * collection's EntityDatas calls with a pair of keys. onPropertiesSet rebuilds the cached lookup
 * list from a stored node, so a loaded form returns it without the setter being called.
 */
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.view;
using alnevan.galnelio.property;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.form
{
    [Bindable(true)]
    public class DesignReviewAction : Form<DesignReviewAction>
    {
        /// <summary>
        /// Keys used in the property collection. FileStatusEntityDatas and
        /// FileStatusEntityDatasPack are always passed together to the EntityDatas read and write
        /// calls.
        /// </summary>
        public static class Names
        {
            public const string StartEvent =  nameof(StartEvent);
            public const string AllItemsStartEvent = nameof(AllItemsStartEvent);
            public const string ItemsEvent =  nameof(ItemsEvent);
            public const string EndEvent = nameof(EndEvent);
            public const string AllItemsEndEvent = nameof(AllItemsEndEvent);
            public const string FileStatusLookupList = nameof(FileStatusLookupList);
            public const string FileStatusPath = nameof(FileStatusPath);
            public const string FileStatusEntityDatas = nameof(FileStatusEntityDatas);
            public const string FileStatusEntityDatasPack = nameof(FileStatusEntityDatasPack);
        }
        
        /// <summary>
        /// The getter returns this field as it is. It is set by the setter or rebuilt in
        /// onPropertiesSet, and is null otherwise.
        /// </summary>
        private LookupList _fileStatusLookupList;

        [Bindable(true)]
        public string StartEvent()
        {
            return Properties.String(Names.StartEvent);
        }
        
        public DesignReviewAction StartEvent(string eventName)
        {
            Properties.String(Names.StartEvent, eventName);
            
            return this;
        }

        [Bindable(true)]
        public string ItemsEvent()
        {
            return Properties.String(Names.ItemsEvent);
        }
        
        public DesignReviewAction ItemsEvent(string eventName)
        {
            Properties.String(Names.ItemsEvent, eventName);
            
            return this;
        }
        
        [Bindable(true)]
        public string AllItemsStartEvent()
        {
            return Properties.String(Names.AllItemsStartEvent);
        }
        
        public DesignReviewAction AllItemsStartEvent(string eventName)
        {
            Properties.String(Names.AllItemsStartEvent, eventName);
            
            return this;
        }
        
        [Bindable(true)]
        public string EndEvent()
        {
            return Properties.String(Names.EndEvent);
        }
        
        public DesignReviewAction EndEvent(string eventName)
        {
            Properties.String(Names.EndEvent, eventName);
            
            return this;
        }

        [Bindable(true)]
        public string AllItemsEndEvent()
        {
            return Properties.String(Names.AllItemsEndEvent);
        }
        
        public DesignReviewAction AllItemsEndEvent(string eventName)
        {
            Properties.String(Names.AllItemsEndEvent, eventName);
            
            return this;
        }



        [Bindable(false)]
        public string FileStatusPath()
        {
            return Properties.String(Names.FileStatusPath);
        }
        
        public DesignReviewAction FileStatusPath(string attributePath)
        {
            Properties.String(Names.FileStatusPath, attributePath);
            
            return this;
        }
        
        [Bindable(false)]
        public LookupList FileStatusLookupList()
        {
            return _fileStatusLookupList;
        }

        public DesignReviewAction FileStatusLookupList(LookupList lookupList)
        {
            // The field keeps the exact object passed in, so the getter returns that instance
            // until the properties are set again and the list is rebuilt from the node.
            _fileStatusLookupList = lookupList;

            // When no list is given, lookupList?.Properties passes null, and a new
            // PropertyCollection named FileStatusLookupList is still built and stored.
            Properties.Properties(Names.FileStatusLookupList, new PropertyCollection(lookupList?.Properties, Names.FileStatusLookupList));
            
            return this;
        }

        public DesignReviewAction FileStatusEntityDatas(EntityData[] entityDatas)
        {
            Properties.EntityDatas(Names.FileStatusEntityDatas, Names.FileStatusEntityDatasPack, entityDatas);
            
            return this;
        }

        public EntityData[] FileStatusEntityDatas()
        {
            var entityDatas = Properties.EntityDatas(Names.FileStatusEntityDatas, Names.FileStatusEntityDatasPack);

            // When the read gives null, an empty array is returned instead, so callers never
            // receive null from this getter.
            return entityDatas ?? Array.Empty<EntityData>();
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            
            // Reads the node under the same key the setter writes, so a loaded form gets a
            // LookupList built over the stored node.
            var lookupListProperty = Properties.Properties(Names.FileStatusLookupList);
            if (lookupListProperty != null)
                _fileStatusLookupList = new LookupList(lookupListProperty);
        }
        
        public DesignReviewAction() : base("DesignReviewAction")
        {
        }
        
        public DesignReviewAction(PropertyCollection properties) : base(properties)
        {
        }

    }
}
