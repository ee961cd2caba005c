/*
 * Fades the colour of a Uni2DSprite, TextMesh or UI Text on the same object between two inspector
 * colours over a set time. StartTransition runs from firstColor to secondColor and ResetTransition
 * runs back; each records the start time and clears updateQuit, and Update then lerps each frame
 * until the elapsed fraction reaches 1. Awake picks the component, preferring Uni2DSprite, then
 * TextMesh, then Text, and throws if none is present.
 */
using UnityEngine;
using UnityEngine.UI;

public class TransitionColor: EventDispatcher 
{
	[SerializeField]
	private Color firstColor = new Color(1f, 1f, 1f, 1f);

	[SerializeField]
	private Color secondColor = new Color(1f, 1f, 1f, 1f);

	private enum Type {
		Uni2DSprite,
		TextMesh,
		Text
	};

	private float beginTime;
	private bool updateQuit = true;

	private Uni2DSprite uni2dType;
	private TextMesh textMeshType;
	private Text textUIType;
	private Type componentType;

	/// <summary>
	/// A value of 1 means first to second colour; any other value means second to first.
	/// </summary>
	private int transition;
	private float duration;

	void Awake()
	{
		Init();
	}

	private void Init()
	{
		uni2dType = this.gameObject.GetComponent<Uni2DSprite>();
		textMeshType = this.gameObject.GetComponent<TextMesh>();
		textUIType = this.gameObject.GetComponent<Text>();
		if(uni2dType == null && textMeshType == null && textUIType == null)
		{
			throw new UnityException("Incorrect usage of SLColor. Apply it to Uni2DSprite, TextMesh or Text objects! Object name is "+gameObject.name);
		}
		if(uni2dType != null)
		{
			componentType = Type.Uni2DSprite;
		}
		else if(textMeshType)
		{
			componentType = Type.TextMesh;
		}
		else if(textUIType)
		{
			componentType = Type.Text;
		}
		
	}

	void Update()
	{
		if(!updateQuit)
		{
			ColorTransition();
		}
	}

	public void ResetTransition(float paramDuration = 0.5f)
	{
		ActiveTransition(paramDuration);
		this.transition = 0;
	}

	public void StartTransition(float paramDuration = 0.5f)
	{
		ActiveTransition(paramDuration);
		this.transition = 1;
	}

	private void ActiveTransition(float paramDuration)
	{
		duration = paramDuration;
		updateQuit = false;
		beginTime = Time.time;
	}

	private void ColorTransition()
	{
		if(transition == 1)
		{
			SetColorValue(firstColor, secondColor, duration);
		}
		else
		{
			SetColorValue(secondColor, firstColor, duration);
		}
	}

	private void SetColorValue(Color beginningColor, Color endingColor, float duration)
	{
		float elapsed = Time.time - beginTime;
		// Fraction of the duration elapsed; Color.Lerp clamps it to 0..1, so 0.25 s into a 0.5 s
		// transition gives 0.5, the midpoint, and the first frame at or past 1 sets the end colour
		// and stops updates.
		float current = elapsed / duration;
		
		switch(componentType)
		{
			case Type.Uni2DSprite: uni2dType.VertexColor = Color.Lerp(beginningColor, endingColor, current); break;
			case Type.TextMesh: textMeshType.color = Color.Lerp(beginningColor, endingColor, current); break;
			case Type.Text: textUIType.color = Color.Lerp(beginningColor, endingColor, current); break;
		}
		
		if(current >= 1)
		{
			updateQuit = true;
		}
	}

}
