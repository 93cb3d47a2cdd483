/*
 * Finds which board squares the player can reach in a given number of stops and keeps hint objects
 * and paths for them. CalculateNextMovableMasu walks depth-first from the player's square through
 * neighbour links, passing Road squares without counting a step, and fills
 * nextMovableMasuDictionary. CheckNewStopMasuAndShowDirection then keeps squares whose path length
 * equals the move amount, making a hidden hint for each and storing its path in AutoMoveDictionary
 * for GetTargetAutoMovePath. GetRandomNPCMasu draws NPC squares from the same results, so the
 * search must run before either.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CharacterMoveDirectionHint : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; if several instances wake, the last one is kept.
    /// </summary>
    public static CharacterMoveDirectionHint Instance;

    public GoDirectionSimpleEvent UpDirection;
    public GoDirectionSimpleEvent DownDirection;
    public GoDirectionSimpleEvent LeftDirection;
    public GoDirectionSimpleEvent RightDirection;

    public PoolBehaviour MoveableHintObject;

    /// <summary>
    /// Squares that got a hint this round; IsHitMoveableMaus searches this list.
    /// </summary>
    private List<moveableMasuInfo> currentMoveableMasuList = new List<moveableMasuInfo>();
    /// <summary>
    /// Every square reached by the last search, keyed by square and path length, so a square
    /// reached after 2 and after 3 stops is held twice; at equal length the first path found is
    /// kept.
    /// </summary>
    private Dictionary<KeyValuePair<Masu, int>, moveableMasuInfo> nextMovableMasuDictionary = new ();

    /// <summary>
    /// Hint objects made by AddNewMoableMasu, shown or hidden together by EnableShowDirections and
    /// destroyed by RemoveAllHint.
    /// </summary>
    private List<GameObject> allHints = new List<GameObject>();

    /// <summary>
    /// Target square to the full list of stops leading to it; the first path found per square is
    /// kept unless AddSpecialPath replaces it.
    /// </summary>
    private Dictionary<Masu, List<moveableMasuInfo>> AutoMoveDictionary = new Dictionary<Masu, List<moveableMasuInfo>>();

    public bool allowLog = false;

    public void Awake()
    {
        Instance = this;

    }
    public void ShowDirectionsByMasu()
    {
        // The camera is switched first; the hints themselves stay hidden until
        // EnableShowDirections(true).
        DRAGameMaster.Instance.mainGameCameraStateMachine.ChangeToExploreMapState();
        
        if (allowLog)
        {
            Debug.Log("----------------------");

        }
        foreach (Masu key in AutoMoveDictionary.Keys)
        {
            string log = "";
            // Appends one character per step direction of the stored path, so a route going up
            // then left logs as two characters.
            foreach (moveableMasuInfo item in AutoMoveDictionary[key])
            {
                switch (item.goDirectionFromCharacter)
                {
                    case GoDirection.Up:
                        log += "上";
                        break;
                    case GoDirection.Down:
                        log += "下";
                        break;
                    case GoDirection.Left:
                        log += "左";
                        break;
                    case GoDirection.Right:
                        log += "右";
                        break;
                    default:
                        break;
                }
            }
            if (allowLog)
            {
                Debug.Log(key.gameObject.name + "||" + log);

            }
        }
    }

    public void EnableShowDirections(bool enable)
    {
        if (allHints.Count > 0)
        {
            foreach (var item in allHints)
            {
                item.SetActive(enable);
            }
        }
    }

    public List<moveableMasuInfo> GetTargetAutoMovePath(Masu hitMasu)
    {
        if (AutoMoveDictionary.ContainsKey(hitMasu))
        {
            // A new list is returned so callers can change it without altering the stored path;
            // the step objects inside are shared.
            return AutoMoveDictionary[hitMasu].ToList<moveableMasuInfo>();
        }

        // Null means the square was not a target of the last search and no special path was added
        // for it.
        return null;
    }

    //當角色在目標停留時
    public void CheckNewStopMasuAndShowDirection(Masu masu)
    {
        // Old hints are destroyed and the list replaced before the new set is built, so hints do
        // not pile up across stops.
        RemoveAllHint();
        currentMoveableMasuList = new List<moveableMasuInfo>();

        // Only squares whose path holds exactly canMoveAmount stops qualify; squares reachable in
        // fewer stops get no hint.
        addCurrentMoveableMasuWithMoveStep(DRAGameMaster.Instance.canMoveAmount);

        this.currentMoveableMasuList.RemoveAll(item => item == null);

        ShowDirectionsByMasu();
    }

    /// <summary>
    /// Returns one entry per usable neighbour of startMasu in the order up, down, left, right,
    /// skipping missing links and the square just left so the walk never steps straight back. Each
    /// entry gets its own copy of startMasu's path with itself appended, so sibling routes never
    /// share a list; a start path [A] yields [A, B] for neighbour B.
    /// </summary>
    public List<moveableMasuInfo> getDirections(moveableMasuInfo startMasu, Masu FromMasu)
    {
        List<moveableMasuInfo> tmp_allowedMasu = new();

        if (startMasu.masu.upPath != null && startMasu.masu.upPath != FromMasu)
        {
            List<moveableMasuInfo> route = new();
            foreach (var item in startMasu.path)
            {
                route.Add(item);
            }

            moveableMasuInfo toMasu = new();
            // A Road neighbour is followed on to the next non-Road square; GetNextMasu returns
            // null at a dead end and that direction is dropped.
            if (startMasu.masu.upPath.GetMasuType() == MasuType.Road)
            {
                //無法停留的方格，須計算下個方向
                toMasu = GetNextMasu(startMasu.masu.upPath, GoDirection.Up, startMasu);
            }
            else
            {
                // A stoppable neighbour is taken directly, one stop from startMasu.
                toMasu.masu = startMasu.masu.upPath;
                toMasu.goDirectionFromCharacter = GoDirection.Up;
                toMasu.lastMasu = startMasu;
            }

            if (toMasu != null)
            {
                route.Add(toMasu);
                // path.Count is therefore the number of stop squares from the start; Road squares
                // never enter a path.
                toMasu.path = route;
                tmp_allowedMasu.Add(toMasu);
            }
        }

        if (startMasu.masu.downPath != null && startMasu.masu.downPath != FromMasu)
        {
            List<moveableMasuInfo> route = new();
            foreach (var item in startMasu.path)
            {
                route.Add(item);
            }

            moveableMasuInfo toMasu = new();

            if (startMasu.masu.downPath.GetMasuType() == MasuType.Road)
            {
                //無法停留的方格，須計算下個方向
                toMasu = GetNextMasu(startMasu.masu.downPath, GoDirection.Down, startMasu);
            }
            else
            {
                toMasu.masu = startMasu.masu.downPath;
                toMasu.goDirectionFromCharacter = GoDirection.Down;
                toMasu.lastMasu = startMasu;
            }

            if (toMasu != null)
            {
                route.Add(toMasu);
                toMasu.path = route;
                tmp_allowedMasu.Add(toMasu);

            }
        }

        if (startMasu.masu.leftPath != null && startMasu.masu.leftPath != FromMasu)
        {
            List<moveableMasuInfo> route = new();
            foreach (var item in startMasu.path)
            {
                route.Add(item);
            }

            moveableMasuInfo toMasu = new();

            if (startMasu.masu.leftPath.GetMasuType() == MasuType.Road)
            {
                //無法停留的方格，須計算下個方向
                toMasu = GetNextMasu(startMasu.masu.leftPath, GoDirection.Left, startMasu);
            }
            else
            {
                toMasu.masu = startMasu.masu.leftPath;
                toMasu.goDirectionFromCharacter = GoDirection.Left;
                toMasu.lastMasu = startMasu;
            }
            if (toMasu != null)
            {
                route.Add(toMasu);
                toMasu.path = route;
                tmp_allowedMasu.Add(toMasu);

            }
        }

        if (startMasu.masu.rightPath != null && startMasu.masu.rightPath != FromMasu)
        {
            List<moveableMasuInfo> route = new();
            foreach (var item in startMasu.path)
            {
                route.Add(item);
            }

            moveableMasuInfo toMasu = new();

            if (startMasu.masu.rightPath.GetMasuType() == MasuType.Road)
            {
                //無法停留的方格，須計算下個方向
                toMasu = GetNextMasu(startMasu.masu.rightPath, GoDirection.Right, startMasu);
            }
            else
            {
                toMasu.masu = startMasu.masu.rightPath;
                toMasu.goDirectionFromCharacter = GoDirection.Right;
                toMasu.lastMasu = startMasu;
            }

            if (toMasu != null)
            {
                route.Add(toMasu);
                toMasu.path = route;
                tmp_allowedMasu.Add(toMasu);

            }
        }

        return tmp_allowedMasu;
    }

    /// <summary>
    /// Read by CalculateNextMovableMasu to choose between a one-stop search and the full depth.
    /// </summary>
    public bool newMoveAction = true;

    public void CalculateNextMovableMasu(int maxLootCount)
    {
        Masu curr_stop_masu = DRAGameMaster.Instance.Player.currentStopMasu;
        // Both tables are rebuilt from scratch, so results of an earlier search never mix with
        // this one.
        AutoMoveDictionary = new Dictionary<Masu, List<moveableMasuInfo>>();
        nextMovableMasuDictionary = new Dictionary<KeyValuePair<Masu, int>, moveableMasuInfo>();

        // Root of the search: the player's square, with an empty path, no predecessor and no
        // direction.
        moveableMasuInfo masu = new moveableMasuInfo()
        {
            masu = curr_stop_masu,
            lastMasu = null,
            path = new List<moveableMasuInfo>(),
            goDirectionFromCharacter = GoDirection.None
        };

        // When newMoveAction is false the search goes only one stop deep, whatever maxLootCount
        // says.
        if (newMoveAction == false)
        {
            getCurrentMoveableMasuWithMoveStep(masu, null, 1);
            return;
        }

        getCurrentMoveableMasuWithMoveStep(masu, null, maxLootCount);
    }

    /// <summary>
    /// Picks up to masuCnt distinct squares from the last search, skipping the player's square and
    /// types that disallow NPCs; it stops early when no such square is left.
    /// </summary>
    public List<MapDataLoader.NowActiveNpcInfo> GetRandomNPCMasu(int masuCnt)
    {
        // Square-type data lookup used to read AllowSetNpc.
        var t = DRAGameMaster.Instance.mapLoader.masuSelecter;
        //取得可以指派的方塊List
        //過濾方塊
        //回傳
        List<Masu> allowMasu = new List<Masu>();
        List<MapDataLoader.NowActiveNpcInfo> allowList = new List<MapDataLoader.NowActiveNpcInfo>();

        for (int i = 0; i < masuCnt; i++)
        {
            int random = 0;
            bool allowGenerate = false;

            Masu currenSelectMasu = null;

            // Confirms an eligible square still exists before sampling; without it the do-while
            // below could keep drawing rejected squares forever.
            if (!nextMovableMasuDictionary.Keys.Any(k => k.Key != DRAGameMaster.Instance.Player.currentStopMasu
                && !allowMasu.Contains(k.Key)
                && t.GetMasuDataByMasuType(k.Key.masuType).AllowSetNpc))
            {
                break;
            }

            do
            {
                // Samples over all dictionary entries, so a square stored under several path
                // lengths is that many times more likely; rejected picks are simply redrawn.
                random = Random.Range(0, nextMovableMasuDictionary.Count);
                currenSelectMasu = nextMovableMasuDictionary.ElementAt(random).Key.Key;
                allowGenerate = t.GetMasuDataByMasuType(currenSelectMasu.masuType).AllowSetNpc;

                if (allowMasu.Contains(currenSelectMasu))
                {
                    allowGenerate = false;
                }

                if (DRAGameMaster.Instance.Player.currentStopMasu == currenSelectMasu)
                {
                    allowGenerate = false;
                }

            }
            while (!allowGenerate);

            allowMasu.Add(currenSelectMasu);

            allowList.Add(new MapDataLoader.NowActiveNpcInfo()
            {
                currentMasu = currenSelectMasu,
                path = nextMovableMasuDictionary.ElementAt(random).Value.path,
                distanceToPlayer = nextMovableMasuDictionary.ElementAt(random).Value.path.Count
            });
        }
        return allowList;
    }

    public void MoveNPCToRandomMasu(int NPCCnt)
    {
        // The list can hold fewer than NPCCnt entries when eligible squares run out.
        var nowActiveNpcInfoList = GetRandomNPCMasu(NPCCnt);

        DRAGameMaster.Instance.mapLoader.ChangeNPCMasu(nowActiveNpcInfoList);
    }

    /// <summary>
    /// count left start step, go
    /// </summary>
    /// <param name="startMasu"></param>
    /// <param name="FromMasu"></param>
    /// <param name="LootCount"></param>
    public void getCurrentMoveableMasuWithMoveStep(moveableMasuInfo startMasu, moveableMasuInfo FromMasu, int LootCount)
    {
        // Depth exhausted, so this branch stops; LootCount counts stop squares, not Road squares.
        if (LootCount == 0)
        {
            return;
        }

        // The previous node's square is excluded so the walk does not turn back; the root passes
        // null, so all its neighbours are tried.
        List<moveableMasuInfo> NextMasuList = getDirections(startMasu, FromMasu == null ? null : FromMasu.masu);

        foreach (var item in NextMasuList)
        {
            AddNextMovableMasu(item);
            // Recurses depth-first with item.lastMasu as the origin, which after a Road run is the
            // last Road square, the true neighbour to avoid; one square can thus be reached by
            // many routes.
            getCurrentMoveableMasuWithMoveStep(item, item.lastMasu, LootCount - 1);
        }
    }

    private void AddNextMovableMasu(moveableMasuInfo masuInfo)
    {
        // Keying on path length keeps the same square at different stop counts apart.
        var keyPair = new KeyValuePair<Masu, int>(masuInfo.masu, masuInfo.path.Count);
        if (masuInfo != null && !nextMovableMasuDictionary.ContainsKey(keyPair))
        {
            nextMovableMasuDictionary.Add(keyPair, masuInfo);
        }

    }

    /// <summary>
    /// Same filter as addCurrentMoveableMasuWithMoveStep for a caller-given step count; it does not
    /// clear existing hints first.
    /// </summary>
    public void CheckMoveableMasuWithMoveStep(int lootCount)
    {
        foreach (var item in nextMovableMasuDictionary)
        {
            Masu mas = item.Key.Key;
            moveableMasuInfo masuInfo = item.Value;
            int count = masuInfo.path.Count;

            // Exact match only: with lootCount 3, a square reached after 2 stops gets no hint.
            if (count == lootCount)
            {
                AddNewMoableMasu(masuInfo);

                // The first path reaching a square wins; later ones of the same length are
                // ignored.
                if (!AutoMoveDictionary.ContainsKey(masuInfo.masu))
                {
                    AutoMoveDictionary.Add(masuInfo.masu, masuInfo.path);

                }
            }
        }
    }

    /// <summary>
    /// count left start step, go
    /// </summary>
    /// <param name="LootCount"></param>
    private void addCurrentMoveableMasuWithMoveStep(int LootCount)
    {
        foreach (var item in nextMovableMasuDictionary)
        {
            Masu mas = item.Key.Key;
            moveableMasuInfo masuInfo = item.Value;
            int count = masuInfo.path.Count;

            if (count == LootCount)
            {
                AddNewMoableMasu(masuInfo);

                if (!AutoMoveDictionary.ContainsKey(masuInfo.masu))
                {
                    AutoMoveDictionary.Add(masuInfo.masu, masuInfo.path);

                }
            }
        }
    }

    /// <summary>
    /// Overwrites any searched path for targetMasu, so a later GetTargetAutoMovePath returns this
    /// route.
    /// </summary>
    public void AddSpecialPath(Masu targetMasu, List<moveableMasuInfo> path)
    {
        if (AutoMoveDictionary.ContainsKey(targetMasu))
        {
            AutoMoveDictionary[targetMasu] = path;
        }
        else
        {
            AutoMoveDictionary.Add(targetMasu, path);
        }
    }
    /// <summary>
    /// Registers a square as clickable and spawns its hint at the square's position; returns false
    /// and adds nothing for null.
    /// </summary>
    public bool AddNewMoableMasu(moveableMasuInfo masuInfo)
    {
        if (masuInfo != null)
        {
            this.currentMoveableMasuList.Add(masuInfo);
            var original = this.MoveableHintObject.Create();
            original.transform.position = masuInfo.masu.GetPosition();
            // Kept hidden until EnableShowDirections(true).
            original.SetActive(false);

            allHints.Add(original);

            return true;
        }
        else
        {
            return false;
        }

    }

    public void RemoveAllHint()
    {
        if (allHints.Count > 0)
        {
            foreach (var item in allHints)
            {
                GameObject.Destroy(item);
            }

            // The list is replaced after destroying, so no references to destroyed objects remain.
            allHints = new List<GameObject>();
        }
    }

    /// <summary>
    /// Follows Road squares from nextDirectionMasu until a non-Road square, returned with lastMasu
    /// set to the last Road visited, or thisMasu if none. At each Road it keeps straight if
    /// possible, else turns, trying left then right when moving up or down and up then down when
    /// moving left or right, so it never reverses. goDirectionFromCharacter is the final step's
    /// direction. Returns null for a null square or a Road with no onward link.
    /// </summary>
    public moveableMasuInfo GetNextMasu(Masu nextDirectionMasu, GoDirection nextDirection, moveableMasuInfo thisMasu)
    {
        if (nextDirectionMasu == null)
        {
            return null;
        }

        if (nextDirectionMasu.GetMasuType() != MasuType.Road)
        {
            return new()
            {
                goDirectionFromCharacter = nextDirection,
                masu = nextDirectionMasu,
                lastMasu = thisMasu
            };
        }

        switch (nextDirection)
        {
            case GoDirection.Up:
                // Masu converts to bool through UnityEngine.Object, true when the link is set.
                if (nextDirectionMasu.upPath)
                {
                    // The Road square's own node becomes the lastMasu of whatever follows; it is
                    // never added to a path.
                    moveableMasuInfo current1 = new()
                    {
                        goDirectionFromCharacter = nextDirection,
                        masu = nextDirectionMasu,
                    };
                    return GetNextMasu(nextDirectionMasu.upPath, nextDirection, current1);
                }

                if (nextDirectionMasu.leftPath)
                {
                    moveableMasuInfo current1 = new()
                    {
                        goDirectionFromCharacter = GoDirection.Left,
                        masu = nextDirectionMasu,
                    };
                    return GetNextMasu(nextDirectionMasu.leftPath, GoDirection.Left, current1);
                }
                if (nextDirectionMasu.rightPath)
                {
                    moveableMasuInfo current1 = new()
                    {
                        goDirectionFromCharacter = GoDirection.Right,
                        masu = nextDirectionMasu,
                    };
                    return GetNextMasu(nextDirectionMasu.rightPath, GoDirection.Right, current1);
                }
                break;
            case GoDirection.Down:
                if (nextDirectionMasu.downPath)
                {
                    moveableMasuInfo current1 = new()
                    {
                        goDirectionFromCharacter = nextDirection,
                        masu = nextDirectionMasu,
                    };
                    return GetNextMasu(nextDirectionMasu.downPath, nextDirection, current1);
                }

                if (nextDirectionMasu.leftPath)
                {
                    moveableMasuInfo current1 = new()
                    {
                        goDirectionFromCharacter = GoDirection.Left,
                        masu = nextDirectionMasu,
                    };
                    return GetNextMasu(nextDirectionMasu.leftPath, GoDirection.Left, current1);
                }
                if (nextDirectionMasu.rightPath)
                {
                    moveableMasuInfo current1 = new()
                    {
                        goDirectionFromCharacter = GoDirection.Right,
                        masu = nextDirectionMasu,
                    };
                    return GetNextMasu(nextDirectionMasu.rightPath, GoDirection.Right, current1);
                }
                break;
            case GoDirection.Left:
                if (nextDirectionMasu.leftPath)
                {
                    moveableMasuInfo current1 = new()
                    {
                        goDirectionFromCharacter = nextDirection,
                        masu = nextDirectionMasu,
                    };
                    return GetNextMasu(nextDirectionMasu.leftPath, nextDirection, current1);
                }
                if (nextDirectionMasu.upPath)
                {
                    moveableMasuInfo current1 = new()
                    {
                        goDirectionFromCharacter = GoDirection.Up,
                        masu = nextDirectionMasu,
                    };
                    return GetNextMasu(nextDirectionMasu.upPath, GoDirection.Up, current1);
                }
                if (nextDirectionMasu.downPath)
                {
                    moveableMasuInfo current1 = new()
                    {
                        goDirectionFromCharacter = GoDirection.Down,
                        masu = nextDirectionMasu,
                    };
                    return GetNextMasu(nextDirectionMasu.downPath, GoDirection.Down, current1);
                }
                break;
            case GoDirection.Right:
                if (nextDirectionMasu.rightPath)
                {
                    moveableMasuInfo current1 = new()
                    {
                        goDirectionFromCharacter = nextDirection,
                        masu = nextDirectionMasu,
                    };
                    return GetNextMasu(nextDirectionMasu.rightPath, nextDirection, current1);
                }
                if (nextDirectionMasu.upPath)
                {
                    moveableMasuInfo current1 = new()
                    {
                        goDirectionFromCharacter = GoDirection.Up,
                        masu = nextDirectionMasu,
                    };
                    return GetNextMasu(nextDirectionMasu.upPath, GoDirection.Up, current1);
                }
                if (nextDirectionMasu.downPath)
                {
                    moveableMasuInfo current1 = new()
                    {
                        goDirectionFromCharacter = GoDirection.Down,
                        masu = nextDirectionMasu,
                    };
                    return GetNextMasu(nextDirectionMasu.downPath, GoDirection.Down, current1);
                }
                break;
        }

        // Dead end: the Road has no link in any allowed direction.
        return null;
    }

    public bool IsHitMoveableMaus(Masu masu)
    {
        // Linear scan over this round's hint squares; any match returns true, so duplicates do no
        // harm.
        foreach (var item in currentMoveableMasuList)
        {
            if (item.masu == masu)
            {
                return true;
            }
        }

        return false;
    }

    public void SetAllMasuMoveable()
    {
        // Each square gets a hint with an empty path and no AutoMoveDictionary entry, so
        // GetTargetAutoMovePath still returns null for it unless AddSpecialPath adds one.
        MasuSelecter.Instance.GetAllMasuList().ForEach(x =>
        {
            AddNewMoableMasu(new moveableMasuInfo() { masu = x });
        });
    }

    public void SetShopMasuMoveable()
    {
        // Same as SetAllMasuMoveable, limited to the shop squares.
        MasuSelecter.Instance.GetAllShopMasuList().ForEach(x =>
        {
            AddNewMoableMasu(new moveableMasuInfo() { masu = x });

        });

    }

    /// <summary>
    /// One node of a route: the square, the direction of the step that reached it, the preceding
    /// node, and the list of stop nodes from the start, ending with this node for every node but
    /// the root.
    /// </summary>
    public class moveableMasuInfo
    {
        public GoDirection goDirectionFromCharacter;
        public Masu masu;
        public moveableMasuInfo lastMasu;
        public List<moveableMasuInfo> path = new ();

    }
}
