/*
 * Opens the detail panel for one collection entry when its button is clicked, but only if the
 * stored count for that entry is above zero. It also shows the share button only when the saved
 * setting is "1".
 */
using UnityEngine;

public class ButtonClick : MonoBehaviour {

    public static ButtonClick _instance;

    void Start()
    {
        // Assigned in Start, so the instance that started last is the one kept.
        _instance = this;
    }
    public void OnClick()
    {
        // The entry id is the parent's name with its first five characters removed; a
        // six-character name ending in 3 gives "3". The id is kept in DataInfo.tmp for the back
        // button.
        MonoSingleton<DataInfo>.instance.tmp = transform.parent.name.Substring(5, transform.parent.name.Length - 5);
        // ReadHPCount stores its result in DataInfo.ReadHPCounts, which is read on the next line,
        // so the two must stay in this order; int.Parse throws if the stored text is not a number.
        MonoSingleton<OperatingDB>.instance.ReadHPCount(MonoSingleton<DataInfo>.instance.tmp);
        string HPCount = MonoSingleton<DataInfo>.instance.ReadHPCounts;
        if(int.Parse(HPCount) > 0)
        {
            // Detail panels sit under the fourth ancestor's third child in id order, so id 3
            // activates child index 2; the third ancestor, which holds the list, is hidden.
            transform.parent.parent.parent.parent.GetChild(2).GetChild(int.Parse(MonoSingleton<DataInfo>.instance.tmp) - 1).gameObject.SetActive(true);
            transform.parent.parent.parent.gameObject.SetActive(false);
            // Tells CollectionController.OnClickBack to close this detail panel instead of leaving
            // the scene.
            MonoSingleton<DataInfo>.instance.isDetailBack = true;
            MonoSingleton<OperatingDB>.instance.StartSound3Read();
            string isHaveWechat = MonoSingleton<DataInfo>.instance.StartSound3Read;
            if (isHaveWechat == "1")
            {
                transform.parent.parent.parent.parent.GetChild(4).gameObject.SetActive(true);//直接设置分享按钮显示
            }
            else
            {
                transform.parent.parent.parent.parent.GetChild(4).gameObject.SetActive(false);//直接设置分享按钮关闭
            }
        }
    }
}
