/*
 * On Android, quits the app when the back key (Escape) is released twice within two seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class QuitGo : MonoBehaviour {

    #region 安卓手机上物理键退出游戏

    private float doubleClickStart = 0;
    private float doubleClickTime = 2;

    void Update() {
        if (Application.platform == RuntimePlatform.Android) {
            //监听返回键
            OnDoubleClickQuit();
 
        }
    }

    /// <summary>
    /// 双击退出
    /// </summary>
    private void OnDoubleClickQuit() {
        if (Input.GetKeyUp(KeyCode.Escape)) {
            // Example: a release at 10 s arms the timer. A second release at 11.5 s quits, while
            // one at 13 s only re-arms it.
            if (Time.time - doubleClickStart > doubleClickTime) {
                doubleClickStart = Time.time;
            }else {
                Application.Quit();
            }
        }
    }
    #endregion
}
