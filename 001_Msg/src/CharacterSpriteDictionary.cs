/*
 * Turns a character texture sheet into per-state lists of UV offsets and sets materials up to show
 * one cell at a time. BindNewSpriteDictionary picks the layout, shrinks the texture scale to one
 * cell and resets the offsets, then has the layout class fill its table through CreateSprite.
 * GetTexture reads that table and returns null until isInit is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharacterSpriteDictionary : MonoBehaviour
{
    public SpriteDictionary mainSpriteDictionary;
    private List<Vector2[]> tmp_out_texture2d_List = new List<Vector2[]>();

    //創造角色Sprite
    public void BindNewSpriteDictionary(SpriteDictionaryTypes newType, Texture2D source, Material[] materials)
    {
        var identification = 1F;

        switch (newType)
        {
            case SpriteDictionaryTypes.Sprite4_x_4:
                mainSpriteDictionary = new Sprite4_x_4(source);
                // A 4x4 sheet gives scale 0.25, so each material shows a quarter of the width and
                // height.
                identification = identification / 4;
                break;
            // Other types keep scale 1 and leave mainSpriteDictionary as it was.
            default:
                break;

        }

        string str = "_MainTex";
        foreach (var item in materials)
        {
            item.SetTexture(str, source);
            item.SetTextureScale(str, Vector2.one * identification);
            item.SetTextureOffset(str, Vector2.zero);
        }

        mainSpriteDictionary.CreateSprite();
    }

    public List<Vector2> GetTexture(CharacterAnimactionStates animState)
    {
        if (!mainSpriteDictionary.isInit)
        {
            return null;
        }
        return mainSpriteDictionary.GetTexture2DsByAnimationState(animState);
    }



}

public abstract class SpriteDictionary
{
    /// <summary>
    /// State to ordered UV offsets, one per frame, stepped through by
    /// CharacterAnimationManager.AutoUpdateSprite.
    /// </summary>
    public Dictionary<CharacterAnimactionStates, List<Vector2>> texture2dDictionary = new Dictionary<CharacterAnimactionStates, List<Vector2>>();
    public Texture2D _source;

    [SerializeField]
    public bool isInit = false;

    public SpriteDictionary(Texture2D source)
    {
        _source = source;
    }

    public List<Vector2> GetTexture2DsByAnimationState(CharacterAnimactionStates animState)
    {
        // Indexing throws if CreateSprite added no list for animState.
        return texture2dDictionary[animState];
    }


    public abstract void CreateSprite();


}
