public enum SpecieColor
{
	Red,
	Green,
	Blue
}
