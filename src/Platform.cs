public enum Platform
{
	IPhone,
	IPhone4Gen,
	Ipad1,
	Ipad2,
	Android,
	Editor
}
