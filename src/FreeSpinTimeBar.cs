/*
 * Shows the count of free spins left in the first Text among its children, which is looked up on
 * first use and then kept.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeSpinTimeBar : MonoBehaviour
{
    Text _timesText;

    /// <summary>
    /// The free spins left.
    /// </summary>
    public int Times
    {
        set { TimesText.text = value.ToString(); }
    }

    Text TimesText
    {
        get
        {
            // The search repeats while no Text has been found, so a Text that appears later is
            // still picked up.
            if (_timesText == null)
            {
                _timesText = GetComponentInChildren<Text>();
                DebugUtils.Assert(_timesText != null, "FreeSpinTimeBar has no Text");
            }
            return _timesText;
        }
    }
}
