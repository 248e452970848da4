/*
 * Scrolls every child GUITexture and GUIText vertically by a shift proportional to a fraction, as
 * supplied by ScrollBar.onMove.
 */
using UnityEngine;

public class ScrollWindow : MonoBehaviour
{

    public int maxShift = 100;
    private GUITexture[] children;
    private GUIText[] textChildren;
    private int currentShift;

    void Start()
    {
        // Children are collected once here, so GUI elements added later do not scroll.
        children = GetComponentsInChildren<GUITexture>();
        textChildren = GetComponentsInChildren<GUIText>();

        currentShift = 0;
    }

    private void moveChildrenVertically(int y)
    {
        foreach (GUITexture child in children)
        {
            Rect pos = child.pixelInset;
            pos.y += y;

            child.pixelInset = pos;
        }

        foreach (GUIText child in textChildren)
        {
            Vector2 pos = child.pixelOffset;
            pos.y += y;

            child.pixelOffset = pos;
        }
    }

    public void move(float pos)
    {
        // Only the difference from the applied shift is moved. With maxShift 100, going from pos
        // 0.3 to 0.75 moves the children by 45 pixels.
        int newShift = (int) (pos*maxShift);

        if (newShift == currentShift) return;

        moveChildrenVertically(newShift - currentShift);

        currentShift = newShift;
    }
}
