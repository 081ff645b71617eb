/*
 * Holds an internal Initialize method with an empty body, plus a static flag.
 */
namespace Us.Standard.BrateBex.RenleLix
{
    internal class LibraryInitializer
    {
        private static bool initialized;

        internal static void Initialize()
        {
        }
    }
}
