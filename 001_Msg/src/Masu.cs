/*
 * A board tile that holds a behavior chosen from its MasuType, links to up to four neighbor tiles
 * and optional NPC data. SetInit runs once to add a collider, cache the renderer and install the
 * behavior, and ReplaceMasuType can swap the behavior later and reapply the material. ReplaceData
 * takes a snapshot of id, position, island and links, so another tile can take this tile's place
 * and relink its neighbors back to itself.
 */
using System.Collections;
using System.Linq;
using UnityEngine;

public class Masu : Block<MasuBehaviorBase>
{
    public MasuType masuType;
    public bool isInit;
    public MeshRenderer meshRenderer;

    public bool autoShowSelf = false;
    public bool forceStop = false;
    public Masu upPath;
    public Masu downPath;
    public Masu leftPath;
    public Masu rightPath;
    public IkuseiNPCList.NPCList NPCdata = null;
    public int uId = -1;
    public Vector3 pos;
    /// <summary>
    /// Stays -1 until SetIslandID finds a grandparent whose name contains "Island".
    /// </summary>
    [SerializeField] int islandID = -1;


    /// <summary>
    /// isInit is set only once a behavior has been installed. Init passes callFromInti so DoAwake
    /// is not called, and the position is cached afterwards.
    /// </summary>
    public void SetInit(MasuType targetInitType)
    {
        if (isInit) return;


        if (!GetComponent<BoxCollider>())
        {
            gameObject.AddComponent<BoxCollider>();
        }

        meshRenderer = gameObject.GetComponent<MeshRenderer>();

        ReplaceMasuType(targetInitType, true);

        pos = transform.position;
    }

    /// <summary>
    /// The class name comes from the type name. A name containing '_' uses the part before the
    /// first '_' plus "BehaviorMasu" and passes masuType to the constructor; any other name uses
    /// the whole name plus "BehaviorMasu" with a parameterless constructor. GetType is called with
    /// throwOnError true, so a missing class throws.
    /// </summary>
    public void ReplaceMasuType(MasuType targetInitType, bool callFromInti = false, bool updateMaterial = false)
    {
        masuType = targetInitType;
        string[] nameData = masuType.ToString().Split('_');

        if (nameData.Length > 1)
        {
            var foo = System.Type.GetType(nameData.First().ToString() + "BehaviorMasu", true);

            if (foo != null)
            {
                object o = System.Activator.CreateInstance(foo, masuType);

                init(o as MasuBehaviorBase, new MasuBlock());
                if (!callFromInti) DoAwake();

                if (autoShowSelf) doCheckBlockBehaviorInfo();
                // The material is looked up per type on the MasuSelecter instance only when
                // updateMaterial is requested.
                if (updateMaterial) SetMaterial(MasuSelecter.Instance.GetMasuMaterial(masuType));

                isInit = true;
            }
            else
            {
                Debug.LogWarning(" Masu Type Init Failed ! Fall type =>" + masuType);
            }
        }
        else
        {
            var foo = System.Type.GetType(masuType.ToString() + "BehaviorMasu", true);

            if (foo != null)
            {
                object o = System.Activator.CreateInstance(foo);
                init(o as MasuBehaviorBase, new MasuBlock());

                if (!callFromInti) DoAwake();

                if (autoShowSelf) doCheckBlockBehaviorInfo();

                isInit = true;
                if (updateMaterial) SetMaterial(MasuSelecter.Instance.GetMasuMaterial(masuType));
            }
            else
            {
                Debug.LogWarning(" Masu Type Init Failed ! Fall type =>" + masuType);
            }
        }



    }

    public void doCheckBlockBehaviorInfo()
    {
        BlockBehavior.descriptSelf();
    }

    public MasuType GetMasuType()
    {
        // Reads the behavior's type, which can differ from the masuType field if the field is
        // changed directly.
        return BlockBehavior.getType();
    }

    /// <summary>
    /// Compares only the part before the first '_' of the type name.
    /// </summary>
    public bool CompareMasuTypeByString(string str)
    {
        return GetMasuType().ToString().Split('_').First() == str;
    }

    /// <summary>
    /// The default action does nothing and finishes after a single yield.
    /// </summary>
    public virtual IEnumerator BlockAction()
    {
        yield return null;
    }

    public void SetNPCData(IkuseiNPCList.NPCList data)
    {
        NPCdata = data;
    }

    /// <summary>
    /// Moves the data rather than copying it. If goalMasu is this tile, the data ends up null.
    /// </summary>
    public void SendNPCDataToNextMasu(Masu goalMasu)
    {
        goalMasu.SetNPCData(NPCdata);
        NPCdata = null;
    }

    public IkuseiNPCList.NPCList GetNPCData()
    {
        return NPCdata;
    }

    /// <summary>
    /// Replaces every material slot with the one given material, then sets sharedMaterials to the
    /// array read back from materials.
    /// </summary>
    public void SetMaterial(Material material)
    {
        if (meshRenderer)
        {
            meshRenderer.materials = new Material[] { material };
            meshRenderer.sharedMaterials = meshRenderer.materials;
        }
        else
        {
            Debug.LogWarning(name + "　MeshRenderが見つからない");
        }

    }

    /// <summary>
    /// With more than two neighbors, for example up, left and right, forceStop becomes true; it is
    /// never reset to false here.
    /// </summary>
    public void doCheckIsNeedForceStop()
    {
        int count = 0;

        if (upPath != null) count++;
        if (downPath != null) count++;
        if (leftPath != null) count++;
        if (rightPath != null) count++;

        if (count > 2) forceStop = true;



    }

    /// <summary>
    /// Returns the neighbor in the given direction; any other direction value gives null.
    /// </summary>
    public Masu getFrowardMasu(GoDirection lastGoDirection)
    {
        switch (lastGoDirection)
        {
            case GoDirection.Up:
                return upPath;
            case GoDirection.Down:
                return downPath;
            case GoDirection.Left:
                return leftPath;
            case GoDirection.Right:
                return rightPath;
            default: return null;
        }
    }

    /// <summary>
    /// A grandparent named "Island3" gives 3. Without a matching grandparent the current id is
    /// kept, and a non-numeric remainder makes int.Parse throw.
    /// </summary>
    public int SetIslandID()
    {
        if (transform.parent &&
            transform.parent.parent &&
            transform.parent.parent.name.Contains("Island"))
        {
            islandID = int.Parse(transform.parent.parent.name.Replace("Island", ""));
        }
        return islandID;
    }

    public int GetIslandID()
    {
        return islandID;
    }

    public class ReplaceData
    {
        public int uId;
        public Vector3 pos;
        public int islandID;
        public MeshRenderer meshRenderer;

        public Masu upPath;
        public Masu downPath;
        public Masu leftPath;
        public Masu rightPath;

        public ReplaceData(Masu target)
        {
            uId = target.uId;
            pos = target.pos;
            islandID = target.islandID;
            meshRenderer = target.meshRenderer;
            upPath = target.upPath;
            downPath = target.downPath;
            leftPath = target.leftPath;
            rightPath = target.rightPath;
        }
    }

    public ReplaceData GetReplaceData()
    {
        return new ReplaceData(this);
    }

    /// <summary>
    /// Copies the snapshot and makes each non-null neighbor point back to this tile. A null link in
    /// the snapshot leaves this tile's existing link unchanged.
    /// </summary>
    public void SetReplaceData(ReplaceData data)
    {
        uId = data.uId;
        pos = data.pos;
        islandID = data.islandID;
        meshRenderer = data.meshRenderer;


        if (data.upPath != null)
        {
            this.upPath = data.upPath;
            data.upPath.downPath = this;
        }

        if (data.downPath != null)
        {
            this.downPath = data.downPath;
            data.downPath.upPath = this;
        }
        if (data.leftPath != null)
        {
            this.leftPath = data.leftPath;
            data.leftPath.rightPath = this;
        }
        if (data.rightPath != null)
        {
            this.rightPath = data.rightPath;
            data.rightPath.leftPath = this;
        }

    }

    /// <summary>
    /// Destroy on this removes only the component; the GameObject stays.
    /// </summary>
    public void DestorySelf()
    {
        Destroy(this);
    }
}
