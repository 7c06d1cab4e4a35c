/*
 * Shows hit feedback: a brief spark overlay, a blood effect over the camera, and floating score
 * and multiplier texts. The blood and text helpers are created lazily as child GameObjects the
 * first time they are needed, then reused. Score positions arrive as screen coordinates and are
 * converted into BonusTextRoot's local space through BonusUICamera.
 */
using UnityEngine;
using UnityEngine.UI;

public class KillerEffectDisplayer : MonoBehaviour
{

    public GameObject Spark;
    public GameObject SparkBg;

    private Transform _textRoot;
    private KillerBloodCameraEffect _bloodCameraEffect;
    private AnimatedTextEffector _addScoreTextEffector;
    private AnimatedTextEffector _minusScoreTextEffector;
    private AnimatedTextEffector _multiplierTextEffector;

    /// <summary>
    /// Seconds the spark stays visible after ShowSpark.
    /// </summary>
    private float _sparkDuration = 0.1f;

    private Transform BonusTextRoot
    {
        get
        {
            if (_textRoot == null)
            {
                _textRoot = GameObject.Find("BonusTextRoot").transform;
            }
            return _textRoot;
        }
    }

    private KillerBloodCameraEffect BloodCameraEffect
    {
        get
        {
            // Created on first use as a child of this object, so it is destroyed along with it.
            if (_bloodCameraEffect == null)
            {
                GameObject go = new GameObject("__bloodCameraEffect");
                go.transform.SetParent(transform);
                _bloodCameraEffect = go.AddComponent<KillerBloodCameraEffect>();
            }
            return _bloodCameraEffect;
        }
    }

    private AnimatedTextEffector AddScoreTextEffector
    {
        get
        {
            if (_addScoreTextEffector == null)
            {
                GameObject go = new GameObject("__addScoreText");
                go.transform.SetParent(transform);
                _addScoreTextEffector = go.AddComponent<AnimatedTextEffector>();
                _addScoreTextEffector.Config("KillerScoreEffect_Add", this.BonusTextRoot);                
            }
            return _addScoreTextEffector;
        }
    }

    private AnimatedTextEffector MinusScoreTextEffector
    {
        get
        {
            if (_minusScoreTextEffector == null)
            {
                GameObject go = new GameObject("__minusScoreText");
                go.transform.SetParent(transform);
                _minusScoreTextEffector = go.AddComponent<AnimatedTextEffector>();
                _minusScoreTextEffector.Config("KillerScoreEffect_Minus", this.BonusTextRoot);
            }
            return _minusScoreTextEffector;
        }
    }

    private AnimatedTextEffector MultiplierScoreTextEffector
    {
        get
        {
            if (_multiplierTextEffector == null)
            {
                GameObject go = new GameObject("__minusScoreText");
                go.transform.SetParent(transform);
                _multiplierTextEffector = go.AddComponent<AnimatedTextEffector>();
                _multiplierTextEffector.Config("KillerScoreEffect_Multiple", this.BonusTextRoot);
            }
            return _multiplierTextEffector;
        }
    }

    public void ShowScore(int score, Vector3 pos)
    {
        // The minus goes before the literal dollar sign: -20 becomes "-$20" and 100 becomes
        // "+$100". Zero counts as a gain and uses the add effector.
        string scoreText = score < 0 ? string.Format("-${0}", -score) : string.Format("+${0}", score);
        Vector3 textPos = GetBonusTextPos(pos);
        if (score >= 0)
        {
            AddScoreTextEffector.Show(scoreText, textPos);
        }
        else
        {
            MinusScoreTextEffector.Show(scoreText, textPos);
        }
    }

    public void ShowMultiplier(int multiplier, Vector3 pos)
    {
        string multiplierText = string.Format("x{0}", multiplier);
        Vector3 textPos = GetBonusTextPos(pos);
        MultiplierScoreTextEffector.Show(multiplierText, textPos);

        // Also writes the multiplier into the label named TextMultiplier, which is looked up by
        // name on every call.
        Text multiplierLabel = GameObject.Find("TextMultiplier").GetComponent<Text>();
        multiplierLabel.text = multiplierText;
    }

    public void ShowCameraBlood()
    {
        BloodCameraEffect.Show();
    }

    private Vector3 GetBonusTextPos(Vector3 screenPos)
    {
        // Converts screen to world through the UI camera, then into BonusTextRoot's local space; z
        // is dropped so the text sits on the canvas plane.
        Camera uiCamera = GameObject.Find("BonusUICamera").GetComponent<Camera>();
        Vector3 worldPos = uiCamera.ScreenToWorldPoint(screenPos);
        Vector3 canvasPos = BonusTextRoot.InverseTransformPoint(worldPos);
        return new Vector3(canvasPos.x, canvasPos.y, 0);
    }

    public void ShowSpark()
    {
        // While a hide is pending, further calls do nothing, so rapid fire never extends the spark
        // past 0.1 s from the first shot.
        if (IsInvoking("HideSpark"))
        {
            return;
        }
        SparkBg.gameObject.SetActive(true);
        Spark.gameObject.SetActive(true);
        // Invoke and IsInvoking refer to HideSpark by its string name, so renaming the method
        // breaks both calls.
        Invoke("HideSpark", _sparkDuration);
    }

    private void HideSpark()
    {
        SparkBg.gameObject.SetActive(false);
        Spark.gameObject.SetActive(false);
    }

}
