/*
 * Declares a delegate that takes a Result and returns a bool.
 */
using alnevan.galnelio.common;

namespace alnevan.galnelio.controller
{
  public delegate bool ControllerErrorHandler(Result errorResult);
}
