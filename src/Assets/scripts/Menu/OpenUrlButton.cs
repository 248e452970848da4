using UnityEngine;
using System.Collections;

public class OpenUrlButton : ContinousButton {

	public string url = "www.google.pl";
	public override void onClick ()
	{
		base.onClick ();
	}

	IEnumerator openWWW(){
		// The scheme is prepended here, so url must not include one.
		System.Diagnostics.Process.Start("http://"+url);
		Application.Quit();
		yield return null;
	}

}
