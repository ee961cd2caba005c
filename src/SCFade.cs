using UnityEngine;

/// <summary>
/// Fades the alpha of what this object shows: a Uni2DSprite's vertex colour, a TextMesh, a
/// GUITexture, a GUIText or the renderer's material, the first found in that order. A fade in goes
/// from the current alpha to the alpha the object had when first set up (its shown alpha, e.g. 0.5
/// for a GUITexture), a fade out from the current alpha to 0. Only this object is faded, not its
/// children. "completeFadeIn" or "completeFadeOut" is dispatched on the frame the fade ends.
/// </summary>
public class SCFade : EventDispatcher
{
	private const string COMPLETE_FADE_IN = "completeFadeIn";
	private const string COMPLETE_FADE_OUT = "completeFadeOut";

	private Uni2DSprite sprite;
	private TextMesh textMesh;
	private GUITexture guiTexture;
	private GUIText guiText;
	private Renderer objectRenderer;
	private bool hasShownAlpha;
	private float shownAlpha = 1f;

	private bool isFading;
	private bool isFadeIn;
	private float delay;
	private float duration;
	private float elapsed;
	private float startAlpha;

	private void Awake()
	{
		Init();
	}

	/// <summary>
	/// Finds what the object shows. The shown alpha is kept the first time something is found, so
	/// calling this again before each fade (as VisibilityItems does) does not change it.
	/// </summary>
	public void Init()
	{
		this.sprite = this.gameObject.GetComponent<Uni2DSprite>();
		this.textMesh = this.gameObject.GetComponent<TextMesh>();
		this.guiTexture = this.gameObject.GetComponent<GUITexture>();
		this.guiText = this.gameObject.GetComponent<GUIText>();
		this.objectRenderer = this.gameObject.GetComponent<Renderer>();
		if(!this.hasShownAlpha && (this.sprite != null || this.textMesh != null || this.guiTexture != null || this.guiText != null || this.objectRenderer != null))
		{
			this.shownAlpha = GetAlpha();
			this.hasShownAlpha = true;
		}
	}

	public void StartFadeIn(float duration)
	{
		StartFade(true, duration, 0f);
	}

	public void StartFadeOut(float duration)
	{
		StartFade(false, duration, 0f);
	}

	public void StartDelayFadeIn(float duration, float delay)
	{
		StartFade(true, duration, delay);
	}

	public void StartDelayFadeOut(float duration, float delay)
	{
		StartFade(false, duration, delay);
	}

	/// <summary>
	/// A new fade replaces the one running or waiting, whose event is then never sent.
	/// </summary>
	private void StartFade(bool isFadeIn, float duration, float delay)
	{
		this.isFadeIn = isFadeIn;
		this.duration = duration;
		this.delay = delay;
		this.elapsed = 0f;
		this.isFading = true;
		if(delay <= 0f)
		{
			this.startAlpha = GetAlpha();
			// A fade without duration shows its end at once, so a fade started right after it
			// begins from there. Its event still comes on the next frame, so listeners added just
			// after this call hear it.
			if(duration <= 0f)
			{
				SetAlpha(GetEndAlpha());
			}
		}
	}

	private void Update()
	{
		if(!this.isFading)
		{
			return;
		}
		if(this.delay > 0f)
		{
			this.delay -= Time.deltaTime;
			if(this.delay > 0f)
			{
				return;
			}
			this.startAlpha = GetAlpha();
		}
		this.elapsed += Time.deltaTime;
		float progress = this.duration > 0f ? this.elapsed / this.duration : 1f;
		SetAlpha(Mathf.Lerp(this.startAlpha, GetEndAlpha(), progress));
		if(progress >= 1f)
		{
			this.isFading = false;
			dispatch(this.isFadeIn ? COMPLETE_FADE_IN : COMPLETE_FADE_OUT);
		}
	}

	private float GetEndAlpha()
	{
		return this.isFadeIn ? this.shownAlpha : 0f;
	}

	private float GetAlpha()
	{
		if(this.sprite != null)
		{
			return this.sprite.VertexColor.a;
		}
		if(this.textMesh != null)
		{
			return this.textMesh.color.a;
		}
		if(this.guiTexture != null)
		{
			return this.guiTexture.color.a;
		}
		if(this.guiText != null)
		{
			return this.guiText.color.a;
		}
		if(this.objectRenderer != null)
		{
			return this.objectRenderer.material.color.a;
		}
		return this.shownAlpha;
	}

	private void SetAlpha(float alpha)
	{
		if(this.sprite != null)
		{
			this.sprite.VertexColor = WithAlpha(this.sprite.VertexColor, alpha);
		}
		else if(this.textMesh != null)
		{
			this.textMesh.color = WithAlpha(this.textMesh.color, alpha);
		}
		else if(this.guiTexture != null)
		{
			this.guiTexture.color = WithAlpha(this.guiTexture.color, alpha);
		}
		else if(this.guiText != null)
		{
			this.guiText.color = WithAlpha(this.guiText.color, alpha);
		}
		else if(this.objectRenderer != null)
		{
			this.objectRenderer.material.color = WithAlpha(this.objectRenderer.material.color, alpha);
		}
	}

	private static Color WithAlpha(Color color, float alpha)
	{
		return new Color(color.r, color.g, color.b, alpha);
	}
}
