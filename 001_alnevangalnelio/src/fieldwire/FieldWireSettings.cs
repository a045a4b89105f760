/*
 * Holds one folder partition's FieldWire sync settings: the partition id, whether FieldWire is
 * installed, the last sync time, whether syncing is on, and the sync account's id, key and label.
 * FieldWireSettingsLoader maps each of these seven properties to an attribute of the same Xml name
 * and back. The controller uses it to send settings to the command layer as XML and to parse the
 * reply into this object.
 */
using System;
using System.Xml.Linq;
using alnevan.galnelio.utility;


namespace alnevan.galnelio.fieldwire
{
	public class FieldWireSettings
	{
		/// <summary>
		/// Backing fields for the public properties below; the properties add no checks, so any
		/// value, including a null string, is stored as given.
		/// </summary>
		private long _folderPartitionId;
		private bool _isFieldWireInstalled;
		private DateTime _lastSyncDateTime;
		private bool _syncWithFieldWire;
		private long  _fieldWireSyncAccountId;
		private string _fieldSyncSyncAccountKey;
		private string _fieldWireSyncAccountLabel;
		
		public long FolderPartitionId
		{
			get { return _folderPartitionId; }
			set { _folderPartitionId = value; }
		}
		
		public bool IsFieldWireInstalled
		{
			get { return _isFieldWireInstalled; }
			set  { _isFieldWireInstalled = value; }
		}

		public DateTime LastSyncDateTime
		{
			get { return _lastSyncDateTime; }
			set { _lastSyncDateTime = value; }
		}
		
		public bool SyncWithFieldWire
		{
			get { return _syncWithFieldWire; }
			set { _syncWithFieldWire = value; }
		}

		public long FieldWireSyncAccountId
		{
			get { return _fieldWireSyncAccountId; }
			set { _fieldWireSyncAccountId = value; }
		}

		public string FieldWireSyncAccountKey
		{
			get { return _fieldSyncSyncAccountKey; }
			set { _fieldSyncSyncAccountKey = value; }
		}

		public string FieldWireSyncAccountLabel
		{
			get { return _fieldWireSyncAccountLabel; }
			set { _fieldWireSyncAccountLabel = value; }
		}
	}
	
	public class FieldWireSettingsLoader
	{
		/// <summary>
		/// Each value is read by its own name with the typed Get helpers, and none depends on
		/// another, so the order of these reads does not matter.
		/// </summary>
		public FieldWireSettings CreateFromXml(XElement fieldWireSettingsXml)
		{
			long    folderPartitionId   = fieldWireSettingsXml.GetLong(Xml.FolderPartitionId);
			long    fieldWireSyncAccountId = fieldWireSettingsXml.GetLong(Xml.FieldWireSyncAccountId);
            string  fieldWireSyncAccountLabel = fieldWireSettingsXml.GetString(Xml.FieldWireSyncAccountLabel);
            string  fieldWireSyncAccountKey = fieldWireSettingsXml.GetString(Xml.FieldWireSyncAccountKey);
			DateTime lastSyncDateTime   = fieldWireSettingsXml.GetDateTime(Xml.LastSyncDateTime);
			bool    syncWithFieldWire   = fieldWireSettingsXml.GetBool(Xml.SyncWithFieldWire);
			bool    isFieldWireInstalled = fieldWireSettingsXml.GetBool(Xml.IsFieldWireInstalled);

			var fieldWireSettings       = new FieldWireSettings
			{
				FolderPartitionId          = folderPartitionId,
				FieldWireSyncAccountId     = fieldWireSyncAccountId,
                FieldWireSyncAccountKey    = fieldWireSyncAccountKey,
                FieldWireSyncAccountLabel  = fieldWireSyncAccountLabel,
				LastSyncDateTime           = lastSyncDateTime,
				SyncWithFieldWire          = syncWithFieldWire,
				IsFieldWireInstalled       = isFieldWireInstalled
			};

			return fieldWireSettings;
		}

		/// <summary>
		/// Writes every property as an attribute of a new element named Xml.FieldWireSettings, the
		/// inverse of CreateFromXml.
		/// </summary>
		public XElement CreateXml(FieldWireSettings fieldWireSettings)
		{
			XElement fieldWireSettingsXml = new XElement(Xml.FieldWireSettings);
			fieldWireSettingsXml.SetAttributeValue(Xml.FolderPartitionId,        fieldWireSettings.FolderPartitionId);
			// XLinq formats a DateTime attribute with XmlConvert in round-trip form, so the Kind
			// is kept in the text and a UTC time ends with Z.
			fieldWireSettingsXml.SetAttributeValue(Xml.LastSyncDateTime,         fieldWireSettings.LastSyncDateTime);
			fieldWireSettingsXml.SetAttributeValue(Xml.FieldWireSyncAccountId,   fieldWireSettings.FieldWireSyncAccountId);
			// SetAttributeValue skips a null value, so a null key or label leaves no attribute at
			// all rather than an empty one.
			fieldWireSettingsXml.SetAttributeValue(Xml.FieldWireSyncAccountKey,   fieldWireSettings.FieldWireSyncAccountKey);
			fieldWireSettingsXml.SetAttributeValue(Xml.FieldWireSyncAccountLabel,fieldWireSettings.FieldWireSyncAccountLabel);
			fieldWireSettingsXml.SetAttributeValue(Xml.SyncWithFieldWire,        fieldWireSettings.SyncWithFieldWire);
			fieldWireSettingsXml.SetAttributeValue(Xml.IsFieldWireInstalled,     fieldWireSettings.IsFieldWireInstalled);

			return fieldWireSettingsXml;
		}
	}
}
