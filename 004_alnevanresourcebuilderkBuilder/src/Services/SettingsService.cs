/*
 * Stores named settings of any type in a LiteDB database in the config folder, and keeps an
 * in-memory copy of every stored document keyed by setting name. Reads deserialize from that copy;
 * writes update the copy and the database and then raise PropertyChanged with the setting's name.
 * Load, run by the constructor and by Reset, first moves files from the old local config folder to
 * the current one and then reopens the database.
 */
using Caliburn.Micro;
using Gemini.Modules.Settings;
using alnevan.resourcebuilder.kBuilder.Helpers;
using LiteDB;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;

namespace alnevan.resourcebuilder.kBuilder.Services
{
    [Export(typeof(SettingsService))]
    public sealed class SettingsService : ISettingsService, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Wraps a value so that its setting name becomes the document _id, giving one document per
        /// setting.
        /// </summary>
        private sealed class Setting<T>
        {
            [BsonId]
            public string Name { get; set; }
            public T Data { get; set; }
        }

        private const string FileName = "Settings.bin";
        private const string FileNameDb = "Settings.db";
        private LiteDatabase _db;
        private Dictionary<string, BsonDocument> _settings;

        public SettingsService()
        {
            Load();
        }

        /// <summary>
        /// Returns defaultValue when the name is unknown or the stored Data is null.
        /// </summary>
        public T GetSetting<T>(string name, T defaultValue)
        {
            if (_settings.TryGetValue(name, out var bson))
            {
                T data = BsonMapper.Global.ToObject<Setting<T>>(bson).Data;
                return data == null ? defaultValue : data;
            }
            return defaultValue;
        }


        /// <summary>
        /// Upsert replaces any document with the same _id, so saving a name again overwrites its
        /// old value.
        /// </summary>
        public void SetSetting<T>(string name, T value)
        {
            var data = new Setting<T>() { Name = name, Data = value };
            var bson = BsonMapper.Global.ToDocument(data);
            _settings[name] = bson;
            _db.GetCollection<BsonDocument>("Settings").Upsert(bson);
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Rereads all settings from the database.
        /// </summary>
        public void Reset()
        {
            Load();
        }

        private void Load()
        {
            // Disposes the previous database before opening a new one.
            _db?.Dispose();
            Directory.CreateDirectory(PathHelper.ConfigPath);
            //Migration code
            if (Directory.Exists(PathHelper.LocalConfigPath))
            {
                try
                {
                    // Files are copied only where no file of the same name exists in the new
                    // folder, so current files are never overwritten. Any failure skips the
                    // delete, leaving the old folder for the next load to retry.
                    foreach (var localFile in Directory.GetFiles(PathHelper.LocalConfigPath))
                    {
                        var fileName = Path.GetFileName(localFile);
                        var newPath = Path.Combine(PathHelper.ConfigPath, fileName);
                        if (!File.Exists(newPath))
                        {
                            File.Copy(localFile, newPath);
                        }
                    }
                    Directory.Delete(PathHelper.LocalConfigPath, true); //Remove old path
                }
                catch
                {
                    //sink
                }
            }
            string file = Path.Combine(PathHelper.ConfigPath, FileNameDb);
            // A shared connection lets other processes open the same file, Upgrade allows older
            // data files to be upgraded, and dates are read back as UTC.
            _db = new LiteDatabase(new ConnectionString(file)
            {
                Upgrade = true,
                Connection = ConnectionType.Shared
            })
            {
                UtcDate = true
            };
            var settings = _db.GetCollection<BsonDocument>("Settings").FindAll();
            // The dictionary is only replaced when the collection has documents. Because _id is
            // unique in the collection, ToDictionary cannot meet a duplicate key.
            if (settings.Any())
            {
                _settings = settings.ToDictionary(d => d["_id"].AsString, d => d);
            }
            _settings = _settings ?? new Dictionary<string, BsonDocument>();
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }
}
