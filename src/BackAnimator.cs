/*
 * Drives a pressed-state animation on a UI element through pointer down and up events, using the
 * Animator bool "help" for the object named ButtonHelp6 and "isCollection" for every other object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BackAnimator : MonoBehaviour,IPointerDownHandler, IPointerUpHandler {

    private Animator anim;
	// Use this for initialization
	void Awake () {
        anim = GetComponent<Animator>();
        // Starts with the press flag cleared so the Animator does not begin in its pressed state.
        anim.SetBool("isCollection", false);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        anim.enabled = true;
        if (transform.name == "ButtonHelp6")
        {
            anim.SetBool("help", true);
        }
        else
        {
            anim.SetBool("isCollection", true);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (transform.name == "ButtonHelp6")
        {
            anim.SetBool("help", false);
        }
        else if(transform.name == "PanelManBack")
        {
            anim.SetBool("isCollection", false);
            // On release, PanelManBack activates the second child of the first child of its
            // grandparent, then hides its own parent.
            transform.parent.parent.GetChild(0).GetChild(1).gameObject.SetActive(true);
            transform.parent.gameObject.SetActive(false);
        }
        else
        {
            anim.SetBool("isCollection", false);
        }

    }
}
