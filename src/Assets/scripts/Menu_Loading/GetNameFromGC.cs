using UnityEngine;

public class GetNameFromGC : MonoBehaviour
{
	public static GetNameFromGC instace;
	public string playerName;

	void Awake()
	{
		instace = this;
	}

	void Start()
	{
		Social.localUser.Authenticate(success =>
		{
			if (success)
				playerName = Social.localUser.userName;
		});
	}
}
