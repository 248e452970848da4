public enum MusicType
{
	FX,
	Music
}
