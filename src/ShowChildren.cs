/*
 * Switches the Renderer and Collider of each direct child on or off, skipping missing components;
 * Flip alternates hide and show, starting from shown. Grandchildren are not touched.
 */
using UnityEngine;

public class ShowChildren: MonoBehaviour 
{
		private bool mIsShow = true;

		public void Flip()
		{
			if(mIsShow)
			{
				Hide();
			}
			
			else
			{
				Show();
			}

			// Only Flip changes mIsShow; Show and Hide leave it as it is.
			mIsShow = !mIsShow;
		}

		public void Show()
		{
			showItems();
		}

		public void Hide()
		{
			showItems(false);
		}

		private void showItems(bool isShow = true)
		{
			foreach(Transform child in this.gameObject.GetComponent<Transform>())
			{
				if(child.gameObject.GetComponent<Renderer>() != null)
				{
					child.gameObject.GetComponent<Renderer>().enabled = isShow;			
				}

				if(child.gameObject.GetComponent<Collider>() != null)
				{
					child.gameObject.GetComponent<Collider>().enabled = isShow;			
				}
			}
		}
}
