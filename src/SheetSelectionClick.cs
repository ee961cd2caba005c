/*
 * Forwards pointer down and click on this object to the GameObject named "CustomizationPopUp",
 * found once at Start, by SendMessage with this GameObject as the argument; a missing handler is
 * not an error.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SheetSelectionClick : MonoBehaviour , IPointerDownHandler, IPointerClickHandler{
  
    private GameObject mMainGameobject;

	// Use this for initialization
	void Start () {

        mMainGameobject = GameObject.Find("CustomizationPopUp");
	}

    public void OnPointerDown(PointerEventData eventData)
    {
        mMainGameobject.SendMessage("OnPointerDown", gameObject, SendMessageOptions.DontRequireReceiver);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        mMainGameobject.SendMessage("OnPointerClick", gameObject, SendMessageOptions.DontRequireReceiver);
    }
}
