/*
 * Turns each SpriteList message into Unity mesh objects. doRender sorts the sprites by sort order
 * and drops placeholder and malformed entries. For each remaining sprite it finds or creates a
 * GameObject, picks a material and textures from the sprite's shader and status bits, and builds a
 * four-corner mesh from the position list. GameObjects are pooled across calls and matched by two
 * hashes, so an unchanged sprite is only reactivated, while one with the same key is rebuilt in
 * place. Materials are cached per key, and keys that a call leaves unused are destroyed at its
 * end, along with hiding unclaimed objects.
 */
using Msg;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using GameFlashParameterStatus = Msg.GameFlashStruct.Types.GameFlashParameterStatus;

/// <summary>
/// Keeps the pooled sprite objects and cached materials between calls to doRender, so each call can
/// compare against what the previous one left on screen.
/// </summary>
public class SpriteManager : RenderManager<SpriteManager, Msg.SpriteList>
{
    // gfl.Render から MsgQueue に詰まれたあげられたspriteを引っこ抜いてRendererにセットする

    public GameObject ObjectPlaces;
    /// <summary>
    /// Parent for every sprite object given a full setup; an object found under another parent is
    /// moved back here.
    /// </summary>
    public GameObject ObjectProjection;
    /// <summary>
    /// Must hold at least three entries, since doRender indexes 0 to 2 when switching projection
    /// objects.
    /// </summary>
    public GameObject[] ObjectProjectionSplit;
    /// <summary>
    /// Enabled by doRender whenever a projection sprite appears; doRender never disables it when
    /// none appears.
    /// </summary>
    public Camera CameraProjection;

    // これはログがでる
    public static bool LogEnabled = false;
    /// <summary>
    /// When true, a texture lookup that gives null or a destroyed object is replaced with the
    /// package dummy sprite texture; only the catch_game and anagram shader paths do this.
    /// </summary>
    public static bool UseDummyTexture = false;

    /// <summary>
    /// Instance switch read by doRender: false makes it return at once, leaving the last call's
    /// objects and materials as they are. Copied from Optimize in Awake and flipped by
    /// OptimizeToggle.
    /// </summary>
    public bool UseOptimize = true;
    /// <summary>
    /// Static default for UseOptimize, read only when a SpriteManager wakes; changing it later does
    /// not reach an existing instance.
    /// </summary>
    public static bool Optimize = true;

    /// <summary>
    /// Regex matched against each sprite's FilePath; when non-empty, every sprite that fails to
    /// match is skipped entirely. Copied from TestTarget in Awake.
    /// </summary>
    public string testTarget = string.Empty;
    public static string TestTarget = string.Empty;

    /// <summary>
    /// Runs base setup first, then copies the static settings into their instance fields, so values
    /// put on Optimize and TestTarget before the object wakes take effect.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        testTarget = TestTarget;
        UseOptimize = Optimize;
    }
    /// <summary>
    /// Every sprite object this class has created, active or not; this class only ever adds to it,
    /// so it grows to the largest number of sprites needed at once.
    /// </summary>
    [UnityEngine.SerializeField]
    List<SpriteInfo> cacheSprite_ = new List<SpriteInfo>();
    /// <summary>
    /// Per-call copy of cacheSprite_; each object claimed for a sprite is removed from it, and
    /// whatever remains at the end of doRender is deactivated.
    /// </summary>
    List<SpriteInfo> inactiveSpriteList_ = new List<SpriteInfo>();
    /// <summary>
    /// Objects that were already inactive when doRender began; they are handed out before any new
    /// GameObject is made when no hash match is found.
    /// </summary>
    List<SpriteInfo> trashSpriteList_ = new List<SpriteInfo>();
    /// <summary>
    /// Materials keyed by a sprite's keyhash, shared by every lookup with the same key and
    /// destroyed when a call of doRender no longer uses that key.
    /// </summary>
    Dictionary<ulong, Material> cacheMaterials__ = new Dictionary<ulong, Material>();
    readonly string useStencil_ = "";
    /// <summary>
    /// Keys of cacheMaterials__ still unused in the current call: doRender fills it with every key,
    /// lookups and reuses strike out the keys they touch, and the rest are destroyed.
    /// GetCacheMaterial relies on doRender having filled it first.
    /// </summary>
    List<ulong> removeMaterialList_;
    /// <summary>
    /// Last stencil id handed out in the current call; reset to 0 so the first mask texture gets 1.
    /// </summary>
    int stencilId_;
    /// <summary>
    /// PriorityNo of the latest mask-texture sprite; starts at int.MinValue so no mask base matches
    /// before a mask texture has been seen.
    /// </summary>
    int stencelPriority_;
    public HashSet<string> missingSprite=new HashSet<string>();
    /// <summary>
    /// Returns the cached material for key or builds and caches one. A hit also drops the key from
    /// the removal list so the material survives this call. On a miss the sprite's own shader is
    /// used when ShaderManager supplies one, with the mask texture bound for mask shaders.
    /// Otherwise a general shader is picked by status bits: 1 for mask base, which wins over 2 for
    /// mask texture, and 0 for neither.
    /// </summary>
    private Material GetCacheMaterial(Msg.SpriteList.Types.SpriteInfo spr, ulong key)
    {
        if (cacheMaterials__.ContainsKey(key))
        {
            removeMaterialList_.Remove(key);
            return cacheMaterials__[key];
        }

        Material created;

        var shader = ShaderManager.Instance.GetShader(spr);
        if (shader != null)
        {
            created = new Material(shader);
            if (spr.Shader.IsMaskShader)
            {
                var tex = PkgResourceManager.Instance.GetTexture(spr.Shader.MaskTextureSrdPath, spr.Shader.MaskTextureFilePath);
                created.SetTexture("_sampMask", tex);
            }

            // Custom-shader materials for SrdPaths starting with t_riron_rythm are put in queue
            // 3000, Unity's transparent queue.
            if (spr.SrdPath.StartsWith("t_riron_rythm"))
            {
                created.renderQueue = 3000;
            }
        }
        else
        {
            if (LogEnabled)
                log("use gernal shader: " + spr.SrdPath + "/" + spr.FilePath);

            if ((spr.Status & GameFlashParameterStatus.GameFlashParameterStatusMaskBase) != 0)
            {
                created = new Material(ShaderManager.Instance.GetGeneralShader(1));
            }
            else if ((spr.Status & GameFlashParameterStatus.GameFlashParameterStatusMaskTexture) != 0)
            {
                created = new Material(ShaderManager.Instance.GetGeneralShader(2));
            }
            else
            {
                created = new Material(ShaderManager.Instance.GetGeneralShader(0));
            }
        }

        cacheMaterials__.Add(key, created);
        return created;
    }

    /// <summary>
    /// For mask shaders, sends two mask corners to the material after
    /// AppUtil.NativeToWorldPosition. Entries 0 and 7 of MaskPosition form one corner and entries 6
    /// and 1 the other; the four MaskVert values follow as two extra vectors. MaskPosition needs at
    /// least eight values and MaskVert four.
    /// </summary>
    void positonMask(Msg.SpriteList.Types.SpriteInfo spr, Material mat)
    {
        var shader = spr.Shader;
        if (!shader.IsMaskShader) return;
        var maskPos = shader.MaskPosition;

        mat.SetVector("mask_position0", AppUtil.NativeToWorldPosition(new UnityEngine.Vector4(maskPos[0], maskPos[7])));
        mat.SetVector("mask_position3", AppUtil.NativeToWorldPosition(new UnityEngine.Vector4(maskPos[6], maskPos[1])));

        var maskVert = shader.MaskVert;
        mat.SetVector("mask_position_ex0", new UnityEngine.Vector4(maskVert[0], maskVert[1]));
        mat.SetVector("mask_position_ex3", new UnityEngine.Vector4(maskVert[2], maskVert[3]));
    }

    /// <summary>
    /// Pairs mask-base sprites with the mask texture handled before them. A mask-texture sprite
    /// takes the next id and records its PriorityNo; a later mask-base sprite with the same
    /// PriorityNo reuses that id. Example: a mask texture with priority 5 gets id 1, a mask base
    /// with priority 5 then gets id 1 and comparison 3, and the next mask texture gets id 2.
    /// Because doRender sorts by SortOrderNo, a mask base sorted ahead of its mask texture gets no
    /// stencil values here.
    /// </summary>
    void stencil(Msg.SpriteList.Types.SpriteInfo spr, Material mat)
    {
        // Srdpathやfilepathの置き換えに左右されないようにすることもできる
        if (useStencil_.IsNullOrEmpty() == false 
            && !Regex.IsMatch(spr.FilePath, useStencil_) 
            && !Regex.IsMatch(spr.SrdPath, useStencil_))
        {
            // Reached when useStencil_ holds a pattern that neither path matches; the material's
            // stencil values are then left as they were.
            return;
        }
        // maskTexture で知ったパスのみ取得する 
        if ((spr.Status & GameFlashParameterStatus.GameFlashParameterStatusMaskBase) != 0)
        {
            if (stencelPriority_ == spr.Header.PriorityNo)
            {
                mat.SetInt("_StenciId", stencilId_);
                mat.SetInt("_StencilComp", 3);
            }
        }
        else
        if ((spr.Status & GameFlashParameterStatus.GameFlashParameterStatusMaskTexture) != 0)
        {
            stencelPriority_ = spr.Header.PriorityNo;
            mat.SetInt("_StenciId", ++stencilId_);
            mat.SetInt("_StencilComp", 8); // COMP_NOTEQUAL
            mat.SetInt("_StencilOp", 2); // OP_REPLACE
        }
    }

    /// <summary>
    /// Rebuilds the scene for one SpriteList. For each sprite it computes a keyhash for identity
    /// and an updatehash covering identity plus corners, colours and alpha, then tries three
    /// sources in turn. An object with the same updatehash is only reactivated. One with the same
    /// keyhash keeps its material and textures but gets new blend settings, mesh and colours.
    /// Otherwise a free or new object gets a full setup. Afterwards leftover objects are hidden,
    /// unused materials destroyed and the projection objects switched.
    /// </summary>
    protected override void doRender(SpriteList mes)
    {
        if (!UseOptimize) return;
        // Both lists are snapshots taken before any sprite is processed, so matching only sees
        // objects and materials left by earlier calls.
        inactiveSpriteList_ = new List<SpriteInfo> (cacheSprite_);
        removeMaterialList_ = new List<ulong>(cacheMaterials__.Keys);

        bool useProjection = false;

        this.trashSpriteList_.Clear();

        // An object that is inactive at this point is free to be rewritten from scratch without
        // any hash check.
        foreach (var cache in cacheSprite_)
        {
            if (!cache.gameObject.activeSelf)
            {
                this.trashSpriteList_.Add(cache);
            }
        }

        var MesCount = mes.Sprites != null ? mes.Sprites.Count : 0;
        if (MesCount > 0)
        {
            // Sorting fixes the order the loop relies on: stencil pairing, and the global wave and
            // spot values, where a later sprite overwrites an earlier one. It reorders the
            // message's own list.
            mes.Sprites.Sort((a, b) => a.Header.SortOrderNo.CompareTo(b.Header.SortOrderNo));
        }
        // Stencil state starts fresh each call, so ids restart at 1 instead of growing across
        // frames.
        stencilId_ = 0;
        stencelPriority_ = int.MinValue;
        // Scratch list for two-sampler shaders, cleared before each use; hashId is a single
        // 64-byte buffer rewritten for every sprite.
        List<Texture> textures = new List<Texture>();
        byte[] hashId = new byte[64];

        for (int i = 0; i < MesCount; i++)
        {

            var info = mes.Sprites[i];

            bool IsSp = false;

            if (info.SrdPath == "climax_anime_page" && info.FilePath == "dammy")
            {
                // ダミー
                continue;
            }
            if (info.SrdPath == "koma_999" && info.FilePath == "koma_999")
            {
                // ダミー
                continue;
            }

            if (!testTarget.IsNullOrEmpty() && !Regex.IsMatch(info.FilePath, testTarget))
            {
                continue;
            }
            // Sprites with fewer than twelve position values (three vertices) are skipped before any
            // Pos index is read.
            if (info.Pos.Count < 12)
            {
                if (LogEnabled) log($"[SpriteManager] broken position size:{info.Pos.Count}\n");
                continue;
            }

            // These SrdPath markers make this call enable the projection objects at the end,
            // whether or not the sprite reuses an object; their layer change happens only on the
            // full-setup path below.
            if (info.SrdPath.Contains("t_concentrate") || info.SrdPath.Contains("t_untrue") || info.SrdPath.Contains("t_scrum_tex_pl"))
            {
                useProjection = true;
            }
            // Used as the z of the object's local position after centering.
            var priority = 0.0f;

            // IsSp marks sprites that are never matched by hash: wave and spot assets and the
            // catch_game and anagram_item pixel shaders always take a free or new object with a
            // full setup.
            if (info.SrdPath.Contains("wave")
                || info.SrdPath.Contains("spot")
                || ShaderManager.Instance.GetPixelShaderName(info.Shader).Contains("catch_game")
                || ShaderManager.Instance.GetPixelShaderName(info.Shader).Contains("anagram_item")
                )
            {
                IsSp = true;
            }

            // Key identity is Hash, plus Status shifted into the upper 32 bits, plus the SrdPath
            // hash, all in unchecked ulong arithmetic, so negative ints wrap. Example: Hash 5,
            // Status 0x400 and path hash 7 give 0x40000000000 + 12. The same key selects the
            // cached material.
            var keyhash = (ulong)info.Hash + ((ulong)info.Status << 32) + (ulong)info.SrdPath.GetHashCode();
            // info.Hash は1.8.6 のGameFlashStructから使われない
            if (keyhash == 0)
            {
                // Fallback key used when the sum wraps to exactly zero, built from the status as
                // eight hex digits followed by FilePath twice.
                keyhash = StringLib.GenHashLite( $"{(int)info.Status:X8}{info.FilePath}{info.FilePath}").Hash32();
            } 

            // keyhashのほかにそれっぽいのを作る。 vertだけはmesの計算の時にuvに変換があるので、1,0, 1,2を計算すればいける

            BitConverter.GetBytes(keyhash).CopyTo(hashId, 0);
            // With keyhash already in bytes 0 to 7, the buffer takes Pos[0..2] at 8, 12 and 16 and
            // Pos[3..5] at 24, 28 and 32, then ColorMul, ColorAdd and SpAlpha at 36, 40 and 44,
            // and four vertex colours from 48 to 60.
            BitConverter.GetBytes(info.Pos[0]).CopyTo(hashId, 8);
            BitConverter.GetBytes(info.Pos[1]).CopyTo(hashId, 12);
            BitConverter.GetBytes(info.Pos[2]).CopyTo(hashId, 16);
            BitConverter.GetBytes(info.Pos[3]).CopyTo(hashId, 24);
            BitConverter.GetBytes(info.Pos[4]).CopyTo(hashId, 28);
            BitConverter.GetBytes(info.Pos[5]).CopyTo(hashId, 32);
            BitConverter.GetBytes(info.ColorMul).CopyTo(hashId, 36);
            BitConverter.GetBytes(info.ColorAdd).CopyTo(hashId, 40);
            BitConverter.GetBytes(info.Shader.SpAlpha).CopyTo(hashId, 44);
            // A non-empty Vcolor must hold at least four entries, since four are read here.
            if (info.Vcolor.Count > 0)                           
            {
                BitConverter.GetBytes(info.Vcolor[0]).CopyTo(hashId, 48);
                BitConverter.GetBytes(info.Vcolor[1]).CopyTo(hashId, 52);
                BitConverter.GetBytes(info.Vcolor[2]).CopyTo(hashId, 56);
                BitConverter.GetBytes(info.Vcolor[3]).CopyTo(hashId, 60);
            }
            // Equal updatehash values mean the same key, the same first six position values, and
            // the same colours and alpha, so the cached object can be shown without rebuilding.
            var updatehash = StringLib.GenHashLiteBytes(hashId);

            // Hash matching is skipped when the pool is empty or Hash is -1, which sends the
            // sprite straight to a free or new object.
            SpriteInfo spriteInfo = null;

            // キャッシュの最適化 pos と情報が違っているだけであれば、書き換えて表示する
            if (inactiveSpriteList_.Count != 0 && info.Hash != -1 )
            {
                // 更新が必要のないもの
                if (UseOptimize && !IsSp)
                {
                    // The first pooled object with exactly this state; only its stencil, mask
                    // position and sorting order are refreshed, while its mesh, material and
                    // textures stay as built.
                    spriteInfo = inactiveSpriteList_.FirstOrDefault(d => d.updatehash == updatehash);
                }

                if (spriteInfo != null)
                {
                    spriteInfo.gameObject.SetActiveEx(true);

                    stencil(info, spriteInfo.MeshRenderer.material);
                    positonMask(info, spriteInfo.MeshRenderer.material);

                    spriteInfo.MeshRenderer.sortingOrder = (info.Header.SortOrderNo);
                    inactiveSpriteList_.Remove(spriteInfo);
                    trashSpriteList_.Remove(spriteInfo);
                    spriteInfo.keyhash = keyhash;
                    spriteInfo.updatehash = updatehash;

                    // マテリアルを再利用しているのであれば、Materialは保持する
                    removeMaterialList_.Remove(keyhash);
                    // Skips all later setup for this sprite, including the render-target texture
                    // binding, because none of the hashed state changed.
                    continue;
                }

                if (UseOptimize && !IsSp)
                {
                    // Same key but different corners or colours: the object keeps its material,
                    // textures and layer, and falls through to rebuild blend settings, mesh and
                    // colours.
                    spriteInfo = inactiveSpriteList_.FirstOrDefault(d => d.keyhash == keyhash);
                }

                if (spriteInfo != null)
                {
                    inactiveSpriteList_.Remove(spriteInfo);
                    trashSpriteList_.Remove(spriteInfo);
                    spriteInfo.keyhash = keyhash;
                    spriteInfo.updatehash = updatehash;

                    // マテリアルを再利用しているのであれば、Materialは保持する
                    removeMaterialList_.Remove(keyhash);
                }
            } 

            GameObject cacheObj = null;
            MeshFilter meshFilter;
            var meshRenderer = (MeshRenderer)null;
            Texture srcTexture = null;
            if (spriteInfo != null)
            {
                // プールから流用の場合
                cacheObj = spriteInfo.gameObject;
                meshFilter = spriteInfo.MeshFilter;
                meshRenderer = spriteInfo.MeshRenderer;
            }
            else
            {
                // An already hidden object is preferred. Removing it from inactiveSpriteList_
                // stops the end-of-call pass from hiding it again.
                if (trashSpriteList_.Count != 0)
                {
                    spriteInfo = trashSpriteList_[0];
                    cacheObj = spriteInfo.gameObject;
                    meshFilter = spriteInfo.MeshFilter;
                    meshRenderer = spriteInfo.MeshRenderer;
                    trashSpriteList_.RemoveAt(0);
                    inactiveSpriteList_.Remove(spriteInfo);
                }
                else
                {
                    // A new object joins the permanent pool with its own Mesh, and has light and
                    // reflection probes, shadows and dynamic occlusion turned off.
                    cacheObj = new GameObject();
                    spriteInfo = cacheObj.AddComponent<SpriteInfo>();
                    cacheSprite_.Add(spriteInfo);
                    spriteInfo.MeshRenderer = cacheObj.AddComponent<MeshRenderer>();
                    spriteInfo.MeshFilter = cacheObj.AddComponent<MeshFilter>();
                    spriteInfo.Renderer = cacheObj.GetComponent<Renderer>();
                    spriteInfo.MeshFilter.mesh = new Mesh();
                    meshFilter = spriteInfo.MeshFilter;
                    meshRenderer = spriteInfo.MeshRenderer;
                    meshRenderer.lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.Off;
                    meshRenderer.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
                    meshRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    meshRenderer.receiveShadows = false;
                    meshRenderer.allowOcclusionWhenDynamic = false;
                }
                // The layer comes from IsBg and is overridden to 23 for projection sprites. It is
                // set only on this full-setup path, so a keyhash reuse keeps its previous layer.
                cacheObj.layer = info.IsBg ? 10 : 8;
                if (info.SrdPath.Contains("t_concentrate")
                    || info.SrdPath.Contains("t_untrue")
                    || info.SrdPath.Contains("t_scrum_tex_pl")
                    )
                {
                    cacheObj.layer = 23;
                    useProjection = true;
                }
                cacheObj.tag = "Sprite";
                if (cacheObj.transform.parent != ObjectPlaces.transform)
                {
                    cacheObj.transform.SetParent(ObjectPlaces.transform);
                }
                // The position is reset here and set again by the mesh centering below when the
                // corners change.
                cacheObj.transform.position = Vector3.zero;

                // Binds the cached material for keyhash to slot 0; the texture loops below then
                // read meshRenderer.materials.
                Util.SetMaterial(spriteInfo.MeshRenderer, GetCacheMaterial(info, keyhash), 0);

                textures.Clear();
                // The pixel shader name decides how many textures are needed: two-sampler shaders
                // collect theirs in textures, and the others use a single srcTexture.
                var name = ShaderManager.Instance.GetPixelShaderName(info.Shader);
                // Background catch-game sprites load the _0 and _1 pair for bg_00 or bg_01 from
                // their own SrdPath; a path containing neither leaves textures empty, so no
                // sampler is set below.
                if (name == "DRS/pixel_shader_catch_game_bg")
                {
                    if (info.SrdPath.Contains("bg_00"))
                    {
                        var tex = PkgResourceManager.Instance.GetTexture(info.SrdPath, "bg_00_0");
                        if (!(bool)tex && UseDummyTexture)
                        {
                            tex = PkgResourceManager.Instance.DummySpriteTexture;
                        }
                        textures.Add(tex);
                        srcTexture = tex;
                        var tex2 = PkgResourceManager.Instance.GetTexture(info.SrdPath, "bg_00_1");
                        if (!(bool)tex2 && UseDummyTexture)
                        {
                            tex2 = PkgResourceManager.Instance.DummySpriteTexture;
                        }
                        textures.Add(tex2);
                    }
                    else if (info.SrdPath.Contains("bg_01"))
                    {
                        var tex = PkgResourceManager.Instance.GetTexture(info.SrdPath, "bg_01_0");
                        if (!(bool)tex && UseDummyTexture)
                        {
                            tex = PkgResourceManager.Instance.DummySpriteTexture;
                        }
                        textures.Add(tex);
                        srcTexture = tex;
                        var tex2 = PkgResourceManager.Instance.GetTexture(info.SrdPath, "bg_01_1");
                        if (!(bool)tex2 && UseDummyTexture)
                        {
                            tex2 = PkgResourceManager.Instance.DummySpriteTexture;
                        }
                        textures.Add(tex2);
                    }

                    // Each catch_game_bg setup also resets the global wave and spot textures and
                    // pushes their bounds to -10000; a wave or spot sprite handled later in the
                    // same call overwrites them with its own bounds.
                    var texWave = PkgResourceManager.Instance.GetTexture("wave", "wave");
                    Shader.SetGlobalTexture(ShaderManager.CatchGameWaveTextureId, texWave);
                    Shader.SetGlobalFloat(ShaderManager.CatchGameWaveLeftId, -10000);
                    Shader.SetGlobalFloat(ShaderManager.CatchGameWaveTopId, -10000);
                    Shader.SetGlobalFloat(ShaderManager.CatchGameWaveRightId, -10000);
                    Shader.SetGlobalFloat(ShaderManager.CatchGameWaveBottomId, -10000);

                    var texSpot = PkgResourceManager.Instance.GetTexture("spot", "spot");
                    Shader.SetGlobalTexture(ShaderManager.CatchGameSpotTextureId, texSpot);
                    Shader.SetGlobalFloat(ShaderManager.CatchGameSpotLeftId, -10000);
                    Shader.SetGlobalFloat(ShaderManager.CatchGameSpotTopId, -10000);
                    Shader.SetGlobalFloat(ShaderManager.CatchGameSpotRightId, -10000);
                    Shader.SetGlobalFloat(ShaderManager.CatchGameSpotBottomId, -10000);
                }
                else
                if (name == "DRS/pixel_shader_anagram_item_base")
                {
                    // The base anagram item pairs its own texture with item_000 from the same
                    // package, while bas2 looks up the same texture for both samplers.
                    var tex1 = PkgResourceManager.Instance.GetTexture(info.SrdPath, info.FilePath);
                    if (!(bool)tex1 && UseDummyTexture)
                    {
                        tex1 = PkgResourceManager.Instance.DummySpriteTexture;
                    }
                    textures.Add(tex1);
                    srcTexture = tex1;
                    var tex2 = PkgResourceManager.Instance.GetTexture(info.SrdPath, "item_000");
                    if (!(bool)tex2 && UseDummyTexture)
                    {
                        tex2 = PkgResourceManager.Instance.DummySpriteTexture;
                    }
                    textures.Add(tex2);
                }
                else
                if (name == "DRS/pixel_shader_anagram_item_bas2")
                {
                    var tex1 = PkgResourceManager.Instance.GetTexture(info.SrdPath, info.FilePath);
                    if (!(bool)tex1 && UseDummyTexture)
                    {
                        tex1 = PkgResourceManager.Instance.DummySpriteTexture;
                    }
                    textures.Add(tex1);
                    srcTexture = tex1;
                    var tex2 = PkgResourceManager.Instance.GetTexture(info.SrdPath, info.FilePath);
                    if (!(bool)tex2 && UseDummyTexture)
                    {
                        tex2 = PkgResourceManager.Instance.DummySpriteTexture;
                    }
                    textures.Add(tex2);
                }
                else
                if (!info.SrdPath.IsNullOrEmpty())
                {
                    // Other shaders take one texture, looked up only when SrdPath is non-empty;
                    // otherwise srcTexture stays null and _samp is bound to null below.
                    srcTexture = PkgResourceManager.Instance.GetTexture(info.SrdPath, info.FilePath);
                }

                // Two-sampler shaders get both textures only if two were collected; with fewer,
                // the samplers keep their old values.
                if (name == "DRS/pixel_shader_catch_game_bg")
                {
                    foreach (var mat in meshRenderer.materials)
                    {
                        if (textures.Count >= 2)
                        {
                            mat.SetTexture("_samp0", textures[0]);
                            mat.SetTexture("_samp1", textures[1]);
                        }
                    }
                }
                else
                if (name == "DRS/pixel_shader_anagram_item_base")
                {
                    foreach (var mat in meshRenderer.materials)
                    {
                        if (textures.Count >= 2)
                        {
                            mat.SetTexture("_samp0", textures[0]);
                            mat.SetTexture("_samp1", textures[1]);
                        }
                    }
                }
                else
                if (name == "DRS/pixel_shader_anagram_item_bas2")
                {
                    foreach (var mat in meshRenderer.materials)
                    {
                        if (textures.Count >= 2)
                        {
                            mat.SetTexture("_samp0", textures[0]);
                            mat.SetTexture("_samp1", textures[1]);
                        }
                    }
                }
                else
                {
                    foreach (var mat in meshRenderer.materials)
                    {
                        mat.SetTexture("_samp", srcTexture);
                    }
                }
            }

            cacheObj.SetActiveEx(true);

            // RenderTarget サーフェイスへの描画
            if ((info.Status & GameFlashParameterStatus.GameFlashParameterStatusRenderTargetObject) != 0)
            {
                if (LogEnabled)
                    Debug.Log("RenderTarget:" + info.FilePath);

                //猛攻の新しい実装に備えて暫定的な修正
                var index = int.Parse(info.FilePath.Substring(info.FilePath.IndexOf(":")+1));

                // index is the number after the first colon of FilePath, so "rt:2" gives 2.
                // int.Parse throws if that text is not an integer, and with no colon the whole
                // path is parsed. A positive index reads that 3D camera's target texture; zero or
                // less uses the post-effect capture.
                if (index>0)
                {
                    srcTexture = CameraManager.Instance.Camera3D[index].targetTexture;
                }
                else
                {
                    // The post-effect capture is stretched 1.125 times horizontally.
                    cacheObj.transform.localScale = new Vector3(1.125f, 1f, 1.0f);
                    srcTexture = CameraManager.Instance.CameraPostEffect.Texture;

                    // With no capture yet, the post effect is asked to capture (CaputureType 1),
                    // this object is hidden and its hashes are cleared so it is not taken as
                    // holding current content, and the rest of the setup is skipped.
                    if (srcTexture == null)
                    {
                        CameraManager.Instance.CameraPostEffect.CaputureType = 1;
                        cacheObj.SetActiveEx(false);
                        spriteInfo.updatehash = 0;
                        spriteInfo.keyhash = 0;
                        continue;
                    }
                }

                // Runs for keyhash reuses too, so a render-target texture is rebound on every call
                // that reaches here.
                foreach (var mat in spriteInfo.MeshRenderer.materials)
                {
                    mat.SetTexture("_samp", srcTexture);
                }
            } 

            // Every write below goes to the renderer's material and runs for each sprite that was
            // not an exact updatehash match.
            Material mateInstance = spriteInfo.MeshRenderer.material;
            Msg.ShaderParam param = info.Shader;

            // ColorAdd packs RGBA from the high byte down; for example 0xFF800000 gives red 1,
            // green about 0.502, blue 0 and alpha 0. The result is used both as the material
            // colour and as _sp_color.
            Color color_add = new Color(((info.ColorAdd >> 24) & 0xff) / (float)0xff,
                                        ((info.ColorAdd >> 16) & 0xff) / (float)0xff,
                                        ((info.ColorAdd >> 8) & 0xff) / (float)0xff,
                                        ((info.ColorAdd >> 0) & 0xff) / (float)0xff);
            mateInstance.color = color_add;

            // Mask sprites and sprites without AlphaEnable get a _ColorMask value; any other
            // sprite leaves whatever the material already held, which matters because materials
            // are cached by key.
            if ((info.Status & GameFlashParameterStatus.GameFlashParameterStatusMaskTexture) != 0)
            {
                // マスクされる範囲に影をつける
                mateInstance.SetFloat("_ColorMask", 1);
            }
            else if ((info.Status & GameFlashParameterStatus.GameFlashParameterStatusMaskBase) != 0 && param.IsMaskShader)
            {
                mateInstance.SetFloat("_ColorMask", 14);
            }
            else if ((info.Status & GameFlashParameterStatus.GameFlashParameterStatusAlphaEnable) == 0)
            {
                mateInstance.SetFloat("_ColorMask", 14);
            }

            mateInstance.SetColor("_sp_color", color_add);
            mateInstance.SetFloat("_sp_alpha", info.Shader.SpAlpha);

            // use custom shader

            if (!ShaderManager.Instance.UseGernalShader(info, true))
            {
                // Custom shaders take their blend factors, blend operations and alpha-test
                // reference straight from ShaderParam. An unknown blend function throws from
                // ConverdBlendFunc, while an unknown blend factor becomes Zero.
                mateInstance.SetOverrideTag("RenderType", "Transparent");
                mateInstance.SetInt("_BlendSrcColor", (int)ConvertBlendParam(param.BlendParamSrcColor));
                mateInstance.SetInt("_BlendDstColor", (int)ConvertBlendParam(param.BlendParamDestColor));
                mateInstance.SetInt("_BlendSrcAlpha", (int)ConvertBlendParam(param.BlendParamSrcAlpha));
                mateInstance.SetInt("_BlendDstAlpha", (int)ConvertBlendParam(param.BlendParamDestAlpha));
                mateInstance.SetInt("_BlendOpColor", (int)ConverdBlendFunc(param.BlendFuncColor));
                mateInstance.SetInt("_BlendOpAlpha", (int)ConverdBlendFunc(param.BlendFuncAlpha));
                mateInstance.SetFloat("_alpha_test_value", param.AlphaTestRef);

                stencil(info, mateInstance);
                positonMask(info, mateInstance);
            }
            else
            {
                // 文字黒表示用patch処理
                if ((info.Status & GameFlashParameterStatus.GameFlashParameterStatusTexture) != 0)
                {
                    mateInstance.SetInt("_UseVertexColor", 1);
                }
                else
                if (info.Vcolor.Count > 0)
                {
                    // オリジナル実装
                    mateInstance.SetInt("_UseVertexColor", 1);
                }
                else
                {
                    // Vertex colour is switched off only when the sprite has neither the texture
                    // status bit nor vertex colours.
                    mateInstance.SetInt("_UseVertexColor", 0);
                }
                //TRANS_ADD:0x400,
                //TRANS_SUB:0x800,
                //TRANS_MULTI:0x40000,

                if ((info.Status & GameFlashParameterStatus.GameFlashParameterStatusTransAdd) != 0)
                {
                    // Status bits are tested in a fixed order: add wins over sub, sub over
                    // multiply, and multiply over plain alpha. Every branch uses queue 3000,
                    // Unity's transparent queue.
                    mateInstance.SetOverrideTag("RenderType", "Transparent");
                    mateInstance.SetInt("_BlendSrc", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
                    mateInstance.SetInt("_BlendDst", (int)UnityEngine.Rendering.BlendMode.One);
                    mateInstance.renderQueue = 3000;
                } else
                if ((info.Status & GameFlashParameterStatus.GameFlashParameterStatusTransSub) != 0)
                {
                    mateInstance.SetOverrideTag("RenderType", "Transparent");
                    mateInstance.SetInt("_BlendSrc", (int)UnityEngine.Rendering.BlendMode.Zero);
                    mateInstance.SetInt("_BlendDst", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcColor);
                    mateInstance.renderQueue = 3000;
                }
                else
                if ((info.Status & GameFlashParameterStatus.GameFlashParameterStatusTransMulti) != 0)
                {
                    mateInstance.SetOverrideTag("RenderType", "Transparent");
                    mateInstance.SetInt("_BlendSrc", (int)UnityEngine.Rendering.BlendMode.DstColor);
                    mateInstance.SetInt("_BlendDst", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
                    mateInstance.renderQueue = 3000;
                }
                else
                if ((info.Status & GameFlashParameterStatus.GameFlashParameterStatusAlphaEnable) != 0)
                {
                    mateInstance.SetOverrideTag("RenderType", "Transparent");
                    mateInstance.SetInt("_BlendSrc", (int)UnityEngine.Rendering.BlendMode.One);
                    mateInstance.SetInt("_BlendDst", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);                    
                    mateInstance.renderQueue = 3000;
                }
                else
                {
                    // With no blend bit set, standard alpha blending is used, with back-face
                    // culling and _Discard cleared.
                    mateInstance.SetOverrideTag("RenderType", "Transparent");
                    mateInstance.SetInt("_BlendSrc", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
                    mateInstance.SetInt("_BlendDst", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
                    mateInstance.renderQueue = 3000;
                    mateInstance.SetInt("_CullMode", (int)UnityEngine.Rendering.CullMode.Back);
                    mateInstance.SetFloat("_Discard", 0);
                }
            }

            // A non-zero RenderQueue in the shader parameters overrides every queue set above.
            if (info.Shader.RenderQueue != 0)
            {
                mateInstance.renderQueue = info.Shader.RenderQueue;
            }


            // create mesh data
            int count = info.Pos.Count == 16 ? 4 : 3;//頂点 = 4 , 座標 = 16
            // count is 4 when Pos carries 16 values and 3 for 12 to 15 values. The arrays always
            // hold four corners, so triangles use the same quad layout.
            Vector3[] vertices = new Vector3[4];
            Vector2[] uv = new Vector2[4];

            for (int index_of_vertex = 0; index_of_vertex < count; index_of_vertex++)
            {
                // Each corner is stored as x, y, u, v in Pos. Positions are scaled by 1/100 and y
                // is measured down from 1080, so Pos x 960, y 540 becomes (9.6, 5.4).
                vertices[index_of_vertex].x = info.Pos[index_of_vertex * 4] / 100.0f;
                vertices[index_of_vertex].y = (1080 - info.Pos[index_of_vertex * 4 + 1]) / 100.0f;

                uv[index_of_vertex].x = info.Pos[index_of_vertex * 4 + 2];
                uv[index_of_vertex].y = info.Pos[index_of_vertex * 4 + 3];
            }
            // A triangle repeats its last corner, so the quad below draws it with one empty half.
            if (count == 3)
            {
                vertices[3] = vertices[2];
                uv[3] = uv[2];
            }

            // Reuses the object's existing Mesh instead of allocating one per call.
            Mesh msh = meshFilter.mesh;
            msh.name = "";

            // Geometry and transform are rebuilt only when some corner differs from the corners
            // stored on the object at the end of its last setup.
            if (spriteInfo.vert0.x != vertices[0].x ||
                spriteInfo.vert1.x != vertices[1].x ||
                spriteInfo.vert2.x != vertices[2].x ||
                spriteInfo.vert3.x != vertices[3].x ||
                spriteInfo.vert0.y != vertices[0].y ||
                spriteInfo.vert1.y != vertices[1].y ||
                spriteInfo.vert2.y != vertices[2].y ||
                spriteInfo.vert3.y != vertices[3].y)
            {
                // 3D sprites keep their coordinates as given, with the object at the parent's
                // origin.
                if ((info.Status & GameFlashParameterStatus.GameFlashParameterStatus3D) != 0)
                {
                    cacheObj.transform.localPosition = Vector3.zero;
                    cacheObj.transform.localRotation = Quaternion.identity;
                }
                else
                {
                    // 中央Zero基点で考えていく
                    float minx = vertices[0].x;
                    float miny = vertices[0].y;
                    for (int vi = 1; vi < 4; vi++)
                    {
                        minx = Mathf.Min(minx, vertices[vi].x);
                        miny = Mathf.Min(miny, vertices[vi].y);
                    }
                    minx = Mathf.Abs(minx);
                    miny = Mathf.Abs(miny);
                    Vector2[] vs = new Vector2[4];
                    for (int vi = 0; vi < 4; vi++)
                    {
                        vs[vi] = new Vector2(vertices[vi].x + minx, vertices[vi].y + miny);
                    }

                    // Triangle content 
                    var S1 = ((vs[2].x - vs[3].x) * (vs[0].y - vs[1].y) - (vs[2].y - vs[1].y) * (vs[0].x - vs[1].x)) / 2;
                    var S2 = ((vs[2].x - vs[1].x) * (vs[1].y - vs[3].y) - (vs[2].y - vs[1].y) * (vs[1].x - vs[3].x)) / 2;
                    // pF, pF2 is a point on the line from corner 0 to corner 3, at the fraction
                    // S1/(S1+S2). Example: corners (0,0), (2,0), (0,2) and (2,2) give S1 = S2 = 2,
                    // so the point is (1,1). The corners are moved so this point is their origin,
                    // and the object is placed there instead.
                    var pF = vertices[0].x + ((vertices[3].x - vertices[0].x) * S1 / (S1 + S2));
                    var pF2 = vertices[0].y + ((vertices[3].y - vertices[0].y) * S1 / (S1 + S2));

                    // A zero-area case such as S1 = S2 = 0 makes the fraction NaN; the object then
                    // stays at the origin with uncentered corners.
                    if (!float.IsNaN(pF) && !float.IsNaN(pF2))
                    {
                        vertices[0].x = vertices[0].x - pF;
                        vertices[0].y = vertices[0].y - pF2;
                        vertices[1].x = vertices[1].x - pF;
                        vertices[1].y = vertices[1].y - pF2;
                        vertices[2].x = vertices[2].x - pF;
                        vertices[2].y = vertices[2].y - pF2;
                        vertices[3].x = vertices[3].x - pF;
                        vertices[3].y = vertices[3].y - pF2;

                        cacheObj.transform.localPosition = new Vector3(pF, pF2, priority);
                    }
                    else
                    {
                        cacheObj.transform.localPosition = Vector3.zero;
                    }
                    cacheObj.transform.localRotation = Quaternion.identity;
                }

                // All four corners are written; z stays 0 because Pos supplies none.
                msh.vertices = new Vector3[] { new Vector3(vertices[0].x, vertices[0].y, vertices[0].z), new Vector3(vertices[1].x, vertices[1].y, vertices[1].z), new Vector3(vertices[2].x, vertices[2].y, vertices[2].z), new Vector3(vertices[3].x, vertices[3].y, vertices[3].z) };
                // The UV v values are swapped across corners: corner 0 gets (u0, v2), 1 gets (u1,
                // v3), 2 gets (u2, v0) and 3 gets (u3, v1).
                msh.uv = new Vector2[] { new Vector2(uv[0].x, uv[2].y), new Vector2(uv[1].x, uv[3].y), new Vector2(uv[2].x, uv[0].y), new Vector2(uv[3].x, uv[1].y) };
                // Bounds follow the new corners, so culling uses the rebuilt shape.
                msh.RecalculateBounds();
            }

            // vertex_colorの処理
            if (ShaderManager.UseSpShader)
            {
                // タイトルなど
                if (info.Vcolor.Count > 0)
                {
                    // Per-corner colours unpack the same way as ColorAdd; with a triangle, the
                    // fourth entry stays transparent black.
                    Color[] colors = new Color[4];
                    for (int index_of_vertex = 0; index_of_vertex < count; index_of_vertex++)
                    {
                        var value = (uint)info.Vcolor[index_of_vertex];
                        colors[index_of_vertex] = new Color(((value >> 24) & 0xff) / (float)0xff,
                                                           ((value >> 16) & 0xff) / (float)0xff,
                                                           ((value >> 8) & 0xff) / (float)0xff,
                                                           ((value >> 0) & 0xff) / (float)0xff);


                    }

                    msh.colors = colors;
                }
                else
                {

                    // Without vertex colours, every corner takes ColorMul, unpacked byte by byte
                    // in the same RGBA order.
                    Color32 rgb = new Color32((byte)((info.ColorMul >> 24) & 255), (byte)((info.ColorMul >> 16) & 255), (byte)((info.ColorMul >> 8) & 255), (byte)((info.ColorMul >> 0) & 255));
                    Color[] colors = new Color[count];

                    for (int index_of_vertex = 0; index_of_vertex < count; index_of_vertex++)
                    {
                        colors[index_of_vertex] = rgb;
                    }

                    msh.colors = colors;
                }
            }
            else
            if ((info.Status & GameFlashParameterStatus.GameFlashParameterStatusTexture) != 0)
            {
                // Outside the sp-shader path, textured sprites get white vertex colours; when no
                // branch here applies, the mesh keeps the colours from its previous use.
                msh.colors = new Color[] { Color.white, Color.white, Color.white, Color.white };
            }
            else
            if (info.Vcolor.Count > 0)
            {
                Color[] colors = new Color[4];
                for (int index_of_vertex = 0; index_of_vertex < count; index_of_vertex++)
                {
                    var value = (uint)info.Vcolor[index_of_vertex];
                    colors[index_of_vertex] = new Color(((value >> 24) & 0xff) / (float)0xff,
                                                       ((value >> 16) & 0xff) / (float)0xff,
                                                       ((value >> 8) & 0xff) / (float)0xff,
                                                       ((value >> 0) & 0xff) / (float)0xff);


                }

                msh.colors = colors;
            }
            // Two triangles sharing the edge between corners 3 and 0: (3,0,1) and (3,2,0).
            msh.triangles = new int[] { 3, 0, 1, 3, 2, 0 };

            spriteInfo.MeshRenderer.sortingOrder = (info.Header.SortOrderNo);

            // Curtain は後で呼び出しているけど、スプライトテーブルは前なので、オーバーライド
            if (info.FilePath.Contains("Curtain"))
            {
                // Curtain sprites are lifted 1000 sorting steps above their table order.
                spriteInfo.MeshRenderer.sortingOrder = spriteInfo.MeshRenderer.sortingOrder + 1000;
            }

            // Passing false keeps the mesh readable on the CPU, so later calls can write to it
            // again.
            msh.UploadMeshData(false);

            // Wave and spot sprites are not drawn themselves; their texture and bounds become
            // global shader values. Pos[12] and Pos[13] are the fourth corner's x and y, so these
            // sprites need all 16 values.
            if (info.SrdPath.Contains("wave") && info.FilePath.Contains("wave"))
            {
                cacheObj.SetActiveEx(false);

                Shader.SetGlobalTexture(ShaderManager.CatchGameWaveTextureId, srcTexture);

                Shader.SetGlobalFloat(ShaderManager.CatchGameWaveLeftId, info.Pos[0]);
                Shader.SetGlobalFloat(ShaderManager.CatchGameWaveTopId, info.Pos[1]);
                Shader.SetGlobalFloat(ShaderManager.CatchGameWaveRightId, info.Pos[12]);
                Shader.SetGlobalFloat(ShaderManager.CatchGameWaveBottomId, info.Pos[13]);
            }
            else
            if (info.SrdPath.Contains("spot") && info.FilePath.Contains("spot") && !info.SrdPath.Contains("_spot"))
            {
                cacheObj.SetActiveEx(false);

                Shader.SetGlobalTexture(ShaderManager.CatchGameSpotTextureId, srcTexture);

                // Spot bounds are offset by half the screen size, and SrdPaths containing _spot
                // are excluded.
                Shader.SetGlobalFloat(ShaderManager.CatchGameSpotLeftId, Screen.width * 0.5f + info.Pos[0]);
                Shader.SetGlobalFloat(ShaderManager.CatchGameSpotTopId, Screen.height * 0.5f + info.Pos[1]);
                Shader.SetGlobalFloat(ShaderManager.CatchGameSpotRightId, Screen.width * 0.5f + info.Pos[12]);
                Shader.SetGlobalFloat(ShaderManager.CatchGameSpotBottomId, Screen.height * 0.5f + info.Pos[13]);
            }




            // The stored state is what the next call compares against: the hashes for matching,
            // and the final, possibly centered, corners for the geometry check.
            spriteInfo.filePath = info.FilePath;
            spriteInfo.srdPath = info.SrdPath;

            spriteInfo.keyhash = keyhash;
            spriteInfo.updatehash = updatehash;

            spriteInfo.vert0 = vertices[0];
            spriteInfo.vert1 = vertices[1];
            spriteInfo.vert2 = vertices[2];
            spriteInfo.vert3 = vertices[3];
        }

        // 余ったやつを
        foreach (var reuseInfo in inactiveSpriteList_)
        {
            // Objects not claimed in this call are hidden and become free objects at the start of
            // the next call.
            reuseInfo.gameObject.SetActiveEx(false);
        }

        // Materials whose key no sprite used in this call are destroyed and dropped from the
        // cache.
        foreach (var deleteMaterial in removeMaterialList_)
        {
            Destroy(cacheMaterials__[deleteMaterial]);
            cacheMaterials__.Remove(deleteMaterial);

        }

        // cameraProjectionを動かしとく
        if (useProjection)
        {
            // In panic mode the three split projection objects replace the single one; otherwise
            // the single one is shown. The projection camera is enabled in both cases.
            if (CameraManager.Instance.IsPanicMode)
            {
                for (var i = 0; i < 3; i++)
                {
                    // ObjectProjection を動かすのではなく、 そのなかにある ObjectProjectionSplitを切り替える。
                    ObjectProjectionSplit[i].SetActiveEx(true);
                    
                }
                ObjectProjection.SetActiveEx(false);
            }
            else
            {
                for (var i = 0; i < 3; i++)
                {
                    // ObjectProjection を動かすのではなく、 そのなかにある ObjectProjectionSplitを切り替える。
                    ObjectProjectionSplit[i].SetActiveEx(false);
                }
                    ObjectProjection.SetActiveEx(true);
            }

            CameraProjection.gameObject.SetActiveEx(true);
        }
        else
        {
            // Without projection sprites, every projection object is hidden.
            for (var i = 0; i < 3; i++)
            {
                ObjectProjectionSplit[i].SetActiveEx(false);
            }
            ObjectProjection.SetActiveEx(false);
        }

    }

    /// <summary>
    /// Maps the alpha-test setting to a Unity compare function; it returns Disabled when alpha test
    /// is off or the function is not one of the seven listed.
    /// </summary>
    private UnityEngine.Rendering.CompareFunction ConvertCompareFunc(Msg.ShaderParam param)
    {
        if (!param.AlphaTestEnabled)
        {
            return UnityEngine.Rendering.CompareFunction.Disabled;
        }

        switch (param.AlphaTestFunc)
        {
            case SpDrawStateCmpFunc.SpDrawStateCmpNever: return UnityEngine.Rendering.CompareFunction.Never;
            case SpDrawStateCmpFunc.SpDrawStateCmpLess: return UnityEngine.Rendering.CompareFunction.Less;
            case SpDrawStateCmpFunc.SpDrawStateCmpEqual: return UnityEngine.Rendering.CompareFunction.Equal;
            case SpDrawStateCmpFunc.SpDrawStateCmpLessEqual: return UnityEngine.Rendering.CompareFunction.LessEqual;
            case SpDrawStateCmpFunc.SpDrawStateCmpGreater: return UnityEngine.Rendering.CompareFunction.Greater;
            case SpDrawStateCmpFunc.SpDrawStateCmpNotEqual: return UnityEngine.Rendering.CompareFunction.NotEqual;
            case SpDrawStateCmpFunc.SpDrawStateCmpGreaterEqual: return UnityEngine.Rendering.CompareFunction.GreaterEqual;
            default: return UnityEngine.Rendering.CompareFunction.Disabled;
        }
    }

    /// <summary>
    /// Maps a blend function to Unity's BlendOp; unlike ConvertBlendParam, it throws for an
    /// unlisted value, which aborts doRender for that call.
    /// </summary>
    private UnityEngine.Rendering.BlendOp ConverdBlendFunc(SpDrawStateBlendFunc param)
    {
        switch (param)
        {
            case SpDrawStateBlendFunc.SpDrawStateBlendFuncAdd: return UnityEngine.Rendering.BlendOp.Add; 
            case SpDrawStateBlendFunc.SpDrawStateBlendFuncSub: return UnityEngine.Rendering.BlendOp.Subtract; 
            case SpDrawStateBlendFunc.SpDrawStateBlendFuncMin: return UnityEngine.Rendering.BlendOp.Min;
            case SpDrawStateBlendFunc.SpDrawStateBlendFuncMax: return UnityEngine.Rendering.BlendOp.Max;
            case SpDrawStateBlendFunc.SpDrawStateBlendFuncReverseSub: return UnityEngine.Rendering.BlendOp.ReverseSubtract;
            default: throw new System.Exception($"Unknown SpDrawStateBlendFunc: {param}");
        }
    }

    /// <summary>
    /// Maps each blend factor onto the matching Unity BlendMode, falling back to Zero for anything
    /// unlisted.
    /// </summary>
    private UnityEngine.Rendering.BlendMode ConvertBlendParam(SpDrawStateBlend param)
    {
        switch (param)
        {
            case SpDrawStateBlend.SpDrawStateBlendZero: return UnityEngine.Rendering.BlendMode.Zero;
            case SpDrawStateBlend.SpDrawStateBlendOne: return UnityEngine.Rendering.BlendMode.One;
            case SpDrawStateBlend.SpDrawStateBlendSrcColor: return UnityEngine.Rendering.BlendMode.SrcColor;
            case SpDrawStateBlend.SpDrawStateBlendInvSrcColor: return UnityEngine.Rendering.BlendMode.OneMinusSrcColor;
            case SpDrawStateBlend.SpDrawStateBlendSrcAlpha: return UnityEngine.Rendering.BlendMode.SrcAlpha;
            case SpDrawStateBlend.SpDrawStateBlendInvSrcAlpha: return UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha;
            case SpDrawStateBlend.SpDrawStateBlendDestColor: return UnityEngine.Rendering.BlendMode.DstColor;
            case SpDrawStateBlend.SpDrawStateBlendInvDestColor: return UnityEngine.Rendering.BlendMode.OneMinusDstColor;
            case SpDrawStateBlend.SpDrawStateBlendDestAlpha: return UnityEngine.Rendering.BlendMode.DstAlpha;
            case SpDrawStateBlend.SpDrawStateBlendInvDestAlpha: return UnityEngine.Rendering.BlendMode.OneMinusDstAlpha;
            case SpDrawStateBlend.SpDrawStateBlendSrcAlphaSaturate: return UnityEngine.Rendering.BlendMode.SrcAlphaSaturate;
            default: return UnityEngine.Rendering.BlendMode.Zero;
        }
    }

    /// <summary>
    /// Writes to the debug menu only while LogEnabled is set; callers also check it before building
    /// the message.
    /// </summary>
    void log(string value)
    {
        if (!LogEnabled) return;
        DebugMenu.PutLog(value);
    }

    /// <summary>
    /// Builds a matrix whose columns are the first four vectors, so the sequence must yield at
    /// least four.
    /// </summary>
    private static Matrix4x4 Vector4toMatrix4x4(IEnumerable<UnityEngine.Vector4> vector4)
    {
        var arr = vector4.ToArray();
        return new Matrix4x4(arr[0], arr[1], arr[2], arr[3]);
    }

    /// <summary>
    /// Single-bit status flags; TRANS_MULTI is bit 18, which places it between
    /// TEXTURE_FILTER_NEAREST and RENDER_TARGET by value, not where it is listed.
    /// </summary>
    private enum GAME_FLASH_PARAMETER_STATUS
    {
        GAME_FLASH_PARAMETER_STATUS_TEXTURE = 1 << 0,
        GAME_FLASH_PARAMETER_STATUS_POS = 1 << 1,
        GAME_FLASH_PARAMETER_STATUS_UV = 1 << 2,
        GAME_FLASH_PARAMETER_STATUS_SCALE = 1 << 3,
        GAME_FLASH_PARAMETER_STATUS_COLOR = 1 << 4,
        GAME_FLASH_PARAMETER_STATUS_ROTATE = 1 << 5,
        GAME_FLASH_PARAMETER_STATUS_REVERS_U = 1 << 6,
        GAME_FLASH_PARAMETER_STATUS_REVERS_V = 1 << 7,
        GAME_FLASH_PARAMETER_STATUS_SCROLL_UV = 1 << 8,
        GAME_FLASH_PARAMETER_STATUS_OFFSET_DISABLE = 1 << 9,
        GAME_FLASH_PARAMETER_STATUS_TRANS_ADD = 1 << 10,
        GAME_FLASH_PARAMETER_STATUS_TRANS_SUB = 1 << 11,
        GAME_FLASH_PARAMETER_STATUS_TRANS_MULTI = 1 << 18,
        GAME_FLASH_PARAMETER_STATUS_MASK_BASE = 1 << 12,
        GAME_FLASH_PARAMETER_STATUS_MASK_TEXTURE = 1 << 13,
        GAME_FLASH_PARAMETER_STATUS_ALPHA_ENABLE = 1 << 14,
        GAME_FLASH_PARAMETER_STATUS_GRAY_SCALE = 1 << 15,
        GAME_FLASH_PARAMETER_STATUS_ALPHA_CLEAR = 1 << 16,
        GAME_FLASH_PARAMETER_STATUS_TEXTURE_FILTER_NEAREST = 1 << 17,
        GAME_FLASH_PARAMETER_STATUS_RENDER_TARGET = 1 << 19,
        GAME_FLASH_PARAMETER_STATUS_RENDER_TARGET_OBJECT = 1 << 20,
        GAME_FLASH_PARAMETER_STATUS_3D = 1 << 21
    }

    /// <summary>
    /// Flips UseOptimize and logs the new value; while it is false, doRender returns before
    /// touching any sprite.
    /// </summary>
    public void OptimizeToggle()
    {
        UseOptimize = !UseOptimize;
        DebugMenu.PutLog($"SpriteManager.UseOptimize: {UseOptimize}");
    }
}
