using System.IO;
using Host;
using UnityEngine;
using Xunit;
namespace Tests
{
	public class ZzScratchLe
	{
		[Fact]
		public void Explore()
		{
			string prefs = TestSetup.NewPrefs();
			Runner r = Runner.Start(prefs);
			r.Run("frames 2");
			Saver.instance.SetSlotName("slot1");
			Saver.instance.SetLevel(5);
			Saver.instance.SetColor(2);
			Saver.instance.SetGene("ggggg");
			Head.instance.newGame = true;
			r.LoadLevel("Level1");
			var o = new System.Text.StringBuilder();
			foreach (string line in File.ReadAllLines("/tmp/le/cmds.txt")) { o.AppendLine("> " + line); o.Append(r.Run(line)); o.AppendLine("  ts=" + Time.timeScale + " paused=" + (GUIScript.instance ? GUIScript.instance.isPaused : false) + " accel=" + (GUIScript.instance ? GUIScript.instance.accel : false) + " saverAccel=" + Saver.instance.GetAccelerometer() + " axis=" + Saver.instance.GetAccAxis() + " vol=" + Saver.instance.GetVolume() + " fx=" + Saver.instance.GetFX() + " level=" + Application.loadedLevelName + " red=" + Head.instance.redScore + " saved=" + PlayerPrefs.GetInt("slot1_Red") + " quit=" + Engine.HasQuit + " maxVol=" + MADmusicPlayer.Instance.maxVolume + " subLevel=" + Head.instance.subLevel + " elems=" + Character.instance.chain.chainElements.Length); }
			o.AppendLine("LOG:"); foreach (string l in r.Log) o.AppendLine(l);
			File.WriteAllText("/tmp/le/out.txt", o.ToString());
		}
	}
}
