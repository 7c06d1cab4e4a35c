using System;
using UnityEngine;

/// <summary>
/// The score of a bonus game round; whoever shows it listens to OnChanged.
/// </summary>
public class ScoringSystem : MonoBehaviour
{
    public Action OnChanged = delegate {};

    int _currentScore;

    public int CurrentScore
    {
        get { return _currentScore; }
    }

    public void AddScore(int score)
    {
        _currentScore += score;
        OnChanged();
    }
}
