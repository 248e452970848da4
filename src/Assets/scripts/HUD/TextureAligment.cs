public enum TextureAligment
{
	upperLeft,
	upperRight,
	upperCenter,
	middleLeft,
	middleRight,
	middleCenter,
	lowerLeft,
	lowerRight,
	lowerCenter
}
