using UnityEngine;

/// <summary>
/// The grown-ups' check, on the object that carries a SelectTextEngine. Show asks a question from
/// the parental XML of the current language on that engine: one right answer among wrong ones, that
/// a small child cannot read or work out. The engine then dispatches "success", "failure" or
/// "closed" to whoever listens to it.
/// </summary>
public class ParentalControl : MonoBehaviour
{
	private const string PATH_XML = "xml/";
	private const string NAME_XML = "/parental_questions";
	private const string AGE_RANGE = "adults";

	public void Show()
	{
		ParserXML parser = new ParserXML(PATH_XML + FenteVioManager.Instance.GetLanguageStr().ToLower() + NAME_XML);
		DataEngine data = parser.GetDataEngine(AGE_RANGE);
		// No sound: the question is for the grown-up to read, not to be read out to the child.
		this.gameObject.GetComponent<SelectTextEngine>().Init(data.Question, null, data.GetItemsText(), data.GetIdSuccess(), data.ID, null);
	}
}
