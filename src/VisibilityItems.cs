/*
 * Static helpers that show or hide game objects, either at once by toggling Renderer and Collider
 * components or with a fade through each object's SCFade. The instant path covers a parent and its
 * direct children, ShowAllFade and HideAllFade walk the whole hierarchy, and the item versions
 * fade given objects. Fading in enables collider and renderer before the fade starts, while fading
 * out leaves them on until SCFade raises completeFadeOut, when CompleteFadeOutItem turns them off.
 */
using UnityEngine;

/*
	Visibility items
*/
public static class VisibilityItems
{
	public static void ShowItems(GameObject parent, bool isShowParent = true)
	{
		doSimpleShowItems(parent, true, isShowParent);
	}

	public static void HideItems(GameObject parent, bool isShowParent = false)
	{
		doSimpleShowItems(parent, false, isShowParent);
	}

	/// <summary>
	/// The parent's renderer follows isShowParent, apart from isShow; every direct child must have
	/// a Renderer here, while its collider is checked first.
	/// </summary>
	private static void doSimpleShowItems(GameObject parent, bool isShow, bool isShowParent)
	{
		if(parent.gameObject.GetComponent<Renderer>() != null)
		{
			parent.gameObject.GetComponent<Renderer>().enabled = isShowParent;
		}
		
		foreach(Transform child in parent.GetComponent<Transform>())
		{
			child.gameObject.GetComponent<Renderer>().enabled = isShow;
			
			if(child.gameObject.GetComponent<Collider>() != null)
			{
				child.gameObject.GetComponent<Collider>().enabled = isShow;			
			}
		}
	}

	/* FADE */
	public static void ShowAllFade(GameObject parent, bool isShowParent = true, float duration = 0.3f, float delay = 0f)
	{
		doShowAll(parent, true, isShowParent, duration, delay);
	}

	public static void HideAllFade(GameObject parent, bool isHideParent = true, float duration = 0.3f, float delay = 0f)
	{
		doShowAll(parent, false, isHideParent, duration, delay);
	}

	/// <summary>
	/// Recurses through the whole hierarchy; each child gets doShowFade once, from the line after its
	/// own recursive call.
	/// </summary>
	private static void doShowAll(GameObject parent, bool isShow, bool alsoParent, float duration = 0.3f, float delay = 0f)
	{
		if(alsoParent)
		{
			doShowFade(parent, isShow, duration, delay);
		}
		
		foreach(Transform child in parent.GetComponent<Transform>())
		{
			doShowAll(child.gameObject, isShow, false, duration, delay);
			doShowFade(child.gameObject, isShow, duration, delay);
		}
	}

	public static void ShowItemsFade(GameObject[] items, float duration = 0.3f, float delay = 0f)
	{
		doShowItemsFade(items, true, duration, delay);
	}

	public static void HideItemsFade(GameObject[] items, float duration = 0.3f, float delay = 0f)
	{
		doShowItemsFade(items, false, duration, delay);
	}

	private static void doShowItemsFade(GameObject[] items, bool isShow, float duration = 0.3f, float delay = 0f)
	{
		foreach(GameObject item in items)
		{
			doShowFade(item.gameObject, isShow, duration, delay);
		}
	}

	public static void ShowFade(GameObject item, float duration = 0.3f, float delay = 0f)
	{
		doShowFade(item, true, duration, delay);
	}

	public static void HideFade(GameObject item, float duration = 0.3f, float delay = 0f)
	{
		doShowFade(item, false, duration, delay);
	}

	/// <summary>
	/// Objects without an SCFade are left unchanged when showing and hiding alike. A delay of
	/// exactly zero starts the fade at once; any other value uses the delayed start.
	/// </summary>
	private static void doShowFade(GameObject item, bool isShow, float duration, float delay)
	{
		SCFade fade = item.GetComponent<SCFade>();
		if(fade != null)
		{
			if(isShow)
			{
				if(item.GetComponent<Collider>() != null)
				{
					item.GetComponent<Collider>().enabled = true;			
				}
				if(item.GetComponent<Renderer>() != null)
				{
					item.GetComponent<Renderer>().enabled = true;
				}
				fade.Init();
				if(delay == 0f)
				{
					fade.StartFadeIn(duration);
				}
				else
				{
					fade.StartDelayFadeIn(duration, delay);
				}
			}
			else
			{
				fade.Init();
				if(delay == 0f)
				{
					fade.StartFadeOut(duration);
				}
				else
				{
					fade.StartDelayFadeOut(duration, delay);
				}
				// On completeFadeOut the object's collider and renderer are switched off, so a
				// hidden item no longer takes ray hits.
				fade.addEventListener("completeFadeOut", new DataEventHandlerFunction(CompleteFadeOutItem));
			}
		}
	}

	private static void CompleteFadeOutItem(CEvent e)
	{
		// The dispatcher is cast to SCFade; doShowFade subscribes this handler only on SCFade
		// components.
		SCFade dispatcher = (SCFade) e.dispatcher;
		if(dispatcher.gameObject.GetComponent<Collider>() != null)
		{
			dispatcher.gameObject.GetComponent<Collider>().enabled = false;			
		}
		if(dispatcher.gameObject.GetComponent<Renderer>() != null)
		{
			dispatcher.gameObject.GetComponent<Renderer>().enabled = false;
		}
	}
}
