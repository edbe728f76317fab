/*
 * Initialize has an empty body, and the class holds no state.
 */
namespace Plugin.State
{
	public static class PluginContext
	{
		public static void Initialize()
		{
		}
	}
}
