// Stand-in for Uni2D (2D sprite asset): Uni2DSprite with its vertex colour (white unless set) and its
// sprite animation (none unless the scene gives one), and Uni2DSpriteAnimation with its number of
// frames and the frame shown. Nothing is drawn: the values are kept for the scripts that read them.
using System;
using UnityEngine;

public class Uni2DSprite : MonoBehaviour
{
	[SerializeField] private Color vertexColor = Color.white;

	public Uni2DSpriteAnimation spriteAnimation;

	public Color VertexColor
	{
		get
		{
			return this.vertexColor;
		}
		set
		{
			this.vertexColor = value;
		}
	}
}

[Serializable]
public class Uni2DSpriteAnimation
{
	[SerializeField] private int frameCount;
	[SerializeField] private int frameIndex;

	// Instantiate copies the animation through this one.
	private Uni2DSpriteAnimation()
	{
	}

	public Uni2DSpriteAnimation(int frameCount)
	{
		this.frameCount = frameCount;
	}

	public int FrameCount
	{
		get
		{
			return this.frameCount;
		}
	}

	public int FrameIndex
	{
		get
		{
			return this.frameIndex;
		}
		set
		{
			this.frameIndex = value;
		}
	}
}
