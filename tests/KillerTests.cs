/*
 * Checks the Killer shooting bonus game. Shooting boots, waits for Colossal and loads the bonus
 * scene. Facts then move the gun sight by touch, or place it on a point of a target's picture and
 * fire through the hole generator. They read the judgement's scorer, the score text and the target
 * textures.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// 8 of 11: the Killer shooting bonus game. The sight's camera shows 72 pixels a unit; the
/// targets are 2.56 x 3.6 units, their pictures 256 x 360 pixels with the rings' centre at
/// (128, 227).
/// </summary>
public class KillerTests
{
    static KillerShootJudgement Shooting()
    {
        Play.Boot();
        Play.Until(() => Application.loadedLevelName == "Colossal");
        Application.LoadLevel("KillerBonusGame");
        Host.Frame();
        Host.Frame();
        return GameObject.Find("Judgement").GetComponent<KillerShootJudgement>();
    }

    /// <summary>
    /// Shoots at the point of a target's picture (in pixels) or, with no target, at a world point.
    /// </summary>
    static void ShootAt(string target, float pixelX, float pixelY)
    {
        // Converts picture pixels to world units around the target's centre. For (128, 227), x
        // gets (0.5 - 0.5) × 2.56 = 0 and y gets (227/360 - 0.5) × 3.6 ≈ 0.47, at depth 5.
        Vector3 centre = GameObject.Find(target).transform.position;
        GameObject.Find("GunSight").transform.position = new Vector3(centre.x + (pixelX / 256f - 0.5f) * 2.56f, centre.y + (pixelY / 360f - 0.5f) * 3.6f, 5);
        GameObject.Find("HoleGenerator").GetComponent<KillerBulletHoleGenerator>().PlayHoleEffect();
    }

    static Texture2D Picture(string name)
    {
        return GameObject.Find(name).GetComponent<Renderer>().material.mainTexture as Texture2D;
    }

    static string Score()
    {
        return GameObject.Find("Score").GetComponent<Text>().text;
    }

    [Fact]
    public void A_swipe_moves_the_sight_the_gun_follows_and_the_sight_comes_back_inside()
    {
        Shooting();
        Transform sight = GameObject.Find("GunSight").transform;
        Host.QueueTouch(new Vector2(640, 360), TouchPhase.Began);
        Host.Frame();
        Host.QueueTouch(new Vector2(660, 370), TouchPhase.Moved);
        Host.Frame();
        Host.Frame();

        // A swipe of 20 by 10 pixels ends with the sight at (2, 1, 5) and the FPS object offset to
        // follow it.
        Assert.Equal(new Vector3(2, 1, 5), sight.position);
        Assert.Equal(0.675f, GameObject.Find("FPS").transform.localPosition.x, 3);
        Assert.Equal(-2.8f, GameObject.Find("FPS").transform.localPosition.y, 3);

        sight.position = new Vector3(20, 1, 2);
        Host.QueueTouch(new Vector2(660, 370), TouchPhase.Began);
        Host.Frame();
        Host.QueueTouch(new Vector2(680, 370), TouchPhase.Moved);
        Host.Frame();
        // Pushed far outside, the sight is pulled back to 639 pixels at 72 pixels a unit, and its
        // depth is reset to 5.
        Assert.Equal(639f / 72f, sight.position.x, 3);
        Assert.Equal(5f, sight.position.z);

        sight.GetComponent<KillerGunSight>().Shake();
        // A shake doubles the scale at 0.1 s and is back to one by 0.3 s.
        Host.Run(0.1f);
        Assert.Equal(2f, sight.localScale.x, 2);
        Host.Run(0.2f);
        Assert.Equal(Vector3.one, sight.localScale);
    }

    [Fact]
    public void A_shot_paints_a_hole_in_a_copy_of_the_target_and_scores_by_ring_times_the_bet()
    {
        KillerShootJudgement judgement = Shooting();
        judgement.Bet = 100;
        Texture2D before = Picture("Forward");

        ShootAt("Forward", 128, 227);

        Texture2D after = Picture("Forward");
        // The hit replaces the texture with a painted copy: white at the centre and grey at (128,
        // 300).
        Assert.NotSame(before, after);
        Assert.Equal(Color.white, after.GetPixel(128, 227));
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1f), after.GetPixel(128, 300));
        // The centre ring's 100 times the bet of 100 shows as 10,000, while the scorer keeps the
        // ring score of 100.
        Assert.Equal("10,000", Score());
        Assert.Equal(100, judgement.Scorer.CurrentScore);
        Assert.True(GameObject.Find("Effector").transform.Find("Spark").gameObject.activeSelf);
        Assert.Equal("+$10000", GameObject.Find("BonusTextRoot").GetComponentInChildren<Text>().text);
        Play.NoExceptions();
    }

    [Fact]
    public void Rings_score_100_to_40_and_nothing_outside_them_or_at_the_edge()
    {
        KillerShootJudgement judgement = Shooting();
        // A shot 70 pixels from the centre scores 40. One 127 pixels out, at the edge, adds
        // nothing, and one 207 pixels out leaves the texture uncopied.
        ShootAt("Forward", 128, 157);
        Assert.Equal(40, judgement.Scorer.CurrentScore);
        ShootAt("Forward", 128, 100);
        Assert.Equal(40, judgement.Scorer.CurrentScore);
        Texture2D picture = Picture("Forward");
        ShootAt("Forward", 128, 20);
        Assert.Same(picture, Picture("Forward"));
        Assert.Equal("40", Score());
    }

    [Fact]
    public void Harm_never_takes_the_credits_below_zero_and_a_multiplier_is_taken_once()
    {
        KillerShootJudgement judgement = Shooting();
        // Harm at zero credits leaves 0 instead of going negative; after a centre hit, the same
        // harm leaves 80.
        ShootAt("Backward", 128, 227);
        Assert.Equal(0, judgement.Scorer.CurrentScore);
        Assert.Equal("0", Score());
        Assert.NotNull(GameObject.Find("__bloodCameraEffect").GetComponent<Image>());
        ShootAt("Forward", 128, 227);
        ShootAt("Backward", 128, 227);
        Assert.Equal(80, judgement.Scorer.CurrentScore);
        Assert.Equal("80", Score());

        ShootAt("Multiple", 128, 227);
        Assert.Equal(3, judgement.CurrentMultiple);
        Assert.Equal("x3", GameObject.Find("TextMultiplier").GetComponent<Text>().text);
        Texture2D wall = Picture("Wall");
        // The wall is blackened first, so the white hole at (358, 192) shows it was painted in
        // place on the same texture, not a copy.
        wall.SetPixels(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Repeat(Color.black, wall.width * wall.height)));
        GameObject.Find("GunSight").transform.position = new Vector3(4, 0, 5);
        GameObject.Find("HoleGenerator").GetComponent<KillerBulletHoleGenerator>().PlayHoleEffect();
        // The multiplier target is gone after its hit, and the wall shot changes no score.
        Assert.Null(GameObject.Find("Multiple"));
        Assert.Same(wall, Picture("Wall"));
        Assert.Equal(Color.white, wall.GetPixel(358, 192));
        Assert.Equal(80, judgement.Scorer.CurrentScore);
    }
}
