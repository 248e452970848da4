public enum SpecificSpecie
{
	Nebula,
	Jellyfish,
	GlowingSquid,
	GlassSquid,
	Skeleton,
	Trucheon,
	Phantom,
	Anemone,
	Malaria,
	Fish,
	Bloodbelly
}
