/*
 * Spins the child images Clockwise and Anti_Clockwise in opposite directions every frame, around
 * Vector3.forward and Vector3.back at the same rate; both children are looked up once in Start.
 */
using UnityEngine;
using UnityEngine.UI;


public class BrilliantRays : MonoBehaviour
{
    private Image _anticlockwiseImg;
    private Image _cloclwiseImg;
    private float _angleSpeed = 1f;

    void Start()
    {
        _cloclwiseImg = transform.FindChild("Clockwise").GetComponent<Image>();
        _anticlockwiseImg = transform.FindChild("Anti_Clockwise").GetComponent<Image>();
    }

    void Update()
    {
        _cloclwiseImg.transform.RotateAround(Vector3.forward, _angleSpeed * Time.deltaTime);
        _anticlockwiseImg.transform.RotateAround(Vector3.back, _angleSpeed * Time.deltaTime);
    }
}
