/*
 * Holds one process-wide default error handler in a static field; each call to
 * SetDefaultErrorHandler overwrites it, so the last call wins.
 */
namespace alnevan.galnelio.controller {
  public static class Controller {
    private static ControllerErrorHandler _defaultErrorHandler;
    public static ControllerErrorHandler DefaultErrorHandler => _defaultErrorHandler;

    public static void SetDefaultErrorHandler(ControllerErrorHandler defaultErrorHandler) {
      _defaultErrorHandler = defaultErrorHandler;
    }
  }
}
