/*
 * Holds the shared union file system; each Init call replaces it.
 */
using Game;

public class RogueFileSystem
{
    public static UnionFileSystem Instance { get; private set; }

    // セットアップ。引数のpackの順に、優先度がたかくなる。
    public static void Init(IFileSystem[] packs)
    {
        Instance = new UnionFileSystem(packs);
    }
}
