// Three of these view models import alnevan.galnelio.workspace and use no type from it. Only the
// namespace is declared here: an empty namespace is seen only inside the assembly that declares it,
// so it stands in this project and not in alnevan.galnelio.
namespace alnevan.galnelio.workspace
{
}
