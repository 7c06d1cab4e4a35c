using UnityEngine;

/// <summary>
/// The root of the Alice bonus game: it holds the round's score and keeps its generators of
/// soldiers and hedgehogs on while the game is in the scene.
/// </summary>
public class AliceBonusGameController : MonoBehaviour
{
    public ScoringSystem Scorer;

    void SetGeneratorsActive(bool active)
    {
        foreach (AliceCardSoldierGenerator generator in GetComponentsInChildren<AliceCardSoldierGenerator>(true))
        {
            generator.IsActive = active;
        }
        foreach (AliceHedgedogGenerator generator in GetComponentsInChildren<AliceHedgedogGenerator>(true))
        {
            generator.IsActive = active;
        }
    }

    void Start()
    {
        SetGeneratorsActive(true);
    }

    /// <summary>
    /// Game over: the waiting hedgehogs go and no more soldiers come.
    /// </summary>
    void OnDisable()
    {
        SetGeneratorsActive(false);
    }
}
