using System.Globalization;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class TutorialTests
	{
		static Runner Tutorial(string lang)
		{
			Runner r = Runner.Start(TestSetup.NewPrefs());
			r.Run("frames 2");
			Saver.SetLang(lang);
			Saver.instance.SetSlotName("slot1");
			Saver.instance.SetName("Tess", "slot1");
			r.LoadLevel("Tutorial");
			r.Run("frames 2");
			return r;
		}

		// Frames until the object is active (GameObject.Find sees it).
		static void Until(Runner r, string name)
		{
			for (int i = 0; i < 1000 && GameObject.Find(name) == null; i++)
				r.Run("frames 1");
			Assert.NotNull(GameObject.Find(name));
		}

		static string Text()
		{
			return GameObject.Find("TutorialText").GetComponent<TextMesh>().text;
		}

		static string Screen(Vector3 world)
		{
			Vector3 p = Camera.main.WorldToScreenPoint(world);
			return p.x.ToString(CultureInfo.InvariantCulture) + " " + p.y.ToString(CultureInfo.InvariantCulture);
		}

		[Fact]
		public void IKnowAcceptAndEatRedCompletesTheTutorial()
		{
			Runner r = Tutorial("EN");
			Until(r, "KnowButton");
			Assert.Contains("Do you already know how to play?", Text());
			r.Run("tap 380 80");
			Until(r, "AcceptButton");
			Assert.Contains("Now  choose  your  path", Text());
			GameObject red = GameObject.Find("RedSpecies(Clone)");
			Assert.NotNull(GameObject.Find("GreenSpecies(Clone)"));
			Assert.NotNull(GameObject.Find("BlueSpecies(Clone)"));
			r.Run("tap 500 80");
			r.Run("frames 30");

			r.Run("press " + Screen(red.transform.position));
			for (int i = 0; i < 300 && red; i++)
				r.Run("move " + Screen(red.transform.position));
			r.Run("release");
			r.Run("frames 5");

			Assert.True(Head.instance.completedLevel.IsLevelCompleted(0));
			Assert.True(AchivmentForGC.instance.achivmentList[0].localyAchive);
			Assert.Equal(0, Head.instance.subLevel);
			Assert.Equal(1, Head.instance.color);
			Assert.Null(GameObject.Find("GreenSpecies(Clone)"));
			Assert.Null(GameObject.Find("BlueSpecies(Clone)"));
			Until(r, "LeaveButton");
			Assert.DoesNotContain(r.Log, line => line.Contains("Exception"));
		}

		[Fact]
		public void ATapSpaceOrEscapeCompletesTheTypedText()
		{
			Runner r = Tutorial("EN");
			r.Run("frames 70");
			string typed = Text();
			Assert.True(typed.Length > 0 && typed.StartsWith("Hello"));
			r.Run("frames 10");
			Assert.True(Text().Length > typed.Length);
			r.Run("tap 512 600");
			Assert.Equal(TutorialNew.instance.tutorialMessages[0], Text());

			Until(r, "DontKnowButton");
			r.Run("tap 620 80");
			r.Run("frames 125");
			Assert.StartsWith("First", Text());
			r.Run("key Space");
			Assert.Equal(TutorialNew.instance.tutorialMessages[1], Text());

			Until(r, "AcceptButton");
			r.Run("tap 500 80");
			r.Run("frames 125");
			Assert.StartsWith("Good!", Text());
			r.Run("key Escape");
			Assert.Equal(TutorialNew.instance.tutorialMessages[2], Text());

			// the same text saved with Windows line endings reads into the same messages
			string[] messages = TutorialNew.instance.tutorialMessages;
			string file = System.IO.Path.Combine(System.AppContext.BaseDirectory, "Resources", "Text", "TutorialEN.txt");
			Engine.RegisterResource("Text/TutorialEN", new TextAsset(System.IO.File.ReadAllText(file).Replace("\n", "\r\n")));
			r.LoadLevel("Tutorial");
			r.Run("frames 1");
			Assert.Equal(messages, TutorialNew.instance.tutorialMessages);
		}

		// Frames until the lesson asks for that depth layer (LevelInformation.tutorialDesiredLevel).
		static void Desired(Runner r, int level)
		{
			for (int i = 0; i < 600 && LevelInformation.instance.tutorialDesiredLevel != level; i++)
				r.Run("frames 1");
			Assert.Equal(level, LevelInformation.instance.tutorialDesiredLevel);
		}

		[Fact]
		public void TheLessonsLetTheCreatureDiveOnlyAsDeepAsTheyAsk()
		{
			Runner r = Tutorial("PL");
			Transform character = Character.instance.transform;
			r.Run("button SwimDown");
			r.Run("frames 60");
			Assert.Equal(0f, character.position.z);
			Until(r, "DontKnowButton");
			Assert.Contains("Czy wiesz już, jak grać?", Text());
			r.Run("tap 620 80");
			Until(r, "AcceptButton");
			r.Run("tap 500 80");

			r.Run("press 700 450");
			Desired(r, 2);
			r.Run("release");
			r.Run("button SwimDown");
			Desired(r, 1);
			Assert.Equal(10f, character.position.z);
			r.Run("button SwimDown");
			r.Run("frames 60");
			Assert.Equal(10f, character.position.z);
			r.Run("button SwimUp");
			Desired(r, 3);
			Assert.Equal(0f, character.position.z);
			r.Run("button SwimDown");
			r.Run("frames 60");
			r.Run("button SwimDown");
			r.Run("frames 60");
			Assert.Equal(20f, character.position.z);
			for (int i = 0; i < 100 && Engine.SceneObjects().Find(g => g.name == "Species0(Clone)") == null; i++)
				r.Run("frames 1");
			Assert.NotNull(Engine.SceneObjects().Find(g => g.name == "Species0(Clone)"));
			Assert.StartsWith("Tu  na  dole", TutorialNew.instance.tutorialMessages[10]);
			Assert.DoesNotContain(r.Log, line => line.Contains("Exception"));
		}
	}
}
