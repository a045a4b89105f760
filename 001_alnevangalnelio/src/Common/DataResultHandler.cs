namespace alnevan.galnelio.common
{
	/// <summary>
	/// A method that is called to handle the results.
	/// </summary>
	/// <param name="result">The result object that carries back the requested data.</param>
 public delegate void DataResultHandler<T>(DataResult<T> result);
}
