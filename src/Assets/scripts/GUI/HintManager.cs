/*
 * Shows one random hint, translated through Dict and wrapped at 80 characters.
 */
using UnityEngine;

[RequireComponent(typeof(GUIText))]
public class HintManager : MonoBehaviour {

	public string[] hints;

	// Use this for initialization
	void Start () {
		if( hints.Length > 0 ) {
			guiText.text = SplitLongLine(Dict.GetFromDictionary(
			hints[(int)(Random.value * hints.Length)]
			), 80 );
		}

	}
		
	string SplitLongLine( string input, int lineLength ) {
		if( input.Length > lineLength ) {
			int nextPos;
			
			// Breaks at the last space within the first lineLength characters, or cuts hard at
			// lineLength when there is none or it is at index 0; the remainder is wrapped
			// recursively.
			nextPos = input.Substring(0,lineLength).LastIndexOf(' ');
			if( nextPos <= 0 )
				nextPos = lineLength;
			string newS = input.Substring(0, nextPos).Trim();
			
			string between = input.Substring(nextPos, input.Length-nextPos);
				
			between = SplitLongLine( between, lineLength );
			return newS + "\n" + between;
		} else {
			return input.Trim();
		}
	}
}
