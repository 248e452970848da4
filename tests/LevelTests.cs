using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class LevelTests
	{
		static Runner Level(string prefs = null)
		{
			Runner r = Runner.Start(prefs ?? TestSetup.NewPrefs());
			Saver.instance.SetHelpPopup(false);
			r.LoadLevel("Level1");
			r.Run("frames 5");
			return r;
		}

		static GameObject Get(string name)
		{
			return Engine.SceneObjects().Find(g => g.name == name);
		}

		static Vector3 Pos(string name)
		{
			return Get(name).transform.position;
		}

		// Holds Movement on the species' screen point (diving to its layer first) until it is eaten.
		static void SwimInto(Runner r, GameObject target)
		{
			for (int i = 0; i < 100 && !Head.instance.CanIEat(); i++)
				r.Run("release");
			float dz = target.transform.position.z - Character.instance.transform.position.z;
			for (int i = 0; i < Mathf.Abs(dz) / 10 - 0.5f; i++) {
				r.Run(dz > 0 ? "button SwimDown" : "button SwimUp");
				r.Run("frames 60");
			}
			for (int i = 0; i < 1000 && target; i++) {
				Vector3 s = Camera.main.WorldToScreenPoint(target.transform.position);
				r.Run("press " + (int)s.x + " " + (int)s.y);
			}
			r.Run("release");
			Assert.False(target, target ? target.name : "");
		}

		// Puts the character on the species and lets the triggers run.
		static void Touch(Runner r, string name)
		{
			Character.instance.transform.position = Pos(name);
			r.Run("frames 3");
		}

		[Fact]
		public void SwimRightThenDiveAndComeBack()
		{
			Runner r = Level();
			Transform tail = Character.instance.chain.chainElements[1].transform;
			r.Run("press 900 384");
			r.Run("frames 100");
			r.Run("release");
			Vector3 head = Head.instance.transform.position;
			Assert.True(Character.instance.transform.position.x > 5);
			Assert.True(tail.position.x > 4 && Vector3.Distance(tail.position, head) < 1);
			Assert.Equal(Character.instance.transform.position.x, Pos("CameraRig").x);

			r.Run("button SwimDown");
			r.Run("frames 60");
			Assert.Equal(10f, Character.instance.transform.position.z, 3);
			Assert.True(Get("Layer2").active);
			Assert.False(Get("Layer1").active);
			r.Run("button SwimUp");
			r.Run("frames 60");
			Assert.Equal(0f, Character.instance.transform.position.z, 3);
			Assert.True(Get("Layer1").active);
			Assert.False(Get("Layer2").active);

			// a hint with no space in its first 80 letters still goes up on two lines
			HintManager hint = new GameObject("LongHint").AddComponent<HintManager>();
			hint.hints = new string[] { new string('w', 100) };
			r.Run("frames 1");
			Assert.Equal(new string('w', 80) + "\n" + new string('w', 20), hint.guiText.text);
			Assert.DoesNotContain(r.Log, l => l.Contains("Exception"));
		}

		[Fact]
		public void EatGrowAndFinishTheLevel()
		{
			string prefs = TestSetup.NewPrefs();
			Runner r = Level(prefs);
			Head head = Head.instance;
			SwimInto(r, Get("Red0"));
			Assert.Equal(4, head.redScore);
			Assert.Equal("Red: 4", Get("RedPoints").guiText.text);
			Assert.Equal(new Color(1, 0.3f, 0, 1), head.transform.Find("color").renderer.material.GetColor("_TintColor"));
			Assert.Equal("5/6", Get("RedCount").guiText.text);

			foreach (string name in new[] { "Red1", "Red2", "Red3" })
				SwimInto(r, Get(name));
			Assert.Equal(0, head.subLevel);
			Assert.Equal(1, head.color);
			Assert.Equal(3, Character.instance.chain.chainElements.Length);

			foreach (string name in new[] { "Red4", "Green0", "Green1", "BigGreen", "Blue0", "Blue1", "JellyPart0", "JellyPart1", "Blue2", "DeepRed", "DeepestGreen", "DeepestBlue" })
				SwimInto(r, Get(name));
			r.Run("frames 2");
			Assert.Equal(2, head.subLevel);
			Assert.True(head.completedLevel.IsLevelCompleted(1));
			Assert.True(Get("ZeroSpeciesMenu").active);
			Assert.True(GUIScript.instance.isPaused);

			r.Run("tap 512 312");
			for (int i = 0; i < 50 && Application.loadedLevelName != "MainMenu"; i++)
				r.Run("frames 5");
			Assert.Equal("MainMenu", Application.loadedLevelName);
			r.Run("frames 5");
			Assert.True(Get("Boss").GetComponent<HexagonButton>().CanIPlay());
			Assert.DoesNotContain(r.Log, l => l.Contains("Exception"));
		}

		[Fact]
		public void EatPossibilityMinLevelEatFirstAndCooldown()
		{
			Runner r = Level();
			Head head = Head.instance;
			r.Run("button SwimDown");
			r.Run("frames 60");
			Touch(r, "DeepRed");
			Assert.True(Get("DeepRed") && head.dmgSFX.audio.isPlaying);
			r.Run("frames 10");
			Assert.True(Character.instance.transform.position.z < 9);
			r.Run("frames 60");
			Touch(r, "Blue2");
			Assert.True(Get("Blue2") && head.dmgSFX.audio.isPlaying);
			Assert.Equal(0, head.blueScore);
			r.Run("frames 60");
			Touch(r, "Blue1");
			Assert.True(Get("Blue1") && head.dmgSFX.audio.isPlaying);
			Touch(r, "BigGreen");
			Assert.True(Get("BigGreen"));
			Assert.Equal(0, head.greenScore);

			r.Run("frames 60");
			Touch(r, "Blue0");
			Assert.Equal(3, head.blueScore);
			Touch(r, "Red0");
			Assert.True(Get("Red0"));
			Assert.False(head.dmgSFX.audio.isPlaying);
			r.Run("frames 60");
			Touch(r, "Blue1");
			Assert.Equal(6, head.blueScore);
			r.Run("frames 60");
			Touch(r, "Red0");
			Assert.Equal(4, head.redScore);
		}

		[Fact]
		public void LevelUpChoosesGeneAndColour()
		{
			Runner r = Level();
			Head head = Head.instance;
			Assert.Equal(16, head.nextLevelPoints);
			Assert.Equal(0, head.playerLevel);
			head.greenScore = 16;
			r.Run("frames 2");
			Assert.Equal(0, head.subLevel);
			Assert.Equal(2, head.color);
			Assert.Equal("", head.geneString);
			Assert.Equal(17, head.nextLevelPoints);
			Assert.Equal(1, head.playerLevel);

			head.redScore = head.blueScore = 9;
			r.Run("frames 2");
			Assert.Equal(2, head.color);
			Assert.Equal("g", head.geneString);
			Assert.Equal(1, head.boldSegment);
			head.blueScore = 19;
			r.Run("frames 2");
			Assert.Equal(0, head.color);
			Assert.Equal("gb", head.geneString);
			Assert.Equal(0, head.redScore + head.greenScore + head.blueScore);
		}

		[Theory]
		[InlineData(19, "rrrrrrg", 1, 61, 2, 0, 0)]
		[InlineData(20, "rrrrgggggggggbbbbbbbbbbbbbbbbbbbbbbbbbbbb", 2, 65, 0, 5, 20)]
		[InlineData(59, "", 3, 829, 0, 0, 0)]
		[InlineData(60, "b", 4, 885, 0, 0, 0)]
		public void SavedLevelGivesPlayerLevelPointsAndAbilities(int level, string genes, int playerLevel, int next, int red, int green, int blue)
		{
			Runner r = Level();
			Saver.instance.SetLevel(level);
			Saver.instance.SetGene(genes);
			Head.instance.newGame = true;
			Application.LoadLevel("Level1");
			r.Run("frames 3");
			Head head = Head.instance;
			Assert.Equal(level, head.subLevel);
			Assert.Equal(playerLevel, head.playerLevel);
			Assert.Equal(next, head.nextLevelPoints);
			Assert.Equal(red, head.redSpecialAbilityLevel);
			Assert.Equal(green, head.greenSpecialAbilityLevel);
			Assert.Equal(blue, head.blueSpecialAbilityLevel);
			Assert.DoesNotContain(r.Log, l => l.Contains("Exception"));
		}
	}
}
