using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public class SlideShopPage : MonoBehaviour, IEndDragHandler, IBeginDragHandler, IDragHandler
{
    private Vector3 startPos1;

    private Vector3 endPos1;

    public ScrollRect scroll;


    public void OnBeginDrag(PointerEventData eventData)
    {
        startPos1 = eventData.position;
    }


    public void OnEndDrag(PointerEventData eventData)
    {
        endPos1 = eventData.position;

        // A drag to the left calls MoveGrid(true); any other drag, including no horizontal
        // movement at all, calls MoveGrid(false).
        if (endPos1.x - startPos1.x < 0)
        {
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
