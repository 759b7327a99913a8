// Stand-in for the string table that the code-protection tool compiled into the original
// assembly (its runtime is not to be had): it holds only the strings at the offsets that
// Box2D.ToString and Matrax3x3.ToString read.
using System.Collections.Generic;

namespace Bamboo
{
    internal static class EncryptString
    {
        private static readonly Dictionary<int, string> Strings = new Dictionary<int, string>
        {
            { 0, "{0},{1},{2}\n{3},{4},{5}\n{6},{7},{8}" },
            { 78, "," },
            { 84, "," },
            { 90, "," }
        };

        public static string ejmAsiCMZ(int offset)
        {
            return Strings[offset];
        }
    }
}
