/*
 * Animates one bonus label: it grows from half size, then fades and rises before destroying its
 * own object. Show starts the chain and is called once after the prefab is spawned.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class AliceBonusTextEffect : BBMonoBehavior {

    private Text _targetText;

    private float _fadeAlphaDuration = 1.5f;

    private float _floatingHeight = 150.0f;

    private float _scaleDuration = 0.3f;

    private Text TargetText{
        get{

            if (_targetText == null) {
                _targetText = GetComponentInChildren<Text> ();
            }
            return _targetText;
        }
    }

    public void Show (string value)
    {
        transform.localScale = 0.5f * Vector3.one; //Set defualt scale of bonus text

        // Values equal to BonusTable[0], the amount AliceQueen awards, are drawn red and grow to
        // 3x; all others are yellow and grow to 1.5x.
        bool isSpecialValue = float.Parse (value) == ConfigAliceBonusGame.BonusTable [0];

        float endScale = isSpecialValue ? 3f : 1.5f;

        TargetText.text = isSpecialValue ? string.Format ("<color=red>{0}</color>", value) : string.Format ("<color=yellow>{0}</color>", value);

        Trans.DOScale (Vector3.one * endScale, _scaleDuration).OnComplete (delegate(){
            CrossFadeAlpha(TargetText);
        });
    }

    private void CrossFadeAlpha(object obj){

        Text text = obj as Text;

        // Fade, rise and self-destruction all use _fadeAlphaDuration so they end together; the
        // fade ignores time scale.
        text.CrossFadeAlpha (0, _fadeAlphaDuration, true);

        float endHeoght = text.transform.localPosition.y + _floatingHeight;

        text.transform.DOLocalMoveY (endHeoght, _fadeAlphaDuration);

        // The object is destroyed when the fade and the rise end.
        Invoke ("AutoDestory", _fadeAlphaDuration);
    }

    private void AutoDestory(){
        Destroy (gameObject);
    }
}
