using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using LitJson;
using LitJsonExtension;

/// <summary>
/// Spawns card soldiers on one track, configured by the Items entry whose trackID equals TrackID.
/// </summary>
public class AliceCardSoldierGenerator : MonoBehaviour
{
    public int TrackID;

    // car's init position
    private Vector3 _generatePos = Vector3.zero;

    // time to delay the first generate
    private float _generateDelayTime;

    // cars move direction
    private int _generateDirection;

    // generate period,different each time with random value
    private float _generateDuration = 4f;

    // prefabs
    private Dictionary<int, GameObject> _soldierPrefabDict;

    // the params about car such as pos,direction...
    private static Hashtable _sourceConfigTable;

    // the game controller
    private static AliceBonusGameController _controller;

    // active state
    private bool _isActive;

    // the config for current generator
    private Hashtable _configTable;

    // The generator config table
    private static Hashtable SourceConfigTable
    {
        get
        {

            if (_sourceConfigTable == null)
            {
                // Loaded once and shared by every generator through the static field.
                _sourceConfigTable = ConfigLoader.LoadFromResource("Configs/CardSoldierConfig");
            }

            return _sourceConfigTable;
        }
    }

    // The controller for Alice bonus game
    private static AliceBonusGameController Controller
    {
        get
        {

            if (_controller == null)
            {
                // Depends on the game root keeping Unity's default "(Clone)" instance name.
                _controller = GameObject.Find("AliceBonusGameRoot(Clone)").GetComponent<AliceBonusGameController>();
            }

            return _controller;
        }
    }

    // Set active state for generator
    public bool IsActive
    {
        set
        {
            _isActive = value;

            // true schedules Generate and false cancels it.
            SetGeneratorActive(_isActive);
        }
    }

    // find the config for current generator
    private Hashtable ConfigTable
    {
        get
        {

            if (_configTable == null)
            {
                _configTable = GetGeneratorConfig();
            }

            return _configTable;
        }
    }

    // init all soldier prefabs
    private void InitSoldierPrefab()
    {
        _soldierPrefabDict = new Dictionary<int, GameObject>();

        // Levels 1..9 inclusive are the only levels GetSoldierLevel returns for tracks 1..12.
        // CardSoldierPrefabTable needs an entry for each of them.
        for (int i = 1; i <= 9; i++)
        {
            string soldierPrefabName = ConfigAliceBonusGame.CardSoldierPrefabTable[i];
            GameObject soldierPrefab = Game.Instance.AssetManager.LoadPrefab(soldierPrefabName);
            DebugUtils.Assert(soldierPrefab != null, "AliceCardSoldier Prefab is null!");
            _soldierPrefabDict.Add(i, soldierPrefab);
        }
    }

    // get the curent generator config
    private Hashtable GetGeneratorConfig()
    {
        // The config needs an "Items" array, and each item needs a trackID.
        ArrayList generatorConfigList = (SourceConfigTable["Items"] as JsonData).ToArrayList();

        Hashtable targetConfig = SearchTargetConfigTable(generatorConfigList);

        return targetConfig;
    }

    // loop to find the match config from all generator config
    private Hashtable SearchTargetConfigTable(ArrayList al)
    {
        Hashtable targetConfig = null;

        foreach (object generatorConfig in al)
        {
            Hashtable config = (generatorConfig as JsonData).ToHashtable();

            // The first matching entry wins and later duplicates are ignored. If nothing matches,
            // null is returned and ConfigTable searches again on the next access.
            if (TrackID == int.Parse(config["trackID"].ToString()))
            {
                targetConfig = config;
                break;
            }
        }

        if (targetConfig == null)
        {
            Debug.LogError("SearchTargetConfigTable Failed!");
        }

        return targetConfig;
    }

    // car init postion
    private Vector3 GetGeneratePostion()
    {
        // Values go through ToString and float.Parse, so JSON numbers and numeric strings both
        // work. A missing key or a null config throws here.
        float posX = float.Parse(ConfigTable["posX"].ToString());
        float posY = float.Parse(ConfigTable["posY"].ToString());
        float posZ = float.Parse(ConfigTable["posZ"].ToString());

        return new Vector3(posX, posY, posZ);
    }

    // get move direction
    private int GetMoveDirection()
    {
        int direction = int.Parse(ConfigTable["direction"].ToString());

        return direction;
    }

    // level of soldier
    private int GetSoldierLevel()
    {
        int soldierLevel;

        // The int Random.Range excludes its maximum. Tracks 1-4 give 5..9, tracks 5-8 give 1..8
        // and tracks 9-12 give 1..4.
        if (TrackID > 0 && TrackID <= 4)
        {
            soldierLevel = UnityEngine.Random.Range(5, 10);

        }
        else if (TrackID > 4 && TrackID <= 8)
        {
            soldierLevel = UnityEngine.Random.Range(1, 9);
        }
        else if (TrackID > 8 && TrackID <= 12)
        {
            soldierLevel = UnityEngine.Random.Range(1, 5);
        }
        else
        {
            // Any other TrackID gives 0, which fails the assert and has no prefab key, so the
            // lookup in Generate throws.
            soldierLevel = 0;
        }
            
        DebugUtils.Assert(soldierLevel >= 1 && soldierLevel <= 9, "ERROR : Get the error card soldier level :: " + soldierLevel);

        return soldierLevel;
    }

    // get cars delay time
    private float GetGenerateDelayTime()
    {
        // The float Random.Range includes both ends, giving 0 to 3 s.
        float generateDelayTime = UnityEngine.Random.Range(0f, 3f);

        return generateDelayTime;
    }

    // get generate period
    private float GetGenerateDuration()
    {
        float generateDuration = UnityEngine.Random.Range(4f, 5f);

        return generateDuration;
    }

    // set the active state for generator
    private void SetGeneratorActive(bool isActive)
    {
        if (isActive)
        {
            _generateDelayTime = GetGenerateDelayTime();
            // Generate uses the position, direction and prefabs set in Start, and schedules the
            // next spawn after the period it draws.
            Invoke("Generate", _generateDelayTime);
        }
        else
        {
            // Stops only future spawns; soldiers already spawned keep moving.
            CancelInvoke("Generate");
        }
    }

    // generate method
    private GameObject Generate()
    {
        int soldierLevel = GetSoldierLevel();

        GameObject soldierPrefab = (GameObject)Instantiate(_soldierPrefabDict[soldierLevel]);
        // Soldiers are children of the generator, so the spawn position and the ±400 move are in
        // the generator's local space.
        soldierPrefab.transform.SetParent(transform);
        soldierPrefab.transform.localScale = Vector3.one * 15f;
        soldierPrefab.transform.localPosition = _generatePos;

        // config the car insitatite
        AliceCardSoldier soldierController = soldierPrefab.GetComponent<AliceCardSoldier>();

        soldierController.Config(soldierLevel, CollisionCallback, this);

        // move car 
        soldierController.Move(TrackID, _generateDirection);

        // get generator period
        _generateDuration = GetGenerateDuration();
        Invoke("Generate", _generateDuration);
        return soldierPrefab;
    }

    private void CollisionCallback(int bonusValue)
    {
        // Adds the bonus to the shared game controller's score.
        Controller.Scorer.AddScore(bonusValue);
    }

    // Initialize the script components
    private void Start()
    {
        _generatePos = GetGeneratePostion();
        _generateDirection = GetMoveDirection();
        InitSoldierPrefab();
    }
}
