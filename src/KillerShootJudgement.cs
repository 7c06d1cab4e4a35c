/*
 * Scores the target hits reported by KillerBulletHoleGenerator. Awake registers JudgeShooting as
 * the generator's callback and OnScoreChanged as ScoringSystem's change callback. Each report is
 * classified by the hit collider's name and turned into points through ShootingRingCounter and
 * KillerScoreSheet. The points are multiplied by the bet, added to the credits and displayed
 * through KillerEffectDisplayer. Multiplier hits only record and display the multiplier.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using NumberExtension;

public class KillerShootJudgement : MonoBehaviour
{

    public KillerBulletHoleGenerator HoleGenerator;
    public KillerEffectDisplayer Effector;
    public ScoringSystem Scorer;

    public Text ScoreText;

    private KillerScoreSheet _scoreSheet;
    private ShootingRingCounter _ringCounter;
    /// <summary>
    /// Multiplies each general or harmful result before it reaches the credits; it starts at 1 and
    /// can only be written from outside.
    /// </summary>
    private int _bet = 1;
    private int _currentMultiple;
    private int _currentCredits;


    public int CurrentMultiple 
    { 
        get 
        { 
            return _currentMultiple; 
        } 
    }

    public int Bet 
    { 
        set 
        { 
            _bet = value; 
        } 
    }

    private HitType CheckHitResultType(string targetName)
    {
        switch (targetName)
        {
            case "Forward":
                return HitType.general;
            case "Multiple":
                return HitType.multiple;
            case "Backward":
                return HitType.harm;
            default:
                return HitType.miss;
        }
    }

    private int ResultGeneral(Vector2 hitUVCoord)
    {
        // Target centre in pixel coordinates of the 256x360 copy the generator makes, so a hit at
        // (128, 226.8) is 0.2 pixels away. A ring count of 0 means the hit is outside every ring
        // and scores as a miss.
        Vector2 targetCenterUVCoord = new Vector2(128, 227);
        float distance = Vector2.Distance(hitUVCoord, targetCenterUVCoord);
        int ringCount = _ringCounter.ResultRingCount(distance);
        int score = ringCount == 0 ? ResultMiss() : _scoreSheet.ResultGeneral(ringCount);
        return score;
    }

    private int ResultMiss()
    {
        return _scoreSheet.ResultMiss();
    }

    private int ResultHarm()
    {
        return _scoreSheet.ResultHarm();
    }

    private int ResultMultipleScore(int multiplier)
    {
        // Extra points that turn the current score into multiplier times itself; for example, a
        // score of 100 with x3 gives 200.
        int baseScore = Scorer.CurrentScore * (multiplier - 1);
        DebugUtils.Assert(baseScore >= 0, "Exception : score < 0, multiplier : " + multiplier);
        return baseScore;
    }

    private int RecordMultiplier(RaycastHit hitInfo)
    {
        // The multiplier is searched for under the hit collider's parent; if none exists there,
        // the next line throws.
        KillerTargetMultiple multiple = hitInfo.collider.transform.parent.GetComponentInChildren<KillerTargetMultiple>();
        _currentMultiple = multiple.Multiplier;
        multiple.gameObject.SetActive(false);
        return _currentMultiple;
    }

    private void OnScoreChanged()
    {
        // Runs through Scorer.OnChanged and shows the credits kept here, which include the bet,
        // rather than Scorer.CurrentScore.
        ScoreText.text = _currentCredits.ToThousandFormatString();
    }

    private void JudgeShooting(Hashtable shootInfo)
    {
        DebugUtils.Assert(shootInfo.ContainsKey("hitInfo"), "no exist hitInfo");
        DebugUtils.Assert(shootInfo.ContainsKey("hitUVCoord"), "no exist hitUVCoord");

        RaycastHit hitInfo = (RaycastHit)shootInfo["hitInfo"];
        int resultScore = 0;
        int totalScore = 0;
        // The collider names Forward, Multiple and Backward select a case; any other name counts
        // as a miss and changes nothing.
        HitType type = CheckHitResultType(hitInfo.collider.name);

        switch (type)
        {
            case HitType.general:

                resultScore = ResultGeneral((Vector2)shootInfo["hitUVCoord"]);
                totalScore = resultScore * _bet;
                // Credits receive the bet-multiplied total, while Scorer below receives the
                // unmultiplied result.
                _currentCredits += totalScore;
                Effector.ShowScore(totalScore, (Vector3)shootInfo["hitScreenPos"]);
                // If adding the result would bring Scorer to 0 or below, it receives exactly
                // -CurrentScore instead, so its total ends at 0.
                Scorer.AddScore(Scorer.CurrentScore + resultScore <= 0 ? -Scorer.CurrentScore : resultScore);
                break;
            case HitType.harm:
                resultScore = ResultHarm();
                totalScore = resultScore * _bet;
                // Credits are floored at 0: 15 credits and a harm of -20 at bet 1 leave 0, not -5.
                _currentCredits = _currentCredits + totalScore <= 0 ? 0 : _currentCredits + totalScore;
                Effector.ShowScore(totalScore, (Vector3)shootInfo["hitScreenPos"]);
                // With CurrentScore 10 and a harm of -20, Scorer is given -10 and ends at 0.
                Scorer.AddScore(Scorer.CurrentScore + resultScore <= 0 ? -Scorer.CurrentScore : resultScore);
                break;
            case HitType.multiple:
                int multiplier = RecordMultiplier(hitInfo);
                Effector.ShowMultiplier(multiplier, (Vector3)shootInfo["hitScreenPos"]);
                break;
            default:
                break;
        }
    }

    private void Init()
    {
        // Plain assignment replaces any other OnHoleGenerated listener.
        HoleGenerator.OnHoleGenerated = JudgeShooting;
        _scoreSheet = new KillerScoreSheet();
        _ringCounter = new ShootingRingCounter();
        _currentMultiple = 1;
        Scorer.OnChanged = OnScoreChanged;
        _currentCredits = 0;
    }

    private void Awake()
    {
        Init();
    }
}
