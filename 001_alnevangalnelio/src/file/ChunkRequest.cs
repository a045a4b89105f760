namespace alnevan.galnelio.file
{
	/// <summary>
	/// <para>A request object for chunking server side, instead of in the client.
	/// Start and length have inclusive semantics from the client side.
	/// However, on the package side, FileController will convert to ktl_range 
	/// format which has exclusive semantics.</para>
	/// </summary>
	public class ChunkRequest
	{
		/// <summary>
		/// Index of first byte in file to get. 
		/// First-index is inclusive. From the client's perspective, if we're chunking,
		/// use start=0...start=1mb is 1 mb chunk, start=1mb..start=2mb is 1mb at offset 1...2mb.
		/// </summary>
		public long Start { get; set; }
		/// <summary>
		/// Length from the first byte asked for to last byte inclusive.
		/// If we're chunking, we should chunk as last chunk:  start + chunk_size - 1
		/// </summary>
		public long Length { get; set; }
	}
}
