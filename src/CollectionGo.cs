/*
 * Enables the Animator on press and loads the Collection scene 0.36 seconds after release. Both
 * events set DataInfo.isSave so that listening scripts store their progress first.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class CollectionGo :MonoBehaviour , IPointerDownHandler, IPointerUpHandler
{
    Animator anim;
    private void Awake()
    {
        anim = GetComponent<Animator>();
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        anim.enabled = true;
        DataInfo.instance.isSave = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Invoke("Go",0.36f);
        DataInfo.instance.isSave = true;
    }

    private void Go()
    {
        SceneManager.LoadScene("Collection");
    }
}
