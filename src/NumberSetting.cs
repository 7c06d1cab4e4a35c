using System;
using UnityEngine;
using UnityEngine.UI;
using NumberExtension;

/// <summary>
/// Writes a number into the Text that FindText gives, which the owner sets before use.
/// </summary>
public class NumberSetting : MonoBehaviour
{
    public Func<Text> FindText;

    public ulong Number
    {
        set { FindText().text = value.ToThousandFormatString(); }
    }
}
