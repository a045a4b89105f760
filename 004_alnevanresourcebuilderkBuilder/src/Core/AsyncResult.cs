/*
 * Wraps callback-style requests as tasks. The caller's delegate receives a fresh
 * TaskCompletionSource, and the returned task completes only when that delegate, at once or later,
 * sets a result, exception or cancellation on it.
 */
using alnevan.galnelio.common;
using System;
using System.Threading.Tasks;


namespace alnevan.resourcebuilder.kBuilder.Core
{
  public static class AsyncResult
  {
    public static Task<DataResult<T>> ProxyAsync<T>(Action<TaskCompletionSource<DataResult<T>>> dataRequest)
    {
      var tcs = new TaskCompletionSource<DataResult<T>>();
      dataRequest(tcs);

      return tcs.Task;
    }


    public static Task<Result> ProxyAsync(Action<TaskCompletionSource<Result>> request)
    {
      var tcs = new TaskCompletionSource<Result>();
      request(tcs);

      return tcs.Task;
    }
  }
}
