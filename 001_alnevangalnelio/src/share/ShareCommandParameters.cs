/*
 * Holds a single string constant naming the AutoNavigate command parameter.
 */
using alnevan.galnelio.utility;

namespace alnevan.galnelio.share
{
  public class ShareCommandParameters
  {
    public const string AutoNavigate = "AutoNavigate";
  }
}
