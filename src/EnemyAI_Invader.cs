using UnityEngine;

public class EnemyAI_Invader : MonoBehaviour
{
public float Speed = 5.0f;

public bool Shooter = false;
public Transform DeathFX;
public Transform Projectile;
private float LeftBorder;
private float RightBorder;
private int ShootingCounter = 0;
private int ShootingFrequency = 1000;
private int CurrentFrequency = 0;
private bool Dead = false;

public void Start ()
{
	// The level's left border is the larger x, so the sides are taken the other way round, 10 units inside.
	LeftBorder = LevelManager.RightBorder + 10;
	RightBorder = LevelManager.LeftBorder - 10;

	// Randomised start spreads shots so invaders do not all fire on the same frame.
	CurrentFrequency = Random.Range(0, ShootingFrequency);
}

public void Update ()
{
	if(Time.timeScale >= 1)
	{
		// All invaders share SpaceInvaders.Speed, so every kill speeds up the whole group.
		transform.Translate( Vector3.right * (Time.deltaTime * (SpaceInvaders.Speed * Speed)) );
	
		// Crossing a border wraps to the opposite border, 10 units inside the level edges.
		if(transform.position.x >= RightBorder)
		{
			Vector3 p = transform.position;
			p.x = LeftBorder;
			transform.position = p;
		}
		
		else if(transform.position.x <= LeftBorder)
		{
			Vector3 p = transform.position;
			p.x = RightBorder;
			transform.position = p;
		}
		
		
		//Enemy shooting setup
		ShootingCounter++;
		
		if(Shooter && ShootingCounter > CurrentFrequency)
		{
			ShootingCounter = 0;
			CurrentFrequency = Random.Range(0, ShootingFrequency);
		
			Transform shotObject;
			shotObject =  ((Transform)Instantiate(Projectile, transform.position, Quaternion.identity)).transform;
		
			// The shot ignores the invader that fired it so it is not destroyed by its own
			// projectile.
			Physics.IgnoreCollision(shotObject.gameObject.collider, collider);
		}
	}
}

public void OnCollisionEnter ()
{
	// Any collision counts as a hit, costs one point and raises the shared speed by 1.5. Destroy
	// waits for the end of the frame, so a second contact before then counts for nothing.
	if (Dead) return;
	Dead = true;
	SpaceInvaders.Score--;
	SpaceInvaders.Speed += 1.5f;
	Instantiate(DeathFX, transform.position, Quaternion.identity);
	Destroy(gameObject);
}
}
