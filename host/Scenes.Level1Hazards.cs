using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		// Hazards: an aggressive species, a smoke farter (its "fart" animation calls Fart every 6 s) with its
		// cloud prefab, a big belly with two openings.
		static partial void AddLevelHazards(GameObject levelRoot)
		{
			GameObject aggressive = Obj("AggressiveSpecie", levelRoot, new Vector3(30, 12, 0));
			Mesh(aggressive);
			Add<SphereCollider>(aggressive).isTrigger = true;
			Specie specie = Add<Specie>(aggressive);
			specie.redS = 5;
			specie.minLevel = 8;
			Add<AggressiveSpecie>(aggressive);

			GameObject cloud = Obj("SmokeCloud");
			Mesh(cloud);
			SphereCollider area = Add<SphereCollider>(cloud);
			area.radius = 3;
			area.isTrigger = true;
			Add<SmokeCloud>(cloud).emitter = Add<ParticleEmitter>(cloud);
			GameObject farter = Obj("SmokeFarter", levelRoot, new Vector3(-30, -14, 0));
			Mesh(farter);
			SmokeFarter smoke = Add<SmokeFarter>(farter);
			smoke.emitters = new ParticleEmitter[] { Add<ParticleEmitter>(farter) };
			smoke.emitters[0].emit = false;
			smoke.smokeCloudPrefab = Prefab(cloud);
			AnimationClip fart = new AnimationClip { name = "fart", length = 6, wrapMode = WrapMode.Loop };
			fart.AddEvent(new AnimationEvent { functionName = "Fart", time = 3 });
			Add<Animation>(farter).clip = fart;

			GameObject belly = Obj("BigBelly", levelRoot, new Vector3(30, -20, 0));
			Mesh(belly);
			Add<BigBelly>(belly).asses = new BigBellyAss[] {
				Add<BigBellyAss>(Obj("BigBellyAss", belly, new Vector3(-5, 0, 0))),
				Add<BigBellyAss>(Obj("BigBellyAss", belly, new Vector3(5, 0, 0)))
			};
		}
	}
}
