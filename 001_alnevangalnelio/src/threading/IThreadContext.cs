using System;

namespace alnevan.galnelio.threading
{
    /// <summary>
    /// The IThreadContext interface is used to pass, or capture, a thread context from the current thread. Note that this context can be null, depending
    /// on the implementation. 
    /// </summary>
    public interface IThreadContext
    {
        /// <summary>
        /// This function is used to control the calling thread's context, and allow this thread context to be under the control of the newly created disposable 
        /// context returned by this function, providing the <see cref="ThreadContext"/> type, so that this contexts value can be read or modified by the calling
        /// thread. It returns an <see cref="IDisposable"/> interface instance for a new <see cref="ThreadContext"/>, which when disposed of will dispose of the returned context
        /// as well as restore the calling threads context to the prior one. If the calling thread had no prior <see cref="ThreadContext"/> then the new context
        /// is disposed of, and the calling thread's context is set to null. Otherwise the original context is set back as the calling threads current context.
        /// </summary>
        /// <returns><see cref="IDisposable"/></returns>
        IDisposable MakeCurrent();

        /// <summary>
        /// This is the type of the object that can be used to creator the 'ThreadContext' argument of 'MakeCurrent()'
        /// </summary>
        Type TypeOfThreadContext { get; }
    }
}
