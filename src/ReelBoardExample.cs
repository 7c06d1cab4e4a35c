/*
 * Test scene component holding sample coin, gem, level, experience and win values set in the
 * inspector, plus a click handler that steps through the board's lines.
 */
using System.Collections.Generic;
using UnityEngine;

public class ReelBoardExample : MonoBehaviour
{
    public List<List<string>> InitialReelDataCases;
    public List<List<string>> ResultReelDataCases;

    public ulong LastWin = 0UL;
    public SpinButton ButtonSpin;
    public ReelBoard Board;
    public SlotMachine Machine;
    public UserStatusView Panel;
    public ulong CoinBalance = 100000UL;
    public int Gems = 100;
    public int Level = 1;
    public ulong Exp = 20000UL;
    public ulong MaxExp = 100000UL;
    public ulong ResultCoin = 102000UL;
    public int ResultGems = 100;
    public int ResultLevel = 1;
    public ulong ResultExp = 30000UL;
    public ulong ResultDeltaExp = 10000UL;
    public ulong ResultMaxExp = 100000UL;
    public ulong ResultLastWin = 2000UL;
    public ulong ResultWinAmount = 2000UL;
    public int CoinsFrom = 100;
    public ulong CoinsTo = 1200000UL;
    public ulong CoinsResult = 1300000UL;
    public int ExpProgressFrom = 40;
    public int ExpProgressTo = 60;
    public int ExpProgressResult = 80;
    
    void Awake()
    {
    }
	
    /// <summary>
    /// Raises the click test line event. 添加组件
    /// </summary>
    /// <param name="go">Go.</param>
    public void OnClickTestLine(GameObject go)
    {
        // The TestReelBoardLines component is added to the clicked object only once and wired to
        // the Board's SlotMachine. Later clicks reuse it, so each click shows the next line id.
        var layout = go.GetComponent<TestReelBoardLines>();
        if (layout == null)
        {
            layout = go.AddComponent<TestReelBoardLines>();
            layout.Machine = Board.gameObject.GetComponent<SlotMachine>();
        }
        
        layout.TestDraw();
    }

    void OnGUI()
    {
    }
}
