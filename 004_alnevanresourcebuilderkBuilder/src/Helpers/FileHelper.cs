/*
 * File helpers. Deletion opens the file exclusively with DeleteOnClose, in sync and async forms,
 * and Try variants turn a missing file or any exception into false. Other methods create empty
 * files, read and clear the read-only flag, write a temporary XML file and read UTF-8 text. The
 * read helpers return null for a missing path instead of throwing.
 */
using alnevan.galnelio.utility;
using System;
using System.IO;
using System.Threading.Tasks;

namespace alnevan.resourcebuilder.kBuilder.Helpers
{
    public static class FileHelper
    {
        public static async Task<bool> TryDeleteAsync(string filename)
        {
            // A null, empty or missing name returns false without attempting a delete.
            if (string.IsNullOrEmpty(filename) || !File.Exists(filename))
                return false;

            try
            {
                await DeleteAsync(filename);

                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool TryDelete(string filename)
        {
            if (string.IsNullOrEmpty(filename) || !File.Exists(filename))
                return false;

            try
            {
                Delete(filename);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes file without delete protection
        /// </summary>
        public static async Task DeleteAsync(string filename)
        {
            // The open-and-close runs on a thread-pool task, so the caller is not blocked.
            await Task.Factory.StartNew(() => {
                if (!File.Exists(filename))
                    return;
                // FileShare.None makes the open fail while any other handle is open; DeleteOnClose
                // has the system remove the file when the empty using block closes the handle.
                using (new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.None, 1, FileOptions.DeleteOnClose)) { }
            });
        }

        /// <summary>
        /// Deletes file without delete protection
        /// </summary>
        public static void Delete(string filename)
        {
            // A missing file is a no-op rather than an exception.
            if (!File.Exists(filename))
                return;
            using (new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.None, 1, FileOptions.DeleteOnClose)) { }
        }

        public static void CreateEmpty(string filename)
        {
            CreateEmpty(filename, System.Text.Encoding.UTF8);
        }

        public static void CreateEmpty(string filename, System.Text.Encoding encoding)
        {
            // Append is false, so an existing file is truncated to empty.
            using (new StreamWriter(filename, false, encoding)) { }
        }

        public static bool IsReadOnly(string path)
        {
            // A missing path counts as not read-only.
            return File.Exists(path) && File.GetAttributes(path).HasFlag(FileAttributes.ReadOnly);
        }

        public static void RemoveReadOnly(string path)
        {
            // A missing path is ignored.
            if (File.Exists(path))
            {
                var attributes = File.GetAttributes(path);
                File.SetAttributes(path, attributes.Remove(FileAttributes.ReadOnly));
            }
        }

        public static async Task<string> WriteTempContent(string content)
        {
            // A fresh GUID-named file in the temp folder; the caller owns it and must delete it.
            var file = PathHelper.GetTempFileName(".xml");
            using (StreamWriter fileSW = new StreamWriter(file, false, System.Text.Encoding.UTF8))
            {
                await fileSW.WriteAsync(content);
            }
            return file;
        }

        public static async Task<string> ReadContents(string path)
        {
            if (!File.Exists(path))
                return null;

            using (StreamReader fileSR = new StreamReader(path, System.Text.Encoding.UTF8))
            {
                return await fileSR.ReadToEndAsync();
            }
        }

        public static StreamReader OpenStreamReader(string path)
        {
            if (!File.Exists(path))
                return null;

            // The caller owns the returned reader and must dispose it; null means the file does
            // not exist.
            return new StreamReader(path, System.Text.Encoding.UTF8);
        }
    }
}
