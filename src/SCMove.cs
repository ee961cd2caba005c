using UnityEngine;

/// <summary>
/// Moves its object along a trajectory each frame from where it is at Start, and destroys it TTL
/// seconds after Start. SCSpawner sets the fields on each clone. Angle is a direction in degrees
/// (0 right, 90 up), LinearV a speed in units a second, AngularV a turn rate in radians a second,
/// r a radius in units and Gravity an acceleration along y. With IncreaseScale other than 0 the
/// object's scale grows by that factor a second, up to MaxScale (MaxFallingScale when Falling).
/// </summary>
public class SCMove : MonoBehaviour
{
	public enum TrajectoryType
	{
		/// <summary>Straight along Angle at LinearV.</summary>
		Linear,
		/// <summary>Thrown along Angle at LinearV and pulled along y by Gravity.</summary>
		Parabolic,
		/// <summary>Round a circle of radius r at AngularV, the start point lying towards Angle from
		/// the centre.</summary>
		Circular,
		/// <summary>Dropped under Gravity, swaying r to each side at AngularV, and going in z to
		/// FallingDepth by the end of TTL.</summary>
		Falling
	}

	public TrajectoryType Trajectory;
	public float TTL = 30f;
	public float Gravity = -9.81f;
	public float FallingDepth;
	public float MaxScale = 1f;
	public float MaxFallingScale = 1f;
	public float IncreaseScale;
	public float AngularV;
	public float r;
	public float LinearV;
	public float Angle;

	private Vector3 startPosition;
	private Vector3 startScale;
	private Vector3 velocity;
	private float age;
	private float scaleFactor = 1f;

	private void Start()
	{
		this.startPosition = this.transform.position;
		this.startScale = this.transform.localScale;
		float radians = this.Angle * Mathf.Deg2Rad;
		this.velocity = new Vector3(Mathf.Cos(radians), Mathf.Sin(radians), 0f) * this.LinearV;
		Destroy(this.gameObject, this.TTL);
	}

	private void Update()
	{
		float deltaTime = Time.deltaTime;
		this.age += deltaTime;
		switch(this.Trajectory)
		{
			case TrajectoryType.Linear:
				this.transform.position += this.velocity * deltaTime;
				break;
			case TrajectoryType.Parabolic:
				this.velocity.y += this.Gravity * deltaTime;
				this.transform.position += this.velocity * deltaTime;
				break;
			case TrajectoryType.Circular:
				float startAngle = this.Angle * Mathf.Deg2Rad;
				float angle = startAngle + this.AngularV * this.age;
				this.transform.position = this.startPosition + new Vector3(Mathf.Cos(angle) - Mathf.Cos(startAngle), Mathf.Sin(angle) - Mathf.Sin(startAngle), 0f) * this.r;
				break;
			case TrajectoryType.Falling:
				this.transform.position = new Vector3(this.startPosition.x + this.r * Mathf.Sin(this.AngularV * this.age),
				                                      this.startPosition.y + 0.5f * this.Gravity * this.age * this.age,
				                                      Mathf.Lerp(this.startPosition.z, this.FallingDepth, this.age / this.TTL));
				break;
		}
		if(this.IncreaseScale != 0f)
		{
			float maxScale = this.Trajectory == TrajectoryType.Falling ? this.MaxFallingScale : this.MaxScale;
			this.scaleFactor = Mathf.Clamp(this.scaleFactor + this.IncreaseScale * deltaTime, 0f, maxScale);
			this.transform.localScale = this.startScale * this.scaleFactor;
		}
	}
}
