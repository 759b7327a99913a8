// Stand-in for the code-protection tool's string table under another name (its runtime is
// not to be had): it holds only the separators at the offsets that Line2D.ToString reads.
using System.Collections.Generic;

namespace StringResources
{
	internal static class StringDecoder
	{
		private static readonly Dictionary<int , string> Strings = new Dictionary<int , string>
		{
			{ 300 , "," } ,
			{ 306 , "," } ,
			{ 312 , "," }
		};

		public static string Decode( int offset )
		{
			return Strings[offset];
		}
	}
}
