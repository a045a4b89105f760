/*
 * Callback that is given a Result carrying an error and returns a bool to its caller.
 */
using alnevan.galnelio.common;

namespace alnevan.galnelio.service
{
    public delegate bool ServiceErrorHandler(Result resultWithError);
}
