/// <summary>
/// An answer option of a question: the text it shows and whether it is the right answer.
/// </summary>
public interface IDataEngine
{
	string GetOptionText();
	bool GetIsSuccess();
}
