// Stand-in for the code-protection tool's runtime guard, which Line2D and Line3D call first
// in every constructor. There is no protection layer in this build: it does nothing.
namespace RuntimeProtection
{
	internal static class ModuleGuard
	{
		public static void Initialize()
		{
		}
	}
}
