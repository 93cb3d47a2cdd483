/*
 * Generic MonoBehaviour base that pairs a scene object with a BlockBase descriptor and a typed
 * behavior object T. Call init first, because every other method reads the transform or BlockBase
 * it stores.
 */
using UnityEngine;

public abstract class Block<T> : MonoBehaviour
{
    public BlockBase BaseBlockBehavior;
    public T BlockBehavior;
    public Transform SelfTransfrom;

    public virtual void DoAwake()
    {
    }

    public void init(T newBlockBehavior, BlockBase newBaseBlockBehavior)
    {
        // A transform already assigned in the inspector is kept; otherwise the object's own
        // transform is cached once.
        if (SelfTransfrom == null)
            SelfTransfrom = transform;
        BlockBehavior = newBlockBehavior;
        BaseBlockBehavior = newBaseBlockBehavior;
    }

    public void doCheckBlockInfo()
    {
        BaseBlockBehavior.descriptSelf();
    }

    public BlockType GetBlockType()
    {
        return BaseBlockBehavior.getType();
    }

    public Vector3 GetPosition()
    {
        return SelfTransfrom.position;
    }

    public Vector3 SetPosition(Vector3 newPosition)
    {
        SelfTransfrom.position = newPosition;
        return SelfTransfrom.position;
    }
}
