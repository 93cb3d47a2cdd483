/*
 * Answers texture, model and address lookups from three tables kept in this singleton.
 * SetSpcDependencies, SetSpcIgnore and SetFbxList each clear and refill one table from the content
 * file system. Until they have run, no srd is ignored, textures have no fallback, and
 * FindByAddress finds nothing.
 */
using System;
using System.Collections.Generic;
using Game;
using UnityEngine;

/// <summary>
/// Finds the game's packed content: textures and models by srd path and file name, and models by
/// the native address the game logic sends. The lists come from the downloaded content
/// (RogueFileSystem): "static/spc_dependency.txt" ("srd dep..." lines), "static/spc_ignore.txt"
/// (one srd a line, never loaded) and "static/fbx_list.txt" ("address path" lines, address in hex).
/// </summary>
public class PkgResourceManager : SerializedMonoSingleton<PkgResourceManager>
{
    /// <summary>
    /// Result of FindByAddress. Kind None means the address is unknown; Pkg and Object both carry
    /// the found PkgObject, and only Pkg fills Pack.
    /// </summary>
    public class AddressInfo
    {
        public enum Type
        {
            None,
            Pkg,
            Object,
        }

        public class PackInfo
        {
            public List<PkgObject> pkgObjectList = new List<PkgObject>();
        }

        public Type Kind;
        public PkgObject PkgObject;
        public PackInfo Pack;
        public ResourceCache.AssetBundleResource Resource;

        public PackInfo AsPack()
        {
            return Pack;
        }

        public override string ToString()
        {
            return Kind + ":" + (PkgObject?.Name ?? "");
        }
    }

    public Texture2D DummySpriteTexture;

    Dictionary<string, string[]> spcDependencies_ = new Dictionary<string, string[]>();
    HashSet<string> spcIgnore_ = new HashSet<string>();
    Dictionary<long, string> fbxList_ = new Dictionary<long, string>();

    protected override void Awake()
    {
        base.Awake();
        if (DummySpriteTexture == null)
        {
            DummySpriteTexture = new Texture2D(2, 2);
        }
    }

    /// <summary>
    /// Yields the blank-separated tokens of each line and drops blank lines. A trailing \r counts
    /// as a separator, so Windows line ends leave no stray characters.
    /// </summary>
    static IEnumerable<string[]> readList(string path)
    {
        foreach (var line in RogueFileSystem.Instance.ReadAllText(path).Split('\n'))
        {
            var tokens = line.Split(new[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            if (tokens.Length > 0) yield return tokens;
        }
    }

    public void SetSpcDependencies()
    {
        spcDependencies_.Clear();
        foreach (var t in readList("static/spc_dependency.txt"))
        {
            // The first token is the srd and the rest are its dependencies in search order; one
            // token gives an empty list. A repeated srd replaces the earlier line.
            spcDependencies_[t[0]] = t[1..];
        }
    }

    public void SetSpcIgnore()
    {
        spcIgnore_.Clear();
        foreach (var t in readList("static/spc_ignore.txt"))
        {
            spcIgnore_.Add(t[0]);
        }
    }

    public void SetFbxList()
    {
        fbxList_.Clear();
        foreach (var t in readList("static/fbx_list.txt"))
        {
            // The address is parsed as hex, so a non-hex token throws and stops the load. A line
            // with no path throws on t[1].
            fbxList_[Convert.ToInt64(t[0], 16)] = t[1];
        }
    }

    /// <summary>
    /// The texture "srd/file" (its dependencies' folders tried after it), null for ignored srds.
    /// </summary>
    public Texture2D GetTexture(string srd, string file)
    {
        if (spcIgnore_.Contains(srd))
        {
            return null;
        }
        var tex = Resources.Load<Texture2D>(srd + "/" + file);
        string[] deps;
        // Dependencies are tried only when the srd's own folder lacks the file, each searched
        // recursively with its own ignore check and dependencies, and the first hit wins. Example:
        // line "a b c" with the file only under c returns c's texture.
        if (tex == null && spcDependencies_.TryGetValue(srd, out deps))
        {
            foreach (var dep in deps)
            {
                tex = GetTexture(dep, file);
                if (tex != null) break;
            }
        }
        return tex;
    }

    public GameObject GetModel(string srd)
    {
        return spcIgnore_.Contains(srd) ? null : Resources.Load<GameObject>(srd);
    }

    /// <summary>
    /// An unknown address gives an AddressInfo of kind None rather than null.
    /// </summary>
    public AddressInfo FindByAddress(long address, bool pack)
    {
        string path;
        if (!fbxList_.TryGetValue(address, out path))
        {
            return new AddressInfo { Kind = AddressInfo.Type.None };
        }
        // Obj is null for an ignored path, but AnimationClip is loaded either way.
        var obj = new PkgObject { Name = path, Obj = GetModel(path), AnimationClip = Resources.Load<AnimationClip>(path) };
        var info = new AddressInfo { Kind = pack ? AddressInfo.Type.Pkg : AddressInfo.Type.Object, PkgObject = obj };
        if (pack)
        {
            info.Pack = new AddressInfo.PackInfo();
            info.Pack.pkgObjectList.Add(obj);
        }
        return info;
    }
}
