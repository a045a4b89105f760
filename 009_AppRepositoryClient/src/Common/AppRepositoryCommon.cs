// The client's files import AppRepository.Common, the namespace the service and the client share;
// the client itself uses no type from it, so only the namespace is declared here.
namespace AppRepository.Common
{
}
