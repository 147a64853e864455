/*
 * Hides the system cursor and, in every GUI pass, draws a texture of fixed size centred on the
 * mouse.
 */
using UnityEngine;

public class mouse : MonoBehaviour
{
    public Texture2D yourCursor;
    public int cursorSizeX = 48;
    public int cursorSizeY = 48;

    // Use this for initialization
    void Start () {
        Cursor.visible = false;
    }
	
	void OnGUI () {
        // Event mouse positions and GUI rects share a top-left origin, so no y flip is needed.
        // Subtracting half the size (48 / 2 = 24) centres the texture on the pointer.
        GUI.DrawTexture (new Rect (Event.current.mousePosition.x - cursorSizeX / 2,
                                   Event.current.mousePosition.y - cursorSizeY / 2,
                                   cursorSizeX, cursorSizeY), yourCursor);
                                  
    }
}
