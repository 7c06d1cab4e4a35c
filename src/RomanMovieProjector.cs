/*
 * Plays a two-step intro on two child objects. Show activates the object and slides the title
 * child to TitleToPosY over 1 second. It then plays a sound and slides the photos child to
 * RollFilmToPosY over 5 seconds. Finally it hides itself, snaps both children back to their From
 * heights and calls ShowCallback with the ID given to Show.
 */
using UnityEngine;
using DG.Tweening;
using System;

public class RomanMovieProjector : MonoBehaviour
{
    public float TitleFromPosY;
    public float RollFilmFromPosY;
    public float TitleToPosY;
    public float RollFilmToPosY;

    private GameObject _titleObj;
    private GameObject TitleObj
    {
        get
        {
            if (_titleObj == null)
            {
                // FindChild returns null when there is no "title" child, and .gameObject then
                // throws; the field is looked up again only while it is null.
                _titleObj = transform.FindChild("title").gameObject;
            }
            return _titleObj;
        }
    }

    private GameObject _rollFilmObj;
    private GameObject RollFilmObj
    {
        get
        {
            if (_rollFilmObj == null)
            {
                _rollFilmObj = transform.FindChild("photos").gameObject;
            }
            return _rollFilmObj;
        }
    }

    private static readonly float _titleMoveDuration = 1f;
    private static readonly float _rollFilmMoveDuration = 5f;

    public static float TitleMoveDuration
    {
        get
        {
            return _titleMoveDuration;
        }
    }

    public static float RollFilmMoveDuration
    {
        get
        {
            return _rollFilmMoveDuration;
        }
    }

    //default callback
    public System.Action<int> ShowCallback = (obj) => { };

    private int _currentID;

    public void Show(int id)
    {
        // Stored so the callback fired about 6 seconds later reports the right ID; calling Show
        // again before then overwrites it.
        _currentID = id;
        gameObject.SetActive(true);

        MoveTitle();
    }

    private void MoveTitle()
    {
        TitleObj.transform.DOLocalMoveY(TitleToPosY, TitleMoveDuration)
                   .SetEase(Ease.InCirc)
                   .OnComplete(MoveRoolFilm);
    }

    private void MoveRoolFilm()
    {
        Game.Instance.SFXController.PlayByName("title_appear");
        RollFilmObj.transform.DOLocalMoveY(RollFilmToPosY, RollFilmMoveDuration)
                   .SetEase(Ease.Linear)
                   .OnComplete(OnRollFilmMoveFinished);
    }

    private void OnRollFilmMoveFinished()
    {
        gameObject.SetActive(false);

        ResetPosition();

        ShowCallback(_currentID);
    }

    private void ResetPosition()
    {
        // Multiplying by Vector3.up sets x and z to 0 as well as setting y. Positions are reset
        // only here, so the first Show starts from wherever the children sit in the prefab.
        TitleObj.transform.localPosition = TitleFromPosY * Vector3.up;
        RollFilmObj.transform.localPosition = RollFilmFromPosY * Vector3.up;
    }
}
