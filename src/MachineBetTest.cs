/*
 * Draws a column of immediate-mode debug buttons at the right edge of the screen that force canned
 * spin results and toggle parts of the UI. Each result button wraps one fixed table in a one-entry
 * Hashtable, under view or wild_bonus, and hands it to DebugSpin. Other buttons flip the camera
 * named UI Camera that Start looks up, flip the GameObjects in Toggles, or send a stop event.
 * Nothing is drawn when Config.PRODUCTION_VERSION is set or after the hide button is pressed.
 */
using UnityEngine;
using System.Collections;

public class MachineBetTest : MonoBehaviour
{
    private Camera UICamera;

    public GameObject[] Toggles;

    private bool _testToggle = false;

    /// <summary>
    /// Design resolution for the button layout; ScreenHeight and ScreenWidth scale design units by
    /// the ratio of the real screen size to these values.
    /// </summary>
    float _base_height = 480.0f;
    float _base_width = 848.0f; 



    private float ScreenHeight(float height)
    {
        // On a 960-pixel-tall screen, 30 design units become 30 / 480 * 960 = 60 pixels.
        return height/_base_height * Screen.height;
    }

    private float ScreenWidth(float width)
    {
        return width/_base_width * Screen.width;
    }


    #region Fake View
    /// <summary>
    /// Every cell is W, in a main grid of 5 rows by 4 and an extra grid of 5 rows by 12; sent by
    /// the test view button.
    /// </summary>
    private Hashtable _allWView = new Hashtable()
    {
        {"main", new ArrayList(){
                new ArrayList(){"W","W","W","W"},
                new ArrayList(){"W","W","W","W"},
                new ArrayList(){"W","W","W","W"},
                new ArrayList(){"W","W","W","W"},
                new ArrayList(){"W","W","W","W"},
            }},
        {"extra", new ArrayList(){
                new ArrayList(){"W","W","W","W","W","W","W","W","W","W","W","W"},
                new ArrayList(){"W","W","W","W","W","W","W","W","W","W","W","W"},
                new ArrayList(){"W","W","W","W","W","W","W","W","W","W","W","W"},
                new ArrayList(){"W","W","W","W","W","W","W","W","W","W","W","W"},
                new ArrayList(){"W","W","W","W","W","W","W","W","W","W","W","W"},
            }},
    };

    /// <summary>
    /// Sent by the 5 scatter button; across its two grids it has five cells starting with S, two in
    /// main and three in extra.
    /// </summary>
    private Hashtable _FreeView = new Hashtable()
    {
        {"main", new ArrayList(){
                new ArrayList(){"a1_1", "a1_2", "a1_3", "a1_4"},
                new ArrayList(){"a2_2", "a2_1", "a2_3", "a2_4"},
                new ArrayList(){"S_2","d1", "d1", "d1"},
                new ArrayList(){"d1", "c1", "d1","d1"},
                new ArrayList(){"S_2","c1", "d1","d1"},
            }},
        {"extra", new ArrayList(){
                new ArrayList(){"d1","d1","d1","d1","d1","d1","d1","d1","d1","d1","d1","d1"},
                new ArrayList(){"c1","c1","c1","a1_1","a1_2","a1_3","a1_4","a1_5","a1_6","a1_7","a1_8","d1"},
                new ArrayList(){"S_2","S_1","S_2","a1_1","a1_2","a1_3","a1_4","a1_5","a1_6","a1_7","a1_8","d1"},
                new ArrayList(){"d1","a1_1","a1_2","a1_3","a1_4","a1_5","a1_6","a1_7","a1_8","d1","d1","d1"},
                new ArrayList(){"d1","a1_1","a1_2","a1_3","a1_4","a1_5","a1_6","a1_7","a1_8","d1","d1","d1"},
            }},
    };

    /// <summary>
    /// Sent by the Bonus Trigger button; both grids fill the first row with alternating B_1 and
    /// B_2, and the main grid also starts rows 2 and 3 with them.
    /// </summary>
    private Hashtable _BonusView = new Hashtable()
    {
        {"main", new ArrayList(){
                new ArrayList(){"B_1","B_2","B_1","B_2","B_1","B_2","B_1","B_2","B_1","B_2","B_1","B_2"},
                new ArrayList(){"B_1","B_2","d1","d1","d1","d1","d1","d1","d1","d1","d1","d1"},
                new ArrayList(){"B_1","B_2","d1","d1","d1","d1","d1","d1","d1","d1","d1","d1"},
                new ArrayList(){"d1","d1","d1","d1","d1","d1","d1","d1","d1","d1","d1","d1"},
                new ArrayList(){"d1","d1","d1","d1","d1","d1","d1","d1","d1","d1","d1","d1"},
            }},
        {"extra", new ArrayList(){
                new ArrayList(){"B_1","B_2","B_1","B_2","B_1","B_2","B_1","B_2","B_1","B_2","B_1","B_2"},
                new ArrayList(){"d1","d1","d1","d1","d1","d1","d1","d1","d1","d1","d1","d1"},
                new ArrayList(){"d1","d1","d1","d1","d1","d1","d1","d1","d1","d1","d1","d1"},
                new ArrayList(){"d1","d1","d1","d1","d1","d1","d1","d1","d1","d1","d1","d1"},
                new ArrayList(){"d1","d1","d1","d1","d1","d1","d1","d1","d1","d1","d1","d1"},
            }},
    };
    #endregion

    /// <summary>
    /// Sent under the wild_bonus key rather than view, as a plain list of six integers.
    /// </summary>
    ArrayList _WildBonus = new ArrayList()
    {
        0,
        1,
        3,
        7,
        6,
        9
    };

    /// <summary>
    /// Every result button funnels through here with a one-entry table, passed on unchanged.
    /// </summary>
    void TestBet(Hashtable addtional)
    {
        DebugUtils.Assert(Game.Instance.SlotMachine != null, "test should have slot machine");
        Game.Instance.SlotMachine.DebugSpin(addtional);
    }

    /// <summary>
    /// Set to false only by the Hide Test button, and nothing in this class sets it back, so the
    /// buttons stay hidden for the rest of the component's life.
    /// </summary>
    bool _currentEnable = true;

    void OnGUI()
    {
        if (Config.PRODUCTION_VERSION)
        {
            return;
        }


        if (_currentEnable == false)
        {
            return;
        }

        // Buttons are 120 by 30 design units, stacked downward in 30-unit steps from the top; x is
        // the screen width minus the scaled width, so they sit flush with the right edge.
        if (GUI.Button(new Rect(Screen.width - ScreenWidth(120), ScreenHeight(0), ScreenWidth(120), ScreenHeight(30)), "test view"))
        {
            Hashtable bet = new Hashtable() { { "view", _allWView}};
            TestBet(bet);
        }

        if (GUI.Button(new Rect(Screen.width - ScreenWidth(120), ScreenHeight(30), ScreenWidth(120), ScreenHeight(30)), "5 scatter"))
        {
            Hashtable bet = new Hashtable() { { "view", _FreeView} };
            TestBet(bet);
        }
        if (GUI.Button(new Rect(Screen.width - ScreenWidth(120), ScreenHeight(60), ScreenWidth(120), ScreenHeight(30)), "Wild Bonus"))
        {
            Hashtable bet = new Hashtable() { { "wild_bonus", _WildBonus } };
            TestBet(bet);
        }

        if (GUI.Button(new Rect(Screen.width - ScreenWidth(120), ScreenHeight(90), ScreenWidth(120), ScreenHeight(30)), "Bonus Trigger"))
        {
            Hashtable bet = new Hashtable() { { "view", _BonusView} };
            TestBet(bet);
        }

        if (GUI.Button(new Rect(Screen.width - ScreenWidth(120), ScreenHeight(120), ScreenWidth(120), ScreenHeight(30)), "Toggle UI"))
        {
            // UICamera stays null when Start found no camera named UI Camera.
            UICamera.enabled = !UICamera.enabled;
        }
        if (GUI.Button(new Rect(Screen.width - ScreenWidth(120), ScreenHeight(120), ScreenWidth(120), ScreenHeight(30)), "Toggle UI"))
        {
            UICamera.enabled = !UICamera.enabled;
        }

        if (GUI.Button(new Rect(Screen.width - ScreenWidth(120), ScreenHeight(150), ScreenWidth(120), ScreenHeight(30)), "Hide Test button"))
        {
            _currentEnable = false;
        }

        if (GUI.Button(new Rect(Screen.width - ScreenWidth(120), ScreenHeight(180), ScreenWidth(120), ScreenHeight(30)), "Toggle special UIs"))
        {
            // All objects in Toggles follow one shared flag, so after each press they are all
            // active or all inactive, whatever their earlier states were.
            _testToggle = !_testToggle;
            foreach (GameObject to in Toggles)
            {
                to.SetActive(_testToggle);
            }
        }

        if (GUI.Button(new Rect(Screen.width - ScreenWidth(120), ScreenHeight(210), ScreenWidth(120), ScreenHeight(30)), "Quick Stop"))
        {
            // Goes through SlotMachine.Instance, not the Game.Instance.SlotMachine that TestBet
            // uses.
            SlotMachine.Instance.Fsm.SendEvent("STOPPED_BY_USER");
        }
    }

    // Use this for initialization
    void Start()
    {
        Debuger.Log("MachineBetTest name " + gameObject.name);
        // Camera.allCameras lists only enabled cameras, so a UI Camera that is disabled at this
        // point is not found; the first name match wins.
        var cameras = Camera.allCameras;
        foreach (Camera c in cameras)
        {
            if (c.name == "UI Camera")
            {
                UICamera = c;
                break;
            }
        }

    }

}
