/*
 * A single method that turns an app name and a token into a string.
 */
namespace alnevan.galnelio.culture
{
  public interface ICulturize
  {
    string Culturize(string appName, string token);
  }
}
