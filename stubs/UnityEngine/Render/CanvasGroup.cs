// Stand-in for UnityEngine.CanvasGroup: the alpha and raycast switch of a group of UI elements.
// As in Unity, alpha is kept within 0..1.
namespace UnityEngine
{
	public class CanvasGroup : Behaviour
	{
		public bool blocksRaycasts = true;

		private float alphaValue = 1f;

		public float alpha
		{
			get { return this.alphaValue; }
			set { this.alphaValue = Mathf.Clamp01(value); }
		}
	}
}
