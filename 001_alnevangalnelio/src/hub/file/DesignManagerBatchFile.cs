/*
 * Wraps one file entry of a batch as a typed view over a property collection. Each getter reads a
 * named key and each setter writes one, and setters return the instance so calls can be chained.
 * Scalars, string lists, the enum action and entity data live only in Properties. The matched
 * DesignManagerFile and the list of candidate matches are also cached as wrapper objects: the
 * setters or the first add fill these caches, and onPropertiesSet rebuilds them from stored child
 * entries. DesignManagerBatchFileCollection supplies the factory that turns each child property
 * collection into a batch file.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.file
{
    // This is a top-level object within a DesignManagerEvent

    public class DesignManagerBatchFile : Propertied
    {
        /// <summary>
        /// A new instance starts from a collection named after the type; the other constructor
        /// wraps an existing collection, as the collection factory at the end of this file does for
        /// each stored entry.
        /// </summary>
        public DesignManagerBatchFile() : base(Names.DesignManagerBatchFile) {}
        public DesignManagerBatchFile(PropertyCollection properties):base(properties){}

        public bool IsPrimary()
        {
            // False is passed as the default for a missing flag; CanAdd follows the same pattern.
            return Properties.BoolOrDefault(Names.IsPrimary,false).Value;
        }

        public DesignManagerBatchFile IsPrimary(bool isPrimary)
        {
            Properties.Bool(Names.IsPrimary,isPrimary);
            return this;
        }

        public bool CanAdd()
        {
            return Properties.BoolOrDefault(Names.CanAdd,false).Value;
        }

        public DesignManagerBatchFile CanAdd(bool canAdd)
        {
            Properties.Bool(Names.CanAdd,canAdd);
            return this;
        }
 
        public string FileName()
        {
            return Properties.String(Names.FileName);
        }
        public DesignManagerBatchFile FileName(string fileName)
        {
            Properties.String(Names.FileName,fileName);
            return this;
        }
        
        public string SplitSourceFileName()
        {
            return Properties.String(Names.SplitSourceFileName);
        }
        /// <summary>
        /// This setter is named SourceFileName but writes the SplitSourceFileName key, so it is the
        /// counterpart of SplitSourceFileName() above.
        /// </summary>
        public DesignManagerBatchFile SourceFileName(string splitSourceFileName)
        {
            Properties.String(Names.SplitSourceFileName,splitSourceFileName);
            return this;
        }
        
        public int SplitSourcePageNumber()
        {
            // 0 is passed as the default and GetValueOrDefault also turns a null result into 0, so
            // an unset page reads the same as page 0.
            return Properties.IntOrDefault(Names.SplitSourcePageNumber,0).GetValueOrDefault();
        }
        public DesignManagerBatchFile SplitSourcePageNumber(int splitSourcePageNumber)
        {
            Properties.Int(Names.SplitSourcePageNumber,splitSourcePageNumber);
            return this;
        }
        
        public string BatchId()
        {
            return Properties.String(Names.BatchId);
        }
        
        public DesignManagerBatchFile BatchId(string batchId)
        {
            Properties.String(Names.BatchId,batchId);
            return this;
        }

        public string SourceFileItem()
        {
            return Properties.String(Names.SourceFileItem);
        }
        
        public DesignManagerBatchFile SourceFileItem(string sourceFileItem)
        {
            Properties.String(Names.SourceFileItem,sourceFileItem);
            return this;
        }
        
        public IEnumerable<string> ReferenceFiles()
        {
            // The same true argument is passed on both read and write of each string list;
            // ReferenceFiles, ValidationErrors and ValidationWarnings all use it this way.
            return Properties.Strings(Names.ReferenceFiles, true);
        }

        public DesignManagerBatchFile ReferenceFiles(IEnumerable<string> referenceFiles)
        {
            Properties.Strings(Names.ReferenceFiles,referenceFiles, true);
            return this;
        }

        public IEnumerable<string> ValidationErrors()
        {
            return Properties.Strings(Names.ValidationErrors, true);
        }

        public DesignManagerBatchFile ValidationErrors(IEnumerable<string> validationErrors)
        {
            Properties.Strings(Names.ValidationErrors,validationErrors, true);
            return this;
        }

        public IEnumerable<string> ValidationWarnings()
        {
            return Properties.Strings(Names.ValidationWarnings, true);
        }

        public DesignManagerBatchFile ValidationWarnings(IEnumerable<string> validationWarnings)
        {
            Properties.Strings(Names.ValidationWarnings,validationWarnings, true);
            return this;
        }

        public DesignManagerFileAction FileAction()
        {
            return Properties.Enum<DesignManagerFileAction>(Names.FileAction);
        }

        /// <summary>
        /// Stores the enum under FileAction; FileActionText formats what FileAction() reads back
        /// with ToString, giving the member name.
        /// </summary>
        public DesignManagerBatchFile FileAction(DesignManagerFileAction action)
        {
            Properties.Enum<DesignManagerFileAction>(Names.FileAction,action);
            return this;
        }

        /** For Dynamic Include Access Only */
        public string FileActionText => FileAction().ToString();

        /// <summary>
        /// Caches the wrapper for the single matched file; the setter and onPropertiesSet keep it
        /// in step with the FileMatch child entry.
        /// </summary>
        private DesignManagerFile _fileMatch;
        public DesignManagerFile FileMatch()
        {
            return _fileMatch;
        }
        public DesignManagerBatchFile FileMatch(DesignManagerFile fileMatch  )
        {
            _fileMatch = fileMatch;
            // fileMatch?.Properties hands null to the store when no match is given, so clearing
            // the match does not throw here; the field is set to the same value first.
            Properties.Properties(Names.FileMatch,fileMatch?.Properties);
            return this;
        }
        /// <summary>
        /// Holds candidate matches; it stays null until the first AddFileMatch or until
        /// onPropertiesSet finds a stored FileMatches entry.
        /// </summary>
        private DesignManagerFileCollection _fileMatches=null;
        public IEnumerable<DesignManagerFile> FileMatches()
        {
            // An empty sequence stands in for the null cache, so callers can enumerate without a
            // null check.
            return _fileMatches ?? Enumerable.Empty<DesignManagerFile>();
        }
        public DesignManagerBatchFile AddFileMatch(DesignManagerFile fileMatch)
        {
            if ( _fileMatches == null )
            {
                // The collection is created from Properties.New with the FileMatches key, the same
                // key onPropertiesSet reads back when rebuilding the cache.
                _fileMatches = new DesignManagerFileCollection(Properties.New(Names.FileMatches));
            }
            _fileMatches.Add(fileMatch);
            return this;
        }

        public DesignManagerBatchFile DrawingEntityData(EntityData fileEntityData)
        {
            // The EntityData is written with both a data key and a pack key; the getter must use
            // the same pair to find it again.
            Properties.EntityDatas(Names.DrawingEntityData,Names.DrawingEntityDataPack, fileEntityData);
            return this;
        }
        
        public EntityData DrawingEntityData()
        {
            // Reads the set back and returns its first item, or null when nothing is stored or the
            // set is empty; RevisionEntityData and SourceRevisionEntityData follow the same
            // pattern.
            var entityDatas = Properties.EntityDatas(Names.DrawingEntityData,Names.DrawingEntityDataPack );
            return entityDatas?.FirstOrDefault();
        }

        public DesignManagerBatchFile RevisionEntityData(EntityData revisionEntityData)
        {
            Properties.EntityDatas(Names.RevisionEntityData,Names.RevisionEntityDataPack, revisionEntityData);
            return this;
        }            

        public EntityData RevisionEntityData()
        {
            var entityDatas = Properties.EntityDatas(Names.RevisionEntityData,Names.RevisionEntityDataPack );
            return entityDatas?.FirstOrDefault();
        }

        public DesignManagerBatchFile SourceRevisionEntityData(EntityData sourceRevisionEntityData)
        {
            Properties.EntityDatas(Names.SourceRevisionEntityData,Names.SourceRevisionEntityDataPack, sourceRevisionEntityData);
            return this;
        }

        public EntityData SourceRevisionEntityData()
        {
            var entityDatas = Properties.EntityDatas(Names.SourceRevisionEntityData,Names.SourceRevisionEntityDataPack );
            return entityDatas?.FirstOrDefault();
        }


        /// <summary>
        /// Rebuilds both caches from stored child entries after the base class has handled the
        /// properties. A missing entry leaves the matching cache as it was rather than clearing it.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            
            var fileMatchesProperties = Properties.Properties(Names.FileMatches);
            if ( fileMatchesProperties != null )
            {
                _fileMatches = new DesignManagerFileCollection(fileMatchesProperties);
            }
            
            var fileMatchProperties = Properties.Properties(Names.FileMatch);
            if ( fileMatchProperties != null )
            {
                _fileMatch = new DesignManagerFile(fileMatchProperties);
            }
        }

        /// <summary>
        /// Key names for the stored values; changing a string changes the stored key, so data
        /// written under the old key would no longer be read.
        /// </summary>
        private static class Names
        {
            // note the PropertyNames tool requires const strings as private methods to look correct

            public const string DesignManagerBatchFile =  "DesignManagerBatchFile" ;
            
            public const string FileName                    =  "FileName" ;
            public const string SplitSourceFileName                    =  "SplitSourceFileName" ;
            public const string SplitSourcePageNumber                    =  "SplitSourcePageNumber" ;
            public const string FileAction = "FileAction";
            
            public const string BatchId = "BatchId";
            public const string SourceFileItem = "SourceFileItem";
            
            public const string SourceRevisionEntityData = "SourceRevisionEntityData";
            public const string SourceRevisionEntityDataPack = "SourceRevisionEntityDataPack";
            
            public const string FileMatch                   =  "FileMatch" ;
            public const string FileMatches                    =  "FileMatches" ;
            /// <summary>
            /// Drawing entity data is stored under the FileEntityData keys, so the member name and
            /// the stored key differ.
            /// </summary>
            public const string DrawingEntityData           = "FileEntityData";
            public const string DrawingEntityDataPack       = "FileEntityDataPack";

            public const string RevisionEntityData = "RevisionEntityData";
            public const string RevisionEntityDataPack = "RevisionEntityDataPack";
            
            public const string ReferenceFiles              = "ReferenceFiles";

            public const string IsPrimary                   = "IsPrimary";
            
            public const string CanAdd = "CanAdd";
            public const string CanUpdate = "CanUpdate";
            public const string ValidationErrors = "ValidationErrors";
            public const string ValidationWarnings = "ValidationWarnings";
        }
    }

    public class DesignManagerBatchFileCollection : PropertiedCollection<DesignManagerBatchFile>
    {
        /// <summary>
        /// Both constructors pass createDesignManagerBatchFile, so each item's property collection
        /// is wrapped as a DesignManagerBatchFile.
        /// </summary>
        public DesignManagerBatchFileCollection(string name) : base(name,createDesignManagerBatchFile) { }

        public DesignManagerBatchFileCollection(PropertyCollection properties) : base(properties,createDesignManagerBatchFile) { }

        private static DesignManagerBatchFile createDesignManagerBatchFile(PropertyCollection properties)
        {
            return new DesignManagerBatchFile(properties);
        }
    }
}
