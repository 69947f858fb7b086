/*
 * Fills one reward slot: loads the item's sprite by its icon name and shows the count, hiding the
 * number when it is zero or less.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemIcon : MonoBehaviour
{
    public Image itemImg = null;
    public Text numTxt = null;

    public void FlushItemIcon(UDataItem itemData,int num)
    {
        numTxt.text = num.ToString();
        numTxt.gameObject.SetActive(num > 0);
        LoadSpriteManager.LoadSpriteByName(itemImg,itemData.icon);
    }
}
