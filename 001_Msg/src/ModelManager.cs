/*
 * Manages two sets of scene models that are driven by incoming messages. GMO models are first
 * registered by LoadModel under a file number, then built by GmoLoad into modelList_, placed,
 * tinted and shown each frame by DrawModel, and destroyed by GmoUnload. GmoLoad fails unless
 * LoadModel has already stored the requested file, and DrawModel throws for any displayed number
 * that GmoLoad did not create. Separately, doRender turns a ModelList message into cached scene
 * objects keyed by a hash of their path, swaps focus-line materials on cafe scenery, and
 * deactivates every cached object the message left untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Msg;
using UnityEngine;
using static Msg.DrawFrame.Types;
using Button = UnityEngine.UI.Button;
using Debug = UnityEngine.Debug;
using Graphics = UnityEngine.Graphics;
using Image = UnityEngine.UI.Image;
using Object = UnityEngine.Object;
using RenderMode = UnityEngine.RenderMode;
using RenderTexture = UnityEngine.RenderTexture;


/// <summary>
/// doRender overrides the base hook that receives Msg.ModelList messages. The GMO methods are
/// separate entry points that share none of doRender's caches except the focus-line material
/// caches, which GmoUnload clears.
/// </summary>
public class ModelManager : RenderManager<ModelManager, Msg.ModelList>
{ 
    /// <summary>
    /// Static flag that gates the diagnostic logs in LoadModel, GmoLoad and doRender. Errors and
    /// warnings are logged whatever its value.
    /// </summary>
    public static bool LogEnabled = false;

    /// <summary>
    /// Parent under which doRender places every scene object it newly creates and caches.
    /// </summary>
    public GameObject ObjectPlaces;

    /// <summary>
    /// DrawModel leaves the color of any material that uses this shader unchanged.
    /// </summary>
    public Shader UnlitColorShader;
    public Shader ConcentrationShader;
    public Shader ConcentrationTexShader;
    /// <summary>
    /// Template that is cloned once per renderer, or once per material slot, when doRender switches
    /// cafe scenery to focus-line materials.
    /// </summary>
    public Material ConcentrationMaterial;
    /// <summary>
    /// Prefab instantiated under each invisible cafe anchor sphere, except for model number 4.
    /// </summary>
    public GameObject ConcentrationParticle;
    public GameObject ObjSpotlight;
    /// <summary>
    /// Single spotlight instance, created lazily from ObjSpotlight. doRender deactivates it at the
    /// start of each pass and reattaches it to a character that requests it, so when several
    /// characters request it in one message, the last one processed keeps it.
    /// </summary>
    GameObject objectSpotlight;//\\ 共通スポットライト().

    /// <summary>
    /// GMO instances keyed by the message's model number (GmoLoad's mes.No), not by file number.
    /// </summary>
    Dictionary<int, GmoInfo> modelList_ = new Dictionary<int, GmoInfo>();

    /// <summary>
    /// Loaded model templates keyed by the number passed to LoadModel, which GmoLoad looks up as
    /// mes.FileNo.
    /// </summary>
    Dictionary<int, GmoFile> gmoFileList_ = new Dictionary<int, GmoFile>();

    Dictionary<Material, Shader> shaderBackupList_ = new Dictionary<Material, Shader>();

    //\\ キャッシュオブジェクトリスト.
    Dictionary<int, GameObject> cacheModel_ = new Dictionary<int, GameObject>();
    /// <summary>
    /// Rebuilt on each doRender as a copy of cacheModel_. Entries are removed as they are reused,
    /// and whatever remains is deactivated at the end of the pass.
    /// </summary>
    Dictionary<int, GameObject> inactiveModelList_ = new Dictionary<int, GameObject>();
    /// <summary>
    /// Refilled on each doRender with the cached objects that were already inactive when the pass
    /// began.
    /// </summary>
    Dictionary<int, GameObject> trashModelList_ = new Dictionary<int, GameObject>();

    Dictionary<GameObject, Material> originalMaterrial_ = new Dictionary<GameObject, Material>();
    /// <summary>
    /// Every entry of the last non-empty ModelList, visible or not, in message order. HitCheck
    /// searches it.
    /// </summary>
    List<ModelList.Types.ModelInfo> modelInfoList = new List<ModelList.Types.ModelInfo>();

    /// <summary>
    /// Original single material of each cafe renderer, keyed by renderer instance ID, recorded
    /// before the focus-line swap so it can be restored later.
    /// </summary>
    Dictionary<int, Material> materialCache1 = new Dictionary<int, Material>();
    /// <summary>
    /// Focus-line copy for each single-material renderer, keyed by the same instance ID as
    /// materialCache1.
    /// </summary>
    Dictionary<int, Material> materialCache2 = new Dictionary<int, Material>();
    /// <summary>
    /// Original material arrays of renderers that have more than one material slot.
    /// </summary>
    Dictionary<int, Material[]> materialCache1s = new Dictionary<int, Material[]>();
    /// <summary>
    /// Focus-line material arrays matching materialCache1s slot by slot.
    /// </summary>
    Dictionary<int, Material[]> materialCache2s = new Dictionary<int, Material[]>();

    /// <summary>
    /// Every known offscreen type maps to layer 12, the same layer doRender gives new scene
    /// objects. Any other value throws, and that aborts DrawModel partway through its loop.
    /// </summary>
    public int GetLayerFromOffscreenType(int offscreenType)
    {
        switch (offscreenType)
        {
            case 0:
                return 12;      //\\ 仮で通常と同じレイヤー.

            case 1: //\\ メイン画像用.
            case 2: //\\ サムネ画像用.
                return 12;

            case 3: //\\ 顔ドット絵用.
            case 4: //\\ 朝チュン用.
                return 12;

            case 101:
                return 12;

            default:
                throw new Exception($"Unkonwn OffscrType {offscreenType}");
        }
    }

    /// <summary>
    /// Accepts the same set of types as GetLayerFromOffscreenType and reports only 3 and 4 as
    /// offscreen. Unknown values throw here as well.
    /// </summary>
    public bool IsOffscreenType(int offscreenType)
    {
        switch (offscreenType)
        {
            case 3:
            case 4: //\\ 朝チュン.
                return true;

            case 0:
            case 1:
            case 2:
            case 101:
                return false;

            default:
                throw new Exception($"Unkonwn OffscrType {offscreenType}");
        }
    }
    
    /// <summary>
    /// Compares colvec with the top three bytes of each entry's OffscrColor on a 0 to 255 scale,
    /// not a 0 to 1 scale, and ignores the low alpha byte. For example, OffscrColor 0x11223344 is
    /// compared as (17, 34, 51). The first match in message order wins and sets type to 1. On no
    /// match, both refs are left unchanged. Unity's Vector3 equality is approximate, but whole byte
    /// values differ far beyond its tolerance.
    /// </summary>
    public bool HitCheck(Vector3 colvec, ref int type, ref int no)
    {
        
        foreach (var modelInfo in modelInfoList)
        {
            if (new Vector3(
                ((modelInfo.OffscrColor & 0xFF000000) >> 24),
                ((modelInfo.OffscrColor & 0x00FF0000) >> 16),
                ((modelInfo.OffscrColor & 0x0000FF00) >> 8)) == colvec)
            {
                type = 1;
                no = modelInfo.ModelNo;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// When throwIfNotFound is false, a missing model returns null instead of throwing, so callers
    /// must check the result.
    /// </summary>
    public GmoInfo FindModel(int modelNo, bool throwIfNotFound = true)
    {
        GmoInfo model;
        if (modelList_.TryGetValue(modelNo, out model))
        {
            return model;
        }
        if (throwIfNotFound)
        {
            throw new Exception($"Model not found, model no = {modelNo}");
        }
        return null;
    }

    /// <summary>
    /// GetComponentsInChildren(Type) skips inactive children by default, so only the mesh renderers
    /// active at call time receive a MeshCollider. The modelNo argument is not read.
    /// </summary>
    public void AddCollider(int modelNo, GameObject model)
    {
        var meshRenderer = model.GetComponentsInChildren(typeof(MeshRenderer));
        if (meshRenderer != null)
        {
            foreach (var m in meshRenderer)
            {
                m.gameObject.AddComponent<MeshCollider>();
            }
        }
    }

    /// <summary>
    /// Resolves the address to a package object and stores its GameObject and animation clip in
    /// gmoFileList_ under modelNo, replacing any earlier entry. A missing object or a
    /// non-GameObject asset is logged and returns the same empty LoadModelResult as success, with
    /// gmoFileList_ left as it was.
    /// </summary>
    public LoadModelResult LoadModel(long address, int modelNo)
    {
        var fileInfo = PkgResourceManager.Instance.FindByAddress(address, false);
        if (LogEnabled)
        {
            Debug.Log($"LoadModel ModelFileNo:{fileInfo}");
        }
        PkgObject pkgObject;
        switch (fileInfo.Kind)
        {
            case PkgResourceManager.AddressInfo.Type.Pkg:
                // A package address yields a pack, and only its first object is used.
                pkgObject = fileInfo.AsPack().pkgObjectList[0];
                break;
            default:
                pkgObject = fileInfo.PkgObject;
                break;
        }
        if (pkgObject == null)
        {
            Debug.LogErrorFormat("Load model failed, obj is null. no:{0}, pack:{1}", modelNo, fileInfo);
            return new LoadModelResult();
        }
        GameObject model = pkgObject.Obj as GameObject;
        if (model == null)
        {
            Debug.LogErrorFormat("Load model failed, no:{0}, pack:{1}", modelNo, fileInfo);
            return new LoadModelResult();
        }
        var animationClip = pkgObject.AnimationClip;
        GmoFile gmoFile;
        // The previous entry's Pack is disposed before the new one is stored. GmoInfo objects
        // already built from the old file keep their instantiated copies.
        if (gmoFileList_.TryGetValue(modelNo, out gmoFile))
        {
            if (gmoFile.Pack != null)
            {
                gmoFile.Pack.Dispose();
            }
            gmoFileList_.Remove(modelNo);
        }
        gmoFileList_[modelNo] = new GmoFile
        {
        	Pack = new RcObject<GameObject>(fileInfo.Resource, model),
            GmoFileNo = modelNo,
            Model = model,
            Animation = animationClip
        };
        return new LoadModelResult();
    }

    /// <summary>
    /// Builds a container GameObject holding a GmoInfo component, instantiates the stored template
    /// under it, attaches collision and clip data, registers the result in modelList_ under gmoNo
    /// (overwriting any entry), and applies localized textures. The gmo argument is not read.
    /// </summary>
    GmoInfo CreateModel(int gmoNo, GmoFile gmoFile, Msg.DrawFrame.Types.GmoInfo gmo)
    {
        var gmoObj = new GameObject();
        var gmoInfo = gmoObj.AddComponent<GmoInfo>();

        var model = gmoFile.Model;
        var root = Object.Instantiate(model);
        var animation = root.GetComponent<Animation>();
        root.name = model.name;
        // Both reparent calls pass false, so the instance keeps the template's local position,
        // rotation and scale, first under the manager and then under the container.
        root.transform.SetParent(transform, false);
        if(animation != null && gmoFile.Animation != null)
        {
            // Index 0 holds the model's own default clip and index 1 the separately loaded clip.
            // GmoAnimeEndGet's srcNo selects from this array.
            animation.gameObject.AddComponent<AnimationClipHolder>()
                .Clips = new []{ animation.clip, gmoFile.Animation };
        }

        // Only looping default clips start on their own when the object is enabled. Other clips
        // wait for an explicit Play.
        if (animation != null && animation.clip != null)
        {
            if (animation.clip.wrapMode == WrapMode.Loop)
            {
                animation.playAutomatically = true;
            }
            else
            {
                animation.playAutomatically = false;
            }
        }

        gmoInfo.Model = model;
        gmoInfo.Root = root;
        gmoInfo.GmoFile = gmoFile;
        gmoInfo.SetModels(root.GetComponentsInChildren<Renderer>());

        root.transform.SetParent(gmoObj.transform, false);

         // Called once the instance sits under the container, so its mesh renderers receive
         // colliders through gmoObj.
         ModelManager.Instance.AddCollider(gmoInfo.GmoNo, gmoObj);

        modelList_[gmoNo] = gmoInfo;
        gmoObj.transform.SetParent(transform, false);
        // Runs last because it reads the renderer list that was handed to gmoInfo above.
        localizeModel(root, gmoInfo);
        return gmoInfo;
    }

    /// <summary>
    /// Only for non-English languages and only for models named "bg_" followed by a three-digit
    /// number above zero. Each material's main texture is replaced by the same-named Texture2D from
    /// a per-language bundle, and a texture with no counterpart in the bundle is kept. For example,
    /// "bg_012_room" parses "012" as 12 and reads the bundle path ending in bgtexture/bg_012.
    /// </summary>
    private void localizeModel(GameObject modelObj, GmoInfo gmoInfo)
    {
        if (GameSetting.Lang == Master.LangType.En) return;
        if (!modelObj.name.StartsWithFast("bg_")) return;
        if (!int.TryParse(modelObj.name.Substring(3, 3), out var backgroundNo)) return;
        if (backgroundNo <= 0) return;
        var bundlePath = $"{AppUtil.GetTitleDir()}/data/{AppUtil.LangToDir(GameSetting.Lang)}/bgtexture/bg_{backgroundNo:000}";
        var locTex = ResourceCache.GetBundle(bundlePath);
        // If the bundle is not loaded yet, the textures stay as they are. This method does not
        // retry, because it runs only from CreateModel.
        if (!locTex.IsLoaded)
        {
            Debug.LogWarning($"{bundlePath} not yet loaded");
            return;
        }

        foreach (var rend in gmoInfo.AllModels)
        {
            //\\  materials.Lengthを入れていないのでエラー出る時あり.
            if (rend.materials.Length > 0)
            {
                // Renderer.materials hands back the renderer's own material instances, so the
                // assignment changes only this model and never the shared template asset.
                for (int i = 0; i < rend.materials.Length; i++)
                {
                    var tex = rend.materials[i]?.mainTexture;

                    if (tex != null)
                    {
                        var newTex = locTex.LoadAsset<Texture2D>(tex.name);
                        if (newTex != null)
                        {
                            rend.materials[i].mainTexture = newTex;
                        }
                    }
                }
            }
            else
            {
                var tex = rend.material?.mainTexture;
                if (tex != null)
                {
                    var newTex = locTex.LoadAsset<Texture2D>(tex.name);
                    if (newTex != null)
                    {
                        rend.material.mainTexture = newTex;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Clears every model's Updated flag, then applies position, scale, rotation, color, shadow,
    /// layer and off-color to each displayed entry, and finally activates exactly those models that
    /// were updated. Models absent from gmos or marked not Disp are deactivated. An undisplayed
    /// entry never reaches FindModel, so it may name a model that does not exist.
    /// </summary>
    public void DrawModel(Msg.DrawFrame mes, List<Msg.DrawFrame.Types.GmoInfo> gmos)
    {
        foreach (GmoInfo model in modelList_.Values)
        {
            model.Updated = false;
        }
        int disp_num = 0;
        foreach (Msg.DrawFrame.Types.GmoInfo gmo in gmos)
        {
            if (!gmo.Disp)
            {
                continue;
            }
            disp_num++;
            GmoInfo target = FindModel(gmo.GmoNo);
            // Positions are scaled down by ten and scales are scaled up by ten. For example, a
            // position of (100, 0, 50) becomes (10, 0, 5).
            target.transform.localPosition = gmo.Pos.ToUnityVector3() * 0.1f;
            target.transform.localScale = gmo.Scale.ToRawVector3() * 10f;

            int layer;
            // Billboard faces the camera only around the vertical axis, because the target point
            // uses the model's own height. The negated Rot.z then rolls it about the horizontal
            // line toward the camera, and Rot.x tilts it about that line's horizontal
            // perpendicular. Other rotation types leave the rotation unchanged, and Rot is then
            // ignored.
            if (gmo.RotType == Msg.DrawFrame.Types.RotType.Billboard)
            {
                Vector3 pos = CameraManager.Instance.Camera3D[0].transform.position;
                pos.y = target.transform.position.y;//y軸上固定.
                target.transform.LookAt(pos);
                Vector3 rot = -gmo.Rot.ToRawVector3();
                if (rot.z != 0)
                {
                    target.transform.Rotate(new Vector3(pos.x - target.transform.position.x, 0, pos.z - target.transform.position.z), rot.z);
                }
                if (rot.x != 0)
                {
                    target.transform.Rotate(new Vector3(pos.z - target.transform.position.z, 0, -(pos.x - target.transform.position.x)), -rot.x);
                }
            }
            else if (gmo.RotType == Msg.DrawFrame.Types.RotType.Billboard2)
            {
                // Unlike Billboard, it looks straight at the camera, pitch included, before the
                // same optional roll and tilt.
                Vector3 pos = CameraManager.Instance.Camera3D[0].transform.position;
                target.transform.LookAt(pos);
                Vector3 rot = -gmo.Rot.ToRawVector3();
                if (rot.z != 0)
                {
                    target.transform.Rotate(new Vector3(pos.x - target.transform.position.x, 0, pos.z - target.transform.position.z), rot.z);
                }
                if (rot.x != 0)
                {
                    target.transform.Rotate(new Vector3(pos.z - target.transform.position.z, 0, -(pos.x - target.transform.position.x)), -rot.x);
                }
            }
            target.GmoNo = gmo.GmoNo;
            target.OffCol = gmo.OffColor.ToColorVec3();
            layer = GetLayerFromOffscreenType(gmo.OffscrType);
            Color color;
            // Zero alpha and pure blue (0, 0, 255) are both treated as "no off-color". For these,
            // _OffColor is left alone and the sorting order is not changed.
            if (gmo.OffColor.A == 0 || (gmo.OffColor.R == 0 && gmo.OffColor.G == 0 && gmo.OffColor.B == 255))
            {
                color = Color.clear;
            }
            else
            {
                color = new Color(gmo.OffColor.R / 255.0f, gmo.OffColor.G / 255.0f, gmo.OffColor.B / 255.0f, gmo.OffColor.A / 255.0f);
            }
            int cachedShadow = target.CachedShadow;
            foreach (Renderer model in target.AllModels)
            {
                model.gameObject.layer = layer;
                model.gameObject.tag = "Model";
                // With several materials, every non-unlit slot is tinted. With one material, only
                // that slot is tinted.
                if (model.materials.Count() > 1)
                {
                    foreach (Material material in model.materials)
                    {
                        if (material.shader != UnlitColorShader)
                        {
                            material.color = gmo.Col.ToColor();
                        }
                    }
                }
                else
                {
                    if (model.material.shader != UnlitColorShader)
                    {
                        Color targetColor = gmo.Col.ToColor();
                        model.material.color = targetColor;
                    }
                }
                // _Shadow is written only when EazyShadow differs from the value applied last
                // frame, and only on the renderer's first material. Any nonzero value counts as
                // on.
                if (cachedShadow != gmo.EazyShadow)
                {
                    if(gmo.EazyShadow != 0)
                    {
                        model.material.SetInt("_Shadow", 1);
                    }
                    else
                    {
                        model.material.SetInt("_Shadow", 0);
                    }
                }
                if (color.a != 0)
                {
                    Material mat = model.material;
                    if (mat != null && mat.HasProperty("_OffColor"))
                    {
                        mat.SetColor("_OffColor", color);
                    }
                    if (gmo.OffscrType == 4) {
                        // Sorting order is the negated priority, so Pri 3 gives -3, which draws
                        // before Pri 1 at -1.
                        model.sortingOrder = -gmo.Pri;//\\ 消すな！モデルが埋まります.
                    }
                }
            }
            // Recorded after all renderers are processed, so the comparison above sees the
            // previous frame's value for every renderer of this model.
            target.CachedShadow = gmo.EazyShadow;
            target.Updated = true;
        }
        // checkReverseAnimation returns false on both of its paths, so each model ends up active
        // exactly when it was updated in this call.
        foreach (var model in modelList_.Values)
        {
            if (!checkReverseAnimation(model.gameObject, model.Updated, disp_num == 0))
            {
                model.gameObject.SetActive(model.Updated);
            }
        }
    }

    private bool checkReverseAnimation(GameObject obj, bool updated, bool noAction)
    {
        if (obj.activeInHierarchy)
        {
            return false;
        }
        return false;
    }

    /// <summary>
    /// An existing model with the same number is destroyed and removed before the file is checked.
    /// A call that then fails with Error still leaves that number empty.
    /// </summary>
    public GmoLoadResult GmoLoad(Msg.GmoLoad mes)
    {
        if (LogEnabled) {
            Debug.Log(string.Format("GmoLoad {0} {1}", mes.No, mes.FileNo));
        }
        GmoInfo exists;
        if (modelList_.TryGetValue(mes.No, out exists))
        {
            Debug.LogError(string.Format("Gmo already exists, modelNo={0}", mes.No));
            Destroy(exists.gameObject);
            modelList_.Remove(mes.No);
        }
        if (!gmoFileList_.ContainsKey(mes.FileNo))
        {
            Debug.LogError(string.Format("GmoFile not found, FileNo={0}", mes.FileNo));
            return new GmoLoadResult() { Error = true };
        }
        // The created model is registered inside CreateModel, so the local variable is not needed
        // for the result.
        GmoInfo model = CreateModel(mes.No, gmoFileList_[mes.FileNo], null);
        return new GmoLoadResult();
    }

    public GmoUnloadResult GmoUnload(Msg.GmoUnload mes)
    {
        // FindModel throws for an unknown number before anything is destroyed, so the material
        // caches survive a failed unload.
        Destroy(FindModel(mes.No).gameObject);
        modelList_.Remove(mes.No);
        foreach (Material value in materialCache1.Values)
        {
            Destroy(value);
        }
        materialCache1.Clear();
        foreach (Material value in materialCache2.Values)
        {
            Destroy(value);
        }
        materialCache2.Clear();
        foreach (Material[] value in materialCache1s.Values)
        {
            foreach (Material v in value)
            {
                Destroy(v);
            }
        }
        materialCache1s.Clear();
        foreach (Material[] value in materialCache2s.Values)
        {
            foreach (Material v in value)
            {
                Destroy(v);
            }
        }
        materialCache2s.Clear();
        // After the model is removed, every focus-line material cache is destroyed and cleared,
        // including entries for other models. The result reports no error.
        return new GmoUnloadResult();
    }
    /// <summary>
    /// Returns the chosen clip's length in frames at 30 per second, truncated. A 2.5-second clip
    /// gives 75. It returns 0 when the model has no Animation or AnimationClipHolder, when srcNo is
    /// too large, or when the clip is null. FindModel throws for an unknown modelNo.
    /// </summary>
    public GmoAnimeEndGetResult GmoAnimeEndGet(int modelNo, int srcNo)
    {
        var model = ModelManager.Instance.FindModel(modelNo).GetComponentInChildren<Animation>();
        var animationManager = ModelManager.Instance.FindModel(modelNo).GetComponentInChildren<AnimationClipHolder>();
        if (model != null && animationManager != null && animationManager.Clips.Length > srcNo)
        {
            var clip = animationManager.Clips[srcNo];

            if (clip != null)
            {
                return new GmoAnimeEndGetResult() { Frame = (int)(clip.length * 30) };
            }
        }
        return new GmoAnimeEndGetResult() { Frame = 0 };
    }

    /// <summary>
    /// Processes one ModelList. Each visible entry either reuses its cached object or builds and
    /// caches a new one, then receives its layer, scale, spotlight, color or focus-line materials.
    /// Cached objects not visited by a visible entry are deactivated at the end. An empty message
    /// returns at once and leaves every object, and the list HitCheck uses, as it was.
    /// </summary>
    protected override void doRender(Msg.ModelList mes)
    {
        int modelCount = mes.Models.Count;
        if (modelCount == 0)
        {
            return;
        }
        // A fresh copy, so removing reused entries never alters cacheModel_ itself.
        inactiveModelList_ = new Dictionary<int, GameObject>(cacheModel_);
        trashModelList_.Clear();
        foreach (var pair in cacheModel_)
        {
            if (!pair.Value.activeSelf)
            {
                trashModelList_.Add(pair.Key, pair.Value);
            }
        }

        modelInfoList.Clear();

        // Created once, with zero scale and on layer 11, so it stays invisible until a character
        // adopts it and sets its scale to one.
        if (objectSpotlight == null)
        {
            objectSpotlight = Instantiate(ObjSpotlight);
            objectSpotlight.transform.localPosition = Vector3.zero;
            objectSpotlight.transform.localScale = Vector3.zero;
            objectSpotlight.SetLayer(11);
        }

        objectSpotlight.SetActiveEx(false);

        for (int n = 0; n < modelCount; n++)
        {
            ModelList.Types.ModelInfo modelInfo = mes.Models[n];
            // Added before the Visible check, so HitCheck also matches invisible entries.
            modelInfoList.Add(modelInfo);

            if (modelInfo.Visible)
            {
                // Cache key source: "SrdPath/FilePath", with ":ModelNo" appended for Object
                // entries. For example, path "a", file "b", Object, no. 7 gives "a/b:7". Only the
                // string's hash is stored as the key.
                string modelName = modelInfo.SrdPath + "/" + modelInfo.FilePath;
                if (modelInfo.Object)
                {
                    modelName += ":" + modelInfo.ModelNo;
                }
                GameObject childObject = null;

                GameObject linkObject = null;

                int hashKey = modelName.GetHashCode();
                if (cacheModel_.ContainsKey(hashKey)) 
                {
                    childObject = cacheModel_[modelName.GetHashCode()];
                }
                else if(LogEnabled)
                {
                    Debug.LogWarning("Not Found Target KeyHash =" + hashKey + " | Name =" + modelName);
                }

                // A reused object takes the message transform, is activated, and is removed from
                // the deactivation list. Billboard characters then turn toward the camera at their
                // own height.
                if (childObject != null)
                {
                    childObject.transform.localPosition = new Vector3(modelInfo.Position.X, modelInfo.Position.Y, modelInfo.Position.Z);
                    childObject.transform.localScale = new Vector3(modelInfo.Scale.X, modelInfo.Scale.Y, modelInfo.Scale.Z);
                    childObject.transform.localRotation = Quaternion.Euler(new Vector3(modelInfo.Rotation.X, modelInfo.Rotation.Y, modelInfo.Rotation.Z));
                    childObject.SetActiveEx(modelInfo.Visible);
                    inactiveModelList_.Remove(hashKey);

                                    
                    if (modelInfo.Chara & modelInfo.Billboard) {
                        Vector3 pos = CameraManager.Instance.Camera3D[0].transform.position;
                        pos.y = childObject.transform.position.y;//y軸上固定.
                        childObject.transform.LookAt(pos);
                    }
                }
                else
                {
                    // A new object comes from one of three sources: an invisible sphere anchor for
                    // cafe Object entries, a cloned child named FilePath inside a "300" package
                    // model, or a clone of the whole package model for non-Object entries. Object
                    // entries matching neither path create nothing, so they are retried on every
                    // later message.
                    GameObject particle = null;
                    if (modelInfo.Object)
                    {
                        if (modelInfo.SrdPath.Contains("010_cafe"))
                        {
                            if (modelInfo.SrdPath.Contains("010_cafe") && modelInfo.ModelNo >= 7)
                            {
                                //カフェで集中線は同オブジェクトが持つ.
                                var particle_object = cacheModel_.FirstOrDefault(d => d.Value.name.Contains("ID010_cafe.SPC")).Value;
                                // Cafe objects numbered 7 and up are skipped until an object whose
                                // name contains "ID010_cafe.SPC" is cached, either earlier in this
                                // message or in a previous one.
                                if (particle_object == null)
                                {
                                    continue;
                                }
                                linkObject = particle_object;
                            }

                            // The sphere only anchors the particle, so its mesh is hidden.
                            childObject = GameObject.CreatePrimitive(PrimitiveType.Sphere); ;
                            childObject.GetComponent<MeshRenderer>().enabled = false;

                            //\\ No.4以外は集中線パーティクル.
                            if (modelInfo.ModelNo != 4)
                            {
                                particle = Instantiate(ConcentrationParticle);
                                particle.transform.SetParent(childObject.transform);
                                particle.transform.localPosition = Vector3.zero;
                                particle.transform.localScale = Vector3.one;
                                particle.SetLayer(11);
                            }
                        }
                        else if (modelInfo.SrdPath.Contains("300"))
                        {
                            var parentObject = PkgResourceManager.Instance.GetModel(modelInfo.SrdPath);
                            if (parentObject)
                            {
                                var parent_obj = parentObject.transform.Find(modelInfo.FilePath);
                                if (parent_obj)
                                {
                                    childObject = Instantiate(parent_obj.gameObject);
                                }
                            }
                        }
                    }
                    else
                    {
                        GameObject srcObject = PkgResourceManager.Instance.GetModel(modelInfo.SrdPath);
                        if (srcObject != null)
                        {
                            childObject = Instantiate(srcObject);
                        }
                    }
                    if (childObject != null)
                    {
                        // Named after its key source so that the SPC lookup above can find it by
                        // name. Every cached object gets a ModelInfo component here, which the
                        // code below relies on.
                        childObject.name = modelName;
                        var hash = modelName.GetHashCode();
                        cacheModel_.Add(hash, childObject);
                        if (LogEnabled)
                        {
                            Debug.Log("Cache Add Model:" + modelInfo.ModelNo + "->" + modelInfo.SrdPath + ":" + modelInfo.FilePath);
                        }
                        childObject.AddComponent<ModelInfo>();
                        childObject.tag = "Model";
                        childObject.SetLayer(12);
                        childObject.transform.SetParent(ObjectPlaces.transform);
                        childObject.transform.localPosition = new Vector3(modelInfo.Position.X, modelInfo.Position.Y, modelInfo.Position.Z);
                        childObject.transform.localScale = new Vector3(modelInfo.Scale.X, modelInfo.Scale.Y, modelInfo.Scale.Z);
                        childObject.transform.localRotation = Quaternion.Euler(new Vector3(modelInfo.Rotation.X, modelInfo.Rotation.Y, modelInfo.Rotation.Z));
                        childObject.SetActiveEx(modelInfo.Visible);

                        if (particle != null)
                        {
                            childObject.GetComponent<ModelInfo>().ParticleObject = particle;
                        }
                        // When the SPC object has a child named FilePath, that child becomes the
                        // link and replaces the particle, which is destroyed. Without such a
                        // child, the particle stays.
                        if (linkObject != null)
                        {
                            var find_object = linkObject.transform.Find(modelInfo.FilePath);
                            if (find_object != null)
                            {
                                childObject.GetComponent<ModelInfo>().LinkObject = find_object.gameObject;
                                if (particle != null)
                                {
                                    Object.Destroy(particle);
                                    childObject.GetComponent<ModelInfo>().ParticleObject = null;
                                }
                            }
                        }
                    }
                }

                // Only the low three bits of CameraBit pick the layer: 1 to 16, 2 to 17, 4 to 18,
                // 3 to 19, 5 to 20, 6 to 21, 7 to 22. For example, 0x0B masks to 3, which gives
                // layer 19. A value whose low bits are zero, such as 8, keeps the object's current
                // layer, which on a reused object can be last message's camera layer.
                if (childObject != null)
                {
//\\ カメラレイヤー取得.

                    if (modelInfo.CameraBit > 0)
                    {
                        var camlayer = modelInfo.CameraBit & 0x07;
                        switch (camlayer)
                        {
                            case 1: childObject.SetLayer(16); break;
                            case 2: childObject.SetLayer(17); break;
                            case 4: childObject.SetLayer(18); break;
                            case 3: childObject.SetLayer(19); break;
                            case 5: childObject.SetLayer(20); break;
                            case 6: childObject.SetLayer(21); break;
                            case 7: childObject.SetLayer(22); break;
                        }
                    }

                    // Every branch below sets the scale to one, so the Scale applied from the
                    // message earlier does not persist past this point.
                    var objInfo = childObject.GetComponent<ModelInfo>();
                    var chara = modelInfo.Chara;
                    objInfo.IsConcentration = modelInfo.Concentration;
                    if (modelInfo.Concentration)
                    {
                        if (chara)
                        {
                            childObject.transform.localScale = Vector3.one;
                        }
                        else
                        {
                            if (modelInfo.Object)
                            {
                                childObject.transform.localScale = Vector3.one;
                            }
                            else
                            {
                                childObject.transform.localScale = Vector3.one;
                            }
                        }
                    }
                    else { childObject.transform.localScale = Vector3.one; }

                    if (chara)
                    {
                        // The shared spotlight is moved under this character at its origin,
                        // rotated 270 degrees around Y, and enabled.
                        if (modelInfo.Spotlight)
                        {
                            objectSpotlight.transform.SetParent(childObject.transform);
                            objectSpotlight.transform.localPosition = Vector3.zero;
                            objectSpotlight.transform.localScale = Vector3.one;
                            objectSpotlight.transform.localRotation = Quaternion.Euler(new Vector3(0f, 270f, 0f));
                            objectSpotlight.SetActiveEx(true);
                        }
                        // offColor decodes all four bytes as RGBA, the same layout HitCheck reads.
                        // The tint takes the top three bytes of Color times three, with FadeNormal
                        // as alpha. For example, byte 0x55 (85) becomes 85/255*3 = 1.0. Nothing
                        // changes when OffscrColor is zero.
                        if (modelInfo.OffscrColor != 0)
                        {
                            var offColor = new Color(
                                ((modelInfo.OffscrColor & 0xFF000000) >> 24) / 255.0f,
                                ((modelInfo.OffscrColor & 0x00FF0000) >> 16) / 255.0f,
                                ((modelInfo.OffscrColor & 0x0000FF00) >> 8) / 255.0f,
                                (modelInfo.OffscrColor & 0x000000FF) / 255.0f);
                            var color = new Color(
                                ((modelInfo.Color & 0xFF000000) >> 24) / 255.0f * 3,
                                ((modelInfo.Color & 0x00FF0000) >> 16) / 255.0f * 3,
                                ((modelInfo.Color & 0x0000FF00) >> 8) / 255.0f * 3,
                                modelInfo.FadeNormal);

                            foreach (var renderer in childObject.GetComponentsInChildren<MeshRenderer>())
                            {
                                var material = renderer.material;
                                //\\ 立ち絵オフスクリーンレンダリング.
                                if (material != null && material.HasProperty("_OffColor"))
                                {
                                    material.SetColor("_OffColor", offColor);
                                }
                                if (material != null && material.HasProperty("_Color"))
                                {
                                    material.SetColor("_Color", color);
                                }
                            }
                        }
                    }

                    else
                    {
                        //\\ 集中線1.
                        if (modelInfo.SrdPath.Contains("cafe"))
                        {
                            if (modelInfo.Concentration)
                            {
                                //\\ 集中線パーティクル以外にセットアップ用集中線.
                                if (modelInfo.Object == false)
                                {
                                    foreach (var renderer in childObject.GetComponentsInChildren<MeshRenderer>())
                                    {
                                        if (renderer.gameObject.name.Equals("monoTV")
                                            || renderer.gameObject.name.Equals("memo")
                                            || renderer.gameObject.name.Equals("terracedoor"))
                                        {
                                            continue;
                                        }

                                        var instanceId = renderer.GetInstanceID();

                                        if (renderer.materials.Length == 1)
                                        {
                                            // The ContainsKey guard keeps the first material ever
                                            // seen for this renderer. Without it, a second
                                            // focus-line pass would record the focus-line copy as
                                            // the original, and the restore branch below could
                                            // never bring the real one back.
                                            if (!materialCache1.ContainsKey(instanceId))
                                            {
                                                materialCache1.Add(instanceId, renderer.material);
                                            }

                                            if (!materialCache2.ContainsKey(instanceId))
                                            {
                                                // The copy keeps the renderer's main texture, and it
                                                // is built once per renderer and reused on later
                                                // passes rather than recreated.
                                                var material = new Material(ConcentrationMaterial);
                                                material.SetTexture("_MainTex", renderer.material.GetTexture("_MainTex"));
                                                materialCache2.Add(instanceId, material);
                                            }

                                            renderer.material = materialCache2[instanceId];
                                        }
                                        else if (renderer.materials.Length > 1) {
                                            if (!materialCache1s.ContainsKey(instanceId))
                                            {
                                                materialCache1s.Add(instanceId, renderer.materials);
                                            }

                                            if (!materialCache2s.ContainsKey(instanceId))
                                            {
                                                var list = new List<Material>();
                                                // One focus-line copy per slot, each carrying that
                                                // slot's main texture, in the same order as the
                                                // originals.
                                                for (int i = 0; i < renderer.materials.Length; i++)
                                                {
                                                    var material = new Material(ConcentrationMaterial);
                                                    material.SetTexture("_MainTex", renderer.materials[i].GetTexture("_MainTex"));
                                                    list.Add(material);
                                                }
                                                materialCache2s.Add(instanceId, list.ToArray());
                                            }
                                            
                                            renderer.materials = materialCache2s[instanceId];
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // When focus lines are off, renderers that have a recorded
                                // original get it back. Renderers never swapped, or whose caches
                                // GmoUnload has cleared, keep whatever they currently have.
                                if (modelInfo.Object == false)
                                {
                                    foreach (var renderer in childObject.GetComponentsInChildren<MeshRenderer>())
                                    {
                                        if (renderer.gameObject.name.Equals("monoTV")
                                            || renderer.gameObject.name.Equals("memo")
                                            || renderer.gameObject.name.Equals("terracedoor"))
                                        {
                                            continue;
                                        }

                                        var instanceId = renderer.GetInstanceID();
                                        if (materialCache1.ContainsKey(instanceId))
                                        {
                                            renderer.material = materialCache1[instanceId];
                                        }
                                        else if(materialCache1s.ContainsKey(instanceId))
                                        {
                                            renderer.materials = materialCache1s[instanceId];
                                        }
                                    }
                                }
                            }
                        }
                    }
                }  
            }
        }

        // Deactivates cached objects that no visible entry of this message reached, including
        // those listed as invisible.
        foreach (var pair in inactiveModelList_)
        {
            pair.Value.SetActive(false);
        }
    }
}
