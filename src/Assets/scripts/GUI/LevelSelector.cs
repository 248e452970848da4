/*
 * Holds the hexagon level buttons assigned in the inspector.
 */
using UnityEngine;

public class LevelSelector : MonoBehaviour {

	public HexagonButton[] hexButtons;
}
