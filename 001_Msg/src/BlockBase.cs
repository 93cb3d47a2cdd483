using UnityEngine;

/// <summary>
/// Holds a block's type and a log description.
/// </summary>
public abstract class BlockBase : BlockBaseBehavior
{
    public BlockType masuType;
    private string descript;

    /// <summary>
    /// Initializes a new instance of the <see cref="BlockBase"/> class.
    /// </summary>
    /// <param name="newType">ブロックの新しいタイプ</param>
    /// <param name="newDescript">新しい記述</param>
    public BlockBase(BlockType newType, string newDescript = "")
    {
        this.masuType = newType;
        // A description of zero or one character is replaced by the default "#Block Type : X "
        // text.
        if (newDescript.Length > 1)
        {
            descript = newDescript;
        }
        else
        {
            descript = string.Format("#Block Type : {0} ", newType.ToString());
        }
    }

    /// <summary>
    /// 自分の情報を開示する
    /// </summary>
    public void descriptSelf()
    {
        Debug.Log(descript);
    }

    public BlockType getType()
    {
        return masuType;
    }
}
