using System;
using UnityEngine;

/// <summary>
/// The cameraman of the Roman wild bonus: he comes in, takes his photo, and when the photo
/// animation has played he reports and goes.
/// </summary>
public class RomanCameraMan : MonoBehaviour
{
    public string PhotoAnimation = "photo";
    public float PhotoTime = 2f;

    public Action PhotoAnimCallback = delegate {};

    public void Show()
    {
        gameObject.SetActive(true);
        GetComponentInChildren<Animator>().Play(PhotoAnimation);
        Game.Instance.SFXController.PlayByName("camera");
        Invoke("OnPhotoFinished", PhotoTime);
    }

    void OnPhotoFinished()
    {
        gameObject.SetActive(false);
        PhotoAnimCallback();
    }
}
