// Stand-ins for the 2D Toolkit components the game uses: sprites, clipped sprites, text meshes and
// buttons. They hold what the scripts set; nothing is drawn.
using System;
using UnityEngine;

public class tk2dSpriteCollectionData
{
    public string[] spriteNames = new string[0];
    public int GetSpriteIdByName(string name) { return Array.IndexOf(spriteNames, name); }
}

public class tk2dSprite : MonoBehaviour
{
    public Color color = new Color(1, 1, 1, 1);
    public int spriteId;
    public int SortingOrder;
    public tk2dSpriteCollectionData Collection = new tk2dSpriteCollectionData();
    public void SetSprite(int newSpriteId) { spriteId = newSpriteId; }
}

public class tk2dClippedSprite : MonoBehaviour
{
    public Rect ClipRect = new Rect(0, 0, 1, 1);
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
}

public class tk2dButton : MonoBehaviour { }
