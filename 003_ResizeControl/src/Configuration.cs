/*
 * Holds two public mutable static boolean flags, readable and writable assembly-wide.
 */
namespace ResizeControl
{
    static class Configuration
    {
        public static bool FlagShowDemo = true;
        public static bool IsaDemo = false;
    }
}
