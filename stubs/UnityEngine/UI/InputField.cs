// Stand-in for UnityEngine.UI.InputField: a text box. There is no keyboard: the host's
// `type TEXT` command sets its text.
namespace UnityEngine.UI
{
	public class InputField : Selectable
	{
		private string textValue = "";

		/// <summary>The text typed so far; null reads back as empty, as in Unity.</summary>
		public string text
		{
			get { return this.textValue; }
			set { this.textValue = value ?? ""; }
		}
	}
}
