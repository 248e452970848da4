using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		// Abilities and hazards: the head's tap collider (layer 11, touches nothing), an aggressive species,
		// a smoke farter with its cloud prefab, a big belly with two openings.
		static partial void AddLevelHazards(GameObject levelRoot)
		{
			Head head = Object.FindObjectOfType(typeof(Head)) as Head;
			if (head && !head.transform.FindChild("headTap")) {
				SphereCollider tap = Add<SphereCollider>(Obj("headTap", head.gameObject));
				tap.radius = 1.5f;
				tap.isTrigger = true;
				tap.gameObject.layer = 11;
			}
			for (int i = 0; i < 32; i++)
				Physics.IgnoreLayerCollision(11, i);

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

			GameObject belly = Obj("BigBelly", levelRoot, new Vector3(30, -20, 0));
			Mesh(belly);
			Add<BigBelly>(belly).asses = new BigBellyAss[] {
				Add<BigBellyAss>(Obj("BigBellyAss", belly, new Vector3(-5, 0, 0))),
				Add<BigBellyAss>(Obj("BigBellyAss", belly, new Vector3(5, 0, 0)))
			};
		}
	}
}
