/*
 * Serializable saved-level data: a timestamp string and placed objects with prefab name, position
 * and sprite name.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class LevelData
{
    public string timestampAlmacenadoLocalmente;
    public List<LevelObject> objects = new List<LevelObject>();
}
[System.Serializable]
public class LevelObject
{
    public string prefabName;
    public Vector2 position;
    public string spriteName;
}
