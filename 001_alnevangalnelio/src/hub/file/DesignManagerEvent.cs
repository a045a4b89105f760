/*
 * Describes one design manager action sent through the hub. It carries the action kind, the
 * contributor, validation and markup options, batch naming and date, target folder, title block
 * template, revision entity data and the list of batch files. As in the file wrappers, each value
 * is read from and written to a named key in Properties, and setters return the event for
 * chaining. Batch files are held in a cached DesignManagerBatchFileCollection. AddBatchFile
 * creates it on first use and onPropertiesSet rebuilds it from a stored BatchFiles entry, so
 * events built in code and events loaded from properties expose batch files the same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.file
{
    public class DesignManagerEvent : HubEvent<DesignManagerEvent>
    {
        /// <summary>
        /// The event name differs from the DesignManagerEvent collection name that the
        /// parameterless constructor passes to the base class.
        /// </summary>
        public override string EventName => "DesignManagerAction";
        /// <summary>
        /// Joins the hub path and the action with a dash: for hub path P and action A the label is
        /// "P-A", with A formatted by the enum's ToString.
        /// </summary>
        public override string GetEventLabel()
        {
            return HubPath() + "-" + Action();
        }

        public DesignManagerEvent() : base(Names.DesignManagerEvent) { }

        public DesignManagerEvent(PropertyCollection properties) : base(properties)
        {
        }

        public DesignManagerAction Action()
        {
            // The action is stored under the short key "Action", not under DesignManagerAction.
            return Properties.Enum<DesignManagerAction>(Names.DesignManagerAction);
        }

        public DesignManagerEvent Action(DesignManagerAction action)
        {
            Properties.Enum<DesignManagerAction>(Names.DesignManagerAction,action);
            return this;
        }

        public long ContributorContactId()
        {
            // 0 is the default when no contributor id is stored.
            return Properties.LongOrDefault(Names.ContributorContactId,0).Value;
        }
        
        public DesignManagerEvent ContributorContactId(long contactId)
        {
            Properties.Long(Names.ContributorContactId,contactId);
            return this;
        }

        public bool IgnoreValidationWarnings()
        {
            return Properties.BoolOrDefault(Names.IgnoreValidationWarnings,false).Value;
        }

        public DesignManagerEvent IgnoreValidationWarnings(bool ignoreValidationWarnings)
        {
            Properties.Bool(Names.IgnoreValidationWarnings,ignoreValidationWarnings);
            return this;
        }

        public bool CopyMarkups()
        {
            // Unlike the other flags here, CopyMarkups passes true as its default, so an event
            // that never set it reads as copying markups.
            return Properties.BoolOrDefault(Names.CopyMarkups,true).Value;
        }

        public DesignManagerEvent CopyMarkups(bool copyMarkups)
        {
            Properties.Bool(Names.CopyMarkups,copyMarkups);
            return this;
        }
        
        public bool ValidationOnly()
        {
            return Properties.BoolOrDefault(Names.ValidationOnly,false).Value;
        }

        public DesignManagerEvent ValidationOnly(bool validationOnly)
        {
            Properties.Bool(Names.ValidationOnly,validationOnly);
            return this;
        }
        
        public bool NotificationOnly()
        {
            return Properties.BoolOrDefault(Names.NotificationOnly,false).Value;
        }
        
        public DesignManagerEvent NotificationOnly(bool notificationOnly)
        {
            Properties.Bool(Names.NotificationOnly,notificationOnly);
            return this;
        }
        
        public string Comments()
        {
            return Properties.String(Names.Comments);
        }
        
        public DesignManagerEvent Comments(string comments)
        {
            Properties.String(Names.Comments,comments);
            return this;
        }
        
        public string BatchName()
        {
            return Properties.String(Names.BatchName);
        }
        
        public DesignManagerEvent BatchName(string batchName)
        {
            Properties.String(Names.BatchName,batchName);
            return this;
        }
        
        public string WorkingFolderName()
        {
            return Properties.String(Names.WorkingFolderName);
        }
        
        public DesignManagerEvent WorkingFolderName(string workingFolderName)
        {
            Properties.String(Names.WorkingFolderName,workingFolderName);
            return this;
        }

        public long WorkingFolderId()
        {
            // Read through Long with no default, unlike ContributorContactId; TitleBlockTemplateId
            // is read the same way.
            return Properties.Long(Names.WorkingFolderId);
        }
        
        public DesignManagerEvent WorkingFolderId(long workingFolderId)
        {
            Properties.Long(Names.WorkingFolderId,workingFolderId);
            return this;
        }

        public long TitleBlockTemplateId()
        {
            return Properties.Long(Names.TitleBlockTemplateId);
        }
        
        public DesignManagerEvent TitleBlockTemplateId(long titleBlockTemplateId)
        {
            Properties.Long(Names.TitleBlockTemplateId,titleBlockTemplateId);
            return this;
        }
        
        public DesignManagerEvent RevisionEntityDatas(EntityData[] revisionEntityDatas)
        {
            Properties.EntityDatas(Names.RevisionEntityDatas,Names.RevisionEntityDatasPack, revisionEntityDatas);
            return this;
        }

        public EntityData[] RevisionEntityDatas()
        {
            var entityDatas = Properties.EntityDatas(Names.RevisionEntityDatas,Names.RevisionEntityDatasPack );            
            // A missing set yields a new empty array, so callers can iterate without a null check.
            return entityDatas ?? new EntityData[0];
        }


        public DesignManagerEvent BatchDate(DateTime? batchDate)
        {
            Properties.Date(Names.BatchDate,batchDate);
            return this;
        }

        /// <summary>
        /// The caller supplies the fallback used when no batch date is stored, and that fallback
        /// may itself be null.
        /// </summary>
        public DateTime? BatchDateOrDefault(DateTime? defaultDate)
        {
            return Properties.DateOrDefault(Names.BatchDate, defaultDate);
        }

        #region BatchFiles
        
        /// <summary>
        /// Cached wrapper over the BatchFiles child entry; null means none has been created or
        /// loaded yet.
        /// </summary>
        private DesignManagerBatchFileCollection _batchFiles;

        /// <summary>
        /// Only drops the cached wrapper and leaves the BatchFiles entry in Properties untouched.
        /// BatchFiles() returns empty until AddBatchFile or onPropertiesSet sets the cache again.
        /// </summary>
        public void ResetBatchFiles()
        {
            _batchFiles = null;
        }
 
        public IEnumerable<DesignManagerBatchFile> BatchFiles()
        {
            return _batchFiles ?? Enumerable.Empty<DesignManagerBatchFile>();
        }

        public DesignManagerEvent AddBatchFile(DesignManagerBatchFile batchFile)
        {
            if ( _batchFiles == null )
                _batchFiles = new DesignManagerBatchFileCollection(Properties.New(Names.BatchFiles));
            _batchFiles.Add(batchFile);
            return this;
        }

        #endregion BatchFiles
 
        
        /// <summary>
        /// Rebuilds the batch file cache from a stored BatchFiles entry once the base class has
        /// handled the properties; if none is stored, the existing cache is kept.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var batchFilesPropertyCollection = Properties.Properties(Names.BatchFiles);
            if ( batchFilesPropertyCollection != null )
            {
                _batchFiles = new DesignManagerBatchFileCollection(batchFilesPropertyCollection);
            }
        }

        private static class Names
        {
            // note the PropertyNames tool requires const strings as private methods to look correct
            
            public const string DesignManagerEvent = "DesignManagerEvent" ;
            public const string DesignManagerAction    = "Action" ;
            public const string WorkingFolderName = "WorkingFolderName";
            public const string WorkingFolderId = "WorkingFolderId";
            public const string BatchName = "BatchName";
            public const string TitleBlockTemplateId = "TitleBlockTemplateId";
            public const string BatchDate = "BatchDate";
            public const string FileName    = "FileName" ;
            
            public const string ContributorContactId = "ContributorContactId";
            public const string Comments = "Comments";
            
            public const string RevisionEntityDatas = "RevisionEntityDatas";
            public const string RevisionEntityDatasPack = "RevisionEntityDatasPack";
        
            public const string BatchFiles             = "BatchFiles" ;
            
            public const string IgnoreValidationWarnings    ="IgnoreValidationWarnings";
            public const string CopyMarkups = "CopyMarkups";
            public const string ValidationOnly     ="ValidationOnly";
            
            public const string NotificationOnly    ="NotificationOnly";

        }
    }
}
