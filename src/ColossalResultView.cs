/*
 * Result view for the colossal machine. It supplies a ColossalLinesView for win lines, maps the
 * reels of extra-board lines after the main reels, shows or hides the free-game multiplier view
 * found in the scene, and skips the default win-symbol particles. While each win line is shown, it
 * notifies the machine when IsInFreeAndNotEntered holds.
 */
using System.Collections.Generic;
using UnityEngine;

public class ColossalResultView : ResultView
{
    private FreeMultipleView _freeMultiple;

    public ColossalResultView() : base() { }

    private FreeMultipleView FreeMultiple
    {
        get
        {
            if (_freeMultiple == null)
            {
                // Found by name on first use and then cached.
                _freeMultiple = GameObject.Find("FreeMultiView").GetComponent<FreeMultipleView>();
                DebugUtils.Assert(_freeMultiple != null, "_freeMultiple != null");
            }

            return _freeMultiple;
        }
    }

    public override LinesView Lines
    {
        get
        {
            if (_lines == null)
            {
                // Gets or adds the lines view on "__LinesView", so repeated access reuses a single
                // component.
                _lines = ComponentHelper.GetOrAddComponent<ColossalLinesView>("__LinesView");
            }

            return _lines;
        }
    }

    public ColossalSlotMachine ColossalMachine { get { return Machine as ColossalSlotMachine; } }

    // scene free multiple
    public void ShowFreeMulti()
    {
        FreeMultiple.Show();
    }

    public void HideFreeMulti()
    {
        FreeMultiple.Hide();
    }

    protected override int ReelIDByLine(int lineID, int reelID)
    {
        // Matches ColossalLinesView.ReelIDByLineID; both must use the same split, or lines and
        // symbol highlights will refer to different reels.
        return lineID < ColossalMachineSpec.MainLineCount ? reelID : reelID + ColossalMachineSpec.MainReelCount;
    }

    protected override void PlayWinSymbolRectParticles(List<SymbolPos> rects)
    {
        // do nothing, use magic frame in colossal
    }

    protected override void OnShowEachWinLine(int lineID)
    {
        if (ColossalMachine.IsInFreeAndNotEntered())
        {
            ColossalMachine.OnLineStartShow();
        }
    }
}
