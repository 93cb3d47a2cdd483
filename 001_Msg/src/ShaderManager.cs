/*
 * Resolves which Unity Shader a sprite message is drawn with and hands out a small fixed set of
 * general shaders. Awake fills the general shader slots and the static property ids. GetShader
 * first runs the useGeneralShader test. Only when that test fails does it build a name from the
 * sprite's ShaderParam through GetPixelShaderName, look it up in shaderCache_ and fall back to
 * Shader.Find. A null result from GetShader tells the caller to pick a general shader itself. The
 * name tables map enum values to shader names by array position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Text;
using UnityEngine;
using Sirenix.OdinInspector;
using System.Text.RegularExpressions;
using static ExtensionsMethod;

public class ShaderManager : SerializedMonoSingleton<ShaderManager>
{
    /// <summary>
    /// These ids are static but are assigned in the singleton's Awake, so code that reads them
    /// before that Awake runs sees 0.
    /// </summary>
    public static int CatchGameWaveTextureId;
    public static int CatchGameWaveLeftId;
    public static int CatchGameWaveTopId;
    public static int CatchGameWaveRightId;
    public static int CatchGameWaveBottomId;
    public static int CatchGameSpotTextureId;
    public static int CatchGameSpotLeftId;
    public static int CatchGameSpotTopId;
    public static int CatchGameSpotRightId;
    public static int CatchGameSpotBottomId;

    public static bool LogEnabled = false;
    /// <summary>
    /// useGeneralShader reads this switch first. When it is false, the pattern test is skipped and
    /// the caller's fallback value is returned. getShader passes the default true, so with this off
    /// GetShader returns null for every sprite.
    /// </summary>
    public static bool UseSpShader = true;

    protected override void Awake()
    {
        base.Awake();

        // Slots 0 to 2 hold the transparent sprite shader and its stencil base and target
        // variants, and slots 3 and 4 hold the Sprite3d pair. Sprite3dManager uses slot 1 for mask
        // base status, 2 for mask texture status, 0 otherwise, and 3 or 4 for its mesh objects. A
        // shader Shader.Find cannot locate leaves its slot null.
        shaders_[0] = Shader.Find("Drs/Sprite/TransparentUberShader");
        shaders_[1]= Shader.Find("Drs/Sprite/TransparentUberStencilBaseShader");
        shaders_[2] = Shader.Find("Drs/Sprite/TransparentUberStencilTargetShader");

        shaders_[3] = Shader.Find("DRS/Sprite3d");
        shaders_[4] = Shader.Find("DRS/Sprite3d_add");

        // PropertyToID turns each name into the int key that Material setters accept, so later
        // property writes skip a string lookup.
        CatchGameWaveTextureId = Shader.PropertyToID("_CatchGameWaveTexture");
        CatchGameWaveLeftId = Shader.PropertyToID("_CatchGameWaveLeft");
        CatchGameWaveTopId = Shader.PropertyToID("_CatchGameWaveTop");
        CatchGameWaveRightId = Shader.PropertyToID("_CatchGameWaveRight");
        CatchGameWaveBottomId = Shader.PropertyToID("_CatchGameWaveBottom");

        CatchGameSpotTextureId = Shader.PropertyToID("_CatchGameSpotTexture");
        CatchGameSpotLeftId = Shader.PropertyToID("_CatchGameSpotLeft");
        CatchGameSpotTopId = Shader.PropertyToID("_CatchGameSpotTop");
        CatchGameSpotRightId = Shader.PropertyToID("_CatchGameSpotRight");
        CatchGameSpotBottomId = Shader.PropertyToID("_CatchGameSpotBottom");
    }

    public Shader GetGeneralShader(int generalIndex = 0)
    {
        // There is no range check: an index outside 0 to 4 throws IndexOutOfRangeException, and a
        // slot whose Shader.Find failed yields null.
        return shaders_[generalIndex];
    }

    /// <summary>
    /// Both overloads only pull SrdPath and FilePath from their message type and forward them.
    /// unUseSpShaderReturnValue is what they return while UseSpShader is off.
    /// </summary>
    public bool UseGernalShader(Msg.SpriteList.Types.SpriteInfo spr, bool unUseSpShaderReturnValue = true)
    {
        return useGeneralShader(spr.SrdPath, spr.FilePath, unUseSpShaderReturnValue);
    }
    public bool UseGernalShader(Msg.Sprite3dList.Types.Sprite3dInfo spr, bool unUseSpShaderReturnValue = true)
    {
        return useGeneralShader(spr.SrdPath, spr.FilePath, unUseSpShaderReturnValue);
    }

    /// <summary>
    /// The tests run in order and the first that decides wins: the UseSpShader switch, the pattern
    /// check, the srdPath check, then a regex match against srdPath and finally against filePath.
    /// </summary>
    bool useGeneralShader(string srdPath, string filePath, bool unUseSpShaderReturnValue = true)
    {
        if (!UseSpShader)
        {
            return unUseSpShaderReturnValue;
        }

        if (useGeneralShaderItems_.IsNullOrEmpty())
        {
            return false;
        }
        
        if (srdPath == string.Empty)
        {
            return false;
        }

        // useGeneralShaderItems_ is treated as a regular expression, so a match anywhere inside
        // either path counts; the path need not equal the pattern.
        if (Regex.IsMatch(srdPath, useGeneralShaderItems_))
        {
            return true;
        }
        if (Regex.IsMatch(filePath, useGeneralShaderItems_))
        {
            return true;
        }

        return false;
    }

    public Shader GetShader(Msg.SpriteList.Types.SpriteInfo spr)
    {
        return getShader(spr.Shader, spr.SrdPath, spr.FilePath);
    }

    public Shader GetShader(Msg.Sprite3dList.Types.Sprite3dInfo spr)
    {
       return getShader(spr.Shader, spr.SrdPath, spr.FilePath);
    }

    /// <summary>
    /// This returns a named shader only for sprites that do not take the general path.
    /// Sprite3dManager.GetCacheMaterial treats a null return as the signal to choose a general slot
    /// from the sprite's status flags.
    /// </summary>
    Shader getShader(Msg.ShaderParam shaderParam, string srdPath, string filePath)
    {
		if (!useGeneralShader(srdPath, filePath))
		{
            var pixelShaderName = GetPixelShaderName(shaderParam);
            // The suffix is added before the cache lookup, so both the cache key and the
            // Shader.Find name carry it: DRS/sp_pixel_shader_n_n_t_1 becomes
            // DRS/sp_pixel_shader_n_n_t_1_alpha. The else makes the two cases exclusive, so at
            // most one suffix is added.
            if (srdPath.Contains("success_chara_course_dialog"))
            {
                pixelShaderName += "_alpha";
            }
            //20220512 [HACK]勝負服獲得 ジャッキーパワーアップ 表示シェーダがgernalでddsがあたると表示がおかしくなるので応急処置 本来サーバーで対応するべき
            else
            if (srdPath.Contains("br_window") && shaderParam.ExShaderParam == 1)
            {
                pixelShaderName += "_alpha";
            }
            Shader shader;
            // Only shaders that Shader.Find resolves are stored. A failed name is not cached, so
            // each later call with it searches again, logs again and returns general slot 0.
            if(!shaderCache_.TryGetValue(pixelShaderName, out shader))
            {
                shader = Shader.Find(pixelShaderName);
                if (shader == null)
                {
                    Debug.LogError("could not found shader: `" + pixelShaderName + "`, `" + srdPath + "`, `" + filePath + "`, ");
                    shader = shaders_[0];
                }
                else
                {
                    shaderCache_.Add(pixelShaderName, shader);
                }
            }
			return shader;
		}
        return null;
    }

    readonly string useGeneralShaderItems_ = string.Empty;

    Shader[] shaders_ = new Shader[5];

    [SerializeField]
    Dictionary<string, Shader> shaderCache_ = new Dictionary<string, Shader>();

    /// <summary>
    /// GetPixelShaderName indexes this table by the integer value of FlashPixelShaderType, so entry
    /// order must follow that enum. Its PixelShaderTypeNum value maps to no entry.
    /// </summary>
    string[] spFlashPixelShaderTypeNames =
    {
        "game_flash_pixel_shader_n_c_c_1",
        "game_flash_pixel_shader_n_c_ct_1",
        "game_flash_pixel_shader_n_c_ct_1_gray_scale",
        "game_flash_pixel_shader_n_c_ct_1_at",
        "game_flash_pixel_shader_n_c_ct_1_gray_scale_at",
        "game_flash_pixel_shader_n_c_ct_1_atr",
        "game_flash_pixel_shader_n_c_ct_1_gray_scale_atr",
        "game_flash_pixel_shader_n_c_ct_1_at_mask",
        "game_flash_pixel_shader_n_c_ct_1_binary_aa",
        "game_flash_pixel_shader_n_c_ct_1_binary_aa_atr",
        "game_flash_pixel_shader_n_c_ct_1_binary_aa_mul",
        "game_flash_pixel_shader_n_c_ct_1_binary_aa_atr_mul",
    };
    /// <summary>
    /// pcgファイルを参考にシェーダごとに配列のインデックスを決め、PixelShaderTableIdのenumの値を調整する
    /// ※同名のシェーダがあったら例外を投げる仕様にしようかなと思ったが、プラットフォーム固定のファイル名を指定する事が運用上発生するかもしれないので、そこは。。。
    /// </summary>
    string[] spPixelShaderNames_ =
    {
        "sp_pixel_shader_n_n_c_1",
        "sp_pixel_shader_n_n_t_1",
        "sp_pixel_shader_n_n_h_1",
        "sp_pixel_shader_n_n_ct_1",
        "sp_pixel_shader_n_n_ch_1",
        "sp_pixel_shader_n_n_st_1",
        "sp_pixel_shader_n_n_sh_1",
        "sp_pixel_shader_n_n_cst_1",
        "sp_pixel_shader_n_n_csh_1",
        "sp_pixel_shader_n_c_n_1",
        "sp_pixel_shader_n_c_t_1",
        "sp_pixel_shader_n_c_h_1",
        "sp_pixel_shader_n_c_st_1",
        "sp_pixel_shader_n_c_sh_1",
        "sp_pixel_shader_h_n_c_1",
        "sp_pixel_shader_h_n_t_1",
        "sp_pixel_shader_h_n_h_1",
        "sp_pixel_shader_h_n_ct_1",
        "sp_pixel_shader_h_n_ch_1",
        "sp_pixel_shader_h_n_st_1",
        "sp_pixel_shader_h_n_sh_1",
        "sp_pixel_shader_h_n_cst_1",
        "sp_pixel_shader_h_n_csh_1",
        "sp_pixel_shader_h_c_n_1",
        "sp_pixel_shader_h_c_t_1",
        "sp_pixel_shader_h_c_h_1",
        "sp_pixel_shader_h_c_st_1",
        "sp_pixel_shader_h_c_sh_1",
        "sp_pixel_shader_n_n_n_1",
        "sp_pixel_shader_b_d1_ttnt_1",
        "sp_pixel_shader_b_d1_cttnt_1",
        "sp_pixel_shader_d_n_t_1",
        "sp_pixel_shader_nc_n_n_1",
        "sp_pixel_shader_debug_print",
        "sp_pixel_shader_font_x8",
        "sp_pixel_shader_font_one_x8",
        "sp_pixel_shader_font_frame_x8",
        "sp_pixel_shader_font_frame_lite_x8",
        "sp_pixel_shader_font_bc1",
        "sp_pixel_shader_font_one_bc1",
        "sp_pixel_shader_font_frame_bc1",
        "sp_pixel_shader_font_frame_lite_bc1",
        "sp_pixel_shader_font_bc4",
        "sp_pixel_shader_font_one_bc4",
        "sp_pixel_shader_font_frame_bc4",
        "sp_pixel_shader_font_frame_lite_bc4",
        "sp_pixel_shader_movie",
        "sp_pixel_shader_n_n_tr_1",
        "sp_pixel_shader_n_n_tg_1",
        "sp_pixel_shader_n_n_tb_1",
        "sp_pixel_shader_n_n_ta_1",
        "sp_pixel_shader_cubemap_n_n_1",
        "sp_pixel_shader_cubemap_n_n_r",
        "sp_pixel_shader_cubemap_n_n_g",
        "sp_pixel_shader_cubemap_n_n_b",
        "sp_pixel_shader_cubemap_n_n_a",
    };

    /// <summary>
    /// GetVertexShaderName indexes this table by the integer value of Sp2VertexShaderTableId, so
    /// order must match that enum. Unlike pixel names, these are returned without the DRS/ prefix.
    /// </summary>
    string[] spVertexShaderNames =
{
        "sp_vertex_shader_n_n_p_p",
        "sp_vertex_shader_n_n_pc_pc",
        "sp_vertex_shader_n_n_pt_pt",
        "sp_vertex_shader_n_n_pct_pct",
        "sp_vertex_shader_n_c_p_pc",
        "sp_vertex_shader_n_c_pt_pct",
        "sp_vertex_shader_n_z_pc_pc",
        "sp_vertex_shader_n_z_pt_pt",
        "sp_vertex_shader_n_z_pct_pct",
        "sp_vertex_shader_n_cz_p_pc",
        "sp_vertex_shader_n_cz_pt_pct",
        "sp_vertex_shader_l_l_pc_pc",
        "sp_vertex_shader_l_l_pt_pt",
        "sp_vertex_shader_l_l_pct_pct",
        "sp_vertex_shader_l_lc_p_pc",
        "sp_vertex_shader_l_lc_pt_pct",
        "sp_vertex_shader_l_lz_pc_pc",
        "sp_vertex_shader_l_lz_pt_pt",
        "sp_vertex_shader_l_lz_pct_pct",
        "sp_vertex_shader_l_lcz_p_pc",
        "sp_vertex_shader_l_lcz_pt_pct",
        "sp_vertex_shader_v2n_n_p_p",
        "sp_vertex_shader_v2n_n_pc_pc",
        "sp_vertex_shader_v2n_n_pt_pt",
        "sp_vertex_shader_v2n_n_pct_pct",
        "sp_vertex_shader_v2n_c_p_pc",
        "sp_vertex_shader_v2n_c_pt_pct",
        "sp_vertex_shader_v2n_z_pc_pc",
        "sp_vertex_shader_v2n_z_pt_pt",
        "sp_vertex_shader_v2n_z_pct_pct",
        "sp_vertex_shader_v2n_cz_p_pc",
        "sp_vertex_shader_v2n_cz_pt_pct",
        "sp_vertex_shader_n_mm_ps_ps",
        "sp_vertex_shader_n_mm_pcs_pcs",
        "sp_vertex_shader_n_cmm_ps_pcs",
        "sp_vertex_shader_n_zmm_pcs_pcs",
        "sp_vertex_shader_n_czmm_ps_pcs",
        "sp_vertex_shader_l_lmm_pcs_pcs",
        "sp_vertex_shader_l_lcmm_ps_pcs",
        "sp_vertex_shader_l_lzmm_pcs_pcs",
        "sp_vertex_shader_l_lczmm_ps_pcs",
        "sp_vertex_shader_v2n_mm_ps_ps",
        "sp_vertex_shader_v2n_mm_pcs_pcs",
        "sp_vertex_shader_v2n_cmm_ps_pcs",
        "sp_vertex_shader_v2n_zmm_pcs_pcs",
        "sp_vertex_shader_v2n_czmm_ps_pcs",
        "sp_vertex_shader_l_l_p_p",
        "sp_vertex_shader_l_l_pn_pn",
        "sp_vertex_shader_l_l_ptt_ptt",
        "sp_vertex_shader_l_l_ptn_ptn",
        "sp_vertex_shader_l_l_ptnt_ptnt",
        "sp_vertex_shader_l_l_ptnt_pttnt",
        "sp_vertex_shader_l_l_pctnt_pcttnt",
        "sp_vertex_shader_l_l_pttn_pttn",
        "sp_vertex_shader_l_l_pttnt_pttnt",
        "sp_vertex_shader_l_l_pcttnt_pcttnt",
        "sp_vertex_shader_light_full",
        "sp_vertex_shader_light_volume",
        "sp_vertex_shader_debug_model_sc",
        "sp_vertex_shader_debug_model_uc",
        "sp_vertex_shader_font",
        "sp_vertex_shader_font_one",
        "sp_vertex_shader_font_frame",
        "sp_vertex_shader_font_frame_lite",
        "sp_vertex_shader_movie",
        "sp_vertex_shader_cubemap_n_pn_pn",
        "sp_vertex_shader_max",
    };

    /// <summary>
    /// The name source is picked in priority order. An explicit PixelShaderName wins, then a
    /// FlashPixelShaderType other than PixelShaderTypeNum, then a PixelShaderId other than
    /// SP2PixelShaderTableIdMax. Each non-empty result gets the DRS/ prefix; when none apply, an
    /// empty string comes back.
    /// </summary>
    public string GetPixelShaderName(Msg.ShaderParam shaderParam)
    {
        if(!shaderParam.PixelShaderName.IsNullOrEmpty())
        {
            // Replace removes every .pcg occurrence, not only a trailing one:
            // sp_pixel_shader_movie.pcg becomes DRS/sp_pixel_shader_movie.
            return ZString.Format("DRS/{0}", shaderParam.PixelShaderName.Replace(".pcg", ""));
        }
        if(shaderParam.FlashPixelShaderType != Msg.FlashPixelShaderType.PixelShaderTypeNum)
        {
            // The enum value is used as an array index without a bounds check, so a value past the
            // table's end throws IndexOutOfRangeException.
            return ZString.Format("DRS/{0}", spFlashPixelShaderTypeNames[(int)shaderParam.FlashPixelShaderType]);
        }
        else
        if (shaderParam.PixelShaderId != Msg.Sp2PixelShaderTableId.SP2PixelShaderTableIdMax)
        {
            return ZString.Format("DRS/{0}", spPixelShaderNames_[(int)shaderParam.PixelShaderId]);
        }

        return string.Empty;

    }

    /// <summary>
    /// This follows the same priority as the pixel lookup, but both the zero id and the max id
    /// count as unset. The fallback is readable error text rather than an empty string, so each
    /// path that does not throw returns a non-empty name.
    /// </summary>
    public string GetVertexShaderName(Msg.ShaderParam shaderParam)
    {
        if (!shaderParam.VertexShaderName.IsNullOrEmpty())
        {
            return shaderParam.VertexShaderName;
        }

        var vertexShaderName = shaderParam.VertexShaderId;
        if(vertexShaderName != Msg.Sp2VertexShaderTableId.SP2VertexShaderTableIdZero && vertexShaderName != Msg.Sp2VertexShaderTableId.SP2VertexShaderTableIdMax)
        {
            return spVertexShaderNames[(int)shaderParam.VertexShaderId];
        }
        else
        {
            return "error! could not detect vertex shader name";
        }

    }
}
