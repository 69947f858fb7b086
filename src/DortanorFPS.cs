/*
 * Shows a frame-rate label plus a hidden row of time-scale buttons, drawn with IMGUI. Update
 * counts frames and watches for taps; OnGUI draws the label on each event and draws the buttons
 * only while speedBln is set. Five quick taps in the top-left corner near the label, each within
 * half a real second of the previous one, toggle that row. Awake keeps the GameObject across scene
 * loads. It must build the label style before the button style, because InitSpeed copies its font
 * size.
 */
using UnityEngine;

public class DortanorFPS : MonoBehaviour
{
    /// <summary>
    /// Read only in Awake when the styles are built, so later changes do not recolor the text.
    /// </summary>
    [DortanorInspectorLabel("字体颜色")]
    public Color fontColor = Color.red;

    Rect labRec = new Rect(10, 10, 100, 32);
    GUIStyle sty;
    Texture2D bg;
    float fpsNum = 0;
    int count = 0;
    float time = 0;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        InitFps();
        InitSpeed();
    }

    void Update()
    {
        UpdateSpeed();
        UpdateTouch();
    }

    void OnGUI()
    {
        GUIFPS();
        GUISpeed();
    }

    #region FPS
    void InitFps()
    {
        if (Screen.width > Screen.height)
        {
            // On a 1920-wide landscape screen the label is 345.6 wide and 86.4 high, inset 21.6
            // from the corner. Its font size is round(12 * 345.6 / 50) = 83.
            labRec.width = Screen.width * 0.18f;
        }
        else
        {
            labRec.width = Screen.width * 0.21f;
        } 
        
        labRec.height = labRec.width * 0.25f;
        labRec.x = labRec.height * 0.25f;
        labRec.y = labRec.height * 0.25f;
        sty = new GUIStyle();
        sty.normal.textColor = fontColor;
        sty.fontSize = Mathf.RoundToInt(12 * labRec.width / 50);
        bg = Texture2D.blackTexture;
    }

    void UpdateSpeed()
    {
        count++;
        time += Time.unscaledDeltaTime;

        // Counts frames over half a real second, whatever the time scale, and doubles them;
        // subtracting 0.5 keeps the leftover time for the next window.
        if (time >= 0.5f)
        {
            fpsNum = count * 2;
            count = 0;
            time -= 0.5f;
        }
    }

    void GUIFPS()
    {
        GUI.Box(labRec, bg);
        GUI.Label(labRec, "FPS:" + Mathf.RoundToInt(fpsNum), sty);
    }
    #endregion

    #region Speed
    float[] speedArr = new float[5] { 0.2f, 0.5f, 1f, 2f, 3f };
    bool speedBln = false;
    float lastTapTime;
    Rect speedRect = new Rect();

    void InitSpeed()
    {
        // Screen.width / 8 is integer division; for example, 1920 gives 240 for both the button
        // width and its start x.
        speedRect.x = speedRect.width = Screen.width / (speedArr.Length + 3);

        speedRect.height = Screen.height / (Screen.width > Screen.height ? 10 : 20);
        speedRect.y = speedRect.height / 3;
        btnSty = new GUIStyle();

        // Texture sides are 90% of the button size, rounded down to an even number: a 240 by 108
        // button gives a 216 by 96 texture.
        Texture2D speedbg = new Texture2D(
            Mathf.RoundToInt(speedRect.width * 0.9f) / 2 * 2,
            Mathf.RoundToInt(speedRect.height * 0.9f) / 2 * 2, TextureFormat.RGB24,
            false, true);
        btnSty.normal.background = speedbg;
        btnSty.fontSize = sty.fontSize;
        btnSty.normal.textColor = fontColor;
    }

    GUIStyle btnSty;
    void GUISpeed()
    {
        if (speedBln)
        {
            // x is reset on every draw, so with width 240 the buttons sit at 480, 744, 1008, 1272
            // and 1536.
            speedRect.x = speedRect.width * 2;
            for (int i = 0; i < speedArr.Length; i++)
            {
                if (GUI.Button(speedRect, speedArr[i] + "", btnSty))
                {
                    Time.timeScale = speedArr[i];
                }
                speedRect.x += speedRect.width * 1.1f;
            }
        }
    }

    #endregion

    int touchNum = 0;
    void UpdateTouch()
    {
        // Only the Windows editor reads the mouse. Everywhere else a single-finger touch is
        // required, and multi-touch is ignored.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            if (Input.GetMouseButtonDown(0))
            {
                UpdateTouch(Input.mousePosition);
            }
        }
        else
        {
            if (Input.touchCount == 1)
            {
                Touch touch = Input.touches[0];
                if (touch.phase == TouchPhase.Began)
                {
                    UpdateTouch(touch.position);
                }
            }
        }
    }

    void UpdateTouch(Vector2 tapPos)
    {
        // A tap more than half a real second after the last one only restarts the timing and
        // leaves touchNum as it is.
        if (Time.realtimeSinceStartup - lastTapTime > 0.5f)
        {
            lastTapTime = Time.realtimeSinceStartup;
            return;
        }
        lastTapTime = Time.realtimeSinceStartup;
        // Input positions measure y from the bottom, so this tests a top-left region about twice
        // the label's far edges. A tap anywhere else resets the count.
        if (tapPos.x < labRec.xMax * 2 && tapPos.y > Screen.height - labRec.yMax * 2)
        {
            touchNum += 1;
            if (touchNum >= 5)
            {
                touchNum = 0;
                speedBln = !speedBln;
            }
        }
        else
        {
            touchNum = 0;
        }
    }

    string GetSpeedLab()
    {
        if (speedBln)
        {
            return "\nTS:" + Time.timeScale;
        }
        else return "";
    }
}
