/*
 * Request contract that carries an Id and context parameters, and is turned into XML with a
 * session passed in.
 */
using alnevan.galnelio.context;
using alnevan.galnelio.session;

namespace alnevan.galnelio.service
{
    public interface IRequest
    {
        string Id { get; }
        ContextParameterCollection ContextParameters { get; }

        string ToXml(SessionInstance session);
    }
}
