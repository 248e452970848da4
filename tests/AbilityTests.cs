using System.Globalization;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class AbilityTests
	{
		// The level with a slot of this sub level, colour (0 blue, 1 red, 2 green) and genes, loaded as a new game.
		static Runner Level(int level, int color, string genes)
		{
			Runner r = Runner.Start(TestSetup.NewPrefs());
			r.Run("frames 2");
			Saver.instance.SetSlotName("slot1");
			Saver.instance.SetLevel(level);
			Saver.instance.SetColor(color);
			Saver.instance.SetGene(genes);
			Head.instance.newGame = true;
			r.LoadLevel("Level1");
			r.Run("frames 60");
			return r;
		}

		// Two quick taps, on the head or beside it.
		static void DoubleTap(Runner r, bool onHead)
		{
			for (int i = 0; i < 2; i++) {
				Vector3 p = Camera.main.WorldToScreenPoint(Head.instance.transform.position) + (onHead ? Vector3.zero : new Vector3(200, 0, 0));
				r.Run(string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", p.x, p.y));
				r.Run("frames 1");
			}
		}

		static bool GreenEats()
		{
			return Head.instance.GetComponentInChildren<GreenSpecielAbility>().collider.enabled;
		}

		[Fact]
		public void RedPlayerDoubleTapFiresNitro()
		{
			Runner r = Level(5, 1, "rrrrr");
			float max = Character.instance.maxSpeed;
			DoubleTap(r, false);
			Assert.True(Character.instance.speed > max);
			Assert.DoesNotContain(r.Log, line => line.Contains("Exception"));
		}

		[Fact]
		public void AbilityFiresForItsColourAndTap()
		{
			Runner r = Level(5, 0, "bbbbb");
			DoubleTap(r, false);
			Assert.Equal(0f, Character.instance.flashEffect);
			DoubleTap(r, true);
			Assert.True(Character.instance.flashEffect > 0f);

			r = Level(5, 2, "ggggg");
			DoubleTap(r, false);
			Assert.False(GreenEats());
			DoubleTap(r, true);
			Assert.True(GreenEats());
			Assert.True(GameObject.Find("greenEatFX").renderer.enabled);
			r.Run("frames 150");
			Assert.False(GreenEats());

			r = Level(5, 1, "bbbbb");
			DoubleTap(r, false);
			Assert.True(Character.instance.speed <= Character.instance.maxSpeed);

			r = Level(-1, 1, "rrrrr");
			r.Run("button Skill");
			Assert.True(Character.instance.speed <= Character.instance.maxSpeed);
		}

		[Fact]
		public void AggressiveSpecieEatsClampedShareOrIsEaten()
		{
			Runner r = Level(5, 1, "rrrrr");
			Head head = Head.instance;
			head.redScore = 12;
			head.greenScore = 8;
			head.blueScore = 3;
			GameObject aggressive = GameObject.Find("AggressiveSpecie");
			aggressive.transform.position = head.transform.position;
			r.Run("frames 2");
			Assert.Equal(7, head.redScore);
			Assert.Equal(4, head.greenScore);
			Assert.Equal(1, head.blueScore);
			Assert.NotNull(GameObject.Find("dmgFX(Clone)"));

			r = Level(10, 1, "rrrrr");
			aggressive = GameObject.Find("AggressiveSpecie");
			aggressive.transform.position = Head.instance.transform.position;
			r.Run("frames 2");
			Assert.Equal(5, Head.instance.redScore);
			Assert.Null(GameObject.Find("AggressiveSpecie"));
		}

		[Fact]
		public void BigBellyKeepsTheCharacterOutOrIn()
		{
			Runner r = Level(0, 1, "");
			BigBelly belly = Object.FindObjectOfType(typeof(BigBelly)) as BigBelly;
			Transform character = Character.instance.transform;
			character.position = belly.transform.position + new Vector3(0, 5, 0);
			r.Run("frames 60");
			Assert.True(Vector3.Distance(character.position, belly.transform.position) >= 5.9f);

			character.position = belly.transform.position + new Vector3(-3, 0, 0);
			r.Run("frames 60");
			Assert.True(belly.characterInside);
			r.Run("button SwimDown");
			r.Run("frames 60");
			Assert.Equal(0f, character.position.z);
			character.position = belly.transform.position + new Vector3(0, 5, 0);
			r.Run("frames 2");
			Assert.True(Vector3.Distance(character.position, belly.transform.position) <= 4.1f);

			// a dive cancelled on the ring near the top leaves the layer count as it was: the next dive goes one layer down
			character.position = belly.transform.position + new Vector3(0, 6.5f, 0);
			r.Run("button SwimDown");
			character.position = belly.transform.position + new Vector3(0, 5.5f, 0);
			r.Run("frames 100");
			character.position = belly.transform.position + new Vector3(0, 30, 0);
			r.Run("button SwimDown");
			r.Run("frames 100");
			Assert.Equal(10f, character.position.z);
		}
	}
}
