/*
 * Describes one stored design file: client id, file names, document, sheet and revision
 * identifiers, status strings, dates, markup and lock details, linked entity ids and a
 * discontinued flag. Every getter reads and every setter writes a named key in Properties, and
 * setters return the file so values can be chained. DesignManagerBatchFile holds these objects as
 * its matched file and candidate matches, and DesignManagerFileCollection wraps each stored child
 * collection as a DesignManagerFile.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.file
{
    public class DesignManagerFile : Propertied
    {
        /// <summary>
        /// The parameterless constructor starts a collection named DesignManagerFile; the other
        /// wraps one already built, as DesignManagerBatchFile.onPropertiesSet and the collection
        /// factory below do.
        /// </summary>
        public DesignManagerFile() : base(Names.DesignManagerFile) {}
        public DesignManagerFile(PropertyCollection properties):base(properties){}

        public Guid ClientId()
        {
            // The client id goes through the Guid accessors rather than being kept as a string.
            return Properties.Guid(Names.ClientId);
        }

        public DesignManagerFile ClientId(Guid clientId)
        {
            Properties.Guid(Names.ClientId,clientId);
            return this;
        }
        
        public string FileName()
        {
            return Properties.String(Names.FileName);
        }
        public DesignManagerFile FileName(string fileName)
        {
            Properties.String(Names.FileName,fileName);
            return this;
        }
        
        public string InitialFileName()
        {
            return Properties.String(Names.InitialFileName);
        }
        /// <summary>
        /// InitialFileName is a separate key from FileName, so setting one leaves the other
        /// unchanged.
        /// </summary>
        public DesignManagerFile InitialFileName(string initialFileName)
        {
            Properties.String(Names.InitialFileName,initialFileName);
            return this;
        }
        
        /// <summary>
        /// Statuses are plain strings with no check on their values, so any text a caller sets is
        /// stored as given; RevisionStatus works the same way.
        /// </summary>
        public string SubmitStatus()
        {
            return Properties.String(Names.SubmitStatus);
        }
        
        public DesignManagerFile SubmitStatus(string submitStatus)
        {
            Properties.String(Names.SubmitStatus,submitStatus);
            return this;
        }
        
        public string RevisionStatus()
        {
            return Properties.String(Names.RevisionStatus);
        }
        
        public DesignManagerFile RevisionStatus(string revisionStatus)
        {
            Properties.String(Names.RevisionStatus,revisionStatus);
            return this;
        }
        
        public string DocumentID()
        {
            return Properties.String(Names.DocumentID);
        }
        public DesignManagerFile DocumentID(string documentID)
        {
            Properties.String(Names.DocumentID,documentID);
            return this;
        }
        
        public string SheetNumber()
        {
            return Properties.String(Names.SheetNumber);
        }
        public DesignManagerFile SheetNumber(string sheetNumber)
        {
            Properties.String(Names.SheetNumber,sheetNumber);
            return this;
        }
        
        public string Revision()
        {
            return Properties.String(Names.Revision);
        }
        public DesignManagerFile Revision(string revision)
        {
            Properties.String(Names.Revision,revision);
            return this;
        }
        
        public DateTime? RevisionDate()
        {
            // RevisionDate uses the Date accessors while CreatedDateTime uses the DateTime
            // accessors, so the two are read and written through different accessor pairs.
            return Properties.DateOrDefault(Names.RevisionDate);
        }
        public DesignManagerFile RevisionDate(DateTime? revisionDate)
        {
            Properties.Date(Names.RevisionDate,revisionDate);
            return this;
        }
        
        public DateTime? CreatedDateTime()
        {
            return Properties.DateTimeOrDefault(Names.CreatedDateTime);
        }
        
        public DesignManagerFile CreatedDateTime(DateTime? createdDateTime)
        {
            Properties.DateTime(Names.CreatedDateTime,createdDateTime);
            return this;
        }
        
        public bool CurrentRevision()
        {
            // CurrentRevision and HasMarkups pass false as the default for a missing flag.
            return Properties.BoolOrDefault(Names.CurrentRevision,false).Value;
        }

        public DesignManagerFile CurrentRevision(bool currentRevision)
        {
            Properties.Bool(Names.CurrentRevision,currentRevision);
            return this;
        }
        
        public bool HasMarkups()
        {
            return Properties.BoolOrDefault(Names.HasMarkups,false).Value;
        }

        public DesignManagerFile HasMarkups(bool hasMarkups)
        {
            Properties.Bool(Names.HasMarkups,hasMarkups);
            return this;
        }
        
        public string LockKey()
        {
            return Properties.String(Names.LockKey);
        }
        
        public DesignManagerFile LockKey(string lockKey)
        {
            Properties.String(Names.LockKey,lockKey);
            return this;
        }

        public long DrawingEntityId()
        {
            // Entity ids are read through Long with no default, unlike the defaulted flags above;
            // RevisionEntityId does the same.
            return Properties.Long(Names.DrawingEntityId);
        }
        
        public DesignManagerFile DrawingEntityId(long entityId)
        {
            Properties.Long(Names.DrawingEntityId,entityId);
            return this;
        }

        public long RevisionEntityId()
        {
            return Properties.Long(Names.RevisionEntityId);
        }
        
        public DesignManagerFile RevisionEntityId(long entityId)
        {
            Properties.Long(Names.RevisionEntityId,entityId);
            return this;
        }


        public bool Discontinued()
        {
            // Uses GetValueOrDefault rather than Value, so a null result also reads as false.
            return Properties.BoolOrDefault(Names.Discontinued,false).GetValueOrDefault();
        }

        public DesignManagerFile Discontinued(bool discontinued)
        {
            Properties.Bool(Names.Discontinued,discontinued);
            return this;
        }
 
        /// <summary>
        /// Stored key names; each must match the key used when the data was written, or the getters
        /// will not find it.
        /// </summary>
        private static class Names
        {
            // note the PropertyNames tool requires const strings as private methods to look correct

            public const string DesignManagerFile          = "DesignManagerFile"      ;
            public const string FileName                    =  "FileName" ;
            public const string InitialFileName                    =  "InitialFileName" ;
            public const string SheetNumber                 =  "SheetNumber"         ;
            public const string DocumentID                  =  "DocumentID"          ;
            public const string Revision                    =  "Revision"            ;
            public const string RevisionDate                =  "RevisionDate"        ;

            public const string DrawingEntityId             =  "DrawingEntityId";
            public const string RevisionEntityId            =  "RevisionEntityId"    ;
            public const string CurrentRevision             =  "CurrentRevision"     ;
            public const string LockKey                     =  "LockKey"             ;
            public const string CreatedDateTime             =  "CreatedDateTime"     ;
            public const string SubmitStatus                =  "SubmitStatus"        ;
            public const string RevisionStatus              =  "RevisionStatus"      ;
            public const string HasMarkups                  =  "HasMarkups"          ;
            public const string ClientId                    ="ClientId";
            
            
            public const string Discontinued = "Discontinued";
        }     
    }

    public class DesignManagerFileCollection : PropertiedCollection<DesignManagerFile>
    {
        public DesignManagerFileCollection(string name) : base(name,createDesignManagerFile) { }

        public DesignManagerFileCollection(PropertyCollection properties) : base(properties,createDesignManagerFile) { }

        /// <summary>
        /// Factory passed to the base collection so that each child property collection becomes a
        /// DesignManagerFile.
        /// </summary>
        private static DesignManagerFile createDesignManagerFile(PropertyCollection properties)
        {
            return new DesignManagerFile(properties);
        }
    }

}
