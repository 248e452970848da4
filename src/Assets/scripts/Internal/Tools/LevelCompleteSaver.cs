/*
 * Tracks completion flags for 13 levels and round-trips them through a plus-separated string such
 * as "True+False+...+", which ends with a trailing plus.
 */
using UnityEngine;
using System.Collections.Generic;

//Level complete list
[System.Serializable]
public class LevelCompleteSaver{

	public List<bool> completedLevel = new List<bool>(13);
	
	public LevelCompleteSaver(){
		for(int i=0;i<13;i++){
			completedLevel.Add(false);
		}
	}
	
	public LevelCompleteSaver (string data){
		FromString(data);
	}
	
	
	public override string ToString ()
	{
		string generatedDataStr = string.Empty;
		for(int i=0;i<13;i++){
			generatedDataStr=generatedDataStr+completedLevel[i].ToString()+"+";
		}
		return generatedDataStr;
	}
	
	//Local saver
	
	void FromString(string data){
		// The trailing plus makes Split return 14 parts, and only the first 13 are read; data with
		// fewer than 13 parts throws.
		string[] bools = data.Split('+');
		for(int i=0;i<13;i++){
			completedLevel.Add(System.Convert.ToBoolean(bools[i]));
		}
	}
	
	public void LevelComplete(int levelNum){
		completedLevel[levelNum] = true;
	}
	
	public bool IsLevelCompleted(int levelNum){
		return completedLevel[levelNum];
	}
}
