/*
 * Downloads the image at AppData.User.avatar when the object starts and shows it on the Image of
 * the same object, as a sprite that covers the whole texture with a centred pivot.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FacebookAvatar : MonoBehaviour {

    Image _avatar;

    void Start() {
        _avatar = GetComponent<Image>();
        DebugUtils.Assert(_avatar != null, "avatar == null");

        if (!_avatarDownloaded) {
            StartCoroutine(DownloadAvatar());
        }
    }

    bool _avatarDownloaded;
    /// <summary>
    /// Waits for the request to finish before reading its texture. The request is disposed when the
    /// using block exits.
    /// </summary>
    IEnumerator DownloadAvatar() {
        using (var avatarGetor = new WWW(AppData.User.avatar)) {
            yield return avatarGetor;
            _avatar.sprite = Sprite.Create(
                avatarGetor.texture,
                new Rect(0, 0, avatarGetor.texture.width, avatarGetor.texture.height),
                new Vector2(0.5f, 0.5f));

            _avatarDownloaded = true;
        }
    }
}
