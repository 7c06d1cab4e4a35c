/*
 * Drives one reel column of symbols through a PlayMakerFSM. Initialize places the moving ReelTrans
 * and the fixed StayReelTrans, fills a fixed-size pool and lays out the initial symbols from Data.
 * While the FSM is in "Spinning", each tile tween moves ReelTrans one symbol height; every
 * symbol's RowPos then drops by one, the head symbol returns to the pool once it is far enough
 * below, and a random symbol is added on top. Once SET_TO_STOP has changed the state, the tiles
 * switch to the ending path: fillers and then the parsed result names are fed in, and after
 * EndMoveRowCount more tiles the reel bounces, resets and reports its ID through OnFinishCallback.
 * Spec must be assigned before Initialize, and ParseResultData must have run before the ending
 * tiles begin.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using System.Linq;
using VectorPixelExtension;
using TransformExtension;

//单卷轴组件，管理该卷轴下的所有symbols的生成、轴运动的表现、符号运动的表现
//NOTE 原生数据是从上往下数据的（而且排版的时候就是该方向），程序中的数据是从下往上的（用于排版，从底往上排），行数以底部起始为0，因为这样的话，行数只会变化（增加）一次，而不会有剔除时的变化
[RequireComponent(typeof(PlayMakerFSM))]
public class Reel : MonoBehaviour {
    public Transform ReelTrans;
    public Transform StayReelTrans;


    //单个symbol对象容器
    public GameObject SymbolPrefab;

    //当前的滚动速度
    //每次移动的时间
    public float SymbolMoveDuration = 0.05f;

    /// <summary>
    /// Multiplies the per-tile duration for the ending tiles and for the first leg of the stop
    /// bounce.
    /// </summary>
    public float EndMoveTimeScale = 1;

    //Reel和当前或者是最后的数据(传递过来的数据)
    public List<string> Data {
        get;
        set;
    }

    //本卷轴ID，从0开始
    public int ID;
    /// <summary>
    /// Extra tiles added to EndTransitionCount, on top of the amount derived from MaxRowSpan.
    /// </summary>
    public int AdditionTransitionRow;


    //滚动方向，-1滚动方向为向下，1则为向上
    public int Direction = 1;

    //本卷轴下的所有symbols
    private List<Symbol> _symbols = new List<Symbol>();

    //池中的所有symbols
    private List<Symbol> _pool = new List<Symbol>();

    //第一次Reel移动的标志位，用来判断是否需要在移动开始的时候立即准备symbol
    private bool _firstMoved = false;

    private bool _hasScatter;
    private bool _hasCovered;

    //	当前结果movie中的row数
    private int CurrentRowCount {
        // Rows are counted by span, so three symbols where one spans two rows give 4.
        get {
            int count = 0;
            for (int i = 0; i < _symbols.Count; i++) {
                count += _symbols[i].RowSpan;
            }
            return count;
        }
    }

    /// <summary>
    /// Half a symbol height, computed in the Spec setter; MoveEndBack uses it as the overshoot
    /// distance of the stop bounce.
    /// </summary>
    private float _offset;

    /// <summary>
    /// Counts ending tiles already finished; OnOneTileMoveFinishedInEnd compares it with
    /// EndMoveRowCount, and ResetReelAndSymbolStates clears it.
    /// </summary>
    private int _endRowMoved = 0;

    //表示从结束状态开始到停止状态状态，滚动了多少次
    private int EndTransitionCount {
        get {
            // With MaxRowSpan 2 and AdditionTransitionRow 1 this is 2*1+1 = 3; with single-row
            // symbols only AdditionTransitionRow remains.
            return 2 * (Spec.MaxRowSpan - 1) + AdditionTransitionRow;
        }
    }

    private int EndMoveRowCount {
        get {
            // The transition rows plus one full screen, so that every visible row is replaced by
            // result data; for example 3 + 3 visible rows gives 6.
            return EndTransitionCount + Spec.VisibleRowCount;
        }
    }

    /// <summary>
    /// Duration of the bounce's return leg, which TotalStopTime adds to the ending time.
    /// </summary>
    private float _offsetTime = 0.24f;
    public float EndMoveTime() {
        // With the default 0.05 s per tile, a scale of 1 and 6 rows this is 0.3 s; the scale is
        // the one MoveOneTileInEnd uses.
        return SymbolMoveDuration * EndMoveTimeScale * EndMoveRowCount;
    }

    /// <summary>
    /// Index of the next name to take from `_resultSymbolNames`; once it passes the end, random
    /// fake names are used.
    /// </summary>
    private int _endSymbolCursor = 0;

    //反向，从结果的服务器返回的内容
    private List<Hashtable> _resultInfo;

    /// <summary>
    /// Absolute row offset of the first result entry; it shifts how many fillers come before the
    /// results and where ChangeAllSymbolToW starts.
    /// </summary>
    private int _resultOffset;
    private List<string> _resultSymbolNames;

    public ReelSpec Spec {
        get {
            return _spec;
        }
        set {
            // Zero values in the spec keep the inspector defaults. `_offset` is only computed
            // here, so assigning Spec is what prepares the stop bounce.
            _spec = value;
            _offset = Spec.SymbolHeight * 0.5f;
            if (Spec.SymbolMoveDuration != 0) {
                SymbolMoveDuration = Spec.SymbolMoveDuration;
            }
            if (Spec.EndMoveTimeScale != 0) {
                EndMoveTimeScale = Spec.EndMoveTimeScale;
            }
        }
    }

    private ReelSpec _spec;

    //临时缓存一份Fsm
    private PlayMakerFSM _fsm;

    public PlayMakerFSM Fsm {
        get {
            if (_fsm == null) {
                _fsm = GetComponent<PlayMakerFSM>();
            }
            // Asserts that the cached component exists; RequireComponent on the class is what
            // keeps it present.
            DebugUtils.Assert(_fsm != null, string.Empty);

            return _fsm;
        }
    }

    public string FsmStateName {
        get {
            return Fsm.ActiveStateName;
        }
    }

    //对轴停止时的引用器，用于修改动画以及使用一些操作，比如动画修改、音效播放
    public System.Action<int> OnFinishCallback {
        get;
        set;
    }

    //symbol的高度，以symbol的层顶部高度-底层底部高度作为单个symbol的高度,目前只支持相同大小的symbol，即高度是单个symbol的高度
    private float SymbolHeight {
        get {
            return Spec.SymbolHeight;
        }
    }

    //用于接口提供的transform
    private Transform _transform;

    public Transform Trans {
        get {
            if (_transform == null) {
                _transform = transform;
            }
            return _transform;
        }
    }

    //---------------------------
    public void Initialize() {
        // ReelY puts visible row 0 at the bottom of a centred column: with 3 rows of height 100 it
        // is -150+50 = -100, so rows 0, 1 and 2 end up at -100, 0 and 100.
        ReelTrans.SetLocalPosition(new Vector3(0, ReelY()));
        StayReelTrans.SetLocalPosition(new Vector3(0, ReelY()));


        // The pool must exist first, because InitSymbols takes every symbol from it through
        // CreateNewSymbol.
        InitPool();
        InitSymbols();
    }

    //确定Reel生成的内容，开始进行滚动
    public void StartSpin() {
        // Only the first tile is started here; each tile's completion callback starts the next
        // one.
        MoveOneTileInSpin();
    }


    public void ParseResultData() {
        _resultInfo = Spec.ParseData(Data);
        // Mathf.Abs makes the offset non-negative, so a first rowPos of -2 gives 2.
        _resultOffset = Mathf.Abs((int)_resultInfo[0]["rowPos"]);
    }

    public void Reset() {
        Data = null;
    }

    // Send event to PlayMakerFSM on gameObject.
    public void SendEventToFsm(string eventName) {
        Fsm.SendEvent(eventName);
    }

    //初始化Reel运动状态下的数据，比如Reel下的symbol，具体上视觉上比如不是单纯的显示一个symbol，可能需要显示一段动画，只有策划知道才会设计上，所以不作出过多设计，细节比如音效之类
    public void InitByData(List<string> initialData) {
        Data = initialData;

        // Only stores the data and signals the FSM; laying out symbols happens in InitSymbols,
        // which reads Data.
        SendEventToFsm("INIT_FINISHED");
    }

    public void SetToSpin() {
        SendEventToFsm("SET_TO_SPIN");
    }

    public void SetToStop(List<string> resultData, bool hasScatter = false, bool hasCovered = false) {
        // Stop requests that arrive while the FSM is not "Spinning" are dropped, and they leave
        // the flags and Data as they were.
        if (Fsm.ActiveStateName != "Spinning") {
            return;
        }

        _hasScatter = hasScatter;
        _hasCovered = hasCovered;

        // Data is replaced before the event is sent, so ParseResultData and the ending path read
        // the result and not the initial layout.
        Data = resultData;
        SendEventToFsm("SET_TO_STOP");
    }

    //world point
    public Vector3 VisibleSymbolWorldPoint(int rowPos, float posRate = 0) {
        DebugUtils.Assert(rowPos >= 0 && rowPos < Spec.VisibleRowCount, "rowPos >=0 && rowPos < Spec.RowCount!");

        // Measured on the fixed StayReelTrans, so it gives a slot position rather than a moving
        // symbol. posRate 0 is the row's bottom edge, 0.5 its centre and 1 its top; for example
        // row 1 at 0.5 with height 100 gives 100.
        float offset = HeadSymbolStartY() + rowPos * Spec.SymbolHeight + (posRate - 0.5f) * Spec.SymbolHeight;
        return StayReelTrans.TransformPoint((new Vector3(0, offset, 0)).ToVectorInUnit());
    }

    //screen point
    public Vector3 VisibleSymbolScreenPoint(int rowPos, float posRate = 0) {
        return GetCamera().WorldToScreenPoint(VisibleSymbolWorldPoint(rowPos, posRate));
    }

    //symbol在screen空间下的区域
    public List<Vector3> SymbolApecScreenPoints(int rowPos, int symbolCount = 1) {
        DebugUtils.Assert(rowPos >= 0 && rowPos < Spec.VisibleRowCount, "rowPos >=0 && rowPos < Spec.RowCount!");

        List<Vector3> points = new List<Vector3>();
        // Corners go bottom-left, top-left, top-right, bottom-right, and the height covers
        // symbolCount rows; row 0 with VisibleRowCount rows outlines the whole column.
        float offset = HeadSymbolStartY() + (rowPos - 0.5f) * Spec.SymbolHeight;

        points.Add((new Vector3(-Spec.SymbolWidth / 2, offset)).ToVectorInUnit());
        points.Add((new Vector3(-Spec.SymbolWidth / 2, offset + Spec.SymbolHeight * symbolCount)).ToVectorInUnit());
        points.Add((new Vector3(Spec.SymbolWidth / 2, offset + Spec.SymbolHeight * symbolCount)).ToVectorInUnit());
        points.Add((new Vector3(Spec.SymbolWidth / 2, offset)).ToVectorInUnit());

        points = new List<Vector3>(points.Select(point => ReelTransPointToScreenPoint(point)));

        return points;
    }

    public Symbol SymbolInPos(int rowPos) {
        Symbol symbol = null;

        int cur = rowPos;
        // Searches downward from rowPos through up to MaxRowSpan-1 rows below zero for a symbol
        // that starts there, so a query on row 2 finds a symbol starting at row 1. It returns null
        // if nothing is found.
        while (cur > -Spec.MaxRowSpan) {
            symbol = _symbols.FirstOrDefault(s => s.RowPos == cur);
            if (symbol != null) {
                return symbol;
            }
            cur--;
        }

        return symbol;
    }

    public float TotalStopTime() {
        // ReelBoard.PendReelStopDelay uses this as the full time from a reel's last ending tile to
        // its rest.
        return EndMoveTime() + _offsetTime;
    }

    //Hold模式下，使symbol变百搭
    public void ChangeAllSymbolToW() {
        // Each symbol is renamed to WildName, renumbered from 0 in list order and restacked one
        // SymbolHeight apart, starting `_resultOffset` rows beyond the head's current position.
        float offset = HeadSymbol().Trans.localPosition.Y();
        float startOffset = offset + Direction * _resultOffset * SymbolHeight;

        int rowPos = 0;
        for (int i = 0; i < _symbols.Count; i++) {
            _symbols[i].Name = Spec.WildName;
            _symbols[i].RowPos = rowPos;
            _symbols[i].Trans.SetLocalPosition(new Vector3(0, startOffset));
            rowPos++;
            startOffset += Direction * SymbolHeight;
        }
    }
    //---------------------------
    //----------private-----------


    protected virtual Camera GetCamera() {
        return SlotMachine.Instance.GameCamera;
    }


    //由Reel坐标系转换到world坐标系
    Vector3 ReelTransPointToScreenPoint(Vector3 point) {
        // Maps from StayReelTrans local space through world space to screen pixels with GetCamera.
        return GetCamera().WorldToScreenPoint(StayReelTrans.TransformPoint(point));
    }

    void VerifyRequiredObjects() {
        DebugUtils.Assert(ReelTrans != null, "Required: ReelTrans");
        DebugUtils.Assert(SymbolPrefab != null, "Required: SymbolPrefab");
    }

    bool IsBigSymbol(string symbolName) {
        return Spec.IsBigSymbol(symbolName);
    }

    //---------辅助计算------------


    //查找第一个生成symbol的起始高度，symbol的总是从ReelNode的像上的那个Node开始
    float HeadSymbolStartY() {
        float offset = 0;//因为现在中心点已经变了，所以相对于ReelNode的距离为0

        return offset;
    }

    //一屏的高度，用于计算一个新的symbol放置的位置
    float OneScreenHeight() {
        return SymbolHeight * Spec.VisibleRowCount;
    }

    //单次移动的距离
    float EachMoveDistance() {
        return SymbolHeight * Spec.VisibleRowCount;
    }

    float DistanceMoved() {
        // With Direction 1, ReelTrans moves down each tile, so this value becomes negative.
        return ReelTrans.localPosition.Y() - ReelY();
    }

    float ReelY() {
        return -1 * OneScreenHeight() / 2f + SymbolHeight / 2f;
    }




    void MoveEndBack() {
        // "reeling_stop" plays unless the reel has a scatter and is not covered.
        if (_hasScatter && !_hasCovered) {
            Game.Instance.SFXController.PlayByName(string.Empty);
        } else {
            Game.Instance.SFXController.PlayByName("reeling_stop");
        }

        Sequence seq = DOTween.Sequence();

        // Overshoots by half a symbol in the move direction over one scaled tile duration, then
        // returns over `_offsetTime`; with height 100 and Direction 1 it dips 50 units.
        float offset = ReelTrans.localPosition.Y() - Direction * _offset;//卷轴的变化幅度
        float originOffset = ReelTrans.localPosition.Y();

        seq.Append(ReelTrans.DOLocalMoveY(offset.ToUnit(), SymbolMoveDuration * EndMoveTimeScale));
        seq.Append(ReelTrans.DOLocalMoveY(originOffset.ToUnit(), _offsetTime));

        seq.OnComplete(SpinFinished);
        seq.SetEase(Ease.InOutSine);
        seq.Play();
    }


    void ShowSymbolAnimations() {
        if (_hasCovered) {
            return;
        }

        foreach (Symbol s in _symbols) {
            s.ShowAnimation();
        }
    }

    void SpinFinished() {
        // State is reset first so the next stop rebuilds its name list; the FSM and the board are
        // only told once animations have started.
        ResetReelAndSymbolStates();
        ShowSymbolAnimations();

        Fsm.SendEvent("STOP_FINISHED");


        if (OnFinishCallback != null) {
            OnFinishCallback(ID);
        }

    }//---卷轴停止完成


    //---辅助信息
    //我们总是取symbol组的头和尾（没有变化之前）
    Symbol HeadSymbol() {
        return _symbols[0];
    }

    Symbol TailSymbol() {
        return _symbols[_symbols.Count - 1];
    }
    //---------------辅助
    void InitPool() {
        // The pool size is fixed here at TotalRowCount.
        for (int i = 0; i < Spec.TotalRowCount; i++) {
            GameObject symbolObj = Instantiate(SymbolPrefab) as GameObject;
            Symbol s = symbolObj.GetComponent<Symbol>();
            s.Trans.SetParent(ReelTrans);
            s.Trans.localScale = Vector3.one;

            s.ParentReelSpec = Spec;

            PutSymbolToPool(s);

        }
    }

    //按照数据生成symbol组
    void InitSymbols() {
        List<Hashtable> symbolsInfo = Spec.ParseData(Data);

        float startY = HeadSymbolStartY();
        for (int i = 0; i < symbolsInfo.Count; i++) {
            Hashtable info = symbolsInfo[i];

            // Symbols are stacked at Direction*SymbolHeight*rowPos from the head start, so rowPos
            // 2 with height 100 sits at 200.
            Symbol s = CreateNewSymbol(new Hashtable {{
                    "y", HeadSymbolStartY() + Direction * SymbolHeight * (int)info["rowPos"]
                },
                {
                    "name", (string)info["name"]
                },
                {
                    "rowPos", (int)info["rowPos"]
                }
            });
            _symbols.Add(s);
        }
    }

    //对象回收
    void PutSymbolToPool(Symbol s) {
        // Pooled symbols are hidden by moving them away, and their effects are cleared so a reused
        // symbol starts plain.
        s.Trans.HideByMoveToFar();
        s.ResetEffect();
        _pool.Add(s);
    }

    //获取一个对象
    Symbol GetSymbolFromPool() {
        Debuger.Assert(_pool.Count >= 0, "pool operation error for overflow pop!");
        // Always takes the first pooled symbol, shows it again under ReelTrans and resets its
        // scale.
        Symbol s = _pool[0];
        s.Trans.ShowByMoveToOrigin(ReelTrans);
        s.Trans.localScale = Vector3.one;
        _pool.Remove(s);
        return s;
    }
    //if need auto trash symbols
    void AutoTrashHeadSymbol() {
        Symbol s = HeadSymbol();
        // Only the head is checked, so at most one symbol is recycled per tile; with LowerBoundary
        // 1, a symbol at RowPos -2 with span 1 gives -1 <= -1 and is recycled.
        if (s.RowPos + s.RowSpan <= -Spec.LowerBoundary) {
            PutSymbolToPool(s);
            _symbols.Remove(s);
        }
    }

    Symbol CreateNewSymbol(Hashtable symbolInfo) {

        Symbol symbol = GetSymbolFromPool();
        float offsetY = (float)symbolInfo["y"];
        string name = (string)symbolInfo["name"];
        int rowPos = (int)symbolInfo["rowPos"];

        symbol.Trans.SetLocalPosition(new Vector3(0, offsetY));
        symbol.Name = name;
        symbol.RowPos = rowPos;

        return symbol;
    }


    void MoveOneTileInSpin() {
        float offsetY = ReelTrans.localPosition.Y() - Direction * SymbolHeight;


        // The callback is chosen when the tween starts: while the state is "Spinning" the spin
        // continues, otherwise this tile already leads into the ending path, which is how
        // SET_TO_STOP takes effect.
        TweenCallback callback = Fsm.ActiveStateName == "Spinning" ? new TweenCallback(OnOneTileMoveFinished) : new TweenCallback(OnOneTileMoveFinishedInEnd);
        ReelTrans.DOLocalMoveY(offsetY.ToUnit(), SymbolMoveDuration).OnComplete(callback).SetEase(Ease.Linear);

        _firstMoved = true;//执行一次移动了
    }

    //修正位置，如果需要的话
    void UpdateSymbols(bool isEnding = false) {
        // The order is: recycle the head, build the result names on the first ending tile, then
        // fill the top. At most one symbol is added per tile.
        AutoTrashHeadSymbol();

        Symbol tailSymbol = TailSymbol();

        if (isEnding) {
            GenerateAllResultSymbolsIfNeed();
        }

        if (tailSymbol.RowPos + tailSymbol.RowSpan < Spec.TopRowPos) {
            float offsetY = tailSymbol.Trans.localPosition.Y();
            Symbol newSymbol = GetSymbolFromPool();

            _symbols.Add(newSymbol);


            newSymbol.RowPos = tailSymbol.RowPos + tailSymbol.RowSpan;
            newSymbol.Name = isEnding ? NextResultSymbolName() : Spec.FakeSymbolName(SymbolFilter.All);
            // The new symbol goes the tail's RowSpan rows above the tail; a tail at 200 spanning 2
            // rows with height 100 gives 400.
            newSymbol.Trans.SetLocalPosition(new Vector3(0, offsetY + Direction * SymbolHeight * tailSymbol.RowSpan));
        }
    }

    void MoveOneTileInEnd() {
        float offsetY = ReelTrans.localPosition.Y() - Direction * SymbolHeight;
        ReelTrans.DOLocalMoveY(offsetY.ToUnit(), SymbolMoveDuration * EndMoveTimeScale).
        OnComplete(OnOneTileMoveFinishedInEnd).SetEase(Ease.Linear);
    }

    void GenerateAllResultSymbolsIfNeed() {
        if (_resultSymbolNames != null) {
            return;
        }

        Symbol lastSymbol = TailSymbol();
        // Rows already stacked above the visible area; with the tail's top at row 4 and 3 visible
        // rows this is 1.
        int enteredRowCount = lastSymbol.RowPos + lastSymbol.RowSpan - Spec.VisibleRowCount;

        // Fillers come first, so that the result names arrive after EndTransitionCount rows; with
        // 3, 1 entered and offset 0 there are 2 fillers before the results.
        int count = EndTransitionCount - (enteredRowCount + _resultOffset);
        _resultSymbolNames = Spec.FakeSymbolNamesInCertainRowCount (count, false);

        for (int i = 0; i < _resultInfo.Count; i++) {
            _resultSymbolNames.Add((string)_resultInfo[i]["name"]);
        }
    }

    string NextResultSymbolName() {
        string name = string.Empty;
        // Once the queue is used up, random fake names keep the top filled until the reel stops.
        if (_endSymbolCursor >= _resultSymbolNames.Count) {
            name = Spec.FakeSymbolName(SymbolFilter.All);
        } else {
            name = _resultSymbolNames[_endSymbolCursor];
        }

        _endSymbolCursor++;

        return name;
    }

    void OnOneTileMoveFinishedInEnd() {
        // Symbols stay where they are in ReelTrans space; only the row numbering moves down, to
        // follow the tile that ReelTrans just travelled.
        foreach (Symbol s in _symbols)
            s.RowPos--;

        UpdateSymbols(true);

        // The callback runs with counts 0 through EndMoveRowCount, so the bounce starts after
        // EndMoveRowCount scaled tiles that follow the first ending tile.
        if (_endRowMoved == EndMoveRowCount) {
            MoveEndBack();
        } else {
            _endRowMoved++;
            MoveOneTileInEnd();
        }
    }

    void OnOneTileMoveFinished() {
        foreach (Symbol s in _symbols)
            s.RowPos--;

        UpdateSymbols();

        MoveOneTileInSpin();
    }

    //--------------
    void ResetReelAndSymbolStates() {
        // Counter, cursor and names are cleared so the next stop starts a fresh ending sequence.
        _endRowMoved = 0;
        _endSymbolCursor = 0;
        _firstMoved = false;

        _resultSymbolNames = null;//需要再次生成
    }

    void Awake() {
        DebugUtils.Assert(ReelTrans != null, "reel trans is null");
        DebugUtils.Assert(StayReelTrans != null, "stay Reel trans is null");
    }

    void Start() {
        VerifyRequiredObjects();
    }
}
