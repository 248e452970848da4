// Stand-in for the Unity engine (UnityEngine): the engine enums the game uses. Not Unity's code.
namespace UnityEngine
{
	public enum KeyCode { Escape = 27, Space = 32 }

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public enum AnimationBlendMode { Blend = 0, Additive = 1 }

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

	public enum Space { World = 0, Self = 1 }
}
