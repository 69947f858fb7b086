/*
 * Collects every error and exception Unity logs and lists them as text rows cloned from errorTxt.
 * The panel hides itself on setup but stays subscribed until it is destroyed, so errors logged
 * while it is hidden are kept and shown when it is next enabled. Rows are pooled: existing rows
 * are reused, and extra rows are hidden rather than destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LogUI : UPanelBase<LogUI> {

	private const string C_NAME = "LogUI";

    public Transform txtParentTran = null;

    public Text errorTxt = null;

    private List<string> errorList = new List<string>();
    private List<Text> txtList = new List<Text>();

    public static void ShowUI()
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(C_NAME);
    }

    public override void _Awake()
    {
        HidePanelSelf();
        Application.logMessageReceived += OnLogMessageResv;
        errorList.Clear();
        txtList.Clear();
	}
    private void OnLogMessageResv(string condition, string stackTrace, LogType type)
    {
        if (type == LogType.Error || type == LogType.Exception)
        {
            // Each entry is the stack trace followed by the message. While the panel is hidden,
            // only the list grows, and _OnEnable rebuilds the rows later.
            errorList.Add(stackTrace+condition);
            if (gameObject.activeSelf)
                CreateErrorLogInfo();
        }
    }

    public override void _OnEnable()
    {
        CreateErrorLogInfo();
    }

    private void OnDestroy()
    {
        Application.logMessageReceived -= OnLogMessageResv;
    }
    

    private void CreateErrorLogInfo()
    {
        if (errorList == null || errorList.Count <= 0)
        {
            txtParentTran.gameObject.SetActive(false);
            return;
        }
        txtParentTran.gameObject.SetActive(true);
        int i = 0;
        for (; i < errorList.Count ;i++)
        {
            string txt = errorList[i];
            Text txtObj = null;
            if (txtList.Count > i)
                txtObj = txtList[i];
            else
            {
               GameObject obj =  Instantiate<GameObject>(errorTxt.gameObject);
                DortanorMonoUtil.ResetLocal(obj.transform,txtParentTran);
                txtObj = obj.GetComponent<Text>();
                txtList.Add(txtObj);
            }
            txtObj.text = txt;
            txtObj.gameObject.SetActive(true);
        }
        // For example, three errors and five pooled rows leave rows 3 and 4 hidden.
        i = errorList.Count;
        for (; i < txtList.Count;i++)
        {
            txtList[i].gameObject.SetActive(false);
        }
    }



    public void ClearErrorInfo()
    {
        // The pooled rows are kept; with the list empty, the rebuild only hides their parent.
        errorList.Clear();
        CreateErrorLogInfo();
    }

    public void OnCloseUICLick()
    {
        HidePanelSelf(false);
    }
}
