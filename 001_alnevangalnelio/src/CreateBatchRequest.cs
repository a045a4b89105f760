/*
 * Collects the files for one batch create. Each AddFile call wraps either a byte array or a stream
 * in a CreateBatchFile and appends it; the stream form also takes a dispose flag, and both take
 * optional preview bytes. FileList returns the live list, not a copy.
 */
using System.Collections.Generic;
using System.IO;
using alnevan.galnelio.@file;

public class CreateBatchRequest
{
    private readonly List<CreateBatchFile> _fileList;

    public CreateBatchRequest()
    {
        _fileList = new List<CreateBatchFile>();
    }

    public void AddFile(string name, byte[] data, byte[] preview = null)
    {
        _fileList.Add(new CreateBatchFile(name, data, preview));
    }

    public void AddFile(string name, Stream dataStream, bool disposeStream = false, byte[] preview = null)
    {
        _fileList.Add(new CreateBatchFile(name, dataStream, disposeStream, preview));
    }

    public List<CreateBatchFile> FileList
    {
        get { return _fileList; }
    }
}
