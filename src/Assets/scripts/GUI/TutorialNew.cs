/*
 * Runs an in-game tutorial with two state machines that work together: a text stage that fades in
 * a background, types a message letter by letter, waits, and fades out, and a tutorial stage that
 * tracks which lesson is active. Awake loads localized messages from a resource text file, joins
 * quoted entries that span several lines, and wraps long lines to lineLength. Each FixedUpdate
 * first advances the text machine, and when a fade-out ends it picks the next tutorial stage and
 * message. It then checks the player's progress (swim time, depth, distance to spawned species,
 * species eaten) and starts the next fade-out when a goal is met. The public handlers hide their
 * panel and set FADE_OUT, so the next step is always chosen inside FixedUpdate.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TutorialNew : MonoBehaviour {
	/// <summary>
	/// Set in Awake; if several instances awake, the last one is kept.
	/// </summary>
	public static TutorialNew instance;
	/// <summary>
	/// One entry per source line or per joined quoted block, read by index in DisplayText. Lines of
	/// two characters or fewer become empty entries, so those positions are kept, but continuation
	/// lines of a quoted block add no entry of their own.
	/// </summary>
	public string[] tutorialMessages;
	
	/// <summary>
	/// Stages advance mostly through the FADE_OUT branch and the progress checks in FixedUpdate;
	/// some stages exist only to wait for a button or for a species to be eaten.
	/// </summary>
	private enum TutorialStage { HELLO, ASK_CONTROL, LEARN_CONTROL_1, LEARN_CONTROL_2, LEARN_CONTROL_3, LEARN_CONTROL_4, LEARN_CONTROL_5, LEARN_CONTROL_6, CONTROL_CHOOSE, CONTROL_CHOOSE_2, FINGER_CHOSEN, GYROSCOPIC_CHOSEN, SWIM_DEEPER, SWIM_SHALLOWER, SWIM_TO_DEEPEST, FOLLOW_WAVES, EAT_SP0, EAT_SP1, EAT_SP2, FOLLOW_WAVES_2, EAT_ALL, EAT_ALL_2, EAT_ALL_3, EAT_ALL_4, EAT_ALL_5, FOLLOW_WAVES_3, PATH_SELECTION, PATH_SELECTION_2, PATH_SELECTION_3, DONE }
	/// <summary>
	/// Cycle for one message: OFF, BACKGROUND_FADE_IN, LETTERS_TYPE, WAIT, FADE_OUT, then back to
	/// OFF.
	/// </summary>
	private enum TextStage { OFF, BACKGROUND_FADE_IN, LETTERS_TYPE, WAIT, FADE_OUT }
	public MeshRenderer background;
	public GameObject askControl;
	public GameObject accept;
	public GameObject controlChoose;
	public GameObject leave;
	public TextMesh textMesh;
	public HUDObject knowButton;
	public HUDObject dontKnowButton;
	public HUDObject acceptButton;
	public HUDObject fingerButton;
	public HUDObject gyroscopicButton;
	public HUDObject leaveButton;
	
		
	public GameObject sp0Prefab;
	public GameObject spRedPrefab;
	public GameObject spGreenPrefab;
	public GameObject spBluePrefab;
	
	/// <summary>
	/// Spawned species instances; once Unity destroys them they compare equal to null, and the
	/// progress checks use that to detect that a species was eaten.
	/// </summary>
	private GameObject sp0;
	private GameObject spRed;
	private GameObject spGreen;
	private GameObject spBlue;
	
	public Transform speciesRootLvl1;
	public Transform speciesRootLvl3;
	
	private bool __blockMove = false;
	/// <summary>
	/// Read-only view of the flag that the stages set and clear while the tutorial runs.
	/// </summary>
	public bool blockMove { get { return _blockMove; } }
	private bool _blockMove {
		get {
			return __blockMove;
		}
		set {
			__blockMove = value;
		}
	}
	
	/// <summary>
	/// Cached in Start and moved next to whichever species were spawned last.
	/// </summary>
	private Activator[] activators;
	public GameObject IKnowFX;
	
	private GfxCursor gfxCursor;
	
	private void Awake() {
		instance = this;
		
		// Resources.Load returns null when no file matches the language suffix, and file.text
		// would then throw.
		string filename = "Text/Tutorial" + Saver.GetLang();
		TextAsset file = Resources.Load(filename, typeof(TextAsset)) as TextAsset;
		// Splitting on '\n' leaves any '\r' at line ends, which the Trim below removes.
		string[] input = file.text.Split(new char[]{'\n'});
		List<string> outputList = new List<string>();
		for (int i = 0; i < input.Length; i++) {
			string result = string.Empty;
			string tmp = input[i].Trim();
			if (tmp.Length > 2) {
				// A line that opens with a quote but does not close it starts a block: for
				// example, "Hello followed by world" joins into Hello, a newline, and world.
				bool hasSecondPartOfStr = tmp[0] == '"' && tmp[tmp.Length - 1] != '"';
				result = SplitLongLine(tmp);
				while (hasSecondPartOfStr) {
					i++;
					if (i < input.Length) {
						string second = SplitLongLine(input[i]);
						result += "\n" + second;
						// An empty continuation line cannot end the block, so scanning goes on.
						if (second.Length > 0) {
							hasSecondPartOfStr = second[second.Length - 1] != '"';
						}
						else {
							hasSecondPartOfStr = true;
						}
					}
					else {
						// Reaching the end of the file closes an unterminated block.
						hasSecondPartOfStr = false;
					}
				}
			}
			// All quote characters are removed, not only the outer ones.
			outputList.Add(result.Replace("\"", string.Empty).Trim());
		}
		tutorialMessages = outputList.ToArray();
	}
	
	/// <summary>
	/// Breaks at the last space within the first lineLength characters, or hard-cuts at lineLength
	/// when there is none, pads the first part to full width, and recurses on the rest. Example
	/// with lineLength 10: "aaaa bbbb cccc" breaks at index 9, the first part becomes "aaaa  bbbb",
	/// and the result is that line, a newline, and "cccc".
	/// </summary>
	private string SplitLongLine(string input) {
		if (input.Length > lineLength) {
			int ind = input.Substring(0, lineLength).LastIndexOf(' ');
			if (ind <= 0) {
				ind = lineLength;
			}
			string first = input.Substring(0, ind).Trim();
			first = InsertSpaces(first, lineLength - first.Length);
			string second = input.Substring(ind, input.Length - ind);
			second = SplitLongLine(second);
			return first + "\n" + second;
		}
		return input.Trim();
	}
	
	/// <summary>
	/// Doubles existing spaces from left to right until count extra spaces are added, running more
	/// passes if one is not enough. Example: "a b c" with count 3 becomes "a   b  c". It returns
	/// the input unchanged when count is not positive or the input has no space.
	/// </summary>
	private string InsertSpaces(string input, int count) {
		if (count <= 0 || input.IndexOf(' ') < 0) {
			return input;
		}
		for (int i = 0; i < input.Length; i++) {
			if (count == 0) {
				break;
			}
			if (input[i] == ' ') {
				input = input.Insert(i, " ");
				// Skips the inserted space so the same gap is not widened again in this pass.
				i++;
				count--;
			}
		}
		if (count > 0) {
			input = InsertSpaces(input, count);
		}
		return input;
	}
	
	/// <summary>
	/// Newlines plus one, so an empty string counts as one line.
	/// </summary>
	private int getLinesCount(string s) {
		int count = 0;
		foreach (char ch in s) {
			if (ch == '\n') {
				count++;
			}
		}
		return count + 1;
	}
	
	/// <summary>
	/// Background height is backgroundScaleA per line plus backgroundScaleB; a three-line message
	/// gives 0.5*3+0.02 = 1.52.
	/// </summary>
	public float backgroundScaleA = 0.5f;
	public float backgroundScaleB = 0.02f;
	
	/// <summary>
	/// These act as rates: alpha changes by this amount per second, so 1 takes one second and
	/// larger values fade faster.
	/// </summary>
	public float fadeInDelay = 1f;
	public float fadeOutDelay = 1f;
	/// <summary>
	/// Seconds per typed letter.
	/// </summary>
	public float lettersTypeDelay = 0.05f;
	private float textAlpha;
	private int textCounter;
	private string textText;
	private float textTypeCounter;
	private float waitCounter;
	private TextStage textStage = TextStage.OFF;
	/// <summary>
	/// Wrap width in characters, applied only when the messages are loaded in Awake.
	/// </summary>
	public int lineLength = 40;
	
	/// <summary>
	/// index must lie within tutorialMessages. This restarts the fade-in from alpha 0 and resizes
	/// the background to the message's line count before any letter is shown.
	/// </summary>
	public void DisplayText(int index) {
		textText = tutorialMessages[index];
		textAlpha = 0f;
		textStage = TextStage.BACKGROUND_FADE_IN;
		textMesh.text = string.Empty;
		textCounter = 0;

		
		var scale = background.transform.localScale;
		scale.y = backgroundScaleA * getLinesCount(textText) + backgroundScaleB;
		background.transform.localScale = scale;
	}
	
	private TutorialStage _tutorialStage;
	private TutorialStage tutorialStage {
		get {
			return _tutorialStage;
		}
		set {
			_tutorialStage = value;
		}
	}
	
	// Use this for initialization
	void Start () {
		// Hides all button panels, shows message 0 in stage HELLO, and turns OneActivator off
		// until the first species is spawned.
		gfxCursor = GfxCursor.Instance;
		gfxCursor.SetCursor(GfxCursor.GfxCursorType.Particle);
		tutorialStage = TutorialStage.HELLO;
		textStage = TextStage.OFF;
		askControl.SetActiveRecursively(false);
		accept.SetActiveRecursively(false);
		controlChoose.SetActiveRecursively(false);
		leave.SetActiveRecursively(false);
		DisplayText(0);
		OneActivator.instance.on = false;
		activators = FindObjectsOfType(typeof(Activator)) as Activator[];
	}
	private float swimTimeCounter;
	/// <summary>
	/// Skips to the last lesson. It spawns red at +3 x, green at -3 x, and blue at +4 y around the
	/// character, each with an effect, under the level 1 root, and moves every activator onto the
	/// character. The fade-out then shows message 15 while keeping PATH_SELECTION, and WAIT
	/// advances to PATH_SELECTION_2.
	/// </summary>
	public void JumpToPathSelection() {
		OneActivator.instance.on = true;
		askControl.GetComponent<TutorialFade>().FadeOut();
		
		tutorialStage = TutorialStage.PATH_SELECTION;
		textStage = TextStage.FADE_OUT;
		
		spRed = Instantiate(spRedPrefab, Character.instance.transform.position + new Vector3(3f, 0f, 0f), Quaternion.identity) as GameObject;
		Instantiate(IKnowFX, Character.instance.transform.position + new Vector3(3f, 0f, 0f), Quaternion.identity);
		spGreen = Instantiate(spGreenPrefab, Character.instance.transform.position + new Vector3(-3f, 0f, 0f), Quaternion.identity) as GameObject;
		Instantiate(IKnowFX, Character.instance.transform.position + new Vector3(-3f, 0f, 0f), Quaternion.identity);
		spBlue = Instantiate(spBluePrefab, Character.instance.transform.position + new Vector3(0, 4f, 0f), Quaternion.identity) as GameObject;
		Instantiate(IKnowFX, Character.instance.transform.position + new Vector3(0, 4f, 0f), Quaternion.identity);
		
		spRed.transform.parent = speciesRootLvl1;
		spGreen.transform.parent = speciesRootLvl1;
		spBlue.transform.parent = speciesRootLvl1;
		
		foreach (var act in activators) {
			act.transform.position = Character.instance.transform.position;
		}
	}
	
	/// <summary>
	/// Stage is still ASK_CONTROL here, so the fade-out moves to LEARN_CONTROL_1 and message 1.
	/// </summary>
	public void JumpToMove() {
		askControl.GetComponent<TutorialFade>().FadeOut();
		textStage = TextStage.FADE_OUT;
	}
	
	/// <summary>
	/// Movement is released only in the listed stages. EAT_SP0 is advanced to EAT_SP1 right away
	/// because the FADE_OUT branch has no case for it; the progress check then waits for sp0 to be
	/// eaten.
	/// </summary>
	public void Accept() {
		accept.GetComponent<TutorialFade>().FadeOut();
		textStage = TextStage.FADE_OUT;
		if (tutorialStage == TutorialStage.LEARN_CONTROL_2 || tutorialStage == TutorialStage.EAT_ALL_2 || tutorialStage == TutorialStage.PATH_SELECTION_2
			|| tutorialStage == TutorialStage.EAT_ALL_5 || tutorialStage == TutorialStage.FOLLOW_WAVES_2 || tutorialStage == TutorialStage.EAT_SP0 ) {
			_blockMove = false;
		}
		if (tutorialStage == TutorialStage.EAT_SP0) {
			tutorialStage = TutorialStage.EAT_SP1;
		}
	}
	
	/// <summary>
	/// Turns tilt control off and saves that choice; the fade-out then leads to SWIM_DEEPER with
	/// message 7.
	/// </summary>
	public void ChooseFinger() {
		controlChoose.GetComponent<TutorialFade>().FadeOut();
		textStage = TextStage.FADE_OUT;
		tutorialStage = TutorialStage.FINGER_CHOSEN;
		GUIScript.instance.accel = false;
		Saver.instance.SetAccelerometer(GUIScript.instance.accel);
		_blockMove = false;
	}
	
	/// <summary>
	/// Same as ChooseFinger but turns tilt control on, and the fade-out shows message 6.
	/// </summary>
	public void ChooseGyroscopic() {
		controlChoose.GetComponent<TutorialFade>().FadeOut();
		textStage = TextStage.FADE_OUT;
		tutorialStage = TutorialStage.GYROSCOPIC_CHOSEN;
		GUIScript.instance.accel = true;
		Saver.instance.SetAccelerometer(GUIScript.instance.accel);
		_blockMove = false;
	}
	
	void FixedUpdate () {
		switch (textStage) {
			case TextStage.OFF:
				// While OFF, the background and the text are both kept fully transparent, with the
				// text color forced to white.
				Color col = background.material.GetColor("_Color");
				col.a = 0;
				background.material.SetColor("_Color", col);
				col.r = col.g = col.b = 1f;
				textMesh.renderer.material.SetColor("_Color", col);
				break;
			case TextStage.BACKGROUND_FADE_IN:
				textAlpha += Time.fixedDeltaTime * fadeInDelay;
				if (textAlpha >= 1f) {
					textAlpha = 1f;
					textStage = TextStage.LETTERS_TYPE;
					textTypeCounter = 0f;
				}
				col = background.material.GetColor("_Color");
				col.a = textAlpha;
				background.material.SetColor("_Color", col);
				col.r = col.g = col.b = 1f;
				textMesh.renderer.material.SetColor("_Color", col);
				// The greeting disables tilt control and holds movement; LEARN_CONTROL_6 releases
				// it.
				if (tutorialStage == TutorialStage.HELLO) {
					GUIScript.instance.accel = false;
					_blockMove = true;
				}
				else if (tutorialStage == TutorialStage.LEARN_CONTROL_6) {
					_blockMove = false;
				}
				break;
			case TextStage.LETTERS_TYPE:
				textTypeCounter += Time.fixedDeltaTime;
				// Time is kept in an accumulator, so a long step can type several letters. With a
				// 0.02 s step and a 0.05 s delay, a letter appears about every 2.5 steps.
				while (textTypeCounter >= lettersTypeDelay) {
					if (textText.Length > textCounter) {
						// Plays the sound on every second letter (the 2nd, 4th and so on).
						if (textCounter % 2 == 1) {
							audio.Play();
						}
						textCounter++;
						textMesh.text = textText.Substring(0, textCounter);
						// Pads with newlines so the typed text always has one line more than the
						// full message, keeping its height the same on every step.
						for (int i = 1 + getLinesCount(textText) - getLinesCount(textMesh.text); i > 0; i--) {
							textMesh.text += "\n";
						}
					}
					else {
						// The letter loop also ends here after Skip, because textCounter then
						// already equals the length.
						textStage = TextStage.WAIT;
						waitCounter = 0f;
					}
					textTypeCounter -= lettersTypeDelay;
				}
				break;
			case TextStage.WAIT:
				// Only the stages listed below act, each after 0.5 s. In all other stages the text
				// stays in WAIT until a button or progress check sets FADE_OUT.
				waitCounter += Time.fixedDeltaTime;
				if (tutorialStage == TutorialStage.HELLO && waitCounter >= 0.5f) {
					tutorialStage = TutorialStage.ASK_CONTROL;
					waitCounter = 0f;
					askControl.GetComponent<TutorialFade>().FadeIn();
					// Layer1 is replaced with its first element kept and the panel's buttons
					// added.
					GUIScript.instance.Layer1 = new HUDObject[] { GUIScript.instance.Layer1[0], knowButton, dontKnowButton };
				}
				else if (tutorialStage == TutorialStage.PATH_SELECTION && waitCounter >= 0.5f) {
					tutorialStage = TutorialStage.PATH_SELECTION_2;
					waitCounter = 0f;
					accept.GetComponent<TutorialFade>().FadeIn();
					GUIScript.instance.Layer1 = new HUDObject[] { GUIScript.instance.Layer1[0], acceptButton };
				}
				else if (tutorialStage == TutorialStage.LEARN_CONTROL_1 && waitCounter >= 0.5f) {
					tutorialStage = TutorialStage.LEARN_CONTROL_2;
					waitCounter = 0f;
					accept.GetComponent<TutorialFade>().FadeIn();
					GUIScript.instance.Layer1 = new HUDObject[] { GUIScript.instance.Layer1[0], acceptButton };
				}
				else if (tutorialStage == TutorialStage.LEARN_CONTROL_4 && waitCounter >= 0.5f) {
					tutorialStage = TutorialStage.LEARN_CONTROL_5;
					waitCounter = 0f;
					accept.GetComponent<TutorialFade>().FadeIn();
					GUIScript.instance.Layer1 = new HUDObject[] { GUIScript.instance.Layer1[0], acceptButton };
				}
				else if (tutorialStage == TutorialStage.CONTROL_CHOOSE && waitCounter >= 0.5f) {
					tutorialStage = TutorialStage.CONTROL_CHOOSE_2;
					waitCounter = 0f;
					controlChoose.GetComponent<TutorialFade>().FadeIn();
					GUIScript.instance.Layer1 = new HUDObject[] { GUIScript.instance.Layer1[0], fingerButton, gyroscopicButton };
				}
				else if (tutorialStage == TutorialStage.EAT_ALL && waitCounter >= 0.5f) {
					tutorialStage = TutorialStage.EAT_ALL_2;
					waitCounter = 0f;
					accept.GetComponent<TutorialFade>().FadeIn();
					GUIScript.instance.Layer1 = new HUDObject[] { GUIScript.instance.Layer1[0], acceptButton };
				}
				else if (tutorialStage == TutorialStage.EAT_ALL_4 && waitCounter >= 0.5f) {
					tutorialStage = TutorialStage.EAT_ALL_5;
					waitCounter = 0f;
					accept.GetComponent<TutorialFade>().FadeIn();
					GUIScript.instance.Layer1 = new HUDObject[] { GUIScript.instance.Layer1[0], acceptButton };
				}
				break;
			case TextStage.FADE_OUT:
				// When alpha reaches 0, the branch for the current stage sets the next stage and
				// message. Stages with no branch just stay OFF.
				textAlpha -= Time.fixedDeltaTime * fadeOutDelay;
				if (textAlpha <= 0f) {
					textAlpha = 0f;
					textStage = TextStage.OFF;
					textTypeCounter = 0f;
					if (tutorialStage == TutorialStage.PATH_SELECTION) {
						DisplayText(15);
					}
					else if (tutorialStage == TutorialStage.ASK_CONTROL) {
						tutorialStage = TutorialStage.LEARN_CONTROL_1;
						DisplayText(1);
					}
					else if (tutorialStage == TutorialStage.LEARN_CONTROL_2) {
						tutorialStage = TutorialStage.LEARN_CONTROL_3;
						DisplayText(2);
						swimTimeCounter = 0f;
					}
					else if (tutorialStage == TutorialStage.LEARN_CONTROL_3) {
						// Ending the finger lesson leads straight to SWIM_DEEPER.
						_blockMove = false;
						if (LevelInformation.instance) {
							LevelInformation.instance.tutorialDesiredLevel = 2;//on deeper level
						}
						tutorialStage = TutorialStage.SWIM_DEEPER;
						DisplayText(7);
					}
					else if (tutorialStage == TutorialStage.LEARN_CONTROL_5) {
						// The tilt axis is fixed before tilt control is enabled.
						GUIScript.instance.FixAccelAxis();
						GUIScript.instance.accel = true;
						tutorialStage = TutorialStage.LEARN_CONTROL_6;
						DisplayText(4);
					}
					else if (tutorialStage == TutorialStage.LEARN_CONTROL_6) {
						tutorialStage = TutorialStage.CONTROL_CHOOSE;
						DisplayText(5);
					}
					else if (tutorialStage == TutorialStage.GYROSCOPIC_CHOSEN) {
						if (LevelInformation.instance) {
							LevelInformation.instance.tutorialDesiredLevel = 2;//on deeper level
						}
						tutorialStage = TutorialStage.SWIM_DEEPER;
						DisplayText(6);
					}
					else if (tutorialStage == TutorialStage.FINGER_CHOSEN) {
						if (LevelInformation.instance) {
							LevelInformation.instance.tutorialDesiredLevel = 2;//on deeper level
						}
						tutorialStage = TutorialStage.SWIM_DEEPER;
						DisplayText(7);
					}
					else if (tutorialStage == TutorialStage.SWIM_DEEPER) {
						if (LevelInformation.instance) {
							LevelInformation.instance.tutorialDesiredLevel = 1;//on normal level
						}
						tutorialStage = TutorialStage.SWIM_SHALLOWER;
						DisplayText(8);
					}
					else if (tutorialStage == TutorialStage.SWIM_SHALLOWER) {
						if (LevelInformation.instance) {
							LevelInformation.instance.tutorialDesiredLevel = 3;//on deepest level
						}
						tutorialStage = TutorialStage.SWIM_TO_DEEPEST;
						DisplayText(9);
					}
					else if (tutorialStage == TutorialStage.SWIM_TO_DEEPEST) {
						// Spawns sp0 20 units below the character at z 20 with zero color values,
						// under the level 3 root, and moves every activator onto it.
						Vector3 pos = Character.instance.transform.position;
						pos.y -= 20f;
						pos.z = 20f;
						sp0 = Instantiate(sp0Prefab, pos, Quaternion.identity) as GameObject;
						sp0.GetComponent<Specie>().redS = 0;
						sp0.GetComponent<Specie>().greenS = 0;
						sp0.GetComponent<Specie>().blueS = 0;
						sp0.transform.parent = speciesRootLvl3;
						OneActivator.instance.on = true;
						
						foreach (var act in activators) {
							act.transform.position = sp0.transform.position;
						}
						
						tutorialStage = TutorialStage.FOLLOW_WAVES;
						DisplayText(10);
					}
					else if (tutorialStage == TutorialStage.FOLLOW_WAVES) {
						// Shows the accept panel; Accept then releases movement and moves to
						// EAT_SP1.
						waitCounter = 0f;
						accept.GetComponent<TutorialFade>().FadeIn();
						GUIScript.instance.Layer1 = new HUDObject[] { GUIScript.instance.Layer1[0], acceptButton };
						tutorialStage = TutorialStage.EAT_SP0;
						DisplayText(11);
					}
					else if (tutorialStage == TutorialStage.EAT_SP2) {
						// The blue species ends 2 right and 2 below the red one, and green 2 left
						// and 2 below. Each activator then steps 2 left and 1 up from blue, so
						// relative to red they sit at (0,-1), (-2,0), (-4,1) and so on.
						Vector3 pos = Character.instance.transform.position;
						pos.y -= 20f;
						pos.z = 20f;
						
						spRed = Instantiate(spRedPrefab, pos, Quaternion.identity) as GameObject;
						spRed.GetComponent<Specie>().redS = 20;
						
						pos.x -= 2f;
						pos.y -= 2f;
						spGreen = Instantiate(spGreenPrefab, pos, Quaternion.identity) as GameObject;
						spGreen.GetComponent<Specie>().greenS = 20;
						
						pos.x += 4f;
						spBlue = Instantiate(spBluePrefab, pos, Quaternion.identity) as GameObject;
						spBlue.GetComponent<Specie>().blueS = 20;
						
						foreach (var act in activators) {
							pos.x -= 2f;
							pos.y += 1f;
							act.transform.position = pos;
						}
						
						spRed.transform.parent = speciesRootLvl3;
						spGreen.transform.parent = speciesRootLvl3;
						spBlue.transform.parent = speciesRootLvl3;
						
						tutorialStage = TutorialStage.FOLLOW_WAVES_2;
						DisplayText(12);
					}
					else if (tutorialStage == TutorialStage.FOLLOW_WAVES_2) {
						tutorialStage = TutorialStage.EAT_ALL;
						DisplayText(13);
					}
					else if (tutorialStage == TutorialStage.EAT_ALL_2) {
						// No message here; the progress check waits until all three species are
						// gone.
						tutorialStage = TutorialStage.EAT_ALL_3;
					}
					else if (tutorialStage == TutorialStage.EAT_ALL_5) {
						// No message here; the FOLLOW_WAVES_3 check waits for the player to get
						// close to a species.
						tutorialStage = TutorialStage.FOLLOW_WAVES_3;
					}
					else if (tutorialStage == TutorialStage.FOLLOW_WAVES_3) {
						tutorialStage = TutorialStage.PATH_SELECTION;
						DisplayText(15);
					}
				}
				// Applied on every step, so the fade is visible while alpha falls.
				col = background.material.GetColor("_Color");
				col.a = textAlpha;
				background.material.SetColor("_Color", col);
				col.r = col.g = col.b = 1f;
				textMesh.renderer.material.SetColor("_Color", col);
				break;
		}
		
		// Counts only time while speed is above 1. In FixedUpdate, Time.deltaTime gives the fixed
		// step. After 5 s the message fades out and movement is held.
		if (tutorialStage == TutorialStage.LEARN_CONTROL_3) {
			if (Character.instance.speed > 1f) {
				swimTimeCounter += Time.deltaTime;
			}
			if (swimTimeCounter > 5f) {
				swimTimeCounter = 0f;
				textStage = TextStage.FADE_OUT;
				_blockMove = true;
			}
		}
		
		else if (tutorialStage == TutorialStage.LEARN_CONTROL_6) {
			if (Character.instance.speed > 1f) {
				swimTimeCounter += Time.deltaTime;
			}
			// The tilt lesson needs 7.5 s of movement instead of 5.
			if (swimTimeCounter > 7.5f) {
				swimTimeCounter = 0f;
				textStage = TextStage.FADE_OUT;
				_blockMove = true;
			}
		}
		
		else if (tutorialStage == TutorialStage.SWIM_DEEPER && Character.instance.transform.position.z > 5f) {
			textStage = TextStage.FADE_OUT;
		}
		
		else if (tutorialStage == TutorialStage.SWIM_SHALLOWER && Character.instance.transform.position.z < 5f) {
			textStage = TextStage.FADE_OUT;
		}
		
		else if (tutorialStage == TutorialStage.SWIM_TO_DEEPEST && Character.instance.transform.position.z > 15f) {
			textStage = TextStage.FADE_OUT;
		}
		
		else if (tutorialStage == TutorialStage.FOLLOW_WAVES && sp0 != null && Vector3.Distance(Character.instance.transform.position, sp0.transform.position) < 6f) {
			_blockMove = true;
			textStage = TextStage.FADE_OUT;
		}
		
		else if (tutorialStage == TutorialStage.EAT_SP2 && sp0 == null) {
			textStage = TextStage.FADE_OUT;
		}
		
		else if (tutorialStage == TutorialStage.EAT_SP1 && sp0 == null) {
			tutorialStage = TutorialStage.EAT_SP2;
			textStage = TextStage.FADE_OUT;
		}
		
		else if (tutorialStage == TutorialStage.FOLLOW_WAVES_2 || tutorialStage == TutorialStage.FOLLOW_WAVES_3) {
			// Coming within 6 units of any of the three species is enough.
			if (Vector3.Distance(Character.instance.transform.position, spRed.transform.position) < 6f ||
				Vector3.Distance(Character.instance.transform.position, spGreen.transform.position) < 6f ||
				Vector3.Distance(Character.instance.transform.position, spBlue.transform.position) < 6f) {
				textStage = TextStage.FADE_OUT;
				_blockMove = true;
			}
		}
		
		else if (tutorialStage == TutorialStage.EAT_ALL_3 && spRed == null && spGreen == null && spBlue == null) {
			Vector3 pos = Character.instance.transform.position;
			pos.y -= 20f;
			pos.z = 20f;
			
			spRed = Instantiate(spRedPrefab, pos, Quaternion.identity) as GameObject;
			spRed.GetComponent<Specie>().redS = 20;
			
			pos.x -= 2f;
			pos.y -= 2f;
			spGreen = Instantiate(spGreenPrefab, pos, Quaternion.identity) as GameObject;
			spGreen.GetComponent<Specie>().greenS = 20;
			
			pos.x += 4f;
			spBlue = Instantiate(spBluePrefab, pos, Quaternion.identity) as GameObject;
			spBlue.GetComponent<Specie>().blueS = 20;
			
			foreach (var act in activators) {
				pos.x -= 2f;
				pos.y += 1f;
				act.transform.position = pos;
			}
			
			spRed.transform.parent = speciesRootLvl3;
			spGreen.transform.parent = speciesRootLvl3;
			spBlue.transform.parent = speciesRootLvl3;
			
			_blockMove = true;
			tutorialStage = TutorialStage.EAT_ALL_4;
			DisplayText(14);
		}
		
		else if (tutorialStage == TutorialStage.PATH_SELECTION_2 && (spRed == null || spGreen == null || spBlue == null)) {
			if (spRed == null) {
				if (spGreen) spGreen.GetComponent<SpecieSmall>().Kill();
				if (spBlue) spBlue.GetComponent<SpecieSmall>().Kill();
				Head.instance.redScore = 20;
			}
			else if (spGreen == null) {
				if (spRed) spRed.GetComponent<SpecieSmall>().Kill();
				if (spBlue) spBlue.GetComponent<SpecieSmall>().Kill();
				Head.instance.greenScore = 20;
			}
			else if (spBlue == null) {
				if (spRed) spRed.GetComponent<SpecieSmall>().Kill();
				if (spGreen) spGreen.GetComponent<SpecieSmall>().Kill();
				Head.instance.blueScore = 20;
			}
			OneActivator.instance.on = false;
			_blockMove = true;
			tutorialStage = TutorialStage.DONE;
			leave.GetComponent<TutorialFade>().FadeIn();
			GUIScript.instance.Layer1 = new HUDObject[] { GUIScript.instance.Layer1[0], leaveButton };
			DisplayText(16);
			AchivmentForGC.instance.reportLocalAchive(0, "ts1");
			Head.instance.completedLevel.LevelComplete(0);
		}
	}
	
	/// <summary>
	/// Only has an effect while letters are typing; it shows the whole message at once without the
	/// newline padding.
	/// </summary>
	public void Skip() {
		if (textStage == TextStage.LETTERS_TYPE) {
			textMesh.text = textText;
			textCounter = textText.Length;
		}
	}
}
