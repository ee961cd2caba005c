/*
 * Abstract event-dispatching base that can announce SUCCESS and FAILURE, takes the shared manager
 * instance in Awake, and exposes a serialized background object read-only through BgTarget;
 * subclasses must supply InteractiveControl for a ray and Hide.
 */
using UnityEngine;

public abstract class CodeConvention : EventDispatcher 
{
	/* Events */
	public const string SUCCESS = "success";
	public const string FAILURE = "failure";

	/* Others */
	protected FenteVioManager manager;

	[SerializeField]
	private GameObject bgTarget;
	public GameObject BgTarget
	{
		get { return this.bgTarget; }
	}

	protected GameObject closeButton;
	protected GameObject popup;

	/* Standard methods */
	protected void Awake()
	{
		manager = FenteVioManager.Instance;
	}

	public void TestPublicMethod()
	{

	}

	public void Init(int idEngine = 0, string phrase = "")
	{

	}

	protected abstract void InteractiveControl(Ray ray);
	protected abstract void Hide();

	private void TestPrivateMethod()
	{

	}
}
