/*
 * Centres its GUITexture over the screen position of a world transform, once, shortly after start.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(GUITexture))]
[ExecuteInEditMode]
public class ScreenDependentWorldPointToGUI : MonoBehaviour
{
    public Transform positionToCast;

    IEnumerator Start()
    {
        // The projection runs 0.1 s after Start, so it uses the camera and target as they are at
        // that moment.
        yield return new WaitForSeconds(0.1f);
        Rect rect = guiTexture.pixelInset;

        Vector3 posWorld = Camera.mainCamera.WorldToScreenPoint(positionToCast.position);
        rect.x = posWorld.x - rect.width / 2;
        rect.y = posWorld.y - rect.height / 2;

        guiTexture.pixelInset = rect;
    }
}
