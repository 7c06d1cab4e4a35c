/*
 * Runs the Roman wild-bonus presentation for a PlayMaker FSM. ShowCameraMan spawns the camera-man
 * animation, and the view sends SHOW_NPC_FINISHED when its photo ends. ShowReelsAnim starts one
 * movie projector per selected reel, one second apart. Each projector, when it finishes, raises
 * OnShowReelWildStart, which OnInit wires to WildMasks.ShowWildMaskDirectly. When the masks
 * complete, OnShowWildMasksCompleted sends SHOW_REEL_ANIM_FINISHED, and HideWildReels hides any
 * remaining projectors before calling OnShowCompleted.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class RomanWildBonusView : ColossalWildBonusView
{
    public Transform NpcRoot;
    public Vector3 CameraManStartPos;
    public Vector3 CameraManStayPos;
    private RomanCameraMan _cameraMan;
    /// <summary>
    /// Loaded and instantiated under NpcRoot on first use, and its photo callback is set once,
    /// here.
    /// </summary>
    private RomanCameraMan CameraMan
    {
        get
        {
            if (_cameraMan == null)
            {
                GameObject prefab = Game.Instance.AssetManager.LoadPrefab("anim_camera_man");
                GameObject go = Instantiate(prefab) as GameObject;
                go.transform.SetParent(NpcRoot);
                go.transform.localScale = Vector3.one;
                _cameraMan = go.GetComponent<RomanCameraMan>();
                _cameraMan.PhotoAnimCallback = OnNpcPhotoFinished;
            }
            return _cameraMan;
        }
    }



    private float _npcAppearDuration = 1f;
    /// <summary>
    /// Delay between starting one reel's projector and the next, passed to WaitForSeconds.
    /// </summary>
    private float _intervalPerReelAnim = 1f;

    private List<RomanMovieProjector> _movieProjector;
    /// <summary>
    /// Built on first access, with one projector per main and extra reel. Index i uses the main
    /// prefab and parent when i is below MainReelCount and the extra ones otherwise. Each projector
    /// is placed at positions[i], so that list needs at least MainReelCount + ExtraReelCount
    /// entries.
    /// </summary>
    private List<RomanMovieProjector> MovieProjector
    {
        get
        {
            if (_movieProjector == null)
            {
                _movieProjector = new List<RomanMovieProjector>();
                int startID = 0;
                int endID = ColossalMachineSpec.MainReelCount + ColossalMachineSpec.ExtraReelCount;
                List<Vector3> posList = _transInfo["positions"] as List<Vector3>;
                GameObject mainMoviePrefab = Game.Instance.AssetManager.LoadPrefab("anim_wild_photo_move_main");
                GameObject extraMoviePrefab = Game.Instance.AssetManager.LoadPrefab("anim_wild_photo_move_extra");
                Transform mainParentTrans = _transInfo["mainParent"] as Transform;
                Transform extraParentTrans = _transInfo["extraParent"] as Transform;


                for (int i = startID;i < endID;i++)
                {
                    GameObject prefab = i < ColossalMachineSpec.MainReelCount ? mainMoviePrefab : extraMoviePrefab;
                    Transform parent = (i < ColossalMachineSpec.MainReelCount ? mainParentTrans : extraParentTrans);
                    var subGo = Instantiate(prefab) as GameObject;
                    subGo.transform.SetParent(parent);
                    subGo.transform.localScale = Vector3.one;
                    subGo.transform.localPosition = posList[i];
                    RomanMovieProjector movie = subGo.GetComponent<RomanMovieProjector>();
                    DebugUtils.Assert(movie != null, "Need Add RomanMovieProjector!");
                    _movieProjector.Add(movie);
                }
            }
            return _movieProjector;
        }
    }

    public void ShowCameraMan()
    {
        CameraMan.Show();
    }

    private void OnNpcPhotoFinished()
    {
        Fsm.SendEvent("SHOW_NPC_FINISHED");
    }

    public void ShowReelsAnim()
    {
        WildMasks.EnterShowMaskReels(_reels);
        StartCoroutine(ShowReelAnimOneByOne());
    }

    private IEnumerator ShowReelAnimOneByOne()
    {
        int showFinishedCount = 0;
        Game.Instance.SFXController.PlayByName("play_film");
        // Length for the looping sound: the last reel starts (n - 1) seconds in, and its projector
        // then takes 1 + 5 seconds. With 3 reels this gives 2 + 1 + 5 = 8 seconds.
        float totalTime = (_reels.Count - 1) * _intervalPerReelAnim + RomanMovieProjector.TitleMoveDuration + RomanMovieProjector.RollFilmMoveDuration;
        SFXPlayLooper.Play("play_film", totalTime, string.Empty);
        while(showFinishedCount < _reels.Count)
        {
            // _reels holds reel indices, used both to pick the projector and as the ID that
            // projector reports back.
            int currentWildIndex = _reels[showFinishedCount];
            // Replaces the projector's default no-op callback so that its finish reaches
            // ShowOneReelWildMask.
            MovieProjector[currentWildIndex].ShowCallback = ShowOneReelWildMask;
            MovieProjector[currentWildIndex].Show(currentWildIndex);
            showFinishedCount++;
            yield return new WaitForSeconds(_intervalPerReelAnim);
        }
    }

    private void ShowOneReelWildMask(int id)
    {
        OnShowReelWildStart(id);
        Game.Instance.SFXController.PlayByName("change_wild");
    }

    public void HideWildReels()
    {
        // Reading MovieProjector here builds the projectors if none exist yet.
        for (int i = 0; i < MovieProjector.Count;i++)
        {
            GameObject go = MovieProjector[i].gameObject;
            if (go.activeInHierarchy)
            {
                go.SetActive(false);
            }
        }
        OnShowCompleted();
    }

    protected override void OnInit()
    {
        OnShowReelWildStart += WildMasks.ShowWildMaskDirectly;
    }

    public override void OnShowWildMasksCompleted()
    {
        Fsm.SendEvent("SHOW_REEL_ANIM_FINISHED");
    }
}
