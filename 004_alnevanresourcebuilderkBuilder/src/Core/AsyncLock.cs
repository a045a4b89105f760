/*
 * Gives mutual exclusion through an AutoResetEvent that starts signalled. Each Lock call blocks
 * the calling thread until the event is free. Disposing the returned LockObject signals the event
 * again, which lets exactly one waiter in.
 */
using System;
using System.Threading;


namespace alnevan.resourcebuilder.kBuilder.Core
{
  public sealed class AsyncLock : IDisposable
  {
    private AutoResetEvent _resetEvent = null;


    public AsyncLock()
    {
      _resetEvent = new AutoResetEvent(true);
    }


    public AsyncLock.LockObject Lock()
    {
      return new LockObject(this);
    }


    public void Dispose()
    {
      _resetEvent.Dispose();
    }


    public sealed class LockObject : IDisposable
    {
      private AsyncLock _asyncLock = null;


      public LockObject(AsyncLock asyncLock)
      {
        _asyncLock = asyncLock;
        _asyncLock._resetEvent.WaitOne();
      }


      public void Dispose()
      {
        _asyncLock._resetEvent.Set();
      }
    }
  }
}
