/*
 * Holds a tile map as plain data: tile and map sizes, layers with their own size, position and
 * flat int data array, and tilesets that each start at firstgid. It has no methods.
 */
using UnityEngine;

public class MapData
{
    // サブクラス
    [System.Serializable]
    public struct MapLayer
    {
        public int id;
        public string name;
        public string type;
        public int height;
        public int width;
        public float x;
        public float y;
        public int[] data;
    }

    [System.Serializable]
    public struct Tileset
    {
        public int firstgid;
        public string source;
    }

    // メインメンバー
    public int tileheight;
    public int tilewidth;
    public int height;
    public int width;

    public MapLayer[] layers;
    public Tileset[] tilesets;
}
