/*
 * Plays a press animation by setting the Animator bool "isButton" while the pointer is down and
 * clearing it on release.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ButtonAnimationController : MonoBehaviour,IPointerDownHandler, IPointerUpHandler {
    private Animator anim;
    // Use this for initialization
    void Awake () {
        anim = GetComponent<Animator>();
        anim.SetBool("isButton", false);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Pointer down re-enables the Animator before setting the flag, so the animation plays
        // even if the Animator was disabled.
        anim.enabled = true;
        anim.SetBool("isButton", true);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        anim.SetBool("isButton", false);
    }
}
