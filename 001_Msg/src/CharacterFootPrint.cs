/*
 * Leaves copies of the bound character model on board squares as a trail and removes them newest
 * first. CreateFootPrint clones the model at a square, sets both shared materials to the idle
 * start frame, and pushes the clone and its square onto two parallel stacks. DestoryLastFootPrint
 * and ClearAllFootPrints keep those stacks the same length.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CharacterFootPrint : MonoBehaviour
{
    public Stack<GameObject> footprints = new Stack<GameObject>();

    public Stack<Masu> footprintMasus = new Stack<Masu>();

    public Material FrontMaterial;

    public Material BackMaterial;

    public GameObject characterObj;

    public void BindNewCharacter(GameObject spawnObj)
    {
        characterObj = spawnObj;
    }

    public void CreateFootPrint(Masu masu,DraPlayer player)
    {
        if (!GameMainParameter.Instance.AllowCreatePlayerFootPrint)
        {
            return;
        }
        if (characterObj == null)
        {
            return;
        }
        GameObject crearedFootPrint = Instantiate(characterObj);
        crearedFootPrint.transform.position = masu.GetPosition();
        crearedFootPrint.transform.localScale = Vector3.one;
        MeshRenderer mesh = crearedFootPrint.GetComponent<MeshRenderer>();
        // The clone's renderer needs at least two materials. Slot 0 feeds the front material and
        // slot 1 the back, copying texture and tiling so the footprint shows the same sprite
        // sheet.
        FrontMaterial.SetTexture("_MainTex", mesh.materials[0].GetTexture("_MainTex"));
        BackMaterial.SetTexture("_MainTex", mesh.materials[1].GetTexture("_MainTex"));
        FrontMaterial.SetTextureScale("_MainTex", mesh.materials[0].GetTextureScale("_MainTex"));
        BackMaterial.SetTextureScale("_MainTex", mesh.materials[1].GetTextureScale("_MainTex"));
        Vector2 newStartOffset = player.AnimationManager.GetIdleFirst();
        FrontMaterial.SetTextureOffset("_MainTex", newStartOffset);
        BackMaterial.SetTextureOffset("_MainTex", newStartOffset);
        mesh.materials = new Material[] { FrontMaterial, BackMaterial };
        footprints.Push(crearedFootPrint);
        footprintMasus.Push(masu);
    }

    public Masu GetFirstMasu()
    {
        // A stack enumerates from the newest push to the oldest, so Last() returns the square of
        // the first footprint. It throws when no footprint exists.
        return footprintMasus.Last();
    }

    public void DestoryLastFootPrint()
    {
        if (footprints.Count > 0)
        {
            footprintMasus.Pop();
            Destroy(footprints.Pop());
        }
    }

    public void ClearAllFootPrints()
    {
        if(footprints.Count > 0)
        {
            foreach (var  item in footprints)
            {
               Destroy(item);
            }
            footprints = new Stack<GameObject>();
            footprintMasus = new Stack<Masu>();
        }
    }
}
