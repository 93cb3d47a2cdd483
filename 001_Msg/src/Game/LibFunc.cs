/*
 * Holds two helpers: one reads a whole file from an IFileSystem as text, and FastEnum caches enum
 * parsing and naming for each type.
 */
using System.IO;

namespace Game
{
  public static class IFileSystemExtension
  {
    public static string ReadAllText(this IFileSystem fs, string path)
    {
      // Disposing the reader also closes the stream that OpenRead returned.
      using(var reader = new StreamReader(fs.OpenRead(path)))
        return reader.ReadToEnd();
    }
  }

  public static class FastEnum<T>
  {
    private static System.Collections.Generic.Dictionary<string, T> parseCache_ =
      new System.Collections.Generic.Dictionary<string, T>();

    private static System.Collections.Generic.Dictionary<T, string> nameCache_ =
      new System.Collections.Generic.Dictionary<T, string>();

    public static T Parse(string name)
    {
      // Lowercasing first lets Red, RED and red share one cache entry, and Enum.Parse ignores case
      // anyway. An unknown name throws and is not cached.
      name = name.ToLowerInvariant();

      T val;
      if(parseCache_.TryGetValue(name, out val))
        return val;

      val = (T)System.Enum.Parse(typeof(T), name, true);
      parseCache_[name] = val;

      return val;
    }

    public static string ToString(T val)
    {
      string name;
      if(nameCache_.TryGetValue(val, out name))
        return name;

      name = val.ToString();
      nameCache_[val] = name;      

      return name;
    }
  }  
}
