/*
 * On Android, loads the "HP" scene in any frame where the Escape key, which is the device back
 * key, is held.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackToHP : MonoBehaviour {

    // Update is called once per frame
    void Update () {

        //判断手机端返回键是否点击
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKey(KeyCode.Escape))
            {
                SceneManager.LoadScene("HP");
            }
        }

    }
}
