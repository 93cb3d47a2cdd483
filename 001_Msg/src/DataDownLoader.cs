/*
 * Downloads a spreadsheet index and then each table it lists, one at a time, joining their texts
 * into one string separated by DetachString and passing it to the caller's callback. Downloader
 * fetches the index, skips its header line and drives a small state machine that starts
 * SheetDownloader or TableDownloader for each listed row. Those coroutines push the row's name
 * onto GetDownloadDataQueue and hand their text to tableData, which appends it and moves the state
 * from Downloading to DownloadEnd. All progress lives in static fields, so two runs started
 * together would overwrite each other's state, and the name queue must be read in step with the
 * separated pieces. When the cache preferences are set, each text is also written to a file under
 * persistentDataPath and marked in PlayerPrefs, and later runs read that file instead of
 * downloading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

[Serializable]
public class DataDownloader : MonoBehaviour
{
    private static string url => GameSetting.SheetUrl;
    /// <summary>
    /// Collects the texts of every table in this run; Downloader resets it to an empty string at
    /// the start and passes it whole to its onCompleted.
    /// </summary>
    private static string lastDownloadData = null;
    private static bool isOnDownloading = false;

    public static bool UseSaveData = false;

    public static bool ForceUpdateGoogleData = false;

    /// <summary>
    /// Handshake shared by Downloader's loop and the per-table coroutines: the loop sets
    /// Downloading, tableData sets DownloadEnd, and a failed request sets Error.
    /// </summary>
    private static TableDownloadState tableDownloadState = TableDownloadState.Idle;
    public enum TableDownloadState
    {
        Idle,
        Downloading,
        DownloadEnd,
        Error
    }

    /// <summary>
    /// Separator placed between table texts in the combined result; DataManager splits on it, so it
    /// must not occur inside any table's text.
    /// </summary>
    public static string DetachString = "#|#";

    /// <summary>
    /// Paired with InitializeDownloadQueue by position: the n-th name labels the n-th coroutine, so
    /// both must be enqueued together.
    /// </summary>
    public static Queue<string> InitializeDownloadQueueName = new Queue<string>();
    public static Queue<IEnumerator> InitializeDownloadQueue = new Queue<IEnumerator>();
    /// <summary>
    /// Runs the queued coroutines one after another, reporting progress through Call as (message,
    /// value, 100) before and after each. The value grows by 3 per finished item, so after four
    /// items it reports 12. Both queues are replaced with empty ones at the end, and a name without
    /// a matching coroutine makes Dequeue throw InvalidOperationException.
    /// </summary>
    public static IEnumerator DoInitializeDownload(Action<string, int, int> Call = null)
    {
        int DownloadCounter = 0;
        while (InitializeDownloadQueueName.Count > 0)
        {
            var CurrDownloadName = InitializeDownloadQueueName.Dequeue();
            if (Call != null)
            {
                Call($"Initializing (Checking {CurrDownloadName} data)", DownloadCounter, 100);
            }
            // Yielding the IEnumerator makes Unity run it as a nested coroutine and resume here
            // only once it has finished.
            yield return InitializeDownloadQueue.Dequeue();
            DownloadCounter += 3;
            if (Call != null)
            {
                Call($"Initializing (Checking {CurrDownloadName} data)", DownloadCounter, 100);
            }
        }

        InitializeDownloadQueueName = new Queue<string>();
        InitializeDownloadQueue = new Queue<IEnumerator>();
    }

    /// <summary>
    /// sskey fills the {0} placeholder of the sheet URL to fetch the index; each later line of that
    /// index is a comma-separated row whose first column names a table and whose last column
    /// identifies it. With useSubTable the identifier is sent as a gid value on the index URL;
    /// otherwise it is formatted into the sheet URL as its own key.
    /// </summary>
    internal static IEnumerator Downloader(Action<string> onCompleted, string sskey, bool useSubTable = false)
    {
        // Cache flags are reread from preferences on every run, so a changed toggle takes effect
        // on the next download.
        ForceUpdateGoogleData = PrefsFormatter.GetBool("InitializeTitleSelector.ForceUpdateGoogleDataToggle", false);
        UseSaveData = PrefsFormatter.GetBool("InitializeTitleSelector.AllowGoogleDataCatchToggle", false);
        lastDownloadData = "";
        isOnDownloading = false;
        tableDownloadState = TableDownloadState.Idle;
        // A fresh name queue per run keeps names from an earlier run from pairing with this run's
        // data.
        GetDownloadDataQueue = new Queue<string>();
        var lastDownloadUrl = string.Format(url, sskey);
        yield return new WaitForEndOfFrame();
        using (var webRequest = UnityWebRequest.Get(lastDownloadUrl))
        {
            yield return webRequest.SendWebRequest();
            // A network error aborts the run only when the cache is off; with UseSaveData the
            // branch below can still fall back to a saved index file. On abort onCompleted is
            // still called, with an empty string.
            if (webRequest.isNetworkError && !UseSaveData)
            {
                Debug.LogError("Net work error !");
            }
            else
            {
                isOnDownloading = true;
                string finalResult = "";
                if (UseSaveData || ForceUpdateGoogleData)
                {
                    string uKey = sskey;
                    // The cache file lives at persistentDataPath/Data/{key}.dat, and the
                    // PlayerPrefs entry named by the same key records that it was written.
                    var path = Path.Combine(Application.persistentDataPath, "Data", $"{uKey}.dat");
                    // A cached copy is used only when the key was saved before;
                    // ForceUpdateGoogleData refetches and overwrites the file when the request succeeds.
                    if (!webRequest.isNetworkError && (PlayerPrefs.HasKey(uKey) == false || ForceUpdateGoogleData))
                    {
                        finalResult = webRequest.downloadHandler.text;
                        SimpleSaveTextFile.SaveTextFile(path, finalResult);
                        PlayerPrefs.SetInt(uKey, 1);
                    }
                    else if (PlayerPrefs.HasKey(uKey))
                    {
                        // Reached when the request failed or the key was cached earlier without
                        // forcing. If neither this nor the branch above applies, finalResult stays
                        // empty, the split below yields a single empty line and no tables are
                        // requested.
                        finalResult = SimpleSaveTextFile.ReadTextFile(path);
                    }
                }
                else
                {
                    finalResult = webRequest.downloadHandler.text;
                }

                // Lines are split on '\n' only, so a CRLF source leaves '\r' at line ends; the
                // per-table coroutines trim it from the identifier column. Index 0 is the header
                // and is skipped; a trailing newline leaves an empty final entry that is still
                // requested.
                var sheetList = finalResult.Split('\n');
                List<string> tableIds = new List<string>();
                int downloadPointer = 0;
                for (int i = 1; i < sheetList.Length; i++)
                {
                    tableIds.Add(sheetList[i]);
                }
                // With no rows the loops below are skipped and onCompleted receives an empty
                // string.
                isOnDownloading = tableIds.Count > 0;

                if (useSubTable)
                {
                    // One table at a time: Idle starts a request, and DownloadEnd and Error both
                    // advance the pointer, so a failed table is skipped and the rest still load.
                    // The break inside a case only leaves the switch; clearing isOnDownloading is
                    // what ends the loop.
                    while (isOnDownloading)
                    {
                        switch (tableDownloadState)
                        {
                            case TableDownloadState.Idle:
                                {
                                    tableDownloadState = TableDownloadState.Downloading;
                                    // tableData is the completion callback; because the nested
                                    // coroutine finishes before this resumes, the next pass
                                    // normally sees DownloadEnd or Error rather than Downloading.
                                    yield return TableDownloader(tableData, tableIds[downloadPointer], lastDownloadUrl);
                                }
                                break;
                            case TableDownloadState.Downloading:
                                {
                                    // Waits a frame while a request is still marked in progress.
                                    yield return new WaitForEndOfFrame();
                                }
                                break;
                            case TableDownloadState.DownloadEnd:
                                {
                                    downloadPointer++;
                                    if (downloadPointer >= tableIds.Count)
                                    {
                                        isOnDownloading = false;
                                        break;
                                    }
                                    tableDownloadState = TableDownloadState.Idle;
                                }
                                break;
                            case TableDownloadState.Error:
                                {
                                    downloadPointer++;
                                    if (downloadPointer >= tableIds.Count)
                                    {
                                        isOnDownloading = false;
                                        break;
                                    }

                                    tableDownloadState = TableDownloadState.Idle;
                                }
                                break;
                        }
                    }
                }
                else
                {
                    // Same state machine as above, but each row is fetched as its own sheet
                    // through SheetDownloader.
                    while (isOnDownloading)
                    {
                        switch (tableDownloadState)
                        {
                            case TableDownloadState.Idle:
                                {
                                    tableDownloadState = TableDownloadState.Downloading;
                                    yield return SheetDownloader(tableData, tableIds[downloadPointer]);
                                }
                                break;
                            case TableDownloadState.Downloading:
                                {
                                    yield return new WaitForEndOfFrame();
                                }
                                break;
                            case TableDownloadState.DownloadEnd:
                                {
                                    downloadPointer++;
                                    if (downloadPointer >= tableIds.Count)
                                    {
                                        isOnDownloading = false;
                                        break;
                                    }
                                    tableDownloadState = TableDownloadState.Idle;
                                }
                                break;
                            case TableDownloadState.Error:
                                {
                                    downloadPointer++;
                                    if (downloadPointer >= tableIds.Count)
                                    {
                                        isOnDownloading = false;
                                        break;
                                    }

                                    tableDownloadState = TableDownloadState.Idle;
                                }
                                break;
                        }
                    }
                }
            }
        }

        // Called on every path, including a failed index request, with whatever text was
        // collected.
        onCompleted(lastDownloadData);

    }

    /// <summary>
    /// Fetches one table by formatting its identifier, the row's trimmed last column, into the
    /// sheet URL, or reads it from the cache. On success the row's first column is enqueued as the
    /// table name before the text is handed on; on a network or HTTP error nothing is enqueued, the
    /// state becomes Error and onCompleted receives null, which keeps names and texts aligned. For
    /// example, the row "Items,x,k1\r" yields name "Items" and key "k1".
    /// </summary>
    internal static IEnumerator SheetDownloader(Action<string> onCompleted, string tableRowInfo)
    {
        yield return new WaitForEndOfFrame();
        string downloadData = null;
        var rowInfo = tableRowInfo.Split(',');
        var downloadUrl = string.Format(url, rowInfo.Last<string>().TrimEnd());

        if (UseSaveData || ForceUpdateGoogleData)
        {

            string uKey = rowInfo.Last<string>().TrimEnd();
            var path = Path.Combine(Application.persistentDataPath, "Data", $"{uKey}.dat");

            // A cached copy is reused unless forced; a failed request here never falls back to the
            // cache, because the saved file is read only when no request is made.
            if (PlayerPrefs.HasKey(uKey) == false || ForceUpdateGoogleData)
            {
                using (var webRequest = UnityWebRequest.Get(downloadUrl))
                {
                    yield return webRequest.SendWebRequest();
                    if (webRequest.isNetworkError || webRequest.isHttpError)
                    {
                        Debug.LogError("Net work error !");
                        tableDownloadState = TableDownloadState.Error;
                    }
                    else
                    {
                        GetDownloadDataQueue.Enqueue(rowInfo.First<string>());
                        downloadData = webRequest.downloadHandler.text;
                    }
                }
                // Only a successful download is written and marked, so a failure leaves any
                // previous cache entry as it was.
                if (downloadData != null)
                {
                    SimpleSaveTextFile.SaveTextFile(path, downloadData);
                    PlayerPrefs.SetInt(uKey, 1);
                }
            }
            else
            {
                GetDownloadDataQueue.Enqueue(rowInfo.First<string>());
                downloadData = SimpleSaveTextFile.ReadTextFile(path);
            }
        }
        else
        {
            using (var webRequest = UnityWebRequest.Get(downloadUrl))
            {
                yield return webRequest.SendWebRequest();
                if (webRequest.isNetworkError || webRequest.isHttpError)
                {
                    Debug.LogError("Net work error !");
                    tableDownloadState = TableDownloadState.Error;
                }
                else
                {
                    GetDownloadDataQueue.Enqueue(rowInfo.First<string>());
                    downloadData = webRequest.downloadHandler.text;
                }
            }
        }
        onCompleted(downloadData);
    }

    /// <summary>
    /// Same flow as SheetDownloader, but the table is addressed as baseUrl plus a gid value taken
    /// from the row's last column, so every table comes from the document behind the index URL.
    /// That gid value is also the cache file name and PlayerPrefs key.
    /// </summary>
    internal static IEnumerator TableDownloader(Action<string> onCompleted, string tableRowInfo, string baseUrl)
    {
        yield return new WaitForEndOfFrame();
        string downloadData = null;
        var rowInfo = tableRowInfo.Split(',');
        string downloadUrl = baseUrl + "&gid=" + rowInfo.Last<string>().TrimEnd();

        if (UseSaveData || ForceUpdateGoogleData)
        {
            string uKey = rowInfo.Last<string>().TrimEnd();
            var path = Path.Combine(Application.persistentDataPath, "Data", $"{uKey}.dat");

            if (PlayerPrefs.HasKey(uKey) == false || ForceUpdateGoogleData)
            {
                using (var webRequest = UnityWebRequest.Get(downloadUrl))
                {
                    yield return webRequest.SendWebRequest();
                    if (webRequest.isNetworkError || webRequest.isHttpError)
                    {
                        Debug.LogError("Net work error !");
                        tableDownloadState = TableDownloadState.Error;
                    }
                    else
                    {
                        GetDownloadDataQueue.Enqueue(rowInfo.First<string>());
                        downloadData = webRequest.downloadHandler.text;
                    }
                }
                if (downloadData != null)
                {
                    SimpleSaveTextFile.SaveTextFile(path, downloadData);
                    PlayerPrefs.SetInt(uKey, 1);
                }
            }
            else
            {
                GetDownloadDataQueue.Enqueue(rowInfo.First<string>());
                downloadData = SimpleSaveTextFile.ReadTextFile(path);
            }
        }
        else
        {
            using (var webRequest = UnityWebRequest.Get(downloadUrl))
            {
                yield return webRequest.SendWebRequest();
                if (webRequest.isNetworkError || webRequest.isHttpError)
                {
                    Debug.LogError("Net work error !");
                    tableDownloadState = TableDownloadState.Error;
                }
                else
                {
                    GetDownloadDataQueue.Enqueue(rowInfo.First<string>());
                    downloadData = webRequest.downloadHandler.text;
                }
            }
        }
        onCompleted(downloadData);
    }
    /// <summary>
    /// Table names in the order their texts were appended to lastDownloadData;
    /// DataManager.DataProcess dequeues one per separated piece.
    /// </summary>
    public static Queue<string> GetDownloadDataQueue;

    /// <summary>
    /// Appends a table's text, inserting DetachString only when the collected text is already
    /// longer than one character, so the first piece goes in bare. A null text from a failed
    /// request adds nothing. The state moves to DownloadEnd only from Downloading, so an Error set
    /// by the failed request stays in place for the loop to skip.
    /// </summary>
    internal static void tableData(string data)
    {
        if (data != null && lastDownloadData.Length > 1)
        {
            lastDownloadData += DetachString + data;
        }
        else
        {
            lastDownloadData += data;
        }
        if (tableDownloadState == TableDownloadState.Downloading)
        {
            tableDownloadState = TableDownloadState.DownloadEnd;
        }
    }

    public const bool useLog = false;
}
