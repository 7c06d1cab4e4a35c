using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An on/off switch: it shows its on or off face, and a click turns it over and calls the
/// callback of the new state.
/// </summary>
[RequireComponent(typeof(Button))]
public class SwithButtonView : MonoBehaviour
{
    public GameObject OnFace;
    public GameObject OffFace;

    public Action SwitchOnCallback = delegate {};
    public Action SwitchOffCallback = delegate {};

    bool _isOn;

    public bool IsOn
    {
        set
        {
            _isOn = value;
            OnFace.SetActive(value);
            OffFace.SetActive(!value);
        }
    }

    void OnClick()
    {
        IsOn = !_isOn;
        if (_isOn)
        {
            SwitchOnCallback();
        }
        else
        {
            SwitchOffCallback();
        }
    }

    void Awake()
    {
        GetComponent<Button>().onClick.AddListener(OnClick);
    }
}
