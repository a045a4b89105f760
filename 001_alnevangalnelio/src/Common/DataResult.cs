/*
 * Adds a typed payload to Result. The constructors either take over another result's messages,
 * wrap a value, or start with one error.
 */
namespace alnevan.galnelio.common
{
    public class DataResult<T>: Result
    {
        public T Result { get; set; }

        public DataResult()
        {

        }

        public DataResult(Result result):base(result)
        {
        }

        public DataResult(T result)
        {
            Result = result;
        }

        public DataResult(string errorCaption, string errorDetails) : base(errorCaption, errorDetails)
        {
        }
    }
}
