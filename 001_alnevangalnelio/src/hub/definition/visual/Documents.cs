/*
 * Describes a documents field in a visual definition, with every setting kept in the field's
 * property collection. Flags and paths are read and written straight through that collection.
 * Intakes, display fields, sorts and the edit settings are also held as typed wrappers in fields.
 * Each wrapper is created on its own child node on first add or by IBuild.Prepare, and
 * onPropertiesSet rebuilds the wrappers from child nodes already present. Culturize then runs the
 * visible labels through a tokenizer the caller supplies.
 */
using System;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.query.sort;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.ui;

namespace alnevan.galnelio.hub.definition.visual
{
    [System.ComponentModel.Bindable(true)]
    public class Documents : alnevan.galnelio.hub.definition.visual.Field<Documents>, IBuild
    {
        /// <summary>
        /// Property keys and node names. Type returns Documents, and the child collections live
        /// under Intakes, Fields, Sorts and Edit, so renaming one of these changes where existing
        /// definitions are read from.
        /// </summary>
        public static class Names
        {
            public const string Documents = "Documents";
            public const string DocumentSourceType = "DocumentSourceType";
            public const string CanUpload = "CanUpload";
            public const string CanDownload = "CanDownload";
            public const string CanRemove = "CanRemove";
            public const string CanRemoveDomainFilesOnly = "CanRemoveDomainFilesOnly";
            public const string CanUpdate = "CanUpdate";
            public const string CanAdd = "CanAdd";
            public const string CanEdit = "CanEdit";
            public const string CanOpen = "CanOpen";
            public const string Intakes = "Intakes";
            public const string Fields = "Fields";
            public const string Sorts = "Sorts";
            public const string Edit = "Edit";
            public const string TargetEntityDef = "TargetEntityDef";
            public const string SourceEntityDef = "SourceEntityDef";
            public const string TargetSourceFilePath = "TargetSourceFilePath";
            public const string TargetRenderFilePath = "TargetRenderFilePath";
            /// <summary>
            /// Uses the same feature:view form that EmbeddedWorksheetSelector builds by joining its
            /// prefix and view name with a colon.
            /// </summary>
            public const string DocumentsEditForm = "Documents:DocumentsEditView";
        }

        /// <summary>
        /// Typed wrappers over child property nodes. Each stays null until its first add, until
        /// Prepare runs, or until onPropertiesSet finds a stored node; the getters hide null behind
        /// an empty ordered instance.
        /// </summary>
        private IntakeCollection _intakes;
        private DocumentsFieldCollection _documentFields;
        private DocumentsEdit _documentsEdit;
        private SortCollection _sorts;

        [System.ComponentModel.Bindable(true)]
        public IOrdered<Intake> Intakes()
        {
            // When no intake collection exists, returns the shared empty instance, so callers get
            // an empty sequence instead of null.
            return _intakes ?? OrderedHelper<Intake>.Empty;
        }

        [System.ComponentModel.Bindable(false)]
        public IOrdered<Intake> EntityIntakes()
        {
            if (_intakes != null)
            {
                // This collection gets its own Intakes node, detached from the stored one.
                IntakeCollection intakes = new IntakeCollection(Names.Intakes);

                foreach (Intake intake in _intakes)
                {
                    // Keeps only document-source intakes whose source definition has PropertyName
                    // exactly "Entity" (string.Equals, ordinal and case-sensitive). For example,
                    // an intake with PropertyName "File" goes to FileIntakes instead, and intakes
                    // with any other IntakeFromType appear in neither list.
                    if (intake.IntakeFromType() == IntakeFromType.DocumentSource &&
                        intake.DocumentSourceDefinition() != null
                        && intake.DocumentSourceDefinition().Properties.PropertyName.Equals("Entity"))
                    {
                        intakes.Add(intake);
                    }
                }

                return intakes;
            }

            return OrderedHelper<Intake>.Empty;
        }

        [System.ComponentModel.Bindable(false)]
        public IOrdered<Intake> FileIntakes()
        {
            if (_intakes != null)
            {
                // Built fresh on every call, as in EntityIntakes, so adding to the result does not
                // add to _intakes.
                IntakeCollection intakes = new IntakeCollection(Names.Intakes);

                foreach (Intake intake in _intakes)
                {
                    // Same filter as EntityIntakes, but matching PropertyName "File".
                    if (intake.IntakeFromType() == IntakeFromType.DocumentSource &&
                        intake.DocumentSourceDefinition() != null
                        && intake.DocumentSourceDefinition().Properties.PropertyName.Equals("File"))
                    {
                        intakes.Add(intake);
                    }
                }

                return intakes;
            }

            return OrderedHelper<Intake>.Empty;
        }

        public Documents Intake(Intake intake)
        {
            // Creates the collection only while it is still null, so calling this before or after
            // Prepare gives the same result.
            createIntakes();

            _intakes.Add(intake);

            return this;
        }

        private void createIntakes()
        {
            if (_intakes == null)
            {
                // Sits on a node made by Properties.New under the Intakes key, the same key
                // onPropertiesSet looks up when rebuilding.
                _intakes = new IntakeCollection(Properties.New(Names.Intakes));
            }
        }

        public Documents Field(DocumentsField documentField)
        {
            createFields();

            _documentFields.Add(documentField);

            return this;
        }

        [System.ComponentModel.Bindable(true)]
        public IOrdered<DocumentsField> Fields()
        {
            return _documentFields ?? OrderedHelper<DocumentsField>.Empty;
        }

        private void createFields()
        {
            if (_documentFields == null)
            {
                // Stored under the Fields key, which onPropertiesSet reads back into a
                // DocumentsFieldCollection.
                _documentFields = new DocumentsFieldCollection(Properties.New(Names.Fields));
            }
        }

        /// <summary>
        /// Stores the edit under the Edit property node, which onPropertiesSet reads back.
        /// </summary>
        public Documents Edit(DocumentsEdit documentsEdit)
        {
            _documentsEdit = documentsEdit;
            // Keeps the typed object and its node in step. Passing null sets the field to null and
            // passes null as the node.
            Properties.Properties(Names.Edit, documentsEdit?.Properties);

            return this;
        }


        [System.ComponentModel.Bindable(true)]
        public DocumentsEdit Edit()
        {
            // Null until Edit(DocumentsEdit) is called or onPropertiesSet finds an Edit node,
            // which is why Culturize guards its use.
            return _documentsEdit;
        }


        [System.ComponentModel.Bindable(true)] 
        public IOrdered<Sort> Sorts()
        {
            return this._sorts ?? OrderedHelper<Sort>.Empty;
        }

        public Documents Sort(Sort sort)
        {
            addSort(sort);
            return this;
        }

        public SortBuilder<Documents> Sort(string path)
        {
            // Passes addSort as the callback, so a sort the builder hands back goes through the
            // same lazy creation as Sort(Sort).
            return new SortBuilder<Documents>(this, this.addSort, path);
        }

        public Documents RemoveSort(Sort sort)
        {
            // Does nothing when no sort has been added yet.
            this._sorts?.Remove(sort);
            return this;
        }

        public Documents ClearSorts()
        {
            if (this._sorts != null)
            {
                // Empties the collection but keeps it, so Sorts() afterwards returns this empty
                // collection rather than the shared empty instance.
                this._sorts.Clear();
            }

            return this;
        }


        private void addSort(Sort sort)
        {
            createSorts();
            this._sorts.Add(sort);
        }

        /// <summary>
        /// Protected, so subclasses can call it as well. Like the private create methods, it only
        /// builds the collection while the collection is null.
        /// </summary>
        protected void createSorts()
        {
            if (this._sorts == null)
            {
                this._sorts = new SortCollection(Properties.New(Names.Sorts));
            }
        }

        public override string Type => Names.Documents;

        [System.ComponentModel.Bindable(true)]
        public bool CanDownload()
        {
            // Download, remove, update, edit, add, open and upload all default to true when their
            // key is absent, so only an explicit false turns one off. For example, a newly built
            // Documents reports CanRemove() as true.
            return this.Properties.BoolOrDefault(Names.CanDownload, true).GetValueOrDefault();
        }

        public Documents CanDownload(bool value)
        {
            this.Properties.Bool(Names.CanDownload, value);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        public bool CanRemove()
        {
            return this.Properties.BoolOrDefault(Names.CanRemove, true).GetValueOrDefault();
        }

        public Documents CanRemove(bool value)
        {
            this.Properties.Bool(Names.CanRemove, value);
            return this;
        }
        
        [System.ComponentModel.Bindable(true)]
        public bool CanRemoveDomainFilesOnly()
        {
            // The only flag here that defaults to false, so it is off unless set explicitly.
            return this.Properties.BoolOrDefault(Names.CanRemoveDomainFilesOnly, false).GetValueOrDefault();
        }

        public Documents CanRemoveDomainFilesOnly(bool value)
        {
            this.Properties.Bool(Names.CanRemoveDomainFilesOnly, value);
            return this;
        }
        
        [System.ComponentModel.Bindable(true)]
        public bool CanUpdate()
        {
            return this.Properties.BoolOrDefault(Names.CanUpdate, true).GetValueOrDefault();
        }

        public Documents CanUpdate(bool value)
        {
            this.Properties.Bool(Names.CanUpdate, value);
            return this;
        }
        
        [System.ComponentModel.Bindable(true)]
        public bool CanEdit()
        {
            return this.Properties.BoolOrDefault(Names.CanEdit, true).GetValueOrDefault();
        }

        public Documents CanEdit(bool value)
        {
            this.Properties.Bool(Names.CanEdit, value);
            return this;
        }
        
        [System.ComponentModel.Bindable(true)]
        public bool CanAdd()
        {
            return this.Properties.BoolOrDefault(Names.CanAdd, true).GetValueOrDefault();
        }

        public Documents CanAdd(bool value)
        {
            this.Properties.Bool(Names.CanAdd, value);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        public bool CanOpen()
        {
            return this.Properties.BoolOrDefault(Names.CanOpen, true).GetValueOrDefault();
        }

        public Documents CanOpen(bool value)
        {
            this.Properties.Bool(Names.CanOpen, value);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        public bool CanUpload()
        {
            return this.Properties.BoolOrDefault(Names.CanUpload, true).GetValueOrDefault();
        }

        public Documents CanUpload(bool value)
        {
            this.Properties.Bool(Names.CanUpload, value);
            return this;
        }

        /// <summary>
        /// The PathEditor attribute refers to SourceEntityDef here and to TargetEntityDef on
        /// TargetRenderFilePath, pairing each path with one entity definition property.
        /// </summary>
        [System.ComponentModel.Bindable(true)]
        [PathEditor("SourceEntityDef", null)]
        public string TargetSourceFilePath()
        {
            // No default is supplied, so an unset path yields whatever String returns for a
            // missing key.
            return this.Properties.String(Names.TargetSourceFilePath);
        } 

        public Documents TargetSourceFilePath(string path)
        {
            this.Properties.String(Names.TargetSourceFilePath, path);
            return this; 
        }
        
        [System.ComponentModel.Bindable(true)]
        [PathEditor("TargetEntityDef", null)]
        public string TargetRenderFilePath()
        {
            return this.Properties.String(Names.TargetRenderFilePath);
        } 

        public Documents TargetRenderFilePath(string path)
        {
            this.Properties.String(Names.TargetRenderFilePath, path);
            return this; 
        }
        
        [System.ComponentModel.Bindable(true)]
        [EntityDefEditor(true, false)]
        public string TargetEntityDef()
        {
            return this.Properties.String(Names.TargetEntityDef);
        }

        public Documents TargetEntityDef(string entityDef)
        {
            this.Properties.String(Names.TargetEntityDef, entityDef);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        [EntityDefEditor(true, false)]
        public string SourceEntityDef()
        {
            return this.Properties.String(Names.SourceEntityDef);
        }

        public Documents SourceEntityDef(string entityDef)
        {
            this.Properties.String(Names.SourceEntityDef, entityDef);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        public DocumentSourceType DocumentSourceType()
        {
            // Falls back to DocumentSourceType.File when nothing is stored.
            return this.Properties.EnumOrDefault<DocumentSourceType>(Names.DocumentSourceType, alnevan.galnelio.hub.definition.visual.DocumentSourceType.File);
        }

        public Documents DocumentSourceType(DocumentSourceType documentSourceType)
        {
            this.Properties.Enum<DocumentSourceType>(Names.DocumentSourceType, documentSourceType);
            return this;
        }

        /// <summary>
        /// Starts a new definition named by Names.Documents; the other constructor wraps an
        /// existing property collection.
        /// </summary>
        public Documents() : base(Names.Documents)
        {
        }

        public Documents(PropertyCollection properties) : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            // The base hook runs first. Then each typed wrapper is rebuilt over its stored child
            // node; a missing node leaves that field unchanged.
            base.onPropertiesSet();

            PropertyCollection intakes = Properties.Properties(Names.Intakes);
            
            if (intakes != null)
            {
                _intakes = new IntakeCollection(intakes);
            }

            PropertyCollection documentFields = Properties.Properties(Names.Fields);

            if (documentFields != null)
            {
                _documentFields = new DocumentsFieldCollection(documentFields);
            }
            
            PropertyCollection sorts = Properties.Properties(Names.Sorts);
            
            if (sorts != null) 
            {
                this._sorts = new SortCollection(sorts);
            }

            PropertyCollection documentEdit = Properties.Properties(Names.Edit);

            if (documentEdit != null)
            {
                // The Edit node becomes a DocumentsEdit, whose own onPropertiesSet restores its
                // prompt.
                _documentsEdit = new DocumentsEdit(documentEdit);
            }
        }

        /// <summary>
        /// Overwrites labels in place with the tokenizer's output, covering the field label, the
        /// edit prompt label and each display field's Label and LabelUpper. Each call feeds the
        /// current text back into the tokenizer.
        /// </summary>
        public void Culturize(Func<string, string> tokenizer)
        {
            Label(tokenizer(Label()));

            // Skipped when there is no edit or the edit has no prompt.
            if (Edit()?.Prompt() != null)
            {
                Edit().Prompt().Label(tokenizer(Edit().Prompt().Label()));
            }

            if (Fields() != null && Fields().Any() )
            {
                foreach (DocumentsField documentField in Fields())
                {
                    documentField.Label(tokenizer(documentField.Label()));
                    documentField.LabelUpper(tokenizer(documentField.LabelUpper()));
                }
            }
        }

        void IBuild.Prepare()
        {
            // Creates the field, intake and sort collections if they are missing, without adding
            // items. Edit settings are not created here, so Edit() can still be null after
            // Prepare.
            createFields();
            createIntakes();
            createSorts();
        }

    }
}
