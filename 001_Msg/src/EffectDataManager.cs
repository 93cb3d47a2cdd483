/*
 * Loads particle effect definitions from one downloaded, sectioned text and indexes them by
 * numeric id and by name. LoadData starts the download with AfterDownload as its callback.
 * DataProcess splits the text into sections and sends section 0 to setUpEffectData, which parses
 * each CSV row into a ParticleData. That method fills both dictionaries, which the two getters
 * then read, so lookups only succeed after parsing has run.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EffectDataManager : DataConvertBase<EffectDataManager>
{
    public bool useLog;

    /// <summary>
    /// Keyed by the id in column 0; Dictionary.Add throws if a second row repeats an id already
    /// loaded.
    /// </summary>
    public Dictionary<int, EffectData.ParticleData> ParticleDataDictionary = new Dictionary<int, EffectData.ParticleData>();
    /// <summary>
    /// Keys are the raw column 1 text without trimming, while ParticleData.Name stores the trimmed
    /// text, so a name lookup must match the cell exactly, spaces included.
    /// </summary>
    public Dictionary<string, int> ParticleDataNameToIntCache = new Dictionary<string, int>();

    protected const string dataLink = "YOUR_EFFECT_SHEET_ID";

    /// <summary>
    /// Counts sections across every DataProcess call and is never reset here, so a second call
    /// sends all its sections to the default branch.
    /// </summary>
    public int downloadIndex = 0;

    public EffectData.ParticleData GetParticleDataByParticleId(int id)
    {
        // The dictionary indexer throws KeyNotFoundException for an id that was never loaded;
        // there is no null fallback.
        return ParticleDataDictionary[id];
    }

    public EffectData.ParticleData GetParticleDataByParticleName(string particleName)
    {
        // Resolves the name to an id first, then the id to data, so either an unknown name or a
        // missing id throws.
        return ParticleDataDictionary[ParticleDataNameToIntCache[particleName]];
    }

    public override IEnumerator LoadData()
    {
        yield return DataDownloader.Downloader(AfterDownload, DataLink, true);
    }

    public override void DataProcess(string data)
    {
        var allData = data.Split(new string[] { DataDownloader.DetachString }, StringSplitOptions.None);

        foreach (var item in allData)
        {
            // Only the first section, index 0, holds particle rows; any later section is just
            // logged.
            switch (downloadIndex)
            {
                case 0:
                    {
                        setUpEffectData(item);

                        break;
                    }

                default:
                    {
                        Debug.LogWarning("Skill Data Index was Out of range " + downloadIndex);
                        break;
                    }
            }
            downloadIndex++;
        }
    }

    private void setUpEffectData(string data)
    {
        var lines = data.Split('\n');

        // Starts at 1 to skip the header row; each later row needs a numeric first cell, or
        // int.Parse throws.
        for (int i = 1; i < lines.Length; ++i)
        {
            var lineInfo = lines[i].Split(',');

            var index = int.Parse(lineInfo[0]);

            // A blank lifetime cell becomes -1, as opposed to FPS, which defaults to 30, and grid
            // sizes, which default to 0.
            float lifeTime = lineInfo[4].Length > 0 ? float.Parse(lineInfo[4], System.Globalization.CultureInfo.InvariantCulture) : -1;

            List<int> subs = new List<int>();
            // Column 11 lists sub-particle ids: "3/7" gives [3, 7], "5" gives [5], and a blank
            // cell leaves an empty list.
            if(lineInfo[11].Trim().Length > 0)
            {
                if(lineInfo[11].Contains('/'))
                {
                    subs = lineInfo[11].Split('/').Select(item => int.Parse(item)).ToList();
                }
                else
                {
                    subs = (new List<int> { int.Parse(lineInfo[11].Trim()) });
                }
            }

            ParticleDataDictionary.Add(index, new EffectData.ParticleData
            {
                Id = index,
                Name = lineInfo[1].Trim(),
                MaterialName = lineInfo[2],
                TextureName = lineInfo[3].Trim(),
                LifeTime = lifeTime,
                FPS = lineInfo[5].Length > 0 ? float.Parse(lineInfo[5], System.Globalization.CultureInfo.InvariantCulture) : 30,
                Grid_X = lineInfo[6].Length > 0 ? int.Parse(lineInfo[6]) : 0,
                Grid_Y = lineInfo[7].Length > 0 ? int.Parse(lineInfo[7]) : 0,
                Scale_Transform = lineInfo[8].Length > 0 ? DataParameterConverter.ConverType<Vector3>(DataParameterConverter.DataType.Vector3, lineInfo[8], Vector3.one) : Vector3.one,
                Scale_Particle = lineInfo[9].Length > 0 ? DataParameterConverter.ConverType<Vector3>(DataParameterConverter.DataType.Vector3, lineInfo[9], Vector3.one) : Vector3.one,
                Prototype = lineInfo[10].Length > 0 ? int.Parse(lineInfo[10]) : 0,
                SubParticleIdList = subs,
            });

            // When a name repeats, the first id keeps the cache entry and the later row is only
            // logged, though its data is still stored by id.
            if(!ParticleDataNameToIntCache.ContainsKey(lineInfo[1]))
            {
                ParticleDataNameToIntCache.Add(lineInfo[1], index);
            }
            else
            {
                Debug.Log("Error Data =" + index);
            }
            
        }
    }
}
