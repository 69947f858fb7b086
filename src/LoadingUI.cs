/*
 * Shows a loading panel with a progress slider while switching scenes. LoadGame loads build index
 * 2 asynchronously: the coroutine holds scene activation back, Update eases the slider toward the
 * load progress and releases activation once the slider nearly reaches 1, and the coroutine then
 * shows GameUI and hides the panel. LoadMenu, LoadLvUp and EndlessAccountLoadUI instead load build
 * index 1 synchronously, stop the UI and FX sound groups, open their target screen and hide the
 * panel again within the same call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class LoadingUI : UPanelBase<LoadingUI>
{
    public const string C_NAME = "LoadingUI";
    public Slider slider;
    public Text m_textProgress;
    private AsyncOperation operation = null;
    /// <summary>
    /// Value the slider eases toward each frame; it becomes 1 once loading reports 0.9.
    /// </summary>
    private float targetValue = 0;
    public static void LoadGame(bool isTry = false)
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(LoadingUI.C_NAME, null, true);
        if (!isTry)
            MenuUI.Instance.HidePanelSelf(true);
        LoadingUI.Instance.OpenLoadScene();
        LoadingUI.Instance.ClearAudio();
    }
    void ClearAudio()
    {
        USoundManager.StopGroup("UI");
        USoundManager.StopGroup("FX");
    }
    public void OpenLoadScene()
    {
        slider.value = 0;
        StartCoroutine(AsyncLoading());

    }

    IEnumerator AsyncLoading()
    {
        operation = SceneManager.LoadSceneAsync(2);
        // While activation is held back, Unity stops the load at progress 0.9, so the yield below
        // waits until Update sets allowSceneActivation to true.
        operation.allowSceneActivation = false;
        yield return operation;
        yield return new WaitForSeconds(0.2f);
        //切换场景
        GameUI.Show();
        HidePanelSelf(true);
    }
    private void Update()
    {
        // Null until AsyncLoading starts, so no easing or text updates happen before a load
        // begins.
        if (operation == null) return;
        targetValue = operation.progress;
        if (operation.progress >= 0.9f)
        {
            //operation.progress的值最大为0.9
            targetValue = 1;
        }
        // Each frame closes a share of the gap equal to deltaTime times 15; at 60 fps that is
        // 0.25, so from 0 the slider reaches about 0.44 after two frames.
        if (targetValue != slider.value)
        {
            //插值运算
            slider.value = Mathf.Lerp(slider.value, targetValue, Time.deltaTime * 15);
        }

        m_textProgress.text = ((int)(slider.value * 100)).ToString() + "%";
        //如果差距很小直接进入
        if (Mathf.Abs(slider.value - 1) <= 0.01f)
        {
            // Releasing activation lets the load finish, which ends the wait in AsyncLoading.
            operation.allowSceneActivation = true;
        }
    }

    public static void LoadMenu()
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(LoadingUI.C_NAME, null, true);
        GameUI.Instance.HidePanelSelf(true);
        UnityEngine.SceneManagement.SceneManager.LoadScene(1);  
        LoadingUI.Instance.ClearAudio();
        MenuUI.Show();

        LoadingUI.Instance.HidePanelSelf(true);
    }
    public static void LoadLvUp(int section)
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(LoadingUI.C_NAME, null, true);
        GameUI.Instance.HidePanelSelf(true);
        UnityEngine.SceneManagement.SceneManager.LoadScene(1);
        LoadingUI.Instance.ClearAudio();
        LevelUp.Show(null,GameStateType.Enter, section);

        LoadingUI.Instance.HidePanelSelf(true);
    }

    public static void EndlessAccountLoadUI()
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(LoadingUI.C_NAME, null, true);
        GameUI.Instance.HidePanelSelf(true);
        UnityEngine.SceneManagement.SceneManager.LoadScene(1);
        LoadingUI.Instance.ClearAudio();
        DortanorInstanceEasy<LevelInfoManager>.Instance.EndlessAccountUIJump();

        LoadingUI.Instance.HidePanelSelf(true);
    }
}
