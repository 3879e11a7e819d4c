using UnityEngine;

/// Camera scene state that Guaiwu reports to.
public class CameraGetController : MonoBehaviour
{
    public static CameraGetController _instance;
    /// True while the monster is drawn.
    public bool isInWindow;

    void Start()
    {
        _instance = this;
    }
}
