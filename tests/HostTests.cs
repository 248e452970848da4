using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class HostTests
	{
		[Fact]
		public void PreloaderRunsWithTheKeptObjectsAlive()
		{
			Runner r = Runner.Start(TestSetup.NewPrefs());
			r.Run("frames 300");
			Assert.True(Saver.instance);
			Assert.True(Head.instance);
			Assert.True(Character.instance);
			Assert.Equal(2, Character.instance.chain.chainElements.Length);
			string dump = r.Run("dump");
			Assert.Contains("PlLangButton", dump);
			Assert.Contains("Tail 0", dump);
			Assert.DoesNotContain(r.Log, line => line.Contains("Exception"));
		}
	}
}
