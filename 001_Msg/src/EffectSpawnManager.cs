/*
 * Spawns particle effects described by EffectDataManager records. SpawnEffect clones a pooled
 * prototype, configures the root and its children through SetUpParticle, places the result in UI
 * or world space and schedules its destruction. SetUpParticle accumulates the longest lifetime
 * into the shared fields currentLifeTime_ and currentSubLifeTime_, which SpawnEffect resets first.
 * Awake registers the static Instance and indexes the inspector-assigned materials and textures by
 * asset name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EffectSpawnManager : MonoBehaviour
{
    public static EffectSpawnManager Instance;

    public Dictionary<string,Material> effectMaterialCache = new Dictionary<string, Material>();
    public Dictionary<string,Texture> effectTextureCache = new Dictionary<string, Texture>();

    
    public PoolBehaviour[] AllEffectParticlePrototype;

    public Material[] AllEffectMaterials;
    public Texture[] AllEffectTextures;

    public void Awake()
    {
        Instance = this;
        SetUpCache();
    }

    private float currentLifeTime_;

    private float currentSubLifeTime_;

    void SetUpCache()
    {
        for (int i = 0; i < AllEffectMaterials.Length; i++)
        {
            // Keys are asset names, so two assets with the same name make Add throw. SetUpParticle
            // looks up materials and textures by these names.
            effectMaterialCache.Add(AllEffectMaterials[i].name,AllEffectMaterials[i]);
        }

        for (int i = 0; i < AllEffectTextures.Length; i++)
        {
            effectTextureCache.Add(AllEffectTextures[i].name,AllEffectTextures[i]);
        }
    }


    public void SpawnEffectByList(List<string> effectNames)
    {
        StartCoroutine(AutoEffect(effectNames));
    }

    IEnumerator AutoEffect(List<string> effectNames)
    {
        // The first "All" entry is dropped. The caller's list is changed in place and is empty
        // when the coroutine finishes.
        effectNames.Remove("All");
        
        while (effectNames.Count > 0)
        {
            string effectName = effectNames[0];
            SpawnEffect(effectName, Vector2.zero, true);
            var data = EffectDataManager.Instance.GetParticleDataByParticleName(effectName);
            effectNames.Remove(effectName);
            // Waits for the effect's configured lifetime before spawning the next one, so the
            // effects play one after another.
            yield return new WaitForSeconds(data.GetLifeTime());
        }
    }

    public void SpawnEffect(string effectName, Vector2 position, bool useUITransform = false)
    {
        // -1 is below any lifetime, so the first Mathf.Max in SetUpParticle replaces it.
        currentLifeTime_ = -1;
        currentSubLifeTime_ = 0;
        var data = EffectDataManager.Instance.GetParticleDataByParticleName(effectName);
        var go = AllEffectParticlePrototype[data.Prototype].Create();
        SetUpParticle(go, data,false);

        if (data.SubParticleIdList.Count > 0)
        {
            int counter = 0;
            // Children are matched to SubParticleIdList in order. Extra children keep the
            // prototype's settings, and extra ids are ignored.
            foreach (var child in go.EachChildren())
            {
                if (counter >= data.SubParticleIdList.Count)
                {
                    break;
                }

                var subData = EffectDataManager.Instance.GetParticleDataByParticleId(data.SubParticleIdList[counter]);
                SetUpParticle(child,subData,true);
                child.SetActive(true);
                counter++;
            }
        }
        if (useUITransform)
        {
            go.GetComponent<RectTransform>().anchoredPosition = position;
        }
        else
        {
            go.transform.position = position;
        }

        go.SetActive(true);
        // Destruction is delayed by the longest accumulated lifetime. A root of lifetime 2 with
        // sub-emitters on and a child of lifetime 1.5 give max(2, 1.5 + 2) = 3.5 seconds.
        GameObject.Destroy(go, currentLifeTime_);
    }

    void SetUpParticle(GameObject target, EffectData.ParticleData data, bool isChild)
    {
        // The object stays inactive while it is configured; SpawnEffect activates children and the
        // root afterwards.
        target.SetActive(false);

        var particle = target.GetComponent<ParticleSystem>();
        var uiParticle = target.GetComponent<UiParticles.UiParticles>();

        var mainModule = particle.main;
        var texutreModule = particle.textureSheetAnimation;

        mainModule.startLifetime = data.GetLifeTime();

        if (!isChild)
        {
            if (particle.subEmitters.enabled)
            {
                // Only the root records the sub-emitter time, and children add it to their own
                // lifetime. The root must therefore be set up before its children.
                currentSubLifeTime_ = mainModule.startLifetime.constant;
            }

            target.transform.localScale = data.Scale_Transform;
            currentLifeTime_ = Mathf.Max(currentLifeTime_,mainModule.startLifetime.constant);
        }
        else
        {
            currentLifeTime_ = Mathf.Max(currentLifeTime_,mainModule.startLifetime.constant + currentSubLifeTime_);
        }

        mainModule.startSizeXMultiplier = data.Scale_Particle.x;
        mainModule.startSizeYMultiplier = data.Scale_Particle.y;
        mainModule.startSizeZMultiplier = data.Scale_Particle.z;
        if (particle.textureSheetAnimation.enabled)
        {
            texutreModule.numTilesX = data.Grid_X;
            texutreModule.numTilesY = data.Grid_Y;
        }

        if (data.TextureName.Length > 0)
        {
            // A new Material copy per spawn keeps SetTexture from altering the cached material.
            // MaterialName and TextureName must both be present in the caches, or the lookup
            // throws.
            var cacheMaterial = new Material(effectMaterialCache[data.MaterialName]);
            uiParticle.material = cacheMaterial;
            uiParticle.material.SetTexture("_MainTex",effectTextureCache[data.TextureName]);
        }
    }
}
