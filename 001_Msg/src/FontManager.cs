/*
 * Keeps two lists of font names, one per FontGroup, filled from messages in registration order,
 * and turns a group and font number into FontData through the ProFont dictionary. Any font that
 * cannot be resolved falls back to the font of DummyTextMeshPro. GetFontCharacter builds on that
 * to find a glyph in the resolved font or its fallback table, and, when UseDummyTexture is on, a ■
 * glyph in the dummy font instead. Awake must run before any other member, since it creates the
 * lists that the FontGroup values index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class FontManager : SerializedMonoSingleton<FontManager>
{
    public static bool LogEnabled = false;

    // テスト用に仮のテクスチャを使用するかどうか
    // デフォルトはオフ
    public static bool UseDummyTexture = false;

    public enum FontGroup
    {
        Text = 0,
        SpriteText = 1,
    }

    [System.Serializable]
    public struct FontData
    {
        //フォント情報保存用のSerializedObject
        public TMP_FontAsset fontAsset;

        //フォントが太くなる(画像が太めにならないフォント対策)
        public float faceDilate;

        //文字輪郭線の太さ
        public float outlineWidth;
    }

    //フォントの情報保持用
    [SerializeField]
    private List<List<string>> fontNameList;

    public TextMeshPro DummyTextMeshPro;

    protected override void Awake()
    {
        base.Awake();

        // Two inner lists, at indexes 0 and 1, matching the FontGroup values cast to int.
        fontNameList = new List<List<string>>();
        fontNameList.Add(new List<string>());
        fontNameList.Add(new List<string>());
    }

    public TextMeshPro NewTextMeshPro()
    {
        return Instantiate<TextMeshPro>(DummyTextMeshPro);
    }

    /// <summary>
    /// fontNo must not be negative, since only the upper bound is checked. An out-of-range number,
    /// an empty name or a name absent from ProFont all give a FontData with only fontAsset set,
    /// leaving faceDilate and outlineWidth at zero.
    /// </summary>
    public FontData GetFontData(FontGroup group, int fontNo)
    {
        FontData fd = new FontData();

        string fontName = "";
        if (fontNo < fontNameList[(int)group].Count)
        {
            fontName = fontNameList[(int)group][fontNo];
        }

        if (fontName == "")
        {
            fd.fontAsset = DummyTextMeshPro.font;
            return fd;
        }

        if(ProFont.TryGetValue(fontName, out fd))
        {
            return fd;
        }

        fd.fontAsset = DummyTextMeshPro.font;
        return fd;
    }

    private void RegistFont(FontGroup group, string fontName)
    {
        fontNameList[(int)group].Add(fontName);
        if (FontManager.LogEnabled)
        {
            Debug.Log(string.Format("[FontManager] [RegistFont] {0} No:{1} Name:`{2}`", group, fontNameList[(int)group].Count - 1, fontName));
        }
    }

    public void RegistFont(List<Msg.TextList.Types.FontInfo> fonts)
    {
        // Clearing first restarts numbering at 0, so a font's number is its position in this
        // message.
        fontNameList[0].Clear();
        for (int i = 0; i < fonts.Count; ++i)
        {
            int uintCount = fonts[i].FontName.Count;
            char[] utf16 = new char[uintCount];

            for (int j = 0; j < uintCount; ++j)
            {
                // Each element becomes one UTF-16 char, so a name of five elements gives a
                // five-char string.
                utf16[j] = Convert.ToChar(fonts[i].FontName[j]);
            }

            string fontname = "";
            fontname = string.Join("", utf16);

            RegistFont(FontGroup.Text, fontname);
        }
    }

    public void RegistFont(List<Msg.SpriteTextList.Types.FontInfo> fonts)
    {
        fontNameList[1].Clear();

        for (int i = 0; i < fonts.Count; ++i)
        {
            int uintCount = fonts[i].FontName.Count;
            char[] utf16 = new char[uintCount];

            for (int j = 0; j < uintCount; ++j)
            {
                utf16[j] = Convert.ToChar(fonts[i].FontName[j]);
            }

            string fontname = "";
            fontname = string.Join("", utf16);

            RegistFont(FontGroup.SpriteText, fontname);
        }
    }

    public string GetFontName(FontGroup group, int fontNo)
    {
        if (fontNo < fontNameList[(int)group].Count)
            return fontNameList[(int)group][fontNo];

        return "";
    }

    /// <summary>
    /// On success fontData.fontAsset is replaced by whichever asset held the glyph, so callers must
    /// draw with the returned asset; only one level of fallback is searched. fontError is true
    /// whenever the requested glyph is missing, even if ■ is found; with nothing found, c keeps
    /// TryGetValue's default and false is returned.
    /// </summary>
    public bool GetFontCharacter(FontGroup group, int fontNo, uint moji, out FontData fontData, out TMP_Character c, out bool fontError)
    {
        bool ret = false;
        fontError = false;
        fontData = GetFontData(group, fontNo);

        if (!fontData.fontAsset.characterLookupTable.TryGetValue(moji, out c))
        {
            foreach (TMP_FontAsset fa in fontData.fontAsset.fallbackFontAssetTable)
            {
                if (fa != null && fa.characterLookupTable.TryGetValue(moji, out c))
                {
                    fontData.fontAsset = fa;
                    ret = true;
                    break;
                }
            }
        }
        else
        {
            ret = true;
        }

        // もし、１文字も見つからなかった場合
        if (!ret)
        {
            fontError = true;

            // 代替文字が見つかるかもしれないので、■探しに行く

            // 代替表示設定ONの場合だけ
            if (UseDummyTexture)
            {
                fontData.fontAsset = DummyTextMeshPro.font;

                moji = Convert.ToUInt32("■"[0]);
                if (!fontData.fontAsset.characterLookupTable.TryGetValue(moji, out c))
                {
                    foreach (TMP_FontAsset fa in fontData.fontAsset.fallbackFontAssetTable)
                    {
                        if (fa != null && fa.characterLookupTable.TryGetValue(moji, out c))
                        {
                            fontData.fontAsset = fa;
                            ret = true;
                            break;
                        }
                    }
                }
                else
                {
                    ret = true;
                }
            }

            if (!ret)
            {
                if (FontManager.LogEnabled)
                {
                    // moji may already hold the ■ code here when UseDummyTexture is on.
                    Debug.Log(string.Format("[FontManager][GetFontCharacter] --- Font Not Found `{0}`\n", moji));
                }
            }
        }

        return ret;
    }

    public Dictionary<string, FontData> ProFont = new Dictionary<string, FontData>();

}
