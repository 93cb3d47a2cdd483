/*
 * Concrete BlockBase subclasses. Each fixes one BlockType value and passes no description, so
 * BlockBase builds its default "#Block Type" text from the type name.
 */
using UnityEngine;

public class NoneBlock : BlockBase
{
    public NoneBlock() : base(BlockType.None) { }
}

public class MasuBlock : BlockBase
{
    public MasuBlock() : base(BlockType.Masu) { }
}

public class PlayerBlock : BlockBase
{
    public PlayerBlock() : base(BlockType.Player) { }
}

public class NpcBlock : BlockBase
{
    public NpcBlock() : base(BlockType.Npc) { }

}

public class EnemyBlock : BlockBase
{
    public EnemyBlock() : base(BlockType.Enemy) { }
}

public class ItemBlock : BlockBase
{
    public ItemBlock() : base(BlockType.Item) { }
}
