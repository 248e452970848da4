using System.IO;
using Host;
using UnityEngine;
using Xunit;
namespace Tests
{
	public class ZzScratchBoss
	{
		[Fact]
		public void ExploreBoss()
		{
			Runner r = Runner.Start(TestSetup.NewPrefs());
			r.Run("frames 2");
			Saver.instance.SetSlotName("slot1");
			Saver.instance.SetLevel(3);
			Head.instance.newGame = true;
			r.LoadLevel("Boss");
			var o = new System.Text.StringBuilder();
			foreach (string line in File.ReadAllLines("/tmp/boss/cmds.txt")) {
				if (line.StartsWith("#")) { o.AppendLine(Info()); continue; }
				o.AppendLine("> " + line); o.Append(r.Run(line));
			}
			o.AppendLine("LOG:"); foreach (string l in r.Log) o.AppendLine(l);
			File.WriteAllText("/tmp/boss/out.txt", o.ToString());
		}
		static string Info()
		{
			Character c = Character.instance;
			Boss b = Boss.instance;
			return string.Format("t={0:0.00} char={1} head={2} cyl={3} rotY={4} eye={5} lid1={6} deep={7} shallow={8} sub={9} score={10} paused={11} zero={12}",
				Time.time, c.transform.position, Head.instance.transform.position, c.cylinder ? c.cylinder.transform.position.ToString() : "none",
				GameObject.Find("Cylinder") ? GameObject.Find("Cylinder").transform.rotation.eulerAngles.y : -1,
				b ? b.animation["eye"].normalizedTime : -1, b ? b.eyeBelly1.enabled : false, c.getGoDeep, c.getGoShallow, Head.instance.subLevel,
				Head.instance.redScore, GUIScript.instance.isPaused, ZeroSpeciesMenuInstance.instance && ZeroSpeciesMenuInstance.instance.active);
		}
	}
}
