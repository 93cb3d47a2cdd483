/*
 * Base for MonoBehaviour managers that fetch one text resource at startup and parse it. Awake
 * stores the component in a static Instance (one per T). Unless SkipDownload is set, it also
 * queues a display name and the LoadData coroutine with DataDownloader, whose result reaches
 * DataProcess through AfterDownload.
 */
using System;
using System.Collections;
using UnityEngine;

public class DataConvertBase<T> : MonoBehaviour
{
    public static T Instance;

    public string DataLink;

    [Header("このデータのダウンロードを飛ばす")]
    public bool SkipDownload = false;

    public virtual void Awake()
    {
        Instance = GetComponent<T>();
        if (SkipDownload)
            return;
        // For example, SkillDataManager becomes "SkillData" in the name queue.
        var name = typeof(T).Name.Replace("Manager", "").Replace("Ikusei", "");
        Debug.Log($"{name} read to download");
        DataDownloader.InitializeDownloadQueueName.Enqueue(name);
        // Calling LoadData only creates the iterator; its body runs when the queued process is
        // iterated.
        var process = (IEnumerator)GetComponent<T>().GetType().GetMethod("LoadData").Invoke(GetComponent<T>(), new object[] { });
        DataDownloader.InitializeDownloadQueue.Enqueue(process);
    }

    public virtual IEnumerator LoadData()
    {
        yield return DataDownloader.Downloader(AfterDownload, DataLink, false);
        yield break;
    }

    public virtual void AfterDownload(string data)
    {
        if (data != null)
            DataProcess(data);
    }

    public virtual void DataProcess(string data)
    {

    }
}
