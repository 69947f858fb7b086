/*
 * Runtime debug overlay drawn with IMGUI. Show creates a single instance, which switches between a
 * top button bar and three panels: a log buffer, time-scale presets, and a toggle for a
 * DortanorFPS counter on its own GameObject. OnGUI draws whichever panel the type field selects on
 * each GUI event, and each panel's back button returns to the bar. Log lines arrive through the
 * static Log method and are dropped while no instance exists; the text buffer lives only in that
 * instance. Awake sizes the buttons and stores the instance, so it must run before any drawing.
 */
using System.Text;
using UnityEngine;

namespace Dortanor.Tool
{
    public class DortanorToolView : MonoBehaviour
    {
        #region 对外
        /// <summary>
        /// Set in Awake; Show and Log both use it to find the live overlay.
        /// </summary>
        private static DortanorToolView instance;

        public static void Show()
        {
            // Adding the component runs its Awake at once, which stores it in instance, so later
            // calls add nothing.
            if (instance == null)
            {
                new GameObject("DortanorLogView").AddComponent<DortanorToolView>();
            }
        }
        #endregion

        #region 私有
        private int fontSize = 28;
        private int btnW;
        private int btnH;

        GUILayoutOption btnWOpt;
        GUILayoutOption btnHOpt;

        private ToolViewType type;
        private bool isToolMini = false;

        void Awake()
        {
            instance = this;

            // Buttons take a sixteenth of the long side and an eighth of the short side. A
            // 1920x1080 landscape screen gives buttons 120 wide by 135 high, and a 1080x1920
            // portrait screen gives 135 by 120.
            if (Screen.width > Screen.height)
            {
                btnW = Screen.width / 16;
                btnH = Screen.height / 8;
            }
            else
            {
                btnW = Screen.width / 8;
                btnH = Screen.height / 16;
            }
            btnWOpt = GUILayout.Width(btnW);
            btnHOpt = GUILayout.Height(btnH);
            type = ToolViewType.TOOL;
            // This overwrites the field initializer, so 28 applies only outside the editor.
            fontSize = Application.isEditor ? 16 : 28;
        }

        void OnGUI()
        {
            switch (type)
            {
                case ToolViewType.TOOL:
                    DrawTool();
                    break;
                case ToolViewType.LOG:
                    DrawLog();
                    break;
                case ToolViewType.TIME_SCALE:
                    DrawTime();
                    break;
                case ToolViewType.FPS:
                    DrawFPS();
                    break;
            }
        }

        GUIStyle btnSty;
        bool CheckBtn(string text)
        {
            // Built lazily because GUI.skin can only be read inside OnGUI; the font size is fixed
            // at first use.
            if(btnSty == null){
                btnSty = new GUIStyle(GUI.skin.button);
                btnSty.fontSize = fontSize;
            }
            return GUILayout.Button(text, btnSty, btnWOpt, btnHOpt);
        }

        #region Tool
        void DrawToolBtn()
        {
            if (CheckBtn("返回")) type = ToolViewType.TOOL;
        }

        void DrawTool()
        {
            if (isToolMini)
            {
                // The collapsed bar is a single half-size button that restores the full bar.
                if (GUILayout.Button("+", GUILayout.Width(btnW / 2), GUILayout.Height(btnH / 2))) isToolMini = false;
            }
            else
            {
                GUILayout.BeginHorizontal();
                if (CheckBtn("收起")) isToolMini = true;
                if (CheckBtn("LOG")) type = ToolViewType.LOG;
                if (CheckBtn("Time")) type = ToolViewType.TIME_SCALE;
                if (CheckBtn("FPS")) type = ToolViewType.FPS;
                GUILayout.EndHorizontal();
            }
        }
        #endregion
        #region LOG
        GUIStyle txtSty;
        string logStr = "";
        int logCount = 0;
        int logLenght = 8192;  //文本长度 大概这样
        Vector2 scrollVec = new Vector2();

        string logFindStr = "";

        public static void Log(StringBuilder str)
        {
            if (instance == null) return;
            instance.LogSelf(str.ToString());
        }

        void LogSelf(string str)
        {
            // The filter is checked as each line arrives: lines without the substring are never
            // stored or numbered, and changing the filter does not rescan text already kept.
            if (!string.IsNullOrEmpty(logFindStr) && !string.IsNullOrEmpty(str))
            {
                if (str.IndexOf(logFindStr) == -1) return;
            }

            // Once the buffer passes 8192 characters, the oldest 4096 are cut. For example, 8200
            // characters shrink to 4104 before the new line is appended, and the cut can fall
            // mid-line.
            if (logStr.Length > logLenght){
                logStr = logStr.Remove(0, logLenght / 2);
            }
            
            // logCount numbers only lines that pass the filter.
            logStr = logStr + "\n[" + (logCount++) + "]" + str;
        }

        void DrawLog()
        {
            GUILayout.BeginHorizontal();
            DrawToolBtn();
            if (DortanorLog.IsOpen)
            {
                // Closing also empties the buffer and resets the line count, so reopening starts a
                // fresh numbered log.
                if (CheckBtn("关")){ 
                    logCount = 0;
                    logStr = "";
                    DortanorLog.Close(); 
                }
            }
            else
            {
                if (CheckBtn("开")) DortanorLog.Open();
            }
            logFindStr = GUILayout.TextField(logFindStr, GUILayout.Width(btnW * 2), btnHOpt);
            GUILayout.EndHorizontal();

            // The scroll area fills the screen below the header row, which keeps one and a half
            // button heights.
            scrollVec = GUILayout.BeginScrollView(scrollVec, GUILayout.Width(Screen.width - 10), GUILayout.Height(Screen.height - btnH * 1.5f));
            
            if(txtSty == null){
                txtSty = new GUIStyle();
                txtSty.fontSize = fontSize;
                txtSty.normal.textColor = UnityEngine.Color.red;
                txtSty.wordWrap = true;
            }
            GUILayout.Label(logStr, txtSty, GUILayout.Width(Screen.width - 30));
            GUILayout.EndScrollView();
        }
        #endregion

        #region Time
        void DrawTime()
        {
            GUILayout.BeginHorizontal();
            DrawToolBtn();
            if (CheckBtn("恢复")) Time.timeScale = 1;
            // The pause label shows the current time scale, so this panel also works as a readout.
            if (CheckBtn("暂停 " + Time.timeScale)) Time.timeScale = 0;
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            if (CheckBtn("0.2X")) Time.timeScale = 0.2f;
            if (CheckBtn("0.6X")) Time.timeScale = 0.6f;
            if (CheckBtn("1.5X")) Time.timeScale = 1.5f;
            if (CheckBtn("2X")) Time.timeScale = 2f;
            if (CheckBtn("3X")) Time.timeScale = 3f;
            GUILayout.EndHorizontal();
        }
        #endregion

        #region FPS
        DortanorFPS fpsObj;

        void DrawFPS()
        {
            GUILayout.BeginHorizontal();
            DrawToolBtn();
            if (fpsObj == null)
            {
                // The counter goes onto this overlay's own GameObject. Unity's overloaded null
                // check makes fpsObj read as null after it is destroyed, so the ADD button comes
                // back.
                if (CheckBtn("ADD")) fpsObj = gameObject.AddComponent<DortanorFPS>();
            }
            else {
                if (CheckBtn("Remove")) 
                {
                    if (Application.isEditor)
                    {
                        DestroyImmediate(fpsObj);
                    }
                    else
                    {
                        Destroy(fpsObj);
                    }
                }
            }
            GUILayout.EndHorizontal();
        }
        #endregion
        #endregion
    }
}
