/*
 * Clones prefabs at an owner object's position on request: Spawn or SpawnN only records how many
 * clones to make, and the next Update makes them. Each clone can get an SCMove set up with a
 * trajectory, speed, radius and angle, plus a color, alpha, scale and a message. Unset owner falls
 * back to this GameObject, and KillAll destroys the children of the object given to SetParent.
 */
using System;
using UnityEngine;

public class SCSpawner : MonoBehaviour
{
	public GameObject owner;
	
	/// <summary>
	/// When setColor is on, each clone takes one of these at random; with none set it gets opaque
	/// white.
	/// </summary>
	public Color[] colors;
	
	/// If instance is set to not null, use that instead of all the instances array
	public GameObject instance;
	
	/// Instance to spawn
	public GameObject[] instances;

	// Properties
    public float Gravity = -9.81f;
    
	public float TTL = 30;
	
	// If it is a new instance
	private bool isNewInstance = false;
	
	// number of instances to spawn
	private int mInstances;
	
	// Does it use SCMove script
	public bool UsesSCMoveScript = false;
	
	public SCMove.TrajectoryType Trajectory;
	
	public float depth;
	
	public float FallingDepth;
	
	public float MaxScale;
	
	public float MaxFallingScale;
	
	public float IncreaseScale;
	
	public bool FollowAngleParent = false;
	
	/// <summary>
	/// W, R, V, A and Scale go through range: null or empty gives 1, one value is used as is, and
	/// two or more give a random value between the first two. A true Random flag replaces the array
	/// with one fresh random value for each clone.
	/// </summary>
	public bool RandomW = false;
	public float[] W;
	
	public bool RandomR = false;
	public float[] R;
	
	public bool RandomV = false;
	public float[] V;
	
	public bool RandomA = false;
	public float[] A;
	
	public bool RandomScale;
	public float[] Scale;
	
	// Send Message
	public string Payload;
	
	public bool setColor = false;
	
	public bool setAlpha = false;
	public float[] alpha;
	
	private GameObject parent;
	
	/// <summary>
	/// Both spawn methods request exactly one clone.
	/// </summary>
	private void Spawn()
	{
		spawn();
	}
	
	private void spawn()
	{
		isNewInstance = true;
		// Only one instance
		mInstances = 1;
		if (owner == null)
		{
			owner = gameObject;
		}
	}
	
	/// <summary>
	/// An n of zero or less makes no clones, but the request is still cleared once a prefab is
	/// available.
	/// </summary>
	private void SpawnN(int n)
	{
		isNewInstance = true;
		mInstances = n;
		if (owner == null)
		{
			owner = gameObject;
		}
	}
	// Use this for initialization
	void Start ()
	{
		if (owner == null)
		{
			owner = gameObject;
		}
	}
	
	public void SetParent(GameObject parent)
	{
		this.parent = parent;
	}
	
	public void KillAll()
	{
		if (parent != null)
		{
			// Only children of the object given to SetParent are destroyed; nothing here parents
			// clones under it.
			foreach (Transform child in parent.GetComponent<Transform> ())
			{
				Destroy (child.gameObject);
			}
		}
	}
	
	/// <summary>
	/// For example, {2, 5} returns a random float from 2 to 5; elements after the second are
	/// ignored.
	/// </summary>
	private float range(float[] vector)
	{
		if (vector == null || vector.Length == 0)
		{
			return 1.0f;
		}
		if (vector.Length == 1)
		{
			return vector[0];
		}
		return UnityEngine.Random.Range(vector[0], vector[1]);
	}
	
	private Color range(Color[] vector)
	{
		if (vector == null || vector.Length == 0)
		{
			return new Color(1f, 1f, 1f, 1f);
		}
		int pos = UnityEngine.Random.Range(0, vector.Length);
		return vector[pos];
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (isNewInstance)
		{
			// Spawning waits while instance is null and instances is null or empty, and the pending
			// request stays set until one of them is assigned.
			if (instance != null || (instances != null && instances.Length > 0))
			{
				for (int i = 0; i < mInstances; i++)
				{
					GameObject toSpawn = null;
					if (instance != null)
					{
						toSpawn = instance;
					}
					else
					{
						toSpawn = instances[UnityEngine.Random.Range(0, instances.Length)];
					}
					// The clone takes the owner's x and y but the spawner's depth for z.
					Vector3 pos = new Vector3(owner.transform.position.x, owner.transform.position.y, depth);
					var clone = Instantiate(toSpawn, pos, toSpawn.transform.rotation) as GameObject;
					if (UsesSCMoveScript)
					{
						var move = clone.GetComponent<SCMove> ();
						if (move == null)
						{
							move = clone.AddComponent<SCMove> ();
						}
						
						move.TTL = TTL;
						move.Trajectory = Trajectory;
						move.Gravity = Gravity;
						move.FallingDepth = FallingDepth;
						move.MaxScale = MaxScale;
						move.MaxFallingScale = MaxFallingScale;
						move.IncreaseScale = IncreaseScale;
						
						if (RandomW) W = new float[] {UnityEngine.Random.Range(0.1f, 1f)};
						if (RandomR) R = new float[] {UnityEngine.Random.Range(0.1f, 1f)};
						if (RandomV) V = new float[] {UnityEngine.Random.Range(0.1f, 10f)};
						if (RandomA) A = new float[] {UnityEngine.Random.Range(0f, 360f)};
						if (RandomScale) Scale = new float[] {UnityEngine.Random.Range(0.5f, 2f)};
						
						move.AngularV = range (W);
						move.r = range(R);
						move.LinearV = range (V);
						
						if (FollowAngleParent)
						{
							move.Angle = owner.transform.eulerAngles.z;
						}
						else
						{
							move.Angle = range (A);
						}
					}
					if (setColor)
					{
						// Needs the clone to carry a Uni2DSprite component.
						clone.GetComponent<Uni2DSprite>().VertexColor = range (colors);
					}
					if (setAlpha)
					{
						Color br = clone.GetComponent<Uni2DSprite>().VertexColor;
						// Keeps the RGB set above and replaces only alpha.
						clone.GetComponent<Uni2DSprite>().VertexColor = new Color(br.r, br.g, br.b, range (alpha));
					}
					if (Scale != null && Scale.Length > 0)
					{
						float s = range (Scale);
						// Scales from this spawner's x and y, not the prefab's; e.g. spawner x 2
						// and s 1.5 give 3. The clone's own z is kept.
						clone.transform.localScale = new Vector3(transform.localScale.x*s, transform.localScale.y*s, clone.transform.localScale.z);
					}
					if (Payload != null && Payload.Length > 0)
					{
						// Payload is sent as a method name to the clone's components.
						clone.SendMessage(Payload);
					}
				}
				isNewInstance = false;
				mInstances = 0;
			}
		}
	}
}
