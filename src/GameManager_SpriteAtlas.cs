/*
 * Loads the food and UI sprite atlases under the keys food and ui, and returns sprites from them
 * by name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;

public class GameManager_SpriteAtlas : MonoBehaviour
{
    Dictionary<string, SpriteAtlas> atlases = new Dictionary<string, SpriteAtlas>();
    // Start is called before the first frame update
    void Start()
    {

    }

    public void Init()
    {
        SpriteAtlas a = Resources.Load<SpriteAtlas>("Sprite/Atlas/Food");
        SpriteAtlas b = Resources.Load<SpriteAtlas>("Sprite/Atlas/UI");
        atlases.Add("food", a);
        atlases.Add("ui", b);
    }

    /// <summary>
    /// An unknown atlas key gives null; running Init twice would throw on the duplicate keys.
    /// </summary>
    public Sprite GetSprite(string atlasKey, string spriteName)
    {
        if (atlases.ContainsKey(atlasKey))
        {
            return atlases[atlasKey].GetSprite(spriteName);
        }
        return null;
    }
}
