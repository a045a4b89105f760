// alnevan.reporting's view models import alnevan.galnelio.workspace and use no type from it, so
// only the namespace is declared here.
namespace alnevan.galnelio.workspace
{
}
