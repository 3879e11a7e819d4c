/*
 * Creates the database through OperatingDB in Start, then loads the Start scene when the assigned
 * panel Button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class InitSql : MonoBehaviour
{
    public Button panel;
    private void Awake()
    {

    }
    private void Start()
    {
        OperatingDB.instance.CreateDataBase();
        panel.onClick.AddListener(() =>
        {
            OnClickPanel();
        });
    }
    private void OnClickPanel()
    {
        SceneManager.LoadScene("Start");
    }
}
