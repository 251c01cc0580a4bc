// Stand-in for the level-select plug-in: the chosen level and its argument, which levels are
// completed, and a level configuration that can be made active.
using System.Collections.Generic;

namespace MadLevelManager
{
	public static class MadLevel
	{
		public static string arguments;
		public static string currentLevelName;
	}

	public static class MadLevelProfile
	{
		internal static readonly Dictionary<string, bool> completed = new Dictionary<string, bool>();

		public static void SetCompleted(string levelName, bool completed) { MadLevelProfile.completed[levelName] = completed; }
	}

	public class MadLevelConfiguration
	{
		public bool active;
	}
}
