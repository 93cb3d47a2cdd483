/*
 * Turns each frame's Msg.TextList into one textured quad per glyph, each a pooled GameObject with
 * its own mesh and font material. doRender walks every text's character codes in order. Inline
 * '<...>' tags choose a style (an eFONT_LOOK value), and each drawn glyph consumes four entries of
 * Pos and two of Vcolor. SetMaterialParam then looks that style up in gFontType_ and writes the
 * outline and dilate settings into the glyph's material. Awake must run first, because it builds
 * gFontType_ and Wrd_CltTypeNoTbl_, which doRender indexes directly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;
using TMPro;


/// <summary>
/// Renderer for text messages. Glyph objects sit in textInfoList_ and are reused across calls by
/// position, so the Nth drawn glyph of a frame always lands on the Nth pooled object.
/// </summary>
public class TextManager : RenderManager<TextManager, Msg.TextList>
{
    /// フォントの縁取りのタイプ
    enum SpFontShadowType
    {
        /// <summary>
        /// Only SP_FONT_SHADOW_TYPE_FRAME changes anything in SetMaterialParam; every other value
        /// leaves the outline settings untouched.
        /// </summary>
        SP_FONT_SHADOW_TYPE_NON,        // 縁取りしない
        SP_FONT_SHADOW_TYPE_ONE,        // １ドットの影
        SP_FONT_SHADOW_TYPE_FRAME,      // 白黒枠縁取り
        SP_FONT_SHADOW_TYPE_FRAME_LITE, // 白黒枠縁取り（ソフトな境界線バージョン）

        /// <summary>
        /// Count marker only; no table entry uses it.
        /// </summary>
        SP_FONT_SHADOW_TYPE_MAX,
    };

    /// <summary>
    /// One style row. Awake adds these to gFontType_ in eFONT_LOOK order, and SetMaterialParam
    /// reads them back by the style's integer value.
    /// </summary>
    private class FontItemSettingData
    {
        /// <summary>
        /// Only a value of SP_FONT_SHADOW_TYPE_FRAME turns on the outline code in SetMaterialParam.
        /// </summary>
        public SpFontShadowType     _m_shadow_type;     				// 縁取りのタイプ
        /// <summary>
        /// Stored already scaled by the constructor; used directly as the material's outline width
        /// for the ADV styles.
        /// </summary>
        public float                _m_shadow_size;    					// 縁取りのサイズ
        public int                  _m_addshadow_flg;                   // 影あり
        public int					_m_add3d_flg;						// 立体にする
        /// <summary>
        /// Read only for the four ADV styles, where it replaces the glyph's upper vertex color.
        /// </summary>
        public Color32              _m_color_up;                        // 文字色（上側）
        public Color32              _m_color_down;                      // 文字色（下側）
        /// <summary>
        /// Used as the outline color only for the ADV styles; the other styles take the outline
        /// color from the text's Scolor instead.
        /// </summary>
        public Color32              _m_color_up_shadow;    				// 縁取り色（上側）
        public Color32              _m_color_down_shadow;  				// 縁取り色（下側）
        public Color32              _m_color_up_3d;						// 立体色（上側）
        public Color32              _m_color_down_3d;					// 立体色（下側）

        /// <summary>
        /// Takes the raw table values written in Awake; only the shadow size is rescaled on the way
        /// in.
        /// </summary>
        public FontItemSettingData(SpFontShadowType shadow_type, float shadow_size, int addshadow_flg, int add3d_flg
            , Color32 color_up, Color32 color_down, Color32 color_up_shadow, Color32 color_down_shadow, Color32 color_up_3d, Color32 color_down_3d)
        {
            _m_shadow_type = shadow_type;
            // Scales the table's size into the shader's outline-width range, e.g. 2 becomes 0.1
            // and 1.5 becomes 0.075.
            _m_shadow_size = shadow_size*0.05f;
            _m_addshadow_flg = addshadow_flg;
            _m_add3d_flg = add3d_flg;

            _m_color_up = color_up;
            _m_color_down = color_down;	
            _m_color_up_shadow = color_up_shadow;
            _m_color_down_shadow = color_up_shadow;
            _m_color_up_3d = color_down_shadow;
            _m_color_down_3d = color_up_3d;
        }

        /// <summary>
        /// Resets the row to no outline, zero size, both flags 0 and opaque white for all six
        /// colors.
        /// </summary>
        public void Clear()
        {
            _m_shadow_type  = SpFontShadowType.SP_FONT_SHADOW_TYPE_NON;
            _m_shadow_size  = 0.0f;
            _m_addshadow_flg = 0;
            _m_add3d_flg = 0;
            _m_color_up 	= new Color32(255, 255, 255, 255);
            _m_color_down 	= new Color32(255, 255, 255, 255);
            _m_color_up_shadow = new Color32(255, 255, 255, 255);
            _m_color_down_shadow = new Color32(255, 255, 255, 255);
            _m_color_up_3d = new Color32(255, 255, 255, 255);
            _m_color_down_3d  = new Color32(255, 255, 255, 255);
        }
    }

    /// <summary>
    /// Each value's integer is its index into gFontType_, so the order here must match the order of
    /// the Add calls in Awake exactly. Index 24 (eFONT_LOOK_T_NONSTOP_MESSAGE), for example,
    /// selects the 25th row added.
    /// </summary>
    private enum eFONT_LOOK
    {
        // テロップ用	eFONT_LOOK_MESSAGE から始まるのは白黒
        eFONT_LOOK_MESSAGE_WHITE = 0,           // 白 
        eFONT_LOOK_MESSAGE_BLACK,               // 黒
        // アドベン用   eFONT_LOOK_ADV から始まるのは立体
        eFONT_LOOK_ADV_BGMTITLE,                // ＢＧＭタイトル
        // ポポクル用ガイドテキスト
        eFONT_LOOK_T_GUIDE,						// ポポクル用ガイドテキスト

        eFONT_LOOK_ADV_MESSAGE,					// アドベン文章			
        eFONT_LOOK_ADV_STRONG,					// アドベン言葉の力強さ
        eFONT_LOOK_ADV_MIND,					// アドベン心中見透かされ系の強さ
        eFONT_LOOK_ADV_SYSTEM,					// アドベンシステム文字

        eFONT_LOOK_ADV_CHOICE_UNSELE,			// アドベン選択文	選ばれていない状態
        eFONT_LOOK_ADV_CHOICE_SELE,				// アドベン選択文	選ばれている状態

        eFONT_LOOK_T_MESSAGE,					// 文章
        eFONT_LOOK_T_STRONG,					// 言葉の力強さ
        eFONT_LOOK_T_MIND,						// 心中見透かされ系の強さ
        eFONT_LOOK_T_SYSTEM,					// システム文字

        eFONT_LOOK_T_KOTODAMA_SELECT,			// 言霊選択文		選ばれた状態

        eFONT_LOOK_T_CHOICE_UNSELE,				// 選択文		選ばれていない状態
        eFONT_LOOK_T_CHOICE_SELE,				// 選択文		選ばれている状態

        eFONT_LOOK_T_DANGAN_SELE,				// 弾丸トーク	選ばれている状態
        eFONT_LOOK_T_DANGAN_NONSTOP_UNSELE,		// 弾丸トーク(ノンストップ会話)		選ばれていない状態
        eFONT_LOOK_T_DANGAN_USO_UNSELE,			// 弾丸トーク(嘘見破り会話)		選ばれていない状態
        eFONT_LOOK_T_DANGAN_PANIC_UNSELE,		// 弾丸トーク(パニック▲▲会話)	選ばれていない状態
        eFONT_LOOK_T_DANGAN_KOKORONPA_UNSELE,	// 弾丸トーク(心パ会話)			選ばれていない状態

        eFONT_LOOK_T_KOTODAMA_SHOOT,			// 言霊シュート
        eFONT_LOOK_T_USODAMA_SHOOT,				// 嘘玉シュート

        eFONT_LOOK_T_NONSTOP_MESSAGE,			// ノンストップ会話						文章
        eFONT_LOOK_T_NONSTOP_STRONG,			// ノンストップ会話						言葉の力強さ
        eFONT_LOOK_T_NONSTOP_MIND,				// ノンストップ会話(心中見透かされ)		心中見透かされ系の強さ
        eFONT_LOOK_T_NONSTOP_SYSTEM,			// ノンストップ会話						システム文字

        // 嘘見破り用テキスト
        eFONT_LOOK_T_WEAK,						// 弱い
        eFONT_LOOK_T_AGREE,						// 同意
 
        eFONT_LOOK_T_GAYA,						// ガヤ吹き出し
        
        eFONT_LOOK_T_BIG,                       // 巨大化したテキスト用

        eFONT_LOOK_T_BIG_DARK,					// 巨大化したテキスト用 暗い目の色

        eFONT_LOOK_T_HATTEN,					// 発展
        
        eFONT_LOOK_T_HANRON_SELECT,				// 反論選択文	選ばれている状態
        eFONT_LOOK_T_HANRON_UNSELE,				// 反論選択文	選ばれていない状態

        eFONT_LOOK_T_BR_TEXT,					// BRテキスト時に使う色

        eFONT_LOOK_T_SCRUM_MESSAGE2,			// ホーリネス用テキスト
        eFONT_LOOK_T_SCRUM_WEAK2,				// ホーリネス用テキスト
        
        eFONT_LOOK_T_RIRON_ENEMY_NORMAL_ATTACK,	// 論ジバトル用
        eFONT_LOOK_T_RIRON_ENEMY_FINALATTACK,	// 論ジバトル用
        
        eFONT_LOOK_T_RIRON_FINAL_ATTACK1,		// 最終文字 外周1枠
        eFONT_LOOK_T_RIRON_FINAL_ATTACK2,		// 最終文字 外周2枠
        eFONT_LOOK_T_RIRON_FINAL_ATTACK3,		// 最終文字 内周	
        eFONT_LOOK_T_RIRON_FINAL_ATTACK4,		// 最終文字 背景
 
        eFONT_LOOK_T_DRIVE_QUESTION,			// ドライブ用　疑問

        eFONT_LOOK_MAP_CHANGE0,					// 星間移動用
        eFONT_LOOK_MAP_CHANGE1,					// 星間移動用
        eFONT_LOOK_MAP_CHANGE2,					// 星間移動用
        eFONT_LOOK_MAP_CHANGE3,					// 星間移動用
        eFONT_LOOK_MAP_CHANGE4,					// 星間移動用

        eFONT_LOOK_T_NICOFARE_MESSAGE,			// チャットぽぷ用 ニコぱれテキスト
        eFONT_LOOK_T_NICOFARE_MESSAGE2,			// チャットぽぷ用 ニコぱれテキスト
        eFONT_LOOK_T_RIRON_NICOFARE_NORMAL,		// 論マネ用　ニコぱれ通常時
        eFONT_LOOK_T_RIRON_NICOFARE_FINAL,		// 論マネ用　ニコぱれ最終発言時用
        eFONT_LOOK_T_DRIVE_QUESTION2,			// ドライブ用　疑問

        /// <summary>
        /// Has a row of its own: the 57th and last row added in Awake, with zero size and fully
        /// transparent colors.
        /// </summary>
        eFONT_LOOK_MAX,
    };
    //----------------------------------------------------------------------------------

    //Font Style configure
    const int WRD_CLT_TYPE_MAX = 10;

    //Font Style Check Table
    string[] Wrd_CltTypeChkTbl =
    {
        "cltNORMAL",  // wrdCLT_NORMAL
        "cltSTRONG",  // wrdCLT_STRONG
        "cltMIND",  // wrdCLT_MIND
        "cltSYSTEM",  // wrdCLT_SYSTEM
        "cltWEAK",  // wrdCLT_WEAK
        "cltAGREE",  // wrdCLT_AGREE
        "cltGAYA",  // wrdCLT_GAYA,
        "cltBIG",  // wrdCLT_BIG
        "cltHATTEN",  // wrdCLT_HATTEN
        "cltKTDM",  // wrdCLT_KTDM
    };

    // Text Style Color Table
    // Only use Normal Mode
    eFONT_LOOK[,] Wrd_CltTypeNoTbl_;

    // フォントマテリアルにパラメタを設定
    void SetMaterialParam(Material mat, TMP_FontAsset fontData, bool fontErrorFlag, int mode, int ftype, Color scol, ref Color col1, ref Color col2)
    {
        // Sets the glyph material for style ftype, and for the ADV styles also overwrites the
        // caller's vertex colors through col1 and col2. ftype must be a valid gFontType_ index, or
        // the list indexer throws. mode and fontData are not read here.
        FontItemSettingData tData = gFontType_[ftype];
        // Face color is reset to white on every call so the per-vertex colors decide the glyph
        // color, unless the error branch below turns it red.
        mat.SetColor(ShaderUtilities.ID_FaceColor, Color.white);
        switch ((eFONT_LOOK)ftype)
        {
            // For ADV styles the table colors win over the Vcolor values decoded in doRender. For
            // example, eFONT_LOOK_ADV_STRONG (row 5) turns the glyph yellow (255,246,0) with an
            // orange-brown (178,71,0) outline of width 2*0.05 = 0.1.
            case eFONT_LOOK.eFONT_LOOK_ADV_MESSAGE:                 // アドベン文章
            case eFONT_LOOK.eFONT_LOOK_ADV_STRONG:                  // アドベン言葉の力強さ
            case eFONT_LOOK.eFONT_LOOK_ADV_MIND:                    // アドベン心中見透かされ系の強さ
            case eFONT_LOOK.eFONT_LOOK_ADV_SYSTEM:                  // アドベンシステム文字
            col1 = tData._m_color_up;
            col2 = tData._m_color_down;
            // Of the four ADV rows, 5, 6 and 7 are FRAME; row 4 (ADV_MESSAGE) keeps whatever
            // outline color and width the material already had.
            if (tData._m_shadow_type == SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME)
            {
                mat.SetColor(ShaderUtilities.ID_OutlineColor, tData._m_color_up_shadow);
                mat.SetFloat(ShaderUtilities.ID_OutlineWidth, tData._m_shadow_size);					            // 縁取り幅
            }
            // Dilate, softness and keyword reset run for every ADV style, framed or not.
            mat.SetFloat(ShaderUtilities.ID_FaceDilate, -0.12f);					                // フェイスの膨張
            mat.SetFloat(ShaderUtilities.ID_OutlineSoftness, (float)0.10f);
            mat.shaderKeywords = new string[0];
            break;

            // Nonstop styles keep the caller's vertex colors and only use the table row to decide
            // whether to outline.
            case eFONT_LOOK.eFONT_LOOK_T_NONSTOP_MESSAGE:			// ノンストップ会話						文章
            case eFONT_LOOK.eFONT_LOOK_T_NONSTOP_STRONG:			// ノンストップ会話						言葉の力強さ
            case eFONT_LOOK.eFONT_LOOK_T_NONSTOP_MIND:				// ノンストップ会話(心中見透かされ)		心中見透かされ系の強さ
            case eFONT_LOOK.eFONT_LOOK_T_NONSTOP_SYSTEM:			// ノンストップ会話						システム文字
            // Rows 24–27 are all FRAME, so all four nonstop styles go through this branch. The
            // outline color comes from the text's Scolor, with a fixed width of 0.15 and a hard
            // edge.
            if (tData._m_shadow_type == SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME)
            {
                mat.SetColor(ShaderUtilities.ID_OutlineColor, scol);
                mat.SetFloat(ShaderUtilities.ID_OutlineSoftness, (float)0.00f);
                mat.SetFloat(ShaderUtilities.ID_FaceDilate, -0.01f);
                mat.SetFloat(ShaderUtilities.ID_OutlineWidth, (float)0.15f);
                // OUTLINE_ON is the only keyword set anywhere; the other branches clear the
                // keyword array.
                mat.shaderKeywords = new string[] { "OUTLINE_ON" };
            }
            break;

            // Covers every remaining style, including index 0, the default for untagged text (a
            // NON row, so this branch changes nothing for it).
            default:
            if (tData._m_shadow_type == SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME)
            {
                mat.SetColor(ShaderUtilities.ID_OutlineColor, scol);
                mat.SetFloat(ShaderUtilities.ID_FaceDilate,0.1f);
                mat.SetFloat(ShaderUtilities.ID_OutlineSoftness, (float)0.1f);
                // A hairline outline of about 0.01, much thinner than the nonstop width of 0.15.
                mat.SetFloat(ShaderUtilities.ID_OutlineWidth, (float)0.010000001f);			            // 縁取り幅			
                mat.shaderKeywords = new string[0];
            }
            break;
        }

        // Applied last so it overrides every branch above; doRender has already turned the vertex
        // colors red for such glyphs.
        if (fontErrorFlag == true)
        {
            mat.SetColor(ShaderUtilities.ID_FaceColor, Color.red);
            mat.SetColor(ShaderUtilities.ID_OutlineColor, Color.red);
        }
    }

    /// <summary>
    /// Pool of glyph objects. It only grows, and entries not used in a frame are deactivated at the
    /// end of doRender.
    /// </summary>
    [SerializeField] private List<TextInfo> textInfoList_ = new List<TextInfo>();
    [SerializeField] private Dictionary<byte[], Material> cacheMaterials__ = new Dictionary<byte[], Material>();
    /// <summary>
    /// Filled once in Awake with 57 rows, indexed by eFONT_LOOK.
    /// </summary>
    List<FontItemSettingData> gFontType_ = new List<FontItemSettingData>();
    public static bool LogEnabled = false;  /// ログ出力チェック用.
    /// <summary>
    /// Parent of every glyph object; it must be assigned before doRender creates its first new
    /// object.
    /// </summary>
    public GameObject ObjectPlaces;

    /// <summary>
    /// Rebuilds all visible glyph quads from mes. The order is: clear the drawn flags, build or
    /// reuse one object per drawable glyph, then hide every pooled object not flagged.
    /// </summary>
    protected override void doRender(Msg.TextList mes)
    {
        if (LogEnabled) { Debug.Log("doRender"); }
        foreach (var textInfo in textInfoList_)
        {
            // Cleared first so any object not reached this frame is hidden by the final loop.
            textInfo.IsFrameDraw = false;
        }

        FontManager.Instance.RegistFont(mes.Fonts);
        int textInfoIndex = 0;
        foreach (var txt in mes.Texts)
        {
            // This string is only used in the log messages. Convert.ToChar throws
            // OverflowException for a code outside the char range.
            var n = txt.Codes.Count;
            var chars = new char[n];
            for (int i = 0; i < n; i++)
            {
                chars[i] = Convert.ToChar(txt.Codes[i]);
            }
            var strText = string.Join("", chars);

            if (LogEnabled) {
                Debug.Log(string.Format("strText:{0} txt.Codes.Count:{1} vertex.Count:{2} fontName:{3}",
                    strText, txt.Codes.Count, txt.Pos.Count, FontManager.Instance.GetFontName(FontManager.FontGroup.Text, txt.FontNo)
                ));
            }
            // A text with no positions is skipped whole, tags included.
            if (txt.Pos.Count == 0)
            {
                continue;
            }
            //文字データの展開
            int listCount = 0;
            int vcnt = 0;
            // Style in effect for the following glyphs. It starts as index 0 for each text and
            // lasts until the next tag, so one tag restyles every later glyph of this text.
            eFONT_LOOK nonStopCharge = eFONT_LOOK.eFONT_LOOK_MESSAGE_WHITE;
            for (int messageCount = 0; messageCount < txt.Codes.Count; messageCount++)
            {
                // A code equal to 10 is dropped without consuming any Pos or Vcolor entries.
                if(txt.Codes[messageCount] == WRD_CLT_TYPE_MAX)
                {
                    continue;
                }
                // Tags consume no Pos or Vcolor entries. After the scan messageCount sits on '>',
                // and the loop's increment steps past it. An unclosed tag runs to the end of the
                // codes and ends the text.
                if (txt.Codes[messageCount] == 60/*'<'*/)
                {   // 描画除去制御文字なら
                    messageCount++;

                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    while (messageCount < txt.Codes.Count && txt.Codes[messageCount] != 62/*'>'*/)
                    {    // '>'までの文字を取得する
                        sb.Append(System.Convert.ToChar(txt.Codes[messageCount]));
                        messageCount++;

                        if (messageCount >= txt.Codes.Count)
                        {   // メモリオーバーなら
                            break;
                        }
                    }
                    var cmd = sb.ToString();
                    // Any tag first sets the nonstop message style. An unknown tag such as "<foo>"
                    // leaves that in place.
                    nonStopCharge = eFONT_LOOK.eFONT_LOOK_T_NONSTOP_MESSAGE;
                    //Style Tag
                    if (cmd.ToString().StartsWith("CLT="))
                    {
                        cmd = cmd.Replace("CLT=", "");
                        // Rows of Wrd_CltTypeNoTbl_ follow this name table's order. For example,
                        // "<CLT=cltSTRONG>" matches i=1 and gets column 0 of row 1,
                        // eFONT_LOOK_ADV_STRONG.
                        for (int i = 0; i < Wrd_CltTypeChkTbl.Length;i++)
                        {
                            if (Wrd_CltTypeChkTbl[i] == cmd)
                            {
                                const int TYPE = 0;
                                nonStopCharge = Wrd_CltTypeNoTbl_[i, TYPE];
                                break;
                            }
                        }
                    }
                    
                    // Runs after the lookup and overrides it for these three names.
                    // "<CLT=cltMIND>" ends up as eFONT_LOOK_T_NONSTOP_MIND, not the table's
                    // ADV_MIND, and a bare "<cltWEAK>" also matches here.
                    switch (cmd.ToString())
                    {
                        //Original Style
                        case "cltMIND": nonStopCharge = eFONT_LOOK.eFONT_LOOK_T_NONSTOP_MIND; break;
                        case "cltWEAK": nonStopCharge = eFONT_LOOK.eFONT_LOOK_T_WEAK; break;
                        case "cltAGREE": nonStopCharge = eFONT_LOOK.eFONT_LOOK_T_AGREE; break;

                        default: break;
                    }

                    continue;   //Next Character
                }

                FontManager.FontData fontData;
                TMP_Character tmpCharacter;
                bool fontErrorFlag;
                // When the lookup fails, the glyph is not drawn, but its four Pos values are still
                // skipped so later glyphs stay aligned with their positions.
                if (!FontManager.Instance.GetFontCharacter(FontManager.FontGroup.Text, txt.FontNo, txt.Codes[messageCount]
                    , out fontData, out tmpCharacter, out fontErrorFlag))
                {
                    listCount += 4;
                    vcnt++;
                    continue;
                }
                // Stops drawing when Pos runs out but keeps scanning, so later tags are still
                // parsed.
                if (txt.Pos.Count <= listCount)
                {
                    if (LogEnabled) { Debug.Log("vertex overrun ! strText:`" + strText + "`"); }
                    continue;
                }
                GameObject newGO;
                TextInfo textInfo;
                // The pool grows only when this frame needs more glyphs than any earlier frame.
                if (textInfoList_.Count <= textInfoIndex)
                {
                    newGO = new GameObject();
                    // Layer 5 is Unity's built-in UI layer. The "Text" tag must be defined in the
                    // project, or Unity throws when it is assigned.
                    newGO.layer = 5;
                    newGO.tag = "Text";

                    newGO.transform.SetParent(ObjectPlaces.transform);
                    newGO.transform.position = Vector3.zero;
                    newGO.transform.localScale = Vector3.one;
                    textInfo = newGO.AddComponent<TextInfo>();
                    textInfoList_.Add(textInfo);

                    textInfo.MeshRenderer = newGO.AddComponent<MeshRenderer>();
                    textInfo.MeshFilter = newGO.AddComponent<MeshFilter>();
                    textInfo.MeshFilter.mesh = new Mesh();

                    // Each glyph gets its own material copy, because SetMaterialParam writes
                    // per-glyph settings that would otherwise leak into every glyph sharing the
                    // font asset's material.
                    textInfo.MeshRenderer.material = Instantiate(fontData.fontAsset.material);
                    textInfo.MeshRenderer.material.mainTexture = fontData.fontAsset.atlasTexture;
                    //テキストのレンダリングに影も被せるかどうか。
                    textInfo.MeshRenderer.lightProbeUsage = LightProbeUsage.Off;
                    textInfo.MeshRenderer.reflectionProbeUsage = ReflectionProbeUsage.Off;
                    textInfo.MeshRenderer.shadowCastingMode = ShadowCastingMode.Off;
                    textInfo.MeshRenderer.receiveShadows = false;
                    textInfo.MeshRenderer.allowOcclusionWhenDynamic = false;
                }
                else
                {
                    textInfo = textInfoList_[textInfoIndex];
                    newGO = textInfo.gameObject;
                    textInfo.MeshRenderer = newGO.GetComponent<MeshRenderer>();
                    textInfo.MeshFilter = newGO.GetComponent<MeshFilter>();

                    // Copies made by Instantiate carry the source name plus a "(Clone)" suffix, so
                    // Contains detects whether the reused object already uses this font. If it
                    // does not, a new copy for the new font is made.
                    if (!textInfo.MeshRenderer.material.name.Contains(fontData.fontAsset.material.name))
                    {
                        textInfo.MeshRenderer.material = Instantiate(fontData.fontAsset.material);
                        textInfo.MeshRenderer.material.mainTexture = fontData.fontAsset.atlasTexture;
                    }
                }


                // Vcolor packs RGBA as 0xRRGGBBAA, e.g. 0xFF000080 gives red 1.0 and alpha 128/255
                // ≈ 0.502. Each drawn glyph uses two entries: the upper color, then the lower
                // color.
                var upperColor = new Color((txt.Vcolor[vcnt] >> 24 & 255) / 255.0f
                    , (txt.Vcolor[vcnt] >> 16 & 255) / 255.0f
                    , (txt.Vcolor[vcnt] >> 8 & 255) / 255.0f
                    , (txt.Vcolor[vcnt] & 255) / 255.0f);
                vcnt++;
                var lowerColor = new Color((txt.Vcolor[vcnt] >> 24 & 255) / 255.0f
                , (txt.Vcolor[vcnt] >> 16 & 255) / 255.0f
                , (txt.Vcolor[vcnt] >> 8 & 255) / 255.0f
                , (txt.Vcolor[vcnt] & 255) / 255.0f);
                vcnt++;

                // The outline color packs the same way. One value serves the whole text, and only
                // the nonstop and default styles use it.
                var scolor = new Color((txt.Scolor >> 24 & 255) / 255.0f
                , (txt.Scolor >> 16 & 255) / 255.0f
                , (txt.Scolor >> 8 & 255) / 255.0f
                , (txt.Scolor & 255) / 255.0f);

                // Glyphs flagged as errors by the font lookup are drawn fully red, outline
                // included.
                if (fontErrorFlag)
                {   // エラー文字だったら色を赤にする
                    var c = Color.red;
                    scolor = c;
                    lowerColor = c;
                    upperColor = c;
                }

                // The current style's integer value is the gFontType_ row; for the ADV styles,
                // upperColor and lowerColor may be replaced here.
                SetMaterialParam(textInfo.MeshRenderer.material, fontData.fontAsset, fontErrorFlag, txt.Mode, (int)nonStopCharge, scolor, ref upperColor, ref lowerColor);

                var glyphRect = tmpCharacter.glyph.glyphRect;
                var mesh = textInfo.MeshRenderer.GetComponent<MeshFilter>().mesh;

                var vertices = new Vector3[4];
                // Pos holds pixel coordinates with y counted downward from the top. 1080 - y flips
                // y upward, and dividing by 100 gives units. For example, Pos (100,80,140,120)
                // gives top-left (1.0,10.0) and bottom-right (1.4,9.6).
                vertices[0].x = txt.Pos[listCount++] / 100.0f;          // 左上
                vertices[0].y = (1080 - txt.Pos[listCount++]) / 100.0f;
                vertices[2].x = txt.Pos[listCount++] / 100.0f;          // 右下
                vertices[2].y = (1080 - txt.Pos[listCount++]) / 100.0f;

                // The other two corners are rebuilt from the axis-aligned box, giving corner order
                // top-left, top-right, bottom-right, bottom-left.
                vertices[1].x = vertices[2].x;                      // 右上
                vertices[1].y = vertices[0].y;
                vertices[3].x = vertices[0].x;                      // 左下
                vertices[3].y = vertices[2].y;

                // 文字の位置は重心を中心にする
                float minX = vertices[0].x;
                float minY = vertices[0].y;
                for (int i = 1; i < 4; i++)
                {
                    minX = Mathf.Min(minX, vertices[i].x);
                    minY = Mathf.Min(minY, vertices[i].y);
                }
                minX = Mathf.Abs(minX);
                minY = Mathf.Abs(minY);
                var tempVertices = new Vector2[4];
                for (int i = 0; i < 4; i++)
                {
                    tempVertices[i] = new Vector2(vertices[i].x + minX, vertices[i].y + minY);
                }
                // Two signed areas whose ratio places the crossing point of the diagonals 0–2 and
                // 1–3. With the example above, both come to -0.16, the ratio is 0.5, and the
                // centre is (1.2,9.8). A quad of zero width or height makes both zero, so the
                // division below gives NaN.
                float sankakukei1 = (tempVertices[3].x - tempVertices[2].x) * (tempVertices[0].y - tempVertices[1].y) - (tempVertices[3].y - tempVertices[1].y) * (tempVertices[0].x - tempVertices[1].x);
                float sankakukei2 = (tempVertices[3].x - tempVertices[1].x) * (tempVertices[1].y - tempVertices[2].y) - (tempVertices[3].y - tempVertices[1].y) * (tempVertices[1].x - tempVertices[2].x);

                // minX and minY now hold the quad's centre rather than a minimum.
                minX = vertices[0].x + ((vertices[2].x - vertices[0].x) * sankakukei1) / (sankakukei1 + sankakukei2);
                minY = vertices[0].y + ((vertices[2].y - vertices[0].y) * sankakukei1) / (sankakukei1 + sankakukei2);

                // Vertices become relative to the centre, and the object is moved there instead,
                // so the quad turns and scales about its own middle.
                vertices[0].x -= minX;
                vertices[0].y -= minY;
                vertices[1].x -= minX;
                vertices[1].y -= minY;
                vertices[2].x -= minX;
                vertices[2].y -= minY;
                vertices[3].x -= minX;
                vertices[3].y -= minY;

                newGO.transform.localPosition = new Vector3(minX, minY, 0);
                newGO.transform.localRotation = Quaternion.identity;
               
                // 12540 is U+30FC, the long-vowel mark. Its height is cut to one eighth about the
                // centre, e.g. 0.4 units tall becomes 0.05.
                if (txt.Codes[messageCount] == 12540)
                {   //ー
                    for (int i = 0; i < 4; i++)
                    {
                        vertices[i].y /= 8.0f;
                    }
                }

                // Copies are assigned because Mesh.vertices takes the array it is given as the
                // whole new vertex list.
                mesh.vertices = new[]
                {
                    new Vector3(vertices[0].x,vertices[0].y,vertices[0].z),
                    new Vector3(vertices[1].x,vertices[1].y,vertices[1].z),
                    new Vector3(vertices[2].x,vertices[2].y,vertices[2].z),
                    new Vector3(vertices[3].x,vertices[3].y,vertices[3].z),
                };

                var gFlFontTex = fontData.fontAsset.atlasTexture;
                // フォントに割り当てられたテクスチャのサイズで座標を補正
                var tCo1 = (float)glyphRect.x / (float)gFlFontTex.width;
                var tCo2 = (float)glyphRect.y / (float)gFlFontTex.height;
                var tCo3 = (float)glyphRect.width / (float)gFlFontTex.width;
                var tCo4 = (float)glyphRect.height / (float)gFlFontTex.height;

                // フォントに割り当てられたテクスチャのサイズに応じて、テクスチャの補正を行う。
                var vUv = new Vector2[4];
                vUv[0].x = tCo1; vUv[0].y = tCo2;
                vUv[1].x = tCo1 + tCo3; vUv[1].y = tCo2;
                vUv[2].x = tCo1 + tCo3; vUv[2].y = tCo2 + tCo4;
                vUv[3].x = tCo1; vUv[3].y = tCo2 + tCo4;
                // The v values are swapped between rows, so the top corners 0 and 1 sample the
                // rect's upper edge tCo2+tCo4 and the bottom corners sample tCo2, since UV v grows
                // upward.
                mesh.uv = new[]
                 {
                    new Vector2(vUv[0].x,vUv[2].y),
                    new Vector2(vUv[1].x,vUv[3].y),
                    new Vector2(vUv[2].x,vUv[0].y),
                    new Vector2(vUv[3].x,vUv[1].y),
                };
                // All four corners get the same uv2 value.
                mesh.uv2 = new[]
                {
                    new Vector2(0,1),
                    new Vector2(0,1),
                    new Vector2(0,1),
                    new Vector2(0,1),
                };

                // Two triangles sharing the diagonal 1–3 cover the quad, indexing the corner order
                // set above.
                mesh.triangles = new[] {
                    1, 3, 0,
                    1, 2, 3
                };

                // Top corners take the upper color and bottom corners the lower, so each glyph
                // gets a vertical gradient.
                mesh.colors = new[] { upperColor, upperColor, lowerColor, lowerColor };

                textInfo.MeshRenderer.sortingOrder = txt.Header.SortOrderNo;

                // Passing false keeps the mesh readable on the CPU, since the mesh is rewritten on
                // later frames.
                mesh.UploadMeshData(false);

                textInfo.IsFrameDraw = true;

                newGO.transform.localScale = Vector3.one;
                // Glyphs whose centre lies in this band are drawn at zero scale. Traced back, the
                // band is centre y between 230 and 240 source pixels and centre x beyond 270
                // source pixels.
                if (newGO.transform.localPosition.y > 8.4f && newGO.transform.localPosition.y < 8.5f && newGO.transform.localPosition.x > 2.7f)
                {
                    newGO.transform.localScale = Vector3.zero;
                }

                newGO.SetActive(true);

                // Only glyphs that got this far advance the pool index; skipped codes and tags
                // reuse the same object for the next glyph.
                textInfoIndex++;
            }
        }

        // 描画されなかったものを非表示
        foreach (var textInfo in textInfoList_)
        {
            // Hides pooled objects that this call did not draw, without destroying them, so they
            // can be reused next frame.
            var t = textInfo.GetComponent<TextInfo>();
            if (!t.IsFrameDraw)
            {
                t.gameObject.SetActive(false);
            }
        }

    }

    /// <summary>
    /// Builds the style tables that doRender and SetMaterialParam index. base.Awake runs first,
    /// then the table setup.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        // 表示タイプ	縁取りの種類										文字色（上側）	文字色（下側）	縁取り色（上側）	縁取り色（下側）	文字色（上側，3D）	文字色（下側，3D）

        //表示タイプ   縁取りの種類                                         縁幅(※表示ウィンドウサイズの1/100で指定する)           影ありか（影を描画する場合はここを1にする）
        //文字色（上側）	 文字色（下側） 縁取り色（上側）	               縁取り色（下側）
        //立体文字であるか（立体文字を描画する場合はここを1にする）

        // メッセージ白
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1, 0, 0,
            new Color32(255, 255, 255, 255), new Color32(255, 255, 255, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));

        // メッセージ黒
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1, 0, 0,
            new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));

        // アドベン用テキスト BGM用（黒文字）
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1, 0, 0
            , new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));

        // ポポクル用ガイドテキスト
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1, 0, 0,
            new Color32(80, 190, 255, 255), new Color32(80, 190, 255, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));

        // アドベン用テキスト
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1, 0, 0
            , new Color32(255, 255, 255, 255), new Color32(255, 255, 255, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));  // アドベン文章表示
        // From here on, each row's position in the list, not its trailing comment, decides which
        // eFONT_LOOK value selects it; this is row 5.
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 2, 0, 0
            , new Color32(255, 246, 0, 255), new Color32(255, 246, 0, 255), new Color32(178, 71, 0, 255), new Color32(178, 71, 0, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));  // アドベン言葉の力強さ
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 2, 0, 0
            , new Color32(148, 254, 255, 255), new Color32(148, 254, 255, 255), new Color32(6, 86, 199, 255), new Color32(43, 43, 43, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));    // アドベン心中見透かされ系の強さ
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 2, 0, 0
            , new Color32(0, 215, 0, 255), new Color32(0, 215, 0, 255), new Color32(0, 41, 0, 255), new Color32(0, 41, 0, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));    // アドベンシステム文字
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1, 0, 0
            , new Color32(255, 255, 255, 255), new Color32(255, 255, 255, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));  // アドベン選択文	選ばれていない状態
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 2, 0, 0
            , new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 255), new Color32(255, 255, 255, 255), new Color32(255, 255, 255, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));  // アドベン選択文	選ばれている状態

        // トーク
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1, 0, 0
            , new Color32(50, 70, 90, 255), new Color32(50, 70, 90, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));  // 文章
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1, 0, 0
            , new Color32(240, 30, 90, 255), new Color32(240, 30, 90, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));  // 言葉の力強さ
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1, 0, 0
            , new Color32(40, 120, 240, 255), new Color32(40, 120, 240, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));    // 心中見透かされ系の強さ
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1, 0, 0
            , new Color32(0, 150, 80, 255), new Color32(0, 150, 80, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));    // システム文字
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1, 0, 0
            , new Color32(40, 120, 240, 255), new Color32(40, 120, 240, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));    // 心中見透かされ系の強さ
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1, 0, 0
            , new Color32(255, 255, 255, 255), new Color32(255, 255, 255, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));  // 言霊選択文		選ばれた状態
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 2, 0, 0
            , new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 255), new Color32(255, 255, 255, 255), new Color32(255, 255, 255, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));   // 言霊選択文		選ばれていない状態
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1, 0, 0
            , new Color32(50, 50, 50, 255), new Color32(50, 50, 50, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));    // 弾丸トーク	選ばれていない状態
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1, 0, 0
            , new Color32(220, 255, 255, 255), new Color32(220, 255, 255, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));    // 弾丸トーク	選ばれている状態
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1, 0, 0
            , new Color32(255, 180, 200, 255), new Color32(255, 80, 150, 255), new Color32(150, 20, 70, 255), new Color32(150, 20, 70, 255), new Color32(150, 20, 70, 255), new Color32(60, 10, 30, 255)));   // 弾丸トーク(ノンストップ会話)		選ばれていない状態
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1, 0, 0
            , new Color32(255, 220, 230, 255), new Color32(255, 220, 230, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));    // 弾丸トーク(嘘見破り会話)		選ばれていない状態
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1, 0, 0
            , new Color32(220, 255, 255, 255), new Color32(220, 255, 255, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));    // 弾丸トーク(パニック▲▲会話)	選ばれていない状態
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1, 1, 0
            , new Color32(255, 255, 255, 255), new Color32(220, 240, 255, 255), new Color32(80, 190, 255, 25), new Color32(80, 190, 255, 25), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));    // 弾丸トーク(心パ会話)			選ばれていない状態
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1, 1, 0
            , new Color32(255, 180, 200, 255), new Color32(255, 80, 150, 255), new Color32(150, 20, 70, 255), new Color32(150, 20, 70, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));   // 言霊シュート
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0
            , new Color32(255, 255, 255, 255), new Color32(200, 200, 200, 255), new Color32(120, 120, 120, 255), new Color32(50, 50, 50, 255), new Color32(100, 100, 100, 255), new Color32(30, 30, 30, 255)));   // 嘘玉シュート
        // Row 24, eFONT_LOOK_T_NONSTOP_MESSAGE. Being FRAME is what turns on the nonstop outline
        // branch; its colors are not read there.
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0
            , new Color32(255, 246, 0, 255), new Color32(255, 246, 0, 255), new Color32(55, 55, 55, 255), new Color32(55, 55, 55, 255), new Color32(55, 55, 55, 255), new Color32(55, 55, 55, 255)));    // ノンストップ会話						文章
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0
            , new Color32(148, 254, 255, 255), new Color32(148, 254, 255, 255), new Color32(55, 55, 55, 255), new Color32(55, 55, 55, 255), new Color32(55, 55, 55, 255), new Color32(55, 55, 55, 255)));  // ノンストップ会話						言葉の力強さ
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0
            , new Color32(0, 215, 0, 255), new Color32(0, 215, 0, 255), new Color32(55, 55, 55, 255), new Color32(55, 55, 55, 255), new Color32(55, 55, 55, 255), new Color32(55, 55, 55, 255)));   // ノンストップ会話(心中見透かされ)		心中見透かされ系の強さ
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0
            , new Color32(255, 220, 0, 255), new Color32(240, 140, 20, 255), new Color32(170, 90, 30, 255), new Color32(80, 50, 20, 255), new Color32(150, 70, 10, 255), new Color32(60, 30, 0, 255)));  // ノンストップ会話						システム文字
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0
            , new Color32(100, 210, 255, 255), new Color32(0, 140, 255, 255), new Color32(0, 100, 170, 255), new Color32(0, 70, 120, 255), new Color32(0, 80, 150, 255), new Color32(0, 50, 100, 255)));// 嘘見破り用テキスト
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1f, 0, 0
            , new Color32(255, 180, 200, 255), new Color32(255, 80, 150, 255), new Color32(150, 20, 70, 255), new Color32(150, 20, 70, 255), new Color32(150, 20, 70, 255), new Color32(60, 10, 30, 255)));  // 嘘見破り用テキスト
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0
            , new Color32(255, 0, 30, 255), new Color32(255, 255, 0, 255), new Color32(150, 20, 70, 255), new Color32(150, 20, 70, 255), new Color32(150, 20, 70, 255), new Color32(60, 10, 30, 255)));  // 嘘発言
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0
            , new Color32(255, 255, 0, 255), new Color32(255, 0, 30, 255), new Color32(150, 20, 70, 255), new Color32(150, 20, 70, 255), new Color32(150, 20, 70, 255), new Color32(60, 10, 30, 255)));  // 同意発言
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0
            , new Color32(100, 255, 200, 255), new Color32(50, 200, 150, 255), new Color32(0, 170, 120, 255), new Color32(0, 120, 70, 255), new Color32(0, 150, 100, 255), new Color32(0, 100, 50, 255)));  // 説明


        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1, 0, 0
            , new Color32(255, 255, 255, 255), new Color32(255, 255, 255, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));  // 立体文字（白黒反転文字）
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1, 0, 0
            , new Color32(155, 155, 155, 255), new Color32(155, 155, 155, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));  // 立体文字（暗い目の白黒反転文字）
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1, 0, 0
            , new Color32(255, 0, 255, 255), new Color32(255, 0, 255, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0
            , new Color32(64, 64, 64, 255), new Color32(64, 64, 64, 255), new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 255)));    // 立体文字（黒文字）
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0
            , new Color32(64, 64, 0, 255), new Color32(64, 64, 0, 255), new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 255)));    // 立体文字（黒文字）暗い目の黄土色

        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0
            , new Color32(255, 255, 255, 255), new Color32(255, 180, 195, 255), new Color32(255, 35, 120, 255), new Color32(255, 35, 120, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));    // 立体文字（白黒反転文字）(ニコぱれテキスト用)
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0
            , new Color32(255, 180, 200, 255), new Color32(255, 80, 150, 255), new Color32(150, 20, 70, 255), new Color32(150, 20, 70, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));    // 立体文字（白黒反転文字）（年号突っ込み用）
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0
            , new Color32(255, 255, 255, 255), new Color32(255, 150, 150, 255), new Color32(240, 50, 50, 255), new Color32(180, 10, 10, 255), new Color32(180, 10, 10, 255), new Color32(180, 10, 10, 255)));    // ガヤ吹き出し
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0
            , new Color32(255, 255, 255, 255), new Color32(150, 255, 255, 255), new Color32(50, 150, 255, 255), new Color32(0, 90, 200, 255), new Color32(0, 90, 200, 255), new Color32(0, 90, 200, 255)));  //巨大化したテキスト用(説明するんだよ、滝沢！)
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0
            , new Color32(255, 255, 255, 255), new Color32(150, 255, 150, 255), new Color32(0, 200, 100, 255), new Color32(0, 130, 100, 255), new Color32(0, 130, 100, 255), new Color32(0, 130, 100, 255)));  //巨大化したテキスト用(給料が14日、基本給が5日)

        //発展
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0
            , new Color32(255, 255, 255, 255), new Color32(255, 180, 200, 255), new Color32(255, 80, 150, 255), new Color32(230, 0, 130, 255), new Color32(230, 0, 130, 255), new Color32(230, 0, 130, 255)));     //通常
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0
            , new Color32(255, 255, 255, 255), new Color32(255, 180, 200, 255), new Color32(255, 80, 150, 255), new Color32(230, 0, 130, 255), new Color32(230, 0, 130, 255), new Color32(230, 0, 130, 255)));     //力強い表現

        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1, 0, 0
            , new Color32(255, 246, 0, 255), new Color32(255, 246, 0, 255), new Color32(178, 71, 0, 255), new Color32(178, 71, 0, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));    // 疑問表現(ドライブ用)
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1, 0, 0
            , new Color32(240, 30, 90, 255), new Color32(240, 30, 90, 255), new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));     //通常
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1, 0, 0
            , new Color32(40, 120, 240, 255), new Color32(40, 120, 240, 255), new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));    //心中
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1, 0, 0
            , new Color32(0, 150, 80, 255), new Color32(0, 150, 80, 255), new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));    //システム
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1, 0, 0
            , new Color32(255, 255, 255, 255), new Color32(255, 255, 255, 255), new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));    //ダミー

        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1.5f, 0, 0
            , new Color32(60, 150, 255, 255), new Color32(60, 150, 255, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(30, 90, 150, 255), new Color32(30, 90, 150, 255)));  // 星間エアホッピング用
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1.5f, 0, 0
            , new Color32(200, 230, 255, 255), new Color32(200, 230, 255, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(130, 140, 150, 255), new Color32(130, 140, 150, 255)));  // 星間エアホッピング用
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1, 0, 0
            , new Color32(60, 150, 255, 255), new Color32(60, 150, 255, 255), new Color32(0, 50, 150, 255), new Color32(0, 50, 150, 255), new Color32(30, 90, 150, 255), new Color32(30, 90, 150, 255)));  // 星間転送用
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1, 0, 0
            , new Color32(60, 150, 255, 255), new Color32(60, 150, 255, 255), new Color32(0, 50, 150, 255), new Color32(0, 50, 150, 255), new Color32(30, 90, 150, 255), new Color32(30, 90, 150, 255)));  // 星間問答用
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0
            , new Color32(255, 255, 50, 255), new Color32(250, 80, 0, 255), new Color32(255, 0, 30, 255), new Color32(255, 0, 30, 255), new Color32(255, 0, 30, 255), new Color32(255, 0, 30, 255))); // 星間ワープ用

        // Row 56, eFONT_LOOK_MAX, the last row. Any style value above 56 throws in
        // SetMaterialParam.
        gFontType_.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 0, 0, 0
            , new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));    // ダミー

        // Row order follows the name table of CLT tags, and column 0 holds the ADV style that
        // doRender reads for each tag. For example, row 9 (cltKTDM) maps every column to
        // eFONT_LOOK_T_KOTODAMA_SELECT.
        Wrd_CltTypeNoTbl_ = new eFONT_LOOK[,] {
            {eFONT_LOOK.eFONT_LOOK_ADV_MESSAGE,			eFONT_LOOK.eFONT_LOOK_T_MESSAGE,		eFONT_LOOK.eFONT_LOOK_T_NONSTOP_MESSAGE},		//Normal
            {eFONT_LOOK.eFONT_LOOK_ADV_STRONG,			eFONT_LOOK.eFONT_LOOK_T_STRONG,			eFONT_LOOK.eFONT_LOOK_T_NONSTOP_STRONG},		//Strong
            {eFONT_LOOK.eFONT_LOOK_ADV_MIND,			eFONT_LOOK.eFONT_LOOK_T_MIND,			eFONT_LOOK.eFONT_LOOK_T_NONSTOP_MIND},			//Mind
            {eFONT_LOOK.eFONT_LOOK_ADV_SYSTEM,			eFONT_LOOK.eFONT_LOOK_T_SYSTEM,			eFONT_LOOK.eFONT_LOOK_T_NONSTOP_SYSTEM},		//System
            {eFONT_LOOK.eFONT_LOOK_ADV_SYSTEM,			eFONT_LOOK.eFONT_LOOK_T_WEAK,			eFONT_LOOK.eFONT_LOOK_T_WEAK},					//Weak
            {eFONT_LOOK.eFONT_LOOK_ADV_SYSTEM,			eFONT_LOOK.eFONT_LOOK_T_AGREE,			eFONT_LOOK.eFONT_LOOK_T_AGREE},					//Agree
            {eFONT_LOOK.eFONT_LOOK_ADV_SYSTEM,			eFONT_LOOK.eFONT_LOOK_T_GAYA,			eFONT_LOOK.eFONT_LOOK_T_GAYA},					//Gaya
            {eFONT_LOOK.eFONT_LOOK_ADV_SYSTEM,			eFONT_LOOK.eFONT_LOOK_T_BIG,			eFONT_LOOK.eFONT_LOOK_T_BIG},					//big
            {eFONT_LOOK.eFONT_LOOK_ADV_SYSTEM,			eFONT_LOOK.eFONT_LOOK_T_HATTEN,			eFONT_LOOK.eFONT_LOOK_T_HATTEN},				//Hatten
            {eFONT_LOOK.eFONT_LOOK_T_KOTODAMA_SELECT,	eFONT_LOOK.eFONT_LOOK_T_KOTODAMA_SELECT,eFONT_LOOK.eFONT_LOOK_T_KOTODAMA_SELECT}	//KTDM
        };
    }
}
