using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	public static class TestSetup
	{
		// A PlayerPrefs file of its own for one test run (none there yet: a first start).
		public static string NewPrefs()
		{
			string path = Path.Combine(Path.GetTempPath(), "prefs-" + Path.GetRandomFileName() + ".txt");
			File.Delete(path);
			return path;
		}
	}
}
