/*
 * Each TestDraw shows line LineID on the machine's result view, then raises LineID by one with no
 * wrap.
 */
using UnityEngine;

public class TestReelBoardLines : MonoBehaviour {

    public SlotMachine Machine;
    public int LineID;

    public void TestDraw()
    {
        ShowOneLine();
    }

    void ShowOneLine()
    {
        Machine.ResultView.ShowLine(LineID);
        LineID++;
        
    }
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
