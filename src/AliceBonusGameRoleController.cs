/*
 * Turns a game-world hit into a floating bonus number on the bonus UI canvas. ShowBonus spawns the
 * text prefab under BonusTextRoot, places it with GetPosWorldToUI and hands the value to
 * AliceBonusTextEffect. The canvas, text root, prefab and scene camera are found by name or loaded
 * on first use and then cached.
 */
using UnityEngine;
public class AliceBonusGameRoleController : MonoBehaviour {
    private Transform _bonusTextRoot;

    private Transform _uiRoot;

    private GameObject _bonusTextPrefab;

    private Camera _sceneCamera;

    public Transform BonusTextRoot {

        get {

            if (_bonusTextRoot == null) {
                // Relies on UIRoot, so the canvas is resolved first; a null result is not cached
                // and the search repeats on the next access.
                _bonusTextRoot = UIRoot.FindChild ("BonusTextRoot");
            }

            return _bonusTextRoot;
        }
    }

    public Transform UIRoot {

        get {

            if (_uiRoot == null) {

                _uiRoot = GameObject.Find ("BonusUICanvas").transform;
            }

            return _uiRoot;
        }
    }

    public GameObject BonusTextPrefab {

        get {

            if (_bonusTextPrefab == null) {
                _bonusTextPrefab = Game.Instance.AssetManager.LoadPrefab ("AliceBonusText");
            }

            return _bonusTextPrefab;
        }
    }

    private Camera SceneCamera {

        get {

            if (_sceneCamera == null) {

                _sceneCamera = GameObject.Find ("SceneCamera").GetComponent<Camera> ();
            }
            return _sceneCamera;
        }
    }

    public Vector3 GetPosWorldToUI(Vector3 ObjPos)
    {
        Camera UICamera = GameObject.Find ("BonusUICamera").GetComponent<Camera>();

        // 世界坐标转至屏幕坐标
        Vector3 _screenPos = SceneCamera.WorldToScreenPoint(ObjPos);

        // 转换Z轴数值
        float canvasScale = 7.5f;
        // Only depth is scaled, while x and y stay in pixels: a point 30 units in front of the
        // scene camera lands 4 units in front of the UI camera.
        Vector3 v3 = new Vector3(_screenPos.x, _screenPos.y, _screenPos.z / canvasScale);

        // 将屏幕坐标转换至UI世界中的坐标
        Vector3 _uiPos = UICamera.ScreenToWorldPoint(v3);

        //将UI世界坐标转化为其父物体的本地坐标  
        Vector3 _localPos = BonusTextRoot.InverseTransformPoint(_uiPos);  
        return _localPos;
    }

    public void ShowBonus(int bonusValue, Vector3 position) {

        GameObject bonusText = (GameObject)Instantiate(BonusTextPrefab);
        bonusText.transform.SetParent(BonusTextRoot);
        bonusText.transform.localScale = Vector3.one;
        bonusText.transform.localPosition = GetPosWorldToUI(position);

        AliceBonusTextEffect textEffect = bonusText.GetComponent<AliceBonusTextEffect>();
        textEffect.Show(bonusValue.ToString());
    }
}
