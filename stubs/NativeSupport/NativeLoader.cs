// Stand-in for the native string loader that the project's own code calls to hide some of its
// strings. The loader itself is not available; this stand-in decodes nothing and returns its
// argument as it is.
namespace NativeSupport
{
    public static class NativeLoader
    {
        /// <summary>
        /// Returns the argument unchanged.
        /// </summary>
        public static string DecodeBase64Unicode(string value)
        {
            return value;
        }
    }
}
