// Stands in for the namespace MelriRix.Decrypt of the licence library; the site only names it in a using.
namespace MelriRix.Decrypt
{
    // A namespace is only seen by other assemblies through a type in it.
    internal static class Placeholder
    {
    }
}
