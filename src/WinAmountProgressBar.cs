/*
 * Shows a win amount as thousand-formatted text in a Text found on this object or its children at
 * the first set and kept after; the value is write-only.
 */
using UnityEngine;
using UnityEngine.UI;
using NumberExtension;

public class WinAmountProgressBar : MonoBehaviour
{
    Text _valueText;

    public ulong Value
    {
        set { ValueText.text = value.ToThousandFormatString(); }
    }

    Text ValueText
    {
        get
        {
            if (_valueText == null)
            {
                _valueText = GetComponentInChildren<Text>();
                DebugUtils.Assert(_valueText != null, "WinAmountProgressBar has no Text");
            }
            return _valueText;
        }
    }
}
