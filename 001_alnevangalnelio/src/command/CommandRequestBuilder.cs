/*
 * Copies a command's name and each of its parameters, in order, into a new ExecuteRequest; the
 * caller attaches context parameters and reads its Id.
 */
using alnevan.galnelio.service.execute;

namespace alnevan.galnelio.command
{
    public class CommandRequestBuilder
    {
        public static ExecuteRequest CreateRequest(Command command)
        {
            var executeRequest = new ExecuteRequest() { CommandName = command.CommandName };

            foreach (var param in command.Parameters)
                executeRequest.Parameters.Add(param);

            return executeRequest;
        }
    }
}
