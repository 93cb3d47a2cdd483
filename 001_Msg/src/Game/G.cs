/*
 * Static holder for master tables that are parsed from protobuf files in the shared
 * UnionFileSystem. LoadAll resets the file name index and then loads each table through
 * LoadPbFiles. LoadPbFiles groups .pb files by the suffix after their last underscore, reads each
 * file into one growing buffer and parses it. Each table keeps a mutable list and a read-only view
 * made at load time, and I18nMessage also keeps an Id index. UnloadAll nulls the lists and views.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UE = UnityEngine;

namespace Game
{
  public class G
  {
    public static UnionFileSystem FileSystem = null;

    public static List<Master.DebugMenuInfo> DebugMenuInfos_ = new List<Master.DebugMenuInfo>();

    /// <summary>
    /// Stays null until LoadAll runs, even though DebugMenuInfos_ starts as an empty list.
    /// </summary>
    private static System.Collections.ObjectModel.ReadOnlyCollection<Master.DebugMenuInfo> readOnlyDebugMenuInfos_ = null;
    
    public static System.Collections.ObjectModel.ReadOnlyCollection<Master.DebugMenuInfo> DebugMenuInfos
    {
      get
      {
        return readOnlyDebugMenuInfos_;
      }
    }

    public static List<Master.SpRemoteDebug> SpRemoteDebugs_ = new List<Master.SpRemoteDebug>();

    private static System.Collections.ObjectModel.ReadOnlyCollection<Master.SpRemoteDebug> readOnlySpRemoteDebugs_ = null;
    
    public static System.Collections.ObjectModel.ReadOnlyCollection<Master.SpRemoteDebug> SpRemoteDebugs
    {
      get
      {
        return readOnlySpRemoteDebugs_;
      }
    }

    public static List<Master.I18nMessage> I18nMessages_ = new List<Master.I18nMessage>();

    private static System.Collections.ObjectModel.ReadOnlyCollection<Master.I18nMessage> readOnlyI18nMessages_ = null;
    
    public static System.Collections.ObjectModel.ReadOnlyCollection<Master.I18nMessage> I18nMessages
    {
      get
      {
        return readOnlyI18nMessages_;
      }
    }
    
    /// <summary>
    /// Maps an Id to every message with that Id, in load order, because several rows may share one
    /// Id.
    /// </summary>
    private static Dictionary<string, List<Master.I18nMessage>> I18nMessageById_ = new Dictionary<string, List<Master.I18nMessage>>();
    
    [System.Diagnostics.DebuggerNonUserCode]
    public static List<Master.I18nMessage> FindI18nMessageById(string key_, bool errorIfNotFound = true)
    {
      // Returns the indexed list itself, so a caller's changes show in later lookups. A miss
      // throws unless errorIfNotFound is false, in which case a new empty list comes back.
      List<Master.I18nMessage> result;
      if(I18nMessageById_.TryGetValue(key_, out result))
        return result;

      if(errorIfNotFound)
        throw new Exception("I18nMessage が見つかりません。 Id = " + key_);

      return new List<Master.I18nMessage>();
    }
    

    /// <summary>
    /// One shared buffer, initially 1 MiB (1 &lt;&lt; 20 = 1,048,576 bytes) and grown as needed. Each
    /// file is read to its end, and loads must not overlap.
    /// </summary>
    private static byte[] buf_ = new byte[1 << 20];

    private static void loadDebugMenuInfo()
    {
      DebugMenuInfos_ = LoadPbFiles(Master.DebugMenuInfo.CreateInstance, "DebugMenuInfo");
      readOnlyDebugMenuInfos_ = DebugMenuInfos_.AsReadOnly();
    }

    private static void unloadDebugMenuInfo()
    {
      DebugMenuInfos_ = null;
      readOnlyDebugMenuInfos_ = null;
    }
    
    private static void loadSpRemoteDebug()
    {
      SpRemoteDebugs_ = LoadPbFiles(Master.SpRemoteDebug.CreateInstance, "SpRemoteDebug");
      readOnlySpRemoteDebugs_ = SpRemoteDebugs_.AsReadOnly();
    }

    private static void unloadSpRemoteDebug()
    {
      SpRemoteDebugs_ = null;
      readOnlySpRemoteDebugs_ = null;
    }
    
    private static void loadI18nMessage()
    {
      I18nMessages_ = LoadPbFiles(Master.I18nMessage.CreateInstance, "I18nMessage");
      readOnlyI18nMessages_ = I18nMessages_.AsReadOnly();
        // Rebuilt from the view just made, so the index matches this load; each list collects rows
        // in file order.
        I18nMessageById_ = new Dictionary<string, List<Master.I18nMessage>>();
        for(int i = 0, len = I18nMessages.Count; i < len; ++i)
        {
          Master.I18nMessage elem = I18nMessages[i];
          List<Master.I18nMessage> list;
          if(!I18nMessageById_.TryGetValue(elem.Id, out list))
          {
            list = new List<Master.I18nMessage>();
            I18nMessageById_.Add(elem.Id, list);
          }
          list.Add(elem);
        }
    }

    private static void unloadI18nMessage()
    {
      I18nMessages_ = null;
      readOnlyI18nMessages_ = null;
    }

    /// <summary>
    /// Tables load in a fixed order from the current FileSystem, whose file name index each call
    /// builds anew.
    /// </summary>
    public static void LoadAll()
    {
      filenameDict_ = null;
      loadDebugMenuInfo();
      loadSpRemoteDebug();
      loadI18nMessage();
      loadOther();
    }

    public static void UnloadAll()
    {
      unloadDebugMenuInfo();
      unloadSpRemoteDebug();
      unloadI18nMessage();
      unloadOther();
    }

    private static Dictionary<string, string[]> filenameDict_ = null;

    /// <summary>
    /// type is matched against the index key, not a path. filter, when given, gets each full file
    /// name, and any name it rejects is skipped.
    /// </summary>
    public static List<T> LoadPbFiles<T>(System.Func<T> constructor, string type, System.Func<string, bool> filter = null) where T : Google.ProtocolBuffers.Message
    {
      // Built once from FileSystem, which must be set by then, and reused by every table until
      // LoadAll clears it.
      if(filenameDict_ == null)
      {
        // Takes the run after the last underscore before .pb: data/master_I18nMessage.pb gives
        // I18nMessage. A name with no underscore, or not ending in .pb, is dropped.
        Regex matcher = new Regex(@"_([^_.]+)\.pb$");

        filenameDict_ =
          FileSystem.GetFiles()
            .Select(f =>
              {
                var match = matcher.Match(f);
                return match.Success ? new string[] { match.Groups[1].Value, f } : null;
              }
            )
            .Where(v => v != null)
            .GroupBy(v => v[0], v => v[1])
            .ToDictionary(v => v.Key, v => v.ToArray());
      }

      var results = new List<T>();

      string[] files;
      if(filenameDict_.TryGetValue(type, out files))
      {
        foreach(var fileName in files)
        {
          if(filter != null)
          {
            if(!filter(fileName))
            {
              continue;
            }
          }

          int readSize;
          using(Stream str = FileSystem.OpenRead(fileName))
          {
            readSize = 0;
            int n;
            // Reads until the stream reports its end. Without the doubling below, a full buffer
            // would pass a count of zero and end the loop on a cut-off file. A 1.5 MiB file fills
            // 1 MiB, grows the buffer to 2 MiB, then ends at readSize 1,572,864.
            while((n = str.Read(buf_, readSize, buf_.Length - readSize)) > 0)
            {
              readSize += n;
              if(readSize == buf_.Length)
                Array.Resize(ref buf_, buf_.Length * 2);
            }
          }
          // Only the first readSize bytes are parsed, and ToList takes every item out now, before
          // the next file overwrites buf_.
          results.AddRange(PbFile.ReadPbList<T>(constructor, buf_, 0, readSize).ToList());
        }

        // Logged only when the type has files but they yield no items, including when the filter
        // rejects them all. A type with no files returns an empty list silently.
        if(results.Count <= 0)
        {
          Logger.Error("no items found for " + type);
        }
      }

      return results;
    }

    public static void loadOther()
    {
    }

    public static void unloadOther()
    {
    }

    /// <summary>
    /// Returns messageId unchanged; tag, variant and both flags have no effect.
    /// </summary>
    public static string ResolveMessage(
      string tag,
      string messageId,
      string variant,
      bool nullIfNotFound = false,
      bool noGaijiConvert = false)
    {
        return messageId;
    }
  }
}
