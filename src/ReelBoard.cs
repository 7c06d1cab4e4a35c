/*
 * Builds and drives the row of Reel components for a machine. Init takes the SlotMachine's spec,
 * creates one Reel per ReelSpec, places them side by side, wires their finish callback to
 * SlotMachine.ReelSpinFinished and feeds each its initial entry from ReelDatas. Spin signals every
 * reel at once, while Stop starts a chain of StopNextReel calls through Invoke that stops reels
 * left to right with per-reel delays; StopDirectly cancels the chain and stops the rest
 * immediately. ReelDatas must hold the layout before Init and the result before stopping, and
 * virtual hooks let subclasses change placement, delays and parenting.
 */
using UnityEngine;
using System.Collections.Generic;
using VectorPixelExtension;

//监听每卷的状态，如果需要暂停进度则给出提示直到某个卷转完，比如出现scatter时停止
//表示某个卷轴板，将会控制卷轴滚动的核心组件，完成以下功能：
//    初次初始化ReelBoard，构建多个卷轴大小，并且将卷轴保持在某个固定状态下，等待开始（展示机器画面，或者说展示可能出现的状态）
//    开始滚动，每次执行滚动，之前检查是否所有卷轴都处于静止状态，毕竟滚动的时间间隔可能很小
//    停止（之前的停止是由结果数据决定的）
//    结束滚动（这里是传递数据结果，并且表现出来，和开始滚动之前几乎对称）
[RequireComponent(typeof(SlotMachine))]
public class ReelBoard : MonoBehaviour {

    /// <summary>
    /// One symbol list per reel, indexed by reel ID; it is read in Init and again when each reel
    /// stops.
    /// </summary>
    public List<List<string>> ReelDatas {
        get;
        set;
    }

    public MachineSpec Spec {
        get;
        set;
    }

    public SlotMachine Machine {
        get;
        set;
    }


    private Transform _trans;

    public Transform Trans {
        get {
            if (_trans == null) {
                // Looks up an object named "ReelBoard" once and caches it; this does not have to
                // be this component's own object.
                GameObject boardObj = GameObject.Find("ReelBoard");

                DebugUtils.Assert(boardObj != null, "boardObj != null");

                _trans = boardObj.transform;
            }
            return _trans;
        }
    }


    /// <summary>
    /// Copied onto each Reel in GenerateReels, so it must be set before that; Init does this.
    /// </summary>
    public System.Action<int> OnReelSpinFinishedCallback;

    public void Init(SlotMachine machine) {
        Machine = machine;
        DebugUtils.Assert(Machine != null, "slotMachine != null");

        // The callback and spec are set before InitReels, because reel generation reads both.
        OnReelSpinFinishedCallback = machine.ReelSpinFinished;
        InitSpec(machine.Spec);

        InitReels();
    }

    public void Spin() {
        foreach (Reel r in _reelList) {
            r.SetToSpin();
        }
    }

    //停止（之前的停止是由结果数据决定的）
    public void Stop() {
        // Runs through Invoke so that StopDirectly can cancel the chain with CancelInvoke.
        Invoke("StopNextReel", 0);
    }

    public void StopDirectly() {
        CancelInvoke("StopNextReel");
        // Starts from `_currentReelID`, so reels the chain already stopped are skipped;
        // Reel.SetToStop also ignores reels that are not spinning.
        for (int i = _currentReelID; i < Spec.ReelCount; i++) {
            StopReelByID(i);
        }
        _currentReelID = 0;
    }

    public bool HasReelsAllStopped() {
        bool allStopped = true;

        foreach (Reel r in _reelList) {
            // A reel counts as stopped only when its FSM is in the "Idle" state.
            if (r.FsmStateName != "Idle") {
                allStopped = false;
        break;
            }
        }

        return allStopped;
    }

    public Vector2 ScreenPointBySymbolPos(int reelID, int index, float rate = 0.5f, float adjust = 0) {
        Vector3 pos = _reelList[reelID].VisibleSymbolScreenPoint(index, rate);
        // adjust is added to y in screen pixels, after the row position has been resolved.
        return new Vector2(pos.x, pos.y + adjust);
    }

    public Vector2 WorldPointBySymbolPos(int reelID, int index, float rate = 0.5f, float adjust = 0) {
        Vector3 world = _reelList[reelID].VisibleSymbolWorldPoint(index, rate);
        return new Vector2(world.x, world.y + adjust);
    }

    public Vector3 RandomSymbolWorldPos(int reelID, out int index) {
        Reel reel = _reelList[reelID];
        // The integer Random.Range excludes its upper bound, so index is always a valid visible
        // row.
        index = Random.Range(0, reel.Spec.VisibleRowCount);
        float rate = Random.Range(0.0f, 1f);
        return _reelList[reelID].VisibleSymbolWorldPoint(index, rate);
    }

    public Vector2 RandomSymbolScreenPoint(int reelID) {
        Reel reel = _reelList[reelID];
        int index = Random.Range(0, reel.Spec.VisibleRowCount);
        return _reelList[reelID].VisibleSymbolScreenPoint(index, 0.5f);
    }

    public Dictionary<SymbolPos, List<Vector3>> SymbolRectScreenPoints() {
        Dictionary<SymbolPos, List<Vector3>> symbolRectPoints = new Dictionary<SymbolPos, List<Vector3>>();

        for (int i = 0; i < _reelList.Count; i++) {
            Reel reel = _reelList[i];
            for (int j = 0; j < reel.Spec.VisibleRowCount; j++) {
                // Keys are (reel, row) for every visible cell, so each key is added once.
                symbolRectPoints.Add(new SymbolPos(i, j), reel.SymbolApecScreenPoints(j));
            }
        }

        return symbolRectPoints;
    }

    public Dictionary<int, List<Vector3>> ReelRectScreenPoints() {
        Dictionary<int, List<Vector3>> reelRectPoints = new Dictionary<int, List<Vector3>>();

        for (int i = 0; i < _reelList.Count; i++) {
            Reel reel = _reelList[i];
            // A single rectangle covering all visible rows of the reel.
            reelRectPoints.Add(i, reel.SymbolApecScreenPoints(0, reel.Spec.VisibleRowCount));
        }

        return reelRectPoints;
    }


    public List<Vector3> ReelLocalPositions() {
        List<Vector3> positions = new List<Vector3>();

        foreach (var reel in _reelList) {
            positions.Add(reel.gameObject.transform.localPosition);
        }

        return positions;
    }

    public List<Symbol> SymbolsBySymbolPoses(List<SymbolPos> poses) {
        List<Symbol> symbols = new List<Symbol>();

        foreach (var pos in poses) {
            symbols.Add(_reelList[pos.Reel].SymbolInPos(pos.Index));
        }

        return symbols;
    }


    public const float FirstReelStopDelayTime = 0;

    protected List<Reel> _reelList = new List<Reel>();

    /// <summary>
    /// Negative means no reel is held back.
    /// </summary>
    public int FirstPendReelID;

    //下面是私有信
    virtual public bool DelayReelForWaitScatter(int reelID) {
        // With FirstPendReelID 2 and 5 reels, reels 2, 3 and 4 get the longer pending delay.
        return FirstPendReelID >= 0 && reelID >= FirstPendReelID && reelID < Spec.ReelCount;
    }

    /// <summary>
    /// Returning false from an override makes every following reel stop without delay.
    /// </summary>
    virtual protected bool ReelStopHasDelay(int reelId) {
        return true;
    }

    protected Reel CreateOneReel(ReelSpec reelSpec) {
        GameObject tileObj = Instantiate(Game.Instance.AssetManager.GetPrefab(reelSpec.PrefabName)) as GameObject;
        tileObj.transform.localScale = Vector3.one;

        Reel r = tileObj.GetComponent<Reel>();
        // Spec is assigned right away, because its setter prepares the timing and bounce values
        // the reel needs.
        r.Spec = reelSpec;//assign

        return r;
    }

    //指定到具体Reel的Transform
    protected virtual Transform ReelParentByID(int reelID) {
        return Trans;
    }

    virtual protected void StopReelByID(int reelID) {
        // hasCovered keeps its default false.
        _reelList[reelID].SetToStop(ReelDatas[reelID], HasScatterInReel(reelID));
    }

    protected virtual float ReelPositionX(int reelID) {
        // For 5 reels with width 100 and border 10, reel 0 sits at -200-20 = -220 and reel 4 at
        // 200+20 = 220.
        return (reelID - (Spec.ReelCount - 1) / 2f) * Spec.SymbolWidth + (reelID - Spec.ReelCount / 2) * Spec.Border;
    }

    virtual protected float StandardReelStopDelay(int reelID) {
        return 0.15f;
    }

    virtual protected float PendReelStopDelay(int reelID) {
        // One second plus the previous reel's full stop time; StopNextReel only calls this with an
        // ID of 1 or more, so `reelID - 1` is valid.
        return 1f + _reelList[reelID - 1].TotalStopTime();
    }

    protected bool HasScatterInReel(int reelID) {
        return Machine.HasScatterInReel(reelID);
    }

    //private--


    //生成卷轴--------
    void GenerateReels() {
        for (int i = 0; i < Spec.ReelSpecs.Count; i++) {
            var reelSpec = Spec.ReelSpecs[i];//配置信息指示了要生成的reel各种信息
            Reel r = CreateOneReel(reelSpec);
            // Reels are attached under ReelParentByID, which is the board transform unless
            // overridden.
            r.gameObject.transform.parent = ReelParentByID(i);//等同于attach
            r.ID = i;
            r.OnFinishCallback = OnReelSpinFinishedCallback;

            _reelList.Add(r);
        }
    }

    void InitSpec(MachineSpec spec) {
        Spec = spec;
    }

    void InitReelsSymbols() {
        for (int i = 0; i < _reelList.Count; i++)
            _reelList[i].InitByData(ReelDatas[i]);
    }

    void SetReelsPosition() {
        for (int i = 0; i < _reelList.Count; i++) {
            GameObject reelGameObject = _reelList[i].gameObject; //同Reel reel = _reelList[i]
            reelGameObject.transform.SetLocalPosition(new Vector3(ReelPositionX(i), 0, 0));
        }
    }

    void InitReels() {
        GenerateReels();
        SetReelsPosition();
        InitReelsSymbols();
    }

    private int _currentReelID = 0;
    void StopNextReel() {
        // Stops the current reel, then schedules the next one: 0.15 s by default, the pending
        // delay when waiting for a scatter, and zero if the hook disables delays.
        if (_currentReelID < Spec.ReelCount) {
            StopReelByID(_currentReelID);
            _currentReelID++;

            if (_currentReelID < Spec.ReelCount) {
                float delayTime = StandardReelStopDelay(_currentReelID);

                if (DelayReelForWaitScatter(_currentReelID)) {
                    delayTime = PendReelStopDelay(_currentReelID);
                }

                if (!ReelStopHasDelay(_currentReelID)) {
                    delayTime = 0;
                }

                Invoke("StopNextReel", delayTime);
            } else {
                // After the last reel the index goes back to 0, ready for the next spin.
                _currentReelID = 0;
            }
        }
    }
}
