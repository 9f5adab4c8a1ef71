using UnityEngine;

public class LinearMovement : MonoBehaviour
{
	public float speed = 1;
	public Transform target;
	public Transform targetB;

	private CookieJar cookieJar;

	public float stunTime;
	private bool inStun = false;

	private Transform currentTarget;

	public Animator animator;

	// Start is called before the first frame update
	void Start()
	{
		// Coin flip between jars, made after Awake and the spawner's target assignment.
		currentTarget = (Random.value < 0.5f) ? target : targetB;
		cookieJar = currentTarget.GetComponent<CookieJar>();
	}

	void Awake()
	{
		// Jars are found by exact name; renaming one breaks every ghost.
		target = GameObject.Find("Cookie jar A").transform;
		targetB = GameObject.Find("Cookie jar B").transform;
	}

	// Update is called once per frame
	void Update()
	{
		if (stunTime <= 0) //if not stunned, move
		{
			transform.position = Vector3.MoveTowards(transform.position, currentTarget.position, Time.deltaTime * speed);

			if (Vector3.Distance(transform.position, currentTarget.position) < 0.1f)
			{
				if (cookieJar != null)
				{
					cookieJar.StealCookies();
				}
			}

			//based on the animation, when stun is false
			if (inStun)
			{
				Debug.Log("Stun Reset");
				animator.SetBool("Stun", false);
				inStun = false;
			}
		}
		else
		{
			stunTime -= Time.deltaTime;
		}

	}

	public void Stun()
	{
		// Refilled every damage frame, so the second counts down only after leaving the zone.
		stunTime = 1;
		if (!inStun)
		{
			inStun = true;
			animator.SetBool("Stun", true);
		}
	}
}
