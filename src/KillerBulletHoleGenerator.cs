/*
 * Paints bullet-hole decals into the texture of whatever the gun sight is aimed at. PlayHoleEffect
 * projects the GunSight transform to a screen point through the 3DCamera and casts a ray from that
 * camera, accepting the hit only when the first collider is tagged bonus_game_target. Failing
 * that, it casts from the same screen point through BgCamera to hit the range scenery. A target
 * hit copies the target's texture, stamps a random hole into it, and, when the hole fits inside
 * the texture, reports the hit through OnHoleGenerated. A range hit stamps straight into the
 * existing texture.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class KillerBulletHoleGenerator : MonoBehaviour
{
    /// <summary>
    /// Receives a Hashtable with hitInfo (RaycastHit), hitUVCoord (Vector2 in texture pixels) and
    /// hitScreenPos (Vector3 from SceneCamera); it is raised only for target hits whose hole was
    /// actually drawn.
    /// </summary>
    public Action<Hashtable> OnHoleGenerated;
    public Camera BgCamera;
    public Camera SceneCamera;
    public KillerEffectDisplayer Effector;

    private Camera _sightCamera;
    private Transform _gunSight;

    private int _targetHoleCount = 3;
    private int _rangeHoleCount = 3;

    private List<Texture2D> _targetHoleTextures = new List<Texture2D>();
    private List<Texture2D> _rangeHoleTextures = new List<Texture2D>();

    private enum BulletType
    {
        target = 0,
        range = 1,
    }

    /// <summary>
    /// Looked up by name on first access and cached; if no object named 3DCamera exists, Find
    /// returns null and the GetComponent call throws.
    /// </summary>
    private Camera SightCamera
    {
        get
        {
            if (_sightCamera == null)
            {
                _sightCamera = GameObject.Find("3DCamera").GetComponent<Camera>();
            }
            return _sightCamera;
        }
    }

    public Transform GunSight
    {
        get
        {
            if (_gunSight == null)
            {
                _gunSight = GameObject.Find("GunSight").transform;
            }
            return _gunSight;
        }
    }

    public void PlayHoleEffect()
    {
        RaycastHit hitInfo;

        // The target test runs first, so the range is painted only when the first collider on the
        // sight camera's ray is not a tagged target.
        if (CheckHitTarget(out hitInfo))
        {
            // Stays null when the hole would cross the texture border, which suppresses the
            // callback.
            Hashtable holeInfo = null;
            CreateTargetBulletHole(hitInfo, ref holeInfo);
            if (OnHoleGenerated != null && holeInfo != null)
            {
                OnHoleGenerated(holeInfo);
            }
        }
        else if (CheckHitShootRange(out hitInfo))
        {
            CreateShootRangeHole(hitInfo);
        }
    }

    private bool CheckHitTarget(out RaycastHit hitInfo)
    {
        bool hit = false;
        Vector3 gunSightScreenPos = GetGunSightScreenPosition(GunSight.position);
        Ray ray = SightCamera.ScreenPointToRay(gunSightScreenPos);
        // Raycast reports only the nearest collider, so anything in front of the target takes the
        // shot instead.
        if (Physics.Raycast(ray, out hitInfo))
        {
            if (hitInfo.collider.tag == "bonus_game_target")
            {
                hit = true;
            }
        }
        return hit;
    }

    private bool CheckHitShootRange(out RaycastHit hitInfo)
    {
        bool hit = false;
        Vector3 gunSightScreenPos = GetGunSightScreenPosition(GunSight.position);
        // Uses the same screen point as the target test, but the ray comes from the background
        // camera, which sees the range scenery.
        Ray ray = BgCamera.ScreenPointToRay(gunSightScreenPos);
        hit = Physics.Raycast(ray, out hitInfo);
        return hit;
    }

    /// <summary>
    /// True when a hole centred at hitPosUV would reach past any edge of bgTex. With a 32x32 hole
    /// on a 256x360 texture, the centre must lie within x 16..240 and y 16..344, so a hit at x = 10
    /// fails the first test.
    /// </summary>
    private bool CheckHitTargetEdge(Vector2 hitPosUV, Texture2D targetTex, Texture2D bgTex)
    {
        if (hitPosUV.x < targetTex.width / 2)
        {
            return true;
        }
        else if (hitPosUV.y < targetTex.height / 2)
        {
            return true;
        }
        else if (hitPosUV.x > bgTex.width - targetTex.width / 2)
        {
            return true;
        }
        else if (hitPosUV.y > bgTex.height - targetTex.height / 2)
        {
            return true;
        }
        return false;
    }

    private Vector2 GetHitUVCoord(RaycastHit hitInfo, Texture2D bgTex)
    {
        // textureCoord runs from 0 to 1 and is filled only for MeshCollider hits; scaling by the
        // texture size gives pixels, so (0.5, 0.63) on 256x360 becomes (128, 226.8).
        Vector2 uv = hitInfo.textureCoord;
        float hitX = uv.x * bgTex.width;
        float hitY = uv.y * bgTex.height;
        Vector2 puv = new Vector2(hitX, hitY);
        return puv;
    }

    private Vector3 GetGunSightScreenPosition(Vector3 position)
    {
        Vector3 gunSightScreenPos = SightCamera.WorldToScreenPoint(position);
        return gunSightScreenPos;
    }

    private Color[] ReadTargetTexture(Texture2D targetTexture)
    {
        Color[] texPiexles = new Color[targetTexture.width * targetTexture.height];
        texPiexles = targetTexture.GetPixels();
        return texPiexles;
    }

    private Texture2D GetBulletHoleTexture(BulletType type)
    {
        switch (type)
        {
            case BulletType.target:
                {
                    // Random.Range with int arguments excludes the upper bound, giving an index
                    // from 0 to Count-1; an empty list would throw here.
                    int index = UnityEngine.Random.Range(0, _targetHoleTextures.Count);
                    return _targetHoleTextures[index];
                }
            case BulletType.range:
                {
                    int index = UnityEngine.Random.Range(0, _rangeHoleTextures.Count);
                    return _rangeHoleTextures[index];
                }
            default:
                {
                    int index = UnityEngine.Random.Range(0, _targetHoleTextures.Count);
                    return _targetHoleTextures[index];
                }
        }
    }

    private void DrawTexture(Texture2D targetTexture, Texture2D bgTexture, Vector2 centerCoordUV)
    {
        Debuger.Log("DrawTexture(), bgTexture -> " + bgTexture.name);

        int centerX = (int)centerCoordUV.x;
        int centerY = (int)centerCoordUV.y;

        int halfTargetTexWidth = targetTexture.width / 2;
        int halfTargetTexHeight = targetTexture.height / 2;

        Color[] surfaceTexPixels = targetTexture.GetPixels();

        // Walks every hole pixel and offsets it so the hole's centre lands on centerCoordUV;
        // GetPixels is row-major from the bottom-left, hence y * width + x.
        for (int x = 0; x < targetTexture.width; ++x)
        {
            for (int y = 0; y < targetTexture.height; ++y)
            {
                Color col = surfaceTexPixels[y * targetTexture.width + x];

                int srcX = centerX - halfTargetTexWidth + x;
                int srcY = centerY - halfTargetTexHeight + y;

                // Transparent hole pixels leave the background unchanged, and transparent
                // background pixels are never painted, so the hole stays inside the target's
                // silhouette.
                if (col.a == 0 || bgTexture.GetPixel(srcX, srcY).a == 0)
                {
                    continue;
                }
                bgTexture.SetPixel(srcX, srcY, col);
            }
        }
        // Uploads the SetPixel changes to the GPU; without this call the hole would not show.
        bgTexture.Apply();
    }

    private void CreateTargetBulletHole(RaycastHit hitInfo, ref Hashtable holeInfo)
    {
        // Sound and effect depend on which named part was hit, and they play even when the edge
        // check below prevents the hole.
        if (hitInfo.collider.name == "Forward")
        {
            // normal hit
            Game.Instance.SFXController.PlayByName("hit_general");
            Effector.ShowSpark();

        }
        else if (hitInfo.collider.name == "Multiple")
        {
            // multiple hit
            Game.Instance.SFXController.PlayByName("hit_general");
            Effector.ShowSpark();
        }
        else
        {
            // backward hit
            Game.Instance.SFXController.PlayByName("hit_warning");
            Effector.ShowCameraBlood();
        }

        Texture2D surfaceTex = GetBulletHoleTexture(BulletType.target);
        // A fresh texture takes the target's current pixels. SetPixels needs exactly 256*360
        // colours, so the target texture must be that size and readable. Because this copy
        // replaces mainTexture below, holes accumulate from shot to shot.
        Texture2D bgTex = new Texture2D(256, 360, TextureFormat.RGBA32, false);
        bgTex.SetPixels(ReadTargetTexture(hitInfo.collider.renderer.material.mainTexture as Texture2D));
        Vector2 hitUV = GetHitUVCoord(hitInfo, bgTex);

        // Edge hits leave no hole and report nothing.
        if (!CheckHitTargetEdge(hitUV, surfaceTex, bgTex))
        {
            DrawTexture(surfaceTex, bgTex, hitUV);
            hitInfo.collider.renderer.material.mainTexture = bgTex;

            // KillerEffectDisplayer later turns this SceneCamera screen position into the position
            // of the score text.
            Vector3 gunSightScreenPos = SceneCamera.WorldToScreenPoint(GunSight.position);
            holeInfo = new Hashtable();
            holeInfo.Add("hitInfo", hitInfo);
            holeInfo.Add("hitUVCoord", hitUV);
            holeInfo.Add("hitScreenPos", gunSightScreenPos);
        }
    }

    private void CreateShootRangeHole(RaycastHit hitInfo)
    {
        Game.Instance.SFXController.PlayByName("hit_general");
        Effector.ShowSpark();

        Texture2D surfaceTex = GetBulletHoleTexture(BulletType.range);
        // Paints into the material's own texture with no copy and no edge check, so that texture
        // must be readable, and the holes stay on it.
        Texture2D bgTex = hitInfo.collider.renderer.material.mainTexture as Texture2D;

        Vector2 hitUV = GetHitUVCoord(hitInfo, bgTex);
        DrawTexture(surfaceTex, bgTex, hitUV);
    }

    private void InitBulletHole()
    {
        // Loads names with a zero-based suffix, e.g. tex_hole_target_0 to tex_hole_target_2 for a
        // count of 3.
        for (int i = 0; i < _targetHoleCount; i++)
        {
            string texturePath = string.Format("tex_hole_target_{0}", i);
            Texture2D tex = Game.Instance.AssetManager.LoadTexture2D(texturePath);
            DebugUtils.Assert(tex != null, texturePath + " not found in asset");
            _targetHoleTextures.Add(tex);
        }
        for (int i = 0; i < _rangeHoleCount; i++)
        {
            string texturePath = string.Format("tex_hole_range_{0}", i);
            Texture2D tex = Game.Instance.AssetManager.LoadTexture2D(texturePath);
            DebugUtils.Assert(tex != null, texturePath + " not found in asset");
            _rangeHoleTextures.Add(tex);
        }
    }

    private void Awake()
    {
        InitBulletHole();
    }
}
