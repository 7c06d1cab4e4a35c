/*
 * Converts shooting results into points: ring 10 scores 100 and each ring further out loses 20, so
 * ring 7 gives 40. A harmful hit costs 20 and a miss scores nothing.
 */
using UnityEngine;

public class KillerScoreSheet
{
    private int maxRing = 10;
    private int minRing = 7;
    private int fullScore = 100;
    private int factor = 20;

    private int missScore = 0;
    private int harmScore = -20;

    public int ResultGeneral(int ring)
    {
        DebugUtils.Assert(ring <= this.maxRing && ring >= this.minRing, "not expectd shooting ring: " + ring);
        return this.fullScore - this.factor * (this.maxRing - ring);
    }

    public int ResultHarm()
    {
        return this.harmScore;
    }

    public int ResultMiss()
    {
        return this.missScore;
    }

}
