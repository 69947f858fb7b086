/*
 * Turns a horizontal swipe over the shop page into one paging call. The drag's start position is
 * stored when it begins and compared with its end position when it ends. The shop panel's MoveGrid
 * then scrolls the icon grid to one end.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public class SlideShopPage : MonoBehaviour, IEndDragHandler, IBeginDragHandler, IDragHandler
{
    private Vector3 startPos;

    private Vector3 endPos;

    public ScrollRect scroll;


    public void OnBeginDrag(PointerEventData eventData)
    {
        // Screen position in pixels; only its x is compared later.
        startPos = eventData.position;
    }


    public void OnEndDrag(PointerEventData eventData)
    {
        endPos = eventData.position;

        // A drag to the left calls MoveGrid(true); any other drag, including no horizontal
        // movement at all, calls MoveGrid(false).
        if (endPos.x - startPos.x < 0)
        {
            // MoveGrid ignores swipes while the 0.5s lock from a previous scroll is still set.
            UPanelBase<ShopUI>.Instance.MoveGrid(true);
        }
        else
        {
            UPanelBase<ShopUI>.Instance.MoveGrid(false);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {

    }

    public void PassEvent<T>(PointerEventData data, ExecuteEvents.EventFunction<T> function)
        where T : IEventSystemHandler
    {
    }
}
