/*
 * In Awake, moves its GUIText's pixelOffset once to the screen point of a world transform.
 */
using UnityEngine;

[RequireComponent(typeof(GUIText))]
[ExecuteInEditMode]
public class ScreenDependentWorldPointToGUIText : MonoBehaviour
{
    public Transform positionToCast;

    private void Awake()
    {
        Vector2 pos = guiText.pixelOffset;

        // Converting the Vector3 to a Vector2 drops the depth component.
        Vector2 posWorld = Camera.mainCamera.WorldToScreenPoint(positionToCast.position);

        pos.x = posWorld.x;
        pos.y = posWorld.y;

        guiText.pixelOffset = pos;
    }
}
