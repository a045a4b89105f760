using System.Threading.Tasks;

namespace alnevan.galnelio.file {

    /// <summary>
    /// Uploads the files of a FileBatch one after another.
    /// </summary>
    public interface IFileBatchFileUploader {
        Task Run(FileBatch fileBatch);

        void CancelFile(FileBatchFile file);

        void CancelCurrent();
    }
}
