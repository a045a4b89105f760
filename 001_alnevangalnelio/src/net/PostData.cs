/*
 * Empty base; AsyncHttpClient handles only its string, JSON and byte subclasses.
 */
namespace alnevan.galnelio.net
{
    public abstract class PostData
    {
    }

}
