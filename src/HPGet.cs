/*
 * Starts a UI element's Animator on press, then on release sets DataInfo.instance.isSave and loads
 * CameraGet 0.26 seconds later.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HPGet : MonoBehaviour,IPointerDownHandler,IPointerUpHandler {

    Animator anim; 
	
    private void Awake()
    {
        anim = GetComponent<Animator>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {

        anim.enabled = true;
   }
    public void OnPointerUp(PointerEventData eventData)
    {

        // Invoke finds Go by name, so renaming Go stops this call without a compile error.
        Invoke("Go", 0.26f);

        DataInfo.instance.isSave = true;

    }

    void Go()
    {
        SceneManager.LoadScene("CameraGet");
    }
   
}
