/*
 * Holds the on/off settings for a file control: history, adding, selecting, saving, opening,
 * deleting and marking up files, which version details to show, whether documents are listed, and
 * whether markup can be extracted along with a label for that option. Most flags are plain bools,
 * while CanDeleteCurrent and CanMarkupExtract use BooleanType from the common namespace. The copy
 * constructor copies each of the fifteen properties one by one, so a property added to the class
 * must also be added there or it will be left at its default in copies.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.appresource;
using alnevan.galnelio.ui;
using Newtonsoft.Json;
using alnevan.galnelio.common;
using alnevan.galnelio.hub;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.step;
using alnevan.galnelio.condition;
using alnevan.galnelio.hub.condition;

namespace alnevan.galnelio.ui
{
    public class FileControlSettings : ControlSettings
    {
        #region Private Members
        private bool _showHistory;
        /// <summary>
        /// Uses BooleanType rather than bool, unlike most flags here, so a new instance holds
        /// BooleanType's default value rather than false.
        /// </summary>
        private BooleanType _canDeleteCurrent;
        private bool _canAddFiles;
        private bool _canSelectEntities;
        private bool _canSaveFiles;
        private bool _showFileNameInVersion;
        private bool _showContributor;
        private bool _showUploaded;
        private bool _showMarkup;
        /// <summary>
        /// CanDelete is a separate setting from CanDeleteCurrent; each is read and copied on its
        /// own.
        /// </summary>
        private bool _canDelete;
        private bool _canMarkup;
        private bool _canOpenFiles;
        private bool _showAlnevanDocuments;
        /// <summary>
        /// Kept apart from CanMarkup, so markup and markup extraction can be switched
        /// independently; also a BooleanType rather than a bool.
        /// </summary>
        private BooleanType _canMarkupExtract;
        /// <summary>
        /// Label text shown for the markup extract option; null until set.
        /// </summary>
        private string _markupExtractLabel;
        #endregion

        #region Public Properties
        public bool ShowHistory
        {
            get { return _showHistory; }
            set { _showHistory = value; }
        }

        public BooleanType CanDeleteCurrent
        {
            get { return _canDeleteCurrent; }
            set { _canDeleteCurrent = value; }
        }

        public bool CanAddFiles
        {
            get { return _canAddFiles; }
            set { _canAddFiles = value; }
        }

        public bool CanSelectEntities
        {
            get { return _canSelectEntities; }
            set { _canSelectEntities = value; }
        }

        public bool CanSaveFiles
        {
            get { return _canSaveFiles; }
            set { _canSaveFiles = value; }
        }

        public bool ShowFileNameInVersion
        {
            get { return _showFileNameInVersion; }
            set { _showFileNameInVersion = value; }
        }

        public bool ShowContributor
        {
            get { return _showContributor; }
            set { _showContributor = value; }
        }

        public bool ShowUploaded
        {
            get { return _showUploaded; }
            set { _showUploaded = value; }
        }

        public bool ShowMarkup
        {
            get { return _showMarkup; }
            set { _showMarkup = value; }
        }

        public bool CanDelete
        {
            get { return _canDelete; }
            set { _canDelete = value; }
        }

        public bool CanMarkup
        {
            get { return _canMarkup; }
            set { _canMarkup = value; }
        }

        public bool CanOpenFiles
        {
            get { return _canOpenFiles; }
            set { _canOpenFiles = value; }
        }

        public bool ShowAlnevanDocuments
        {
            get { return _showAlnevanDocuments; }
            set { _showAlnevanDocuments = value; }
        }

        public BooleanType CanMarkupExtract
        {
            get { return _canMarkupExtract; }
            set { _canMarkupExtract = value; }
        }

        public string MarkupExtractLabel
        {
            get { return _markupExtractLabel; }
            set { _markupExtractLabel = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Every bool starts false, and each BooleanType and the label start at their type's
        /// default.
        /// </summary>
        public FileControlSettings()
        {
        }

        /// <summary>
        /// Each value is a bool, a BooleanType or a string, so the copy is built with plain
        /// assignments and no nested objects are created.
        /// </summary>
        public FileControlSettings(FileControlSettings fileControlSettings)
        {
            ShowHistory = fileControlSettings.ShowHistory;
            CanDeleteCurrent = fileControlSettings.CanDeleteCurrent;
            CanAddFiles = fileControlSettings.CanAddFiles;
            CanSelectEntities = fileControlSettings.CanSelectEntities;
            CanSaveFiles = fileControlSettings.CanSaveFiles;
            ShowFileNameInVersion = fileControlSettings.ShowFileNameInVersion;
            ShowContributor = fileControlSettings.ShowContributor;
            ShowUploaded = fileControlSettings.ShowUploaded;
            ShowMarkup = fileControlSettings.ShowMarkup;
            CanDelete = fileControlSettings.CanDelete;
            CanMarkup = fileControlSettings.CanMarkup;
            CanOpenFiles = fileControlSettings.CanOpenFiles;
            ShowAlnevanDocuments = fileControlSettings.ShowAlnevanDocuments;
            CanMarkupExtract = fileControlSettings.CanMarkupExtract;
            MarkupExtractLabel = fileControlSettings.MarkupExtractLabel;
        }
        #endregion
    }
}
