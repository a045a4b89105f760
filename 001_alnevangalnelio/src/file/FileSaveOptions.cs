using alnevan.galnelio.loader;
using alnevan.galnelio.file.loader;

namespace alnevan.galnelio.file
{
	/// <summary>
	/// Options that steer how a file is saved; reading and writing go through
	/// FileSaveOptionsLoader.
	/// </summary>
	[Loader(typeof(FileSaveOptionsLoader))]
	public class FileSaveOptions
	{
		bool _isTransformOperation;
		bool _saveAsEntity;
		long _saveOnPartitionId;

		public FileSaveOptions()
		{
		}

		/// <summary>
		/// Throws on a null argument because it reads its fields without a check.
		/// </summary>
		public FileSaveOptions(FileSaveOptions saveOption)
		{
			this.IsTransformOperation = saveOption.IsTransformOperation;
			this.SaveAsEntity = saveOption.SaveAsEntity;
			this.SaveOnPartitionId = saveOption.SaveOnPartitionId;
		}
		public bool IsTransformOperation
		{
			get {return _isTransformOperation;}
			set {_isTransformOperation = value;}
		}
		
		public bool SaveAsEntity
		{
			get {return _saveAsEntity;}
			set {_saveAsEntity = value;}
		}
		/// <summary>
		/// This allows the file save process to identify whether it should keep or overwrite an existing file version.
		/// Setting it to 0, by default, will keep all the new versions.
		/// </summary>
		public long SaveOnPartitionId
		{
			get {return _saveOnPartitionId;}
			set {_saveOnPartitionId = value;}
		}

	}
}
