/*
 * Bundles a file name, its content as a stream, a preview byte array and a DisposeStream flag; the
 * byte-array constructor wraps the data in a new MemoryStream and sets that flag to true.
 */
using System.IO;
using System.Runtime.Serialization;

namespace alnevan.galnelio.file
{
	[DataContract]
	public class CreateBatchFile
	{
		[DataMember]
		public Stream DataStream
		{
			get;
			private set;
		}

		[DataMember]
		public bool DisposeStream
		{
			get;
			private set;
		}

		[DataMember]
		public byte[] Preview
		{
			get;
			private set;
		}

		[DataMember]
		public string Name
		{
			get;
			set;
		}

		/// <summary>
		/// A 10-byte data array becomes a 10-byte MemoryStream, with DisposeStream true.
		/// </summary>
		public CreateBatchFile( string name, byte[] data, byte[] preview )
			: this( name, new MemoryStream( data ), true, preview )
		{
		}

		public CreateBatchFile( string name, Stream dataStream, bool disposeStream, byte[] preview )
		{
			// Keeps the caller's stream reference as is, so reads through it move the caller's
			// stream position.
			this.DataStream = dataStream;
			this.DisposeStream = disposeStream;
			this.Name = name;
			this.Preview = preview;
		}
	}
}
