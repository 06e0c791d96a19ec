/*
 * Drives a side-scrolling player rigidbody that rides a board. It reads keyboard or touch input,
 * applies movement, jump, hover and recoil forces, and fires the selected gun or raises a shield,
 * while one energy meter serves as both health and fuel. Awake caches scene objects and restores
 * the saved suit, gun and coin values, and FixedUpdate then runs each physics step and calls the
 * small Update helpers, so most timings are counted in physics steps rather than seconds.
 * Collision callbacks set the shared ground flags and the board tilt that FixedUpdate reads. The
 * public static fields, and public coroutines such as TakeDamage, PlayerGetGear and PlayerGetCoin
 * that are not called inside the class, are its entry points. Face and eye changes go through the
 * static EyeTexture followed by a message to the Eyes object.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using Array = System.Array;

[System.Serializable]
public class PlayerControl : MonoBehaviour
{
	/// <summary>
	/// Set true by OnCollisionStay on every physics step that has a contact, and cleared only when
	/// the jump button is released, so it stays true after leaving the ground while the button is
	/// held.
	/// </summary>
	public static bool canJump = false;

	public static bool PlayerHit  = false;

	public static bool PlayerDead  = false;

	public static bool onGround  = false;

	/// <summary>
	/// Ground force per unit of input; airSpeed replaces it while onGround is false, and both are
	/// increased by SuperJumpSpeedModifier.
	/// </summary>
	public int movementSpeed  = 50;

	public int airSpeed  = 10;

	/// <summary>
	/// Only horizontal velocity is clamped to plus or minus this value; vertical velocity has its
	/// own fixed limit of 200.
	/// </summary>
	public int MaxVelocity  = 35;

	public int JumpAmount  = 65;

	/// <summary>
	/// Number of held-jump physics steps that get the full jump force; after that NewJumpAmount
	/// drops to 0 until hovering sets it again.
	/// </summary>
	public int JumpTime  = 10;

	/// <summary>
	/// Held-jump step count after which the player starts hovering in the air, provided energy
	/// remains.
	/// </summary>
	public int HoverTime  = 25;

	/// <summary>
	/// Hover steps granted per contact; OnCollisionEnter copies it into NewHoverCounter.
	/// </summary>
	public int HoverCounter  = 20;

	public int projectileSpeed  = 60;

	public float shootingRate  = 0.5f;

	/// <summary>
	/// Facing sign, -1 or +1, taken from the sign of movement.x; it also sets board yaw, projectile
	/// direction, camera lead and recoil side.
	/// </summary>
	public static int direction  = -1;

	/// <summary>
	/// Read as the horizontal sign of the knockback in TakeDamage; nothing in this class writes it.
	/// </summary>
	public static int HitDirection  = 1;

	/// <summary>
	/// Added to both ground and air speeds, and reset to 0 by OnCollisionExit.
	/// </summary>
	public static int SuperJumpSpeedModifier  = 0;

	public static int CurrentGun  = 0;

	public GameObject[] Gears ;

	public Material GearUpMaterial ;

	public Material GearGoldMaterial ;

	public Texture2D[] BodyTextures ;

	public Texture2D[] FaceTextures ;

	public static Texture2D EyeTexture ;

	public Texture[] EyeTextures ;

	public static float GunDamageAmount  = 1f;

	public static float StompDamageAmount  = 1f;



	public static bool CanSwitchGravity  = true;

	/// <summary>
	/// Magnitude of the world gravity set in Awake, where Physics.gravity becomes (0, -150, 0).
	/// </summary>
	public static int gravity  = 150;

	/// <summary>
	/// +1 when gravity points down and -1 when it points up; vertical forces, spawn offsets and
	/// effects in this class are multiplied by it, so behaviour mirrors under flipped gravity.
	/// </summary>
	public static int GravityDirection  = 0;

	/// <summary>
	/// Target rotation that UpdateGravity eases the player toward each step.
	/// </summary>
	public static Quaternion GravityRotationAngle  = Quaternion.Euler( 0, 0, 0 );

	public static int CurrentLevelPoints  = 0;

	public static int TotalCoins  = 0;

	public static int TotalGears  = 0;

	public Transform[] DeathObject ;

	public Transform GearObject ;

	public static bool EnergyBallActive  = false;

	public AudioClip LandingSound ;

	public AudioClip JumpSound ;

	public AudioClip ShootSound ;

	public AudioClip EnergyBallSound ;

	public AudioClip EnergyCubeSound ;

	public AudioClip CoinSound ;

	public AudioClip GearSound ;

	public AudioClip GearCollectSound ;

	public AudioClip HitSound ;

	public AudioClip DeathSound ;

	public AudioClip GearAlarmSound ;

	public AudioClip BounceGunSound ;

	public AudioClip LaserSound ;

	public AudioClip ShotgunSound ;

	public AudioClip DoubleLaserSound ;

	public AudioClip BazookaSound ;

	public AudioClip EmptyShootSound ;

	public AudioClip ShieldSound ;

	/// <summary>
	/// When true in Awake, the player starts at the halfway marker and the level time gets 60 more.
	/// </summary>
	public static bool Halfway  = false;

	public static bool ExitOpen  = false;

	GameObject jumpJoystickObject ;

	GameObject actionJoystickObject ;

	GameObject thumbJoystickObject ;

	Joystick jumpJoystick ;

	Joystick actionJoystick ;

	Joystick thumbJoystick ;

	GameObject thumbPadObjectR ;

	GameObject thumbPadObjectL ;

	Joystick thumbPadR ;

	Joystick thumbPadL ;

	float thumbPadMovement  = 0f;

	/// <summary>
	/// Stored preference; 0 makes the two thumb pads override the thumb stick on touch devices.
	/// </summary>
	int useJoystickControls  = 0;

	/// <summary>
	/// True means touch input is read; Awake sets it on phone platforms and XperiaPlaySetup can
	/// change it.
	/// </summary>
	bool iPhone  = false;

	Transform cameraTarget ;

	Vector3 movement  = Vector3.zero;

	GameObject Board ;

	Transform BoardTransform ;

	GameObject Character ;

	/// <summary>
	/// Saved suit index; it selects the body texture and, through SetUpSuitModifier, the energy,
	/// damage and recovery scaling.
	/// </summary>
	int RobotoSuit  = 0;

	GameObject GearHolder ;

	GameObject CoinHolder ;

	GameObject Hover ;

	GameObject HoverExhaust ;

	GameObject Eyes ;

	Material FaceMaterial ;

	Material BodyMaterial ;

	bool CanResetFace  = true;

	int ResetFaceCounter  = 0;



	Component[] PlayerRenderers ;



	bool LockScreen  = false;

	GameObject Gun ;

	GameObject CurrentGunObject ;

	GameObject Weapon0 ;

	GameObject Weapon1 ;

	GameObject Weapon2 ;

	GameObject Weapon3 ;

	GameObject Weapon4 ;

	/// <summary>
	/// Energy change per shot, in tenths of the full meter; negative values drain it. ChangeGun
	/// sets it per gun.
	/// </summary>
	float GunEnergyUsage  = 0;

	Transform ProjectileTarget ;

	Transform ProjectileResource ;

	ParticleEmitter ShootBlankFX ;

	float nextFire  = 0.0f;

	/// <summary>
	/// Physics steps since the last shot; the gun model hides once this passes 50.
	/// </summary>
	int GunTimer  = 0;

	bool GunActive  = true;

	/// <summary>
	/// Hit recovery length in physics steps, scaled by RobotoSuitModifier in UpdateHit.
	/// </summary>
	int hitRecover  = 40;

	int KnockbackAmount  = 0;

	int RecoilAmount  = 0;

	bool HasShield  = false;

	int GunCounter  = 0;

	bool ShieldOn  = false;

	/// <summary>
	/// Meter change per physics step while the shield is held, in tenths of the full meter.
	/// </summary>
	float ShieldEnergyUsage  = -0.005f;

	Transform ShadowObject ;

	Projector Shadow ;

	Transform LandingSplash ;

	ParticleEmitter LandingSplashEmitter ;

	ParticleEmitter LandingFX ;

	Transform HitSplash ;

	ParticleEmitter HitSplashEmitter ;

	ParticleEmitter StompSplashEmitter ;

	GameObject TrailObject ;

	TrailRenderer Trail ;

	Transform ExhaustFX ;

	float ExhaustFXScale  = 1f;



	Transform SparkFXTarget ;

	Transform SparkFXResource ;

	Transform InstantiatedSparkFX ;

	float ExhaustVelocity  = 0;

	Transform GearUpFX ;

	ParticleEmitter GearUpEmitter ;

	ParticleEmitter CoinSplashEmitter ;

	GameObject SlideSmoke ;



	Color CurrentRampColor ;



	Color DefaultRampColor ;

	Renderer RampRenderer ;

	Material RampMaterial ;

	bool RampFadeIn  = false;

	bool RampFadeOut  = false;

	bool RampActive  = false;

	float RampoffsetY  = 0;

	ParticleEmitter RampShieldFX ;



	float EffectsOn  = 1;

	GameObject Energy ;

	/// <summary>
	/// Multiplies energy use, damage, knockback and hit recovery; 1, 0.75 or 0.5 depending on the
	/// suit.
	/// </summary>
	float RobotoSuitModifier ;

	Material EnergyMaterial ;

	GameObject EnergyMeter ;

	Transform EnergyTransform ;

	Animation EnergyMeterAnimation ;



	bool HealthMeterLow  = false;

	Color EnergyColorStart  = new Color( 0, 0.28f, 1f );

	Color EnergyColorEnd  = new Color( 1f, 1f, 1f );

	GameObject EnergyBall ;

	Renderer EnergyBallRenderer ;



	bool jumping ;

	bool hovering ;

	bool jumpButtonDown ;

	bool actionButtonDown ;

	int randomJump ;

	int oldDir  = -1;

	/// <summary>
	/// Force applied each step while jumping. It starts at JumpAmount, is zeroed after JumpTime
	/// steps, and is replaced by a hover force while hovering.
	/// </summary>
	int NewJumpAmount  = 65;

	float newRotation ;

	Quaternion newRotationAngle ;

	Vector3 BoardRelativeRight  = Vector3.right;

	int RandomSkate ;

	bool TrailActive ;

	float healthMeterSize ;

	int ExhaustModifier  = 1;

	AnimationState lookLeft ;

	AnimationState lookRight ;

	AnimationState shootRight ;

	bool SlidingStopActive ;

	bool CoinHolderActive ;

	/// <summary>
	/// Horizontal lead of the camera target ahead of the board, kept within plus or minus 10.
	/// </summary>
	float cameraOffset ;

	/// <summary>
	/// Time before which landing and sliding-stop effects are held back.
	/// </summary>
	float NextLanding ;

	float LandingRate  = 1f;

	ContactPoint contactStay ;

	ContactPoint contactEnter ;

	int CoinHolderTimer ;

	int EnergyBallCounter ;

	int onGroundCounter ;

	/// <summary>
	/// Remaining hover steps since the last contact began.
	/// </summary>
	int NewHoverCounter  = 20;

	int hitCounter ;

	int JumpTimer ;

	/// <summary>
	/// Physics steps since the last contact; OnCollisionEnter uses it to scale the landing
	/// reaction.
	/// </summary>
	int inAirCounter ;

	public virtual void Awake ()
	{
		// Every object looked up here is used without a null check, so each named object and
		// component must exist in the scene before Awake runs.
		jumpJoystickObject = GameObject.Find( "JumpTouchPad" );
		actionJoystickObject = GameObject.Find( "ActionTouchPad" );
		thumbJoystickObject = GameObject.Find( "ThumbStick" );
		jumpJoystick = ( Joystick )jumpJoystickObject.GetComponent( typeof( Joystick ) );
		actionJoystick = ( Joystick )actionJoystickObject.GetComponent( typeof( Joystick ) );
		thumbJoystick = ( Joystick )thumbJoystickObject.GetComponent( typeof( Joystick ) );
		thumbPadObjectR = GameObject.Find( "ThumbPadR" );
		thumbPadR = ( Joystick )thumbPadObjectR.GetComponent( typeof( Joystick ) );
		thumbPadObjectL = GameObject.Find( "ThumbPadL" );
		thumbPadL = ( Joystick )thumbPadObjectL.GetComponent( typeof( Joystick ) );
		// GetInt returns 0 for a missing key, which selects the touch-pad controls, the first suit
		// and the first gun when nothing has been saved.
		useJoystickControls = PlayerPrefs.GetInt( "JoystickControls" );
		cameraTarget = this.transform.Find( "cameraTarget" );
		Character = GameObject.Find( "Roboto3D" );
		Board = GameObject.Find( "Board" );
		BoardTransform = Board.transform;
		Hover = GameObject.Find( "Hover" );
		HoverExhaust = GameObject.Find( "ExhaustHover" );
		Eyes = GameObject.Find( "RobotoEyes" );
		EyeTexture = ( Texture2D )EyeTextures[ 0 ];
		// Reading materials gives this renderer its own material instances, so face texture
		// changes affect only this head.
		FaceMaterial = GameObject.Find( "Roboto_Head" ).renderer.materials[ 1 ];
		FaceMaterial.mainTexture = FaceTextures[ 0 ];
		CanResetFace = true;
		PlayerRenderers = this.GetComponentsInChildren( typeof( Renderer ) );
		RobotoSuit = PlayerPrefs.GetInt( "CurrentSuit" );
		// sharedMaterials returns the material used by every renderer that shares it, so the suit
		// texture is set on that one material; the suit index must lie within BodyTextures.
		BodyMaterial = GameObject.Find( "HoverBoard" ).renderer.sharedMaterials[ 0 ];
		BodyMaterial.mainTexture = BodyTextures[ RobotoSuit ];
		SetUpSuitModifier();
		ShadowObject = this.transform.Find( "Shadow" );
		Shadow = ( Projector )ShadowObject.GetComponent( typeof( Projector ) );
		SlideSmoke = GameObject.Find( "SlideSmoke" );
		LandingSplash = this.transform.Find( "LandingSplash" );
		LandingSplashEmitter = ( ParticleEmitter )LandingSplash.GetComponent( typeof( ParticleEmitter ) );
		LandingFX = GameObject.Find( "LandingFX" ).particleEmitter;
		HitSplash = this.transform.Find( "HitSplash" );
		HitSplashEmitter = ( ParticleEmitter )HitSplash.GetComponent( typeof( ParticleEmitter ) );
		EnergyBall = GameObject.Find( "PlayerEnergyBall" );
		EnergyBallRenderer = EnergyBall.renderer;
		TrailObject = GameObject.Find( "PlayerTrail" );
		Trail = ( TrailRenderer )TrailObject.GetComponent( typeof( TrailRenderer ) );
		ExhaustFX = GameObject.Find( "Exhaust" ).transform;
		SparkFXTarget = this.transform.Find( "SparkTarget" );
		SparkFXResource = ( Transform )Resources.Load( "FX/SparkRB", typeof( Transform ) );
		GearUpFX = this.transform.Find( "GearUp" );
		GearUpEmitter = GearUpFX.transform.Find( "GearUpFX" ).particleEmitter;
		// The gear-up glow starts black and is lit only during PlayerGetGear.
		GearUpMaterial.SetColor( "_TintColor", new Color( 0, 0, 0 ) );
		CoinSplashEmitter = this.transform.Find( "CoinSplash" ).particleEmitter;
		StompSplashEmitter = this.transform.Find( "StompSplash" ).particleEmitter;
		RampRenderer = GameObject.Find( "RampShield" ).renderer;
		RampMaterial = RampRenderer.material;
		// The ramp shield's starting tint is kept as the target colour of its fade-in.
		DefaultRampColor = RampMaterial.GetColor( "_TintColor" );
		RampRenderer.enabled = false;
		RampShieldFX = GameObject.Find( "RampShieldFX" ).particleEmitter;
		// Only a stored value of exactly 1 turns on the landing sparks in CreateLandingFX.
		EffectsOn = PlayerPrefs.GetFloat( "FogOn" );
		GearHolder = GameObject.Find( "GearGUI" );
		CoinHolder = GameObject.Find( "CoinGUI" );
		EnergyMeter = GameObject.Find( "EnergyMeterGUI" );
		Energy = GameObject.Find( "PlayerEnergy" );
		EnergyMaterial = Energy.renderer.material;
		EnergyTransform = Energy.transform;
		EnergyMeterAnimation = EnergyMeter.animation;
		// The bar's initial x scale is taken as the full meter width; every energy amount
		// elsewhere is in tenths of this value.
		healthMeterSize = ( EnergyTransform.localScale.x );
		Vector3 energyScale = EnergyTransform.localScale;
		// The meter starts at eight tenths of its full width; for a full scale of 5 it starts at
		// 4. The full width is kept in healthMeterSize as the upper bound for every later change.
		energyScale.x = ( ( ( ( healthMeterSize / 10 ) ) * 8 ) );
		EnergyTransform.localScale = energyScale;
		Gun = GameObject.Find( "Gun" );
		Weapon0 = GameObject.Find( "GunSmall" );
		Weapon1 = GameObject.Find( "Gun_Laser" );
		Weapon2 = GameObject.Find( "Gun_Shotgun" );
		Weapon3 = GameObject.Find( "Gun_LaserDouble" );
		Weapon4 = GameObject.Find( "Gun_Bazooka" );
		CurrentGun = PlayerPrefs.GetInt( "CurrentGun" );
		ProjectileTarget = GameObject.Find( "ProjectileTarget" ).transform;
		// ChangeGun below replaces this prefab for gun indices 0 to 4.
		ProjectileResource = ( Transform )Resources.Load( "Objects/PlayerProjectile 1", typeof( Transform ) );
		ShootBlankFX = GameObject.Find( "ShootBlankFX" ).particleEmitter;
		// ChangeGun needs the five weapon objects and the projectile prefab set above.
		ChangeGun();
		CurrentLevelPoints = 0;
		TotalCoins = PlayerPrefs.GetInt( "PlayerCoins" );
		ExitOpen = false;
		EnergyBallRenderer.enabled = false;
		Gun.renderer.enabled = false;
		TotalGears = 0;
		// The marker is asked to SetStartPosition first, and HalfwayMarker.StartPointPosition is
		// read after that broadcast.
		if ( Halfway )
		{
			LevelManager.levelTime += 60;
			GameObject HalfwayObject = GameObject.Find( "HalfwayMarker" );
			HalfwayObject.BroadcastMessage( "SetStartPosition" );
			this.transform.position = HalfwayMarker.StartPointPosition;
		}
		LevelLoadDoor.currentLevel = Application.loadedLevelName;
		// Physics.gravity is global, so this sets gravity for every rigidbody. Derived direction:
		// y is -150, Mathf.Sign gives -1, and negating it yields GravityDirection 1.
		Physics.gravity = new Vector3( 0, 0 - gravity, 0 );
		GravityRotationAngle = Quaternion.Euler( 0, 0, 0 );
		GravityDirection = ( ( int )( -Mathf.Sign( Physics.gravity.y ) ) );
		Vector3 forward = this.transform.TransformDirection( Vector3.forward );
		newRotation = 0;
		RandomSkate = 0;
		onGroundCounter = 0;
		direction = -1;
		// With direction -1 this is the board's left, the same -right axis that
		// CalculateNewRotation and the air branch use.
		BoardRelativeRight = ( ( BoardTransform.TransformDirection( Vector3.right ) ) * direction );
		PlayerDead = false;
		LockScreen = false;
		CanSwitchGravity = true;
		if ( PlayerPrefs.GetInt( "HasShield" ) == 1 )
		{
			HasShield = true;
		}
		// Phone platforms read the touch pads; XperiaPlaySetup can switch this later.
		if ( ( Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android ) )
		{
			iPhone = true;
		}
	}

	/// <summary>
	/// Layers the look and shoot clips additively over the body animations, then after one second
	/// turns on the horizontal screen lock that FixedUpdate applies.
	/// </summary>
	public virtual IEnumerator Start ()
	{
		lookLeft = Character.animation[ "LookLeft" ];
		lookRight = Character.animation[ "LookRight" ];
		shootRight = Character.animation[ "ShootRight" ];
		// Higher layers blend over lower ones, so shooting on layer 9 sits above the look poses on
		// layer 5.
		lookLeft.layer = 5;
		lookRight.layer = 5;
		shootRight.layer = 9;
		lookLeft.blendMode = AnimationBlendMode.Additive;
		lookRight.blendMode = AnimationBlendMode.Additive;
		shootRight.blendMode = AnimationBlendMode.Additive;
		lookLeft.wrapMode = WrapMode.ClampForever;
		lookRight.wrapMode = WrapMode.ClampForever;
		lookLeft.enabled = true;
		lookRight.enabled = true;
		shootRight.enabled = true;
		lookLeft.weight = 0f;
		// FixedUpdate overwrites these weights each step from direction and GravityDirection.
		lookRight.weight = 1f;
		shootRight.weight = 1f;
		// Parked at its end so it shows nothing until ShootFaceExpressions rewinds it to 0.
		shootRight.normalizedTime = 1f;
		yield return new WaitForSeconds( 1f );
		LockScreen = true;
	}







	/// <summary>
	/// One physics step of player control. Velocity clamps and effect updates come before the dead
	/// check, so trail, exhaust, gun hiding and meter pulse keep running after death while input,
	/// jumping and shooting stop. A hit replaces all input handling with UpdateHit until recovery
	/// ends.
	/// </summary>
	public virtual void FixedUpdate ()
	{
		float risingHoverForce = 7f;
		float fallingHoverForce = 15f;
		movement = Vector3.zero;
		// Keeps the body on the z = 0 plane every step.
		this.transform.position = ( new Vector3( this.transform.position.x, this.transform.position.y, 0 ) );
		Vector3 clampedVelocity = this.rigidbody.velocity;
		clampedVelocity.x = ( Mathf.Clamp( clampedVelocity.x, ( 0 - MaxVelocity ), MaxVelocity ) );
		this.rigidbody.velocity = clampedVelocity;
		clampedVelocity = this.rigidbody.velocity;
		clampedVelocity.y = ( Mathf.Clamp( clampedVelocity.y, ( -200 ), 200 ) );
		this.rigidbody.velocity = clampedVelocity;
		if ( LockScreen )
		{
			Vector3 lockedPosition = this.transform.position;
			// Mathf.Clamp takes RightBorder as the lower bound and LeftBorder as the upper, so
			// RightBorder must be the smaller x. Active only after Start sets LockScreen.
			lockedPosition.x = ( Mathf.Clamp( lockedPosition.x, LevelManager.RightBorder, LevelManager.LeftBorder ) );
			this.transform.position = lockedPosition;
		}
		UpdateGravity();
		UpdateTrail();
		UpdateExhaust();
		if ( CoinHolderActive )
		{
			UpdateCoinHolder();
		}
		if ( GunActive )
		{
			UpdateGun();
		}
		if ( HealthMeterLow )
		{
			HealthMeterPulse();
		}
		if ( !( CanResetFace ) )
		{
			UpdateResetFaceCounter();
		}
		if ( PlayerDead )
		{
			return;
		}
		if ( PlayerHit )
		{
			UpdateHit();
		}
		else
		{
			if ( EnergyBallActive )
			{
				UpdateEnergyBall();
			}
			if ( RampActive )
			{
				UpdateRampShield();
			}
			if ( onGround )
			{
				if ( iPhone )
				{
					// movement.x is the negated input, so pushing right gives a negative value;
					// direction and all facing logic follow this sign.
					movement.x = ( ( 0 - thumbJoystick.position.x ) * ( movementSpeed + SuperJumpSpeedModifier ) );
					if ( useJoystickControls == 0 )
					{
						// When both pads are touched, the left pad wins because it is checked
						// second.
						if ( thumbPadR.IsFingerDown() || thumbPadL.IsFingerDown() )
						{
							if ( thumbPadR.IsFingerDown() )
							{
								thumbPadMovement = 1;
							}
							if ( thumbPadL.IsFingerDown() )
							{
								thumbPadMovement = -1;
							}
						}
						else
						{
							thumbPadMovement = 0;
						}
						movement.x = ( ( 0 - thumbPadMovement ) * ( movementSpeed + SuperJumpSpeedModifier ) );
					}
				}
				else
				{
					movement.x = ( ( 0 - Input.GetAxis( "Horizontal" ) ) * ( movementSpeed + SuperJumpSpeedModifier ) );
				}
				// Dead zone on the ground only, measured against the base speed. With
				// movementSpeed 50 and a stick value of 0.15, movement.x is -7.5 and 7.5 / 50 =
				// 0.15 < 0.19, so it becomes 0.
				if ( Mathf.Abs( ( movement.x / movementSpeed ) ) < 0.19f )
				{
					movement.x = 0;
				}
				SetRandomSkate();
				if ( Mathf.Abs( movement.x ) > 0.9f )
				{
					// Input against the current velocity starts a braking SlidingStop. When its
					// landing effect runs, it moves NextLanding forward by LandingRate, which
					// blocks further starts until that time passes.
					if ( Mathf.Sign( movement.x ) != Mathf.Sign( this.rigidbody.velocity.x ) && Time.time > NextLanding )
					{
						StartCoroutine( SlidingStop() );
					}
				}
			}
			else
			{
				if ( iPhone )
				{
					movement.x = ( ( 0 - thumbJoystick.position.x ) * ( airSpeed + SuperJumpSpeedModifier ) );
					if ( useJoystickControls == 0 )
					{
						if ( thumbPadR.IsFingerDown() || thumbPadL.IsFingerDown() )
						{
							if ( thumbPadR.IsFingerDown() )
							{
								thumbPadMovement = 1;
							}
							if ( thumbPadL.IsFingerDown() )
							{
								thumbPadMovement = -1;
							}
						}
						else
						{
							thumbPadMovement = 0;
						}
						movement.x = ( ( 0 - thumbPadMovement ) * ( airSpeed + SuperJumpSpeedModifier ) );
					}
				}
				else
				{
					movement.x = ( ( 0 - Input.GetAxis( "Horizontal" ) ) * ( airSpeed + SuperJumpSpeedModifier ) );
				}
				SetRandomJump();
				// In the air the board eases back to level; CalculateNewRotation sets the tilt
				// target again on contact.
				newRotation = 0 ;
				Vector3 boardAngles = BoardTransform.localEulerAngles;
				boardAngles.z = ( Mathf.LerpAngle( boardAngles.z, newRotation, Time.deltaTime * 6 ) );
				BoardTransform.localEulerAngles = boardAngles;
				BoardRelativeRight = ( -BoardTransform.TransformDirection( Vector3.right ) );
				inAirCounter = ( inAirCounter + 1 );
				// Rising faster than 80 lights the trail; UpdateTrail clears the flag.
				if ( this.rigidbody.velocity.y > 80 )
				{
					TrailActive = true;
				}
			}
			// Inputs of 0.4 or less do not change facing, on the ground or in the air.
			if ( Mathf.Abs( movement.x ) > 0.4f )
			{
				direction = ( ( int )Mathf.Sign( movement.x ) );
			}
			if ( oldDir != direction )
			{
				ChangeEyeTexture();
			}
			oldDir = direction;
			// Example: direction -1 with GravityDirection 1 gives lookRight 1 and lookLeft -1;
			// flipping either sign swaps them.
			lookRight.weight = ( ( 0 - direction ) * ( GravityDirection ) );
			lookLeft.weight = ( direction * ( GravityDirection ) );
			Vector3 boardFacing = BoardTransform.localEulerAngles;
			// Target yaw is 0 when facing -1 and 180 when facing +1.
			boardFacing.y = ( Mathf.LerpAngle( boardFacing.y, ( 90 * direction ) + 90, Time.deltaTime * 7.5f ) );
			BoardTransform.localEulerAngles = boardFacing;
			// Pushes along the board's own axis, so on a slope the force follows the surface; only
			// the size of movement.x is used, and the sign comes from BoardRelativeRight.
			this.rigidbody.AddForce( ( BoardRelativeRight * Mathf.Abs( movement.x ) ) );
			// Example: at the 35 limit the lead grows by 35 / 200 = 0.175 per step toward the
			// facing side, reaching the 10 clamp after about 58 steps.
			cameraOffset = ( cameraOffset + ( ( Mathf.Abs( this.rigidbody.velocity.x ) / 200 ) * direction ) );
			cameraOffset = ( Mathf.Clamp( cameraOffset, -10, 10 ) );
			Vector3 cameraPosition = cameraTarget.transform.position;
			cameraPosition.x = BoardTransform.position.x + cameraOffset;
			cameraTarget.transform.position = cameraPosition;
			if ( iPhone )
			{
				if ( jumpJoystick.IsFingerDown() )
				{
					jumpButtonDown = true;
				}
				else
				{
					jumpButtonDown = false;
				}
			}
			else if ( Input.GetButton( "Jump" ) )
			{
				jumpButtonDown = true;
			}
			else
			{
				jumpButtonDown = false;
			}
			if ( jumpButtonDown )
			{
				// A jump only starts while canJump holds from a contact. JumpTimer keeps counting
				// after take-off because canJump lasts until release. With JumpTime 10, the force
				// is 65 for ten steps, then 0.
				if ( canJump )
				{
					// The jump sound plays only on the first step of a jump or hover.
					if (!this.jumping && !this.hovering)
						this.audio.PlayOneShot(JumpSound);
					this.jumping = true;
					this.onGroundCounter = 0;
					this.RandomSkate = 0;
					this.JumpTimer++;
					if (this.JumpTimer > this.JumpTime)
					{
						this.NewJumpAmount = 0;
					}
				}
				// Hovering needs energy. It starts when one press lasts past HoverTime, or at once
				// for a new press in the air, since release has cleared canJump.
				if ( EnergyTransform.localScale.x > 0 )
				{
					if ( !( onGround ) && JumpTimer > HoverTime )
					{
						hovering = true;
					}
					if ( !( onGround ) && !( canJump ) )
					{
						hovering = true;
						jumping = true;
					}
				}
			}
			else
			{
				// Releasing the button ends jump and hover and restores the full jump force for
				// the next contact.
				JumpTimer = 0;
				NewJumpAmount = JumpAmount;
				jumping = false;
				canJump = false;
				hovering = false;
				HoverExhaust.renderer.enabled = false;
				Hover.audio.Stop();
			}
			if ( hovering )
			{
				HoverExhaust.renderer.enabled = true;
				if ( !( Hover.audio.isPlaying ) )
				{
					Hover.audio.Play();
				}
				// NewHoverCounter drops by one per step and is refilled only by OnCollisionEnter.
				// Each step drains 0.02 tenths of the meter times the suit modifier unless
				// LevelManager.NoEnergyDrain is set.
				if ( NewHoverCounter >= 0 )
				{
					NewHoverCounter = ( NewHoverCounter - 1 );
					if (LevelManager.NoEnergyDrain == false)
						StartCoroutine( UpdateHealthMeter( ( -0.02f * RobotoSuitModifier ), false ) );
					if ( GravityDirection > 0 )
					{
						// risingHoverForce (7) is smaller than fallingHoverForce (15). While moving
						// away from the ground the hover push is weaker, and while falling toward it
						// the push is stronger, which slows the descent.
						if ( this.rigidbody.velocity.y > 0 )
						{
							NewJumpAmount = ( ( int )risingHoverForce );
						}
						else
						{
							NewJumpAmount = ( ( int )fallingHoverForce );
						}
					}
					else
					{
						// Mirror of the branch above for upward gravity, where a negative y
						// velocity means moving away from the ground.
						if ( this.rigidbody.velocity.y < 0 )
						{
							NewJumpAmount = ( ( int )risingHoverForce );
						}
						else
						{
							NewJumpAmount = ( ( int )fallingHoverForce );
						}
					}
				}
				else
				{
					// Out of hover steps: no more lift until the next contact.
					jumping = false;
					HoverExhaust.renderer.enabled = false;
					Hover.audio.Stop();
				}
			}
			if ( jumping )
			{
				// The two negations cancel, so the force is NewJumpAmount times GravityDirection
				// along world up, pointing away from the ground.
				this.rigidbody.AddForce( ( Vector3.up * ( 0 - NewJumpAmount ) * ( 0 - GravityDirection ) ) );
			}
			if ( iPhone )
			{
				if ( actionJoystick.IsFingerDown() )
				{
					actionButtonDown = true;
				}
				else
				{
					actionButtonDown = false;
				}
			}
			else if ( Input.GetButton( "Button1" ) )
			{
				actionButtonDown = true;
			}
			else
			{
				actionButtonDown = false;
			}
			if ( actionButtonDown )
			{
				// Shots are spaced by shootingRate; releasing the button sets nextFire to now, so
				// the next press fires at once.
				if ( Time.time > nextFire )
				{
					// With a shield, the first press of a hold fires and sets GunCounter to 1.
					// Once shootingRate passes with the button still down, each step turns the
					// shield on, drains ShieldEnergyUsage and returns before any shot. When energy
					// runs out, the shield drops and firing resumes as empty shots.
					if ( HasShield == true && GunCounter > 0 )
					{
						if ( EnergyTransform.localScale.x > 0 )
						{
							if ( !( ShieldOn ) )
							{
								EnergyBallRenderer.enabled = true;
								EnergyBall.audio.Play();
								ShieldOn = true;
							}
							if (LevelManager.NoEnergyDrain == false)
								StartCoroutine( UpdateHealthMeter( ( ShieldEnergyUsage * RobotoSuitModifier ), false ) );
							return;
						}
						else
						{
							if ( ShieldOn )
							{
								ShieldOn = false;
								EnergyBallRenderer.enabled = false;
								EnergyBall.audio.Stop();
							}
						}
					}
					// The gun is shown and the counters advance even for an empty shot.
					CurrentGunObject.renderer.enabled = true;
					GunTimer = 0;
					GunCounter = ( GunCounter + 1 );
					GunActive = true;
					nextFire = ( Time.time + shootingRate );
					// The meter scale is the energy; at 0 only the blank effect and the empty
					// sound play.
					if ( EnergyTransform.localScale.x > 0 )
					{
						this.audio.PlayOneShot(ShootSound);
						Gun.animation.Play( "GunShoot" );
						// Recoil zeroes velocity before its push, so each shot cancels the current
						// motion.
						Recoil();
						if (LevelManager.NoEnergyDrain == false)
							StartCoroutine( UpdateHealthMeter( ( GunEnergyUsage * RobotoSuitModifier ), false ) );
						Transform ProjectileInstance = ( Transform )Object.Instantiate( ProjectileResource, ProjectileTarget.position, Quaternion.identity );
						ProjectileInstance.rigidbody.velocity = ( Vector3.right * direction * projectileSpeed );
						// Gun 2 adds two angled pellets. With projectileSpeed 70, direction 1 and
						// normal gravity, their velocities are (52.5, 17.5) and (52.5, -17.5).
						if ( CurrentGun == 2 )
						{
							Transform ProjectileInstance1 = ( Transform )Object.Instantiate( ProjectileResource, ProjectileTarget.position, Quaternion.identity );
							ProjectileInstance1.rigidbody.velocity = ( new Vector3( ( 0.75f * direction ), ( 0.25f * GravityDirection ), 0 ) * projectileSpeed );
							Transform ProjectileInstance2 = ( Transform )Object.Instantiate( ProjectileResource, ProjectileTarget.position, Quaternion.identity );
							ProjectileInstance2.rigidbody.velocity = ( new Vector3( ( 0.75f * direction ), ( -0.25f * GravityDirection ), 0 ) * projectileSpeed );
						}
						// Gun 3 adds a second bolt two units further from the ground, flying
						// parallel to the first.
						if ( CurrentGun == 3 )
						{
							Transform ProjectileInstance3 = ( Transform )Object.Instantiate( ProjectileResource, ProjectileTarget.position, Quaternion.identity );
							Vector3 offsetPosition = ProjectileInstance3.position;
							offsetPosition.y = ( offsetPosition.y + ( 2 * GravityDirection ) );
							ProjectileInstance3.position = offsetPosition;
							ProjectileInstance3.rigidbody.velocity = ( Vector3.right * direction * projectileSpeed );
						}
						if ( CurrentGun == 4 && direction > 0 )
						{
							int RotationAmount = 180;
							Quaternion projectileRotation = ProjectileInstance.localRotation;
							projectileRotation.y = RotationAmount;
							ProjectileInstance.localRotation = projectileRotation;
						}
						StartCoroutine( ShootFaceExpressions() );
					}
					else
					{
						Gun.animation.Play( "GunShoot" );
						ShootBlankFX.Emit( 10 );
						this.audio.PlayOneShot(EmptyShootSound);
					}
				}
			}
			else
			{
				nextFire = Time.time;
				GunCounter = 0;
				if ( ShieldOn )
				{
					ShieldOn = false;
					EnergyBallRenderer.enabled = false;
					EnergyBall.audio.Stop();
				}
			}
		}
	}

	/// <summary>
	/// Runs every grounded step. Every 101 steps it picks a new skate pose from 0 to 3, since
	/// integer Range excludes 4. It crossfades to idle when not moving and to the chosen pose
	/// otherwise; a jump resets RandomSkate and the counter to 0.
	/// </summary>
	public virtual void SetRandomSkate ()
	{
		onGroundCounter = ( onGroundCounter + 1 );
		if ( onGroundCounter > 100 )
		{
			onGroundCounter = 0;
			RandomSkate = UnityEngine.Random.Range(0, 4);
		}
		if ( Mathf.Abs( movement.x ) < 0.1f )
		{
			Character.animation.CrossFade( "idle", 0.2f );
		}
		else
		{
			int skateVariant = RandomSkate;
			if( skateVariant == 0 )
			{
				Character.animation.CrossFade( "skateRight", 0.2f );
			}
			else if( skateVariant == 1 )
			{
				Character.animation.CrossFade( "SkateHoldTip", 0.2f );
			}
			else if( skateVariant == 2 )
			{
				Character.animation.CrossFade( "SkateLounge", 0.2f );
			}
			else if( skateVariant == 3 )
			{
				Character.animation.CrossFade( "SkateHeadStand", 0.2f );
			}
			ChangeEyeTexture();
		}
	}

	/// <summary>
	/// Runs only while jumping and plays the jump pose picked in OnCollisionEnter with its face;
	/// variant 1 keeps whatever eye texture was set before.
	/// </summary>
	public virtual void SetRandomJump ()
	{
		if ( jumping == true )
		{
			int jumpVariant = randomJump;
			if( jumpVariant == 0 ) 
			{
				Character.animation.CrossFade( "jumpRight", 0.1f );
				FaceMaterial.mainTexture = FaceTextures[ 0 ];
				EyeTexture = ( Texture2D )EyeTextures[ 2 ];
			}
			else if( jumpVariant == 1 ) 
			{
				Character.animation.CrossFade( "JumpRightVar1", 0.1f );
				FaceMaterial.mainTexture = FaceTextures[ 1 ];
			}
			else if( jumpVariant == 2 ) 
			{
				Character.animation.CrossFade( "JumpRightVar2", 0.1f );
				FaceMaterial.mainTexture = FaceTextures[ 2 ];
				EyeTexture = ( Texture2D )EyeTextures[ 3 ];
			}
			else if( jumpVariant == 3 ) 
			{
				Character.animation.CrossFade( "JumpRightVar3", 0.1f );
				FaceMaterial.mainTexture = FaceTextures[ 3 ];
				EyeTexture = ( Texture2D )EyeTextures[ 2 ];
			}
			ChangeEyeTexture();
		}
	}

	/// <summary>
	/// Picks the looking eye, 0 or 1, from facing times gravity only when grounded, so in the air
	/// the caller's texture is kept. A visible energy ball or an active hit overrides both with
	/// texture 2. Eyes is messaged after the static EyeTexture is set.
	/// </summary>
	public virtual void ChangeEyeTexture ()
	{
		if ( onGround == true )
		{
			if ( ( direction * ( GravityDirection ) ) < 0 )
			{
				EyeTexture = ( Texture2D )EyeTextures[ 0 ];
			}
			else
			{
				EyeTexture = ( Texture2D )EyeTextures[ 1 ];
			}
		}
		if ( EnergyBallRenderer.enabled == true || PlayerHit )
		{
			EyeTexture = ( Texture2D )EyeTextures[ 2 ];
		}
		Eyes.SendMessage( "AssignEyeTexture" );
	}



	/// <summary>
	/// Shows eye 5 and replays the shoot pose, then after 0.2 seconds restores the looking eye with
	/// the same rule as the grounded branch of ChangeEyeTexture, even in the air.
	/// </summary>
	public virtual IEnumerator ShootFaceExpressions ()
	{
		EyeTexture = ( Texture2D )EyeTextures[ 5 ];
		Eyes.SendMessage( "AssignEyeTexture" );
		Eyes.SendMessage( "ResetBlink" );
		shootRight.normalizedTime = 0;
		yield return new WaitForSeconds( 0.2f );
		if ( ( direction * ( GravityDirection ) ) < 0 )
		{
			EyeTexture = ( Texture2D )EyeTextures[ 0 ];
		}
		else
		{
			EyeTexture = ( Texture2D )EyeTextures[ 1 ];
		}
		Eyes.SendMessage( "AssignEyeTexture" );
	}

	public virtual void ResetFaceTexture ()
	{
		// Integer Range(0, 2) gives 0 or 1, a coin flip between two faces: 4 or 5 at low energy, 0
		// or 6 otherwise.
		int RandomFace = UnityEngine.Random.Range(0, 2);
		if ( HealthMeterLow )
		{
			int lowHealthFace = RandomFace;
			if( lowHealthFace == 0 )
			{
				FaceMaterial.mainTexture = FaceTextures[ 4 ];
			}
			else if( lowHealthFace == 1 )
			{
				FaceMaterial.mainTexture = FaceTextures[ 5 ];
			}
		}
		else
		{
			int normalFace = RandomFace;
			if( normalFace == 0 )
			{
				FaceMaterial.mainTexture = FaceTextures[ 0 ];
			}
			else if( normalFace == 1 )
			{
				FaceMaterial.mainTexture = FaceTextures[ 6 ];
			}
		}
	}

	public virtual void UpdateGravity ()
	{
		// Eases toward the target rotation at a rate of six times the frame time; once the slerp
		// result equals the target, the assignment is skipped.
		newRotationAngle = Quaternion.Slerp( this.transform.rotation, GravityRotationAngle, Time.deltaTime * 6 );
		if ( newRotationAngle != GravityRotationAngle )
		{
			this.transform.rotation = newRotationAngle;
		}
	}

	/// <summary>
	/// Stomp reaction: splash, face 7 for 1.5 seconds, and a push of 500 away from the ground plus
	/// twice the current horizontal speed as horizontal force.
	/// </summary>
	public virtual IEnumerator PlayerStomp ()
	{
		StompSplashEmitter.Emit( 1 );
		Eyes.animation.Play( "BigEyes" );
		EyeTexture = ( Texture2D )EyeTextures[ 2 ];
		FaceMaterial.mainTexture = FaceTextures[ 7 ];
		ChangeEyeTexture();
		this.rigidbody.AddForce( ( 2 * this.rigidbody.velocity.x ), ( 500 * GravityDirection ), 0 );
		yield return new WaitForSeconds( 1.5f );
		ChangeEyeTexture();
		ResetFaceTexture();
	}

	/// <summary>
	/// Velocity is zeroed first, so the recoil does not depend on prior motion. Example: gun 4
	/// facing +1 under normal gravity gives a force of (-200, 100, 0).
	/// </summary>
	public virtual void Recoil ()
	{
		this.rigidbody.velocity = Vector3.zero;
		this.rigidbody.AddForce( ( ( RecoilAmount * ( 0 - direction ) ) ), ( 100 * GravityDirection ), 0 );
	}

	/// <summary>
	/// Runs only while GunActive; each shot resets GunTimer, so the model hides 51 steps after the
	/// last shot.
	/// </summary>
	public virtual void UpdateGun ()
	{
		GunTimer = ( GunTimer + 1 );
		if ( GunTimer > 50 )
		{
			GunTimer = 0;
			GunActive = false;
			CurrentGunObject.renderer.enabled = false;
		}
	}

	public virtual void HideAllGuns ()
	{
		Weapon0.renderer.enabled = false;
		Weapon1.renderer.enabled = false;
		Weapon2.renderer.enabled = false;
		Weapon3.renderer.enabled = false;
		Weapon4.renderer.enabled = false;
	}

	/// <summary>
	/// Sets the shown model, projectile prefab, speed, energy cost, damage, sound and recoil for
	/// CurrentGun 0 to 4; any other index changes only the hiding and timer state.
	/// </summary>
	public virtual void ChangeGun ()
	{
		HideAllGuns();
		GunTimer = 0;
		GunActive = true;
		int gunIndex = CurrentGun;
		if( gunIndex == 0 )
		{
			CurrentGunObject = Weapon0;
			ProjectileResource = ( Transform )Resources.Load( "Objects/PlayerProjectile 0", typeof( Transform ) );
			projectileSpeed = 80;
			GunEnergyUsage = -0.2f;
			GunDamageAmount = 1;
			ShootSound = BounceGunSound;
			RecoilAmount = 50;
		}
		else if( gunIndex == 1 )
		{
			CurrentGunObject = Weapon1;
			ProjectileResource = ( Transform )Resources.Load( "Objects/PlayerProjectile 1", typeof( Transform ) );
			projectileSpeed = 120;
			GunEnergyUsage = -0.25f;
			GunDamageAmount = 1.2f;
			ShootSound = LaserSound;
			RecoilAmount = 75;
		}
		else if( gunIndex == 2 )
		{
			CurrentGunObject = Weapon2;
			ProjectileResource = ( Transform )Resources.Load( "Objects/PlayerProjectile 2", typeof( Transform ) );
			projectileSpeed = 70;
			GunEnergyUsage = -0.3f;
			GunDamageAmount = 2f;
			ShootSound = ShotgunSound;
			RecoilAmount = 150;
		}
		else if( gunIndex == 3 )
		{
			CurrentGunObject = Weapon3;
			ProjectileResource = ( Transform )Resources.Load( "Objects/PlayerProjectile 3", typeof( Transform ) );
			projectileSpeed = 120;
			GunEnergyUsage = -0.4f;
			GunDamageAmount = 1.2f;
			ShootSound = DoubleLaserSound;
			RecoilAmount = 100;
		}
		else if( gunIndex == 4 )
		{
			CurrentGunObject = Weapon4;
			ProjectileResource = ( Transform )Resources.Load( "Objects/PlayerProjectile 4", typeof( Transform ) );
			projectileSpeed = 110;
			// Costs a full tenth of the meter per shot, so with suit 0 ten shots empty a full bar.
			GunEnergyUsage = -1;
			GunDamageAmount = 4f;
			ShootSound = BazookaSound;
			RecoilAmount = 200;
		}
	}

	/// <summary>
	/// Indices 0 to 2 set the scaling; any other index leaves RobotoSuitModifier at its default 0
	/// and StompDamageAmount unchanged.
	/// </summary>
	public virtual void SetUpSuitModifier ()
	{
		int suitIndex = RobotoSuit;
		if( suitIndex == 0 )
		{
			RobotoSuitModifier = 1;
			StompDamageAmount = 2;
		}
		else if( suitIndex == 1 )
		{
			RobotoSuitModifier = 0.75f;
			StompDamageAmount = 3;
		}
		else if( suitIndex == 2 )
		{
			RobotoSuitModifier = 0.5f;
			StompDamageAmount = 5;
		}
	}

	/// <summary>
	/// Applies a hit unless the shield is on or an earlier hit is still recovering. DamageAmount,
	/// scaled by the suit modifier, goes into UpdateHealthMeter as is, so its sign sets the
	/// direction of the meter change; it also multiplies and signs the knockback. Example: suit 0
	/// on the ground with DamageAmount 2 gives 500 * 2 = 1000 along HitDirection.
	/// </summary>
	public virtual IEnumerator TakeDamage ( float DamageAmount )
	{
		if ( ShieldOn )
		{
			this.audio.PlayOneShot(ShieldSound);
			yield break;
		}
		if ( !( PlayerHit ) )
		{
			PlayerHit = true;
			this.audio.PlayOneShot(HitSound);
			Character.animation.CrossFade( "Hit", 0.2f );
			HitSplashEmitter.emit = true;
			Eyes.animation.Play( "BigEyes" );
			EyeTexture = ( Texture2D )EyeTextures[ 2 ];
			FaceMaterial.mainTexture = FaceTextures[ 7 ];
			ChangeEyeTexture();
			KnockbackAmount = ( ( int )( 200 * RobotoSuitModifier ) );
			if ( onGround )
			{
				KnockbackAmount = ( ( int )( 500 * RobotoSuitModifier ) );
			}
			KnockbackAmount = ( ( int )( KnockbackAmount * DamageAmount ) );
			// Death happens only when a hit arrives with the meter already at 0; the hit that
			// empties it still knocks back with 300 away from the ground.
			if ( EnergyTransform.localScale.x > 0 )
			{
				StartCoroutine( UpdateHealthMeter( ( DamageAmount * RobotoSuitModifier ), false ) );
				this.rigidbody.velocity = Vector3.zero;
				this.rigidbody.AddForce( ( ( KnockbackAmount * HitDirection ) ), ( 300 * GravityDirection ), 0 );
			}
			else
			{
				CreateExplosionFX();
				PlayerDead = true;
				MakeInvisible();
				// Counts the attempt in PlayerPrefs and in StartGame.PlayerTotalTries, then loads
				// LevelEnd two seconds later.
				int TotalAttempts = PlayerPrefs.GetInt( "TotalAttempts" );
				TotalAttempts = ( TotalAttempts + 1 );
				PlayerPrefs.SetInt( "TotalAttempts", TotalAttempts );
				StartGame.PlayerTotalTries++;
				PlayDeathSound();
				yield return new WaitForSeconds( 2f );
				Application.LoadLevel("LevelEnd");
			}
			// After one second the splash stops and the face resets; UpdateHit is what clears
			// PlayerHit.
			yield return new WaitForSeconds( 1f );
			HitSplashEmitter.emit = false;
			ChangeEyeTexture();
			ResetFaceTexture();
		}
	}

	/// <summary>
	/// Hides every renderer collected from the children in Awake, plus the shadow projector.
	/// </summary>
	public virtual void MakeInvisible ()
	{
		int rendererIndex = 0;
		Component[] renderers = PlayerRenderers;
		int rendererCount = renderers.Length;
		for (; rendererIndex < rendererCount; ++rendererIndex)
		{
			Renderer playerRenderer = (Renderer)renderers[ rendererIndex ];
			playerRenderer.enabled = false;
		}
		Shadow.enabled = false;
	}

	public virtual void PlayDeathSound ()
	{
		this.audio.PlayOneShot(DeathSound);
	}

	public virtual void UpdateHit ()
	{
		hitCounter = ( hitCounter + 1 );
		// Example: hitRecover 40 with modifier 0.75 ends the hit on step 31, the first count above
		// 30.
		if ( hitCounter > hitRecover * RobotoSuitModifier )
		{
			PlayerHit = false;
			hitCounter = 0;
		}
	}

	/// <summary>
	/// Sets the gear count and gilds the first amount icons; amount must not exceed Gears.Length.
	/// </summary>
	public virtual void PlayerContinueGear ( int amount )
	{
		TotalGears = amount;
		for (int index = 0; index < amount; ++index)
		{
			Gears[ index ].renderer.material = GearGoldMaterial;
		}
	}

	/// <summary>
	/// Icons fill from index 0, so the uncollected ones sit at the end. Example: five icons with
	/// two collected pulses indices 4, 3 and 2. FinishPlayerGetGear raises the holder after two
	/// seconds.
	/// </summary>
	public virtual IEnumerator ShowGears ()
	{
		GearHolder.animation.Play( "GearHolderDown" );
		StartCoroutine( FinishPlayerGetGear() );
		int GearsLeft = ( Gears.Length - TotalGears );
		yield return new WaitForSeconds( 0.75f );
		if ( GearsLeft > 0 )
		{
			this.audio.PlayOneShot(GearAlarmSound);
		}
		for (int i = 0; i < GearsLeft; ++i)
		{
			Gears[ ( Gears.Length - i - 1 ) ].animation.Play( "PulseGearGUI" );
		}
	}

	/// <summary>
	/// Counts a gear at once and, when all icons are collected, opens the exit and messages
	/// EndLevel. The icon is gilded 0.75 seconds later, using TotalGears as it is at that later
	/// moment.
	/// </summary>
	public virtual IEnumerator PlayerGetGear ()
	{
		this.audio.PlayOneShot(GearSound);
		GearUpMaterial.SetColor( "_TintColor", new Color( 1f, 0.69f, 0 ) );
		// Under normal gravity the effect gets yaw -180 and z -3; both flip sign under upward
		// gravity.
		int GearUpFXRotation = 180 * ( 0 - GravityDirection );
		Vector3 gearUpAngles = GearUpFX.localEulerAngles;
		gearUpAngles.y = GearUpFXRotation;
		GearUpFX.localEulerAngles = gearUpAngles;
		int GearUpFXDepth = 3 * ( 0 - GravityDirection );
		Vector3 gearUpPosition = GearUpFX.localPosition;
		gearUpPosition.z = GearUpFXDepth;
		GearUpFX.localPosition = gearUpPosition;
		GearUpFX.animation.Play( "idle" );
		GearUpEmitter.Emit( 50 );
		GearHolder.animation.Play( "GearHolderDown" );
		Eyes.animation.Play( "BigEyes" );
		TotalGears = ( TotalGears + 1 );
		if ( TotalGears == Gears.Length )
		{
			ExitOpen = true;
			GameObject EndLevel = GameObject.Find( "EndLevel" );
			EndLevel.SendMessage( "TurnOffLock" );
		}
		EyeTexture = ( Texture2D )EyeTextures[ 3 ];
		FaceMaterial.mainTexture = FaceTextures[ 2 ];
		ChangeEyeTexture();
		StartCoroutine( FinishPlayerGetGear() );
		yield return new WaitForSeconds( 0.75f );
		GearUpMaterial.SetColor( "_TintColor", new Color( 0, 0, 0 ) );
		Gears[ ( TotalGears - 1 ) ].renderer.material = GearGoldMaterial;
		Gears[ ( TotalGears - 1 ) ].animation.Play( "SquashHit_Unit2" );
		this.audio.PlayOneShot(GearCollectSound);
		yield return new WaitForSeconds( 0.25f );
		Gears[ ( TotalGears - 1 ) ].animation.Play( "RotateGearGUI" );
	}

	/// <summary>
	/// Two-second ending shared by gear pickup and ShowGears: restore the face and raise the gear
	/// holder.
	/// </summary>
	public virtual IEnumerator FinishPlayerGetGear ()
	{
		yield return new WaitForSeconds( 2f );
		ChangeEyeTexture();
		ResetFaceTexture();
		GearHolder.animation.Play( "GearHolderUp" );
	}

	/// <summary>
	/// Coins are saved to PlayerPrefs on each pickup. If the holder is hidden, the slide-in plays
	/// and the coins are added 0.5 seconds later, and CoinHolderActive is set only after that wait.
	/// Each pickup restarts the 300-step hide timer in UpdateCoinHolder.
	/// </summary>
	public virtual IEnumerator PlayerGetCoin ( int CoinAmount )
	{
		this.audio.PlayOneShot(CoinSound);
		CoinSplashEmitter.Emit( 1 );
		if ( !CoinHolderActive )
		{
			CoinHolder.animation.Play( "CoinHolderIn" );
			yield return new WaitForSeconds( 0.5f );
			TotalCoins = ( TotalCoins + CoinAmount );
			PlayerPrefs.SetInt( "PlayerCoins", TotalCoins );
		}
		else
		{
			TotalCoins = ( TotalCoins + CoinAmount );
			PlayerPrefs.SetInt( "PlayerCoins", TotalCoins );
		}
		CoinHolderTimer = 0;
		CoinHolderActive = true;
	}

	public virtual void UpdateCoinHolder ()
	{
		CoinHolderTimer = ( CoinHolderTimer + 1 );
		if ( CoinHolderTimer > 300 )
		{
			CoinHolderTimer = 0;
			CoinHolderActive = false;
			CoinHolder.animation.Play( "CoinHolderOut" );
		}
	}

	/// <summary>
	/// Adds amount tenths of the meter and plays the meter squash.
	/// </summary>
	public virtual void PlayerGetEnergyCube ( float amount )
	{
		PlayerGetEnergyFX( EnergyCubeSound );
		StartCoroutine( UpdateHealthMeter( amount, true ) );
	}

	/// <summary>
	/// Same as an energy cube, but also counted in LevelManager.EnergyCollected.
	/// </summary>
	public virtual void PlayerGetEnergyBall ( float amount )
	{
		++LevelManager.EnergyCollected;
		PlayerGetEnergyFX( EnergyBallSound );
		StartCoroutine( UpdateHealthMeter( amount, true ) );
	}

	/// <summary>
	/// The energy ball renderer also shows the shield, so it is switched on here only while the
	/// shield is off; UpdateEnergyBall hides it after 41 steps.
	/// </summary>
	public virtual void PlayerGetEnergyFX ( AudioClip sound )
	{
		if ( !( ShieldOn ) )
		{
			EnergyBallRenderer.enabled = true;
			EnergyBallActive = true;
		}
		EnergyBallCounter = 0;
		this.audio.PlayOneShot(sound);
		Eyes.animation.Play( "BigEyes" );
		EyeTexture = ( Texture2D )EyeTextures[ 2 ];
		FaceMaterial.mainTexture = FaceTextures[ 3 ];
		ChangeEyeTexture();
	}

	/// <summary>
	/// Adds amount tenths of the full width, then clamps to 0..full. Example: width 5, a -0.2 shot
	/// with modifier 0.75 removes 0.5 * 0.15 = 0.075. Below one fifth of the width, which is 1 for
	/// width 5, the colour pulse starts; above it the colour is reset.
	/// </summary>
	public virtual IEnumerator UpdateHealthMeter ( float amount, bool animation )
	{
		Vector3 energyScale = EnergyTransform.localScale;
		energyScale.x = ( energyScale.x + ( ( healthMeterSize / 10 ) * amount ) );
		EnergyTransform.localScale = energyScale;
		energyScale = EnergyTransform.localScale;
		energyScale.x = ( Mathf.Clamp( energyScale.x, 0, healthMeterSize ) );
		EnergyTransform.localScale = energyScale;
		if ( animation )
		{
			EnergyMeterAnimation.Play( "SquashHit_Unit1" );
		}
		if ( EnergyTransform.localScale.x < ( healthMeterSize / 5 ) )
		{
			HealthMeterLow = true;
		}
		else
		{
			HealthMeterLow = false;
			EnergyMaterial.color = EnergyColorStart;
		}
		// Face resets are throttled. The first change after CanResetFace is set schedules one
		// reset 1.5 seconds later, and UpdateResetFaceCounter re-enables this after 101 steps.
		if ( CanResetFace )
		{
			CanResetFace = false;
			yield return new WaitForSeconds( 1.5f );
			ResetFaceTexture();
		}
	}

	public virtual void UpdateResetFaceCounter ()
	{
		ResetFaceCounter = ( ResetFaceCounter + 1 );
		if ( ResetFaceCounter > 100 )
		{
			CanResetFace = true;
			ResetFaceCounter = 0;
		}
	}

	public virtual void HealthMeterPulse ()
	{
		// PingPong over 0.2 seconds divided by 0.2 gives a 0..1 ramp, so the colour swings between
		// the start colour and white every 0.2 seconds.
		float lerp = ( Mathf.PingPong( Time.time, 0.2f ) / 0.2f );
		EnergyMaterial.color = Color.Lerp( EnergyColorStart, EnergyColorEnd, lerp );
	}

	public virtual void UpdateEnergyBall ()
	{
		EnergyBallCounter = ( EnergyBallCounter + 1 );
		if ( EnergyBallCounter > 40 )
		{
			EnergyBallRenderer.enabled = false;
			EnergyBallCounter = 0;
			EnergyBallActive = false;
		}
	}

	public virtual void MakeSparks ()
	{
		// Range(2, 4) is drawn again at each loop test, so two sparks are always made and a third
		// only when the third test draws 3.
		for (int i = 0; i < UnityEngine.Random.Range(2, 4); ++i)
		{
			InstantiatedSparkFX = ( Transform )Object.Instantiate( SparkFXResource, SparkFXTarget.position, Quaternion.identity );
			int SparkRandomness = UnityEngine.Random.Range(1, 30);
			Physics.IgnoreCollision( InstantiatedSparkFX.gameObject.collider, this.collider );
			// Each spark gets the player's horizontal speed plus a random 1 to 29, and is thrown
			// away from the ground without colliding with the player.
			InstantiatedSparkFX.rigidbody.velocity = new Vector3( ( this.rigidbody.velocity.x + SparkRandomness ), ( ( SparkRandomness + 20 ) * GravityDirection ), SparkRandomness );
		}
	}

	/// <summary>
	/// Fade-in starts from black toward the saved default tint; UpdateRampShield carries it out.
	/// </summary>
	public virtual void ActivateRampShield ()
	{
		RampFadeIn = true;
		RampFadeOut = false;
		RampActive = true;
		CurrentRampColor = Color.black;
		RampRenderer.enabled = true;
		RampShieldFX.emit = true;
	}

	/// <summary>
	/// Only starts the fade-out; UpdateRampShield finishes it and turns the renderer off.
	/// </summary>
	public virtual void DeActivateRampShield ()
	{
		RampFadeIn = false;
		RampFadeOut = true;
		RampShieldFX.emit = false;
	}

	public virtual void UpdateRampShield ()
	{
		// Scrolls the texture 2.5 times per second, wrapped into 0..1.
		RampoffsetY = Mathf.Repeat( ( Time.time * 2.5f ), 1 );
		RampMaterial.SetTextureOffset( "_MainTex", new Vector2( 0, RampoffsetY ) );
		if ( RampFadeIn )
		{
			CurrentRampColor = Color.Lerp( CurrentRampColor, DefaultRampColor, Time.deltaTime * 10 );
			RampMaterial.SetColor( "_TintColor", CurrentRampColor );
			// The fade ends once the lerped colour compares equal to its target.
			if ( CurrentRampColor == DefaultRampColor )
			{
				RampFadeIn = false;
			}
		}
		if ( RampFadeOut )
		{
			CurrentRampColor = Color.Lerp( CurrentRampColor, Color.black, Time.deltaTime * 5 );
			RampMaterial.SetColor( "_TintColor", CurrentRampColor );
			if ( CurrentRampColor == Color.black )
			{
				RampFadeOut = false;
				RampActive = false;
				RampRenderer.enabled = false;
			}
		}
	}

	/// <summary>
	/// Landing dust follows the board tilt and is thrown toward the facing side; sparks appear only
	/// when EffectsOn is 1. The cooldown set here also gates SlidingStop.
	/// </summary>
	public virtual void CreateLandingFX ()
	{
		Vector3 landingAngles = LandingFX.transform.eulerAngles;
		landingAngles.z = newRotation;
		LandingFX.transform.eulerAngles = landingAngles;
		Vector3 landingVelocity = LandingFX.localVelocity;
		landingVelocity.x = 10 * direction;
		LandingFX.localVelocity = landingVelocity;
		landingVelocity = LandingFX.localVelocity;
		landingVelocity.y = -Mathf.Sign( newRotation );
		LandingFX.localVelocity = landingVelocity;
		LandingFX.Emit( 10 );
		if ( EffectsOn == 1 )
		{
			MakeSparks();
		}
		NextLanding = Time.time + LandingRate;
	}

	public virtual void CreateExplosionFX ()
	{
		Transform SparkObjectInstance = null;
		for (int i = 0; i < DeathObject.Length; ++i)
		{
			SparkObjectInstance = ( Transform )Object.Instantiate( DeathObject[ i ], this.transform.position, Quaternion.identity );
			SparkObjectInstance.rigidbody.velocity = new Vector3( UnityEngine.Random.Range(-1f, 1f), ( UnityEngine.Random.Range(0.2f, 1f) * GravityDirection ), UnityEngine.Random.Range(-1f, 1f) ) * 150;
			SparkObjectInstance.rigidbody.angularVelocity = new Vector3( UnityEngine.Random.Range(-0.5f, 0.5f), UnityEngine.Random.Range(-0.5f, 0.5f), UnityEngine.Random.Range(-0.5f, 0.5f) ) * 150;
			Object.Destroy( SparkObjectInstance.gameObject, 3 );
		}
		Transform ExplosionFX = ( Transform )Object.Instantiate( Resources.Load( "FX/PlayerDeathFX", typeof( Transform ) ) );
		ExplosionFX.position = this.transform.position;
		for (int i = 0; i < TotalGears; ++i)
		{
			SparkObjectInstance = ( Transform )Object.Instantiate( GearObject, this.transform.position, Quaternion.identity );
			SparkObjectInstance.rigidbody.velocity = new Vector3( UnityEngine.Random.Range(-0.3f, 0.3f), ( UnityEngine.Random.Range(0.9f, 1.1f) * GravityDirection ), UnityEngine.Random.Range(0.05f, 0.1f) ) * 150;
			SparkObjectInstance.rigidbody.angularVelocity = new Vector3( UnityEngine.Random.Range(-0.5f, 0.5f), UnityEngine.Random.Range(-0.5f, 0.5f), UnityEngine.Random.Range(-0.5f, 0.5f) ) * 300;
			Object.Destroy( SparkObjectInstance.gameObject, 3 );
		}
	}

	/// <summary>
	/// Gives a single brake push of 1.5 times movement.x in the input direction; SlidingStopActive
	/// limits the landing effect to one per 0.5-second window.
	/// </summary>
	public virtual IEnumerator SlidingStop ()
	{
		this.rigidbody.AddForce( Vector3.right * movement.x * 1.5f );
		if ( !( SlidingStopActive ) )
		{
			SlidingStopActive = true;
			CreateLandingFX();
		}
		yield return new WaitForSeconds( 0.5f );
		SlidingStopActive = false;
	}

	/// <summary>
	/// ExhaustFXScale eases toward 1.5 or 0.5, and ExhaustModifier flips when it passes 1.4 or 0.6.
	/// The result is a pulse whose rate follows horizontal speed clamped to 10..40; the flame's x
	/// scale is half the value.
	/// </summary>
	public virtual void UpdateExhaust ()
	{
		ExhaustVelocity = Mathf.Clamp( Mathf.Abs( this.rigidbody.velocity.x ), 10, 40 );
		ExhaustFXScale = Mathf.Lerp( ExhaustFXScale, ( 1 + ( 0.5f * ExhaustModifier ) ), Time.deltaTime * ExhaustVelocity );
		if ( ( ExhaustFXScale > 1.4f || ExhaustFXScale < 0.6f ) )
		{
			ExhaustModifier = ( ExhaustModifier * -1 );
		}
		Vector3 exhaustScale = ExhaustFX.localScale;
		exhaustScale.x = ( ExhaustFXScale / 2 );
		ExhaustFX.localScale = exhaustScale;
	}

	/// <summary>
	/// When lit, the tint goes to yellow and the trail length toward 2 seconds, and the flag clears
	/// at 1.9. Otherwise the tint fades to black, and once green drops under 0.05 the length
	/// shrinks toward 0.1.
	/// </summary>
	public virtual void UpdateTrail ()
	{
		Color CurrentTrailColor = Trail.material.GetColor( "_TintColor" );
		if ( TrailActive )
		{
			CurrentTrailColor = Color.Lerp( CurrentTrailColor, Color.yellow, Time.deltaTime * 20 );
			Trail.material.SetColor( "_TintColor", CurrentTrailColor );
			Trail.time = Mathf.Lerp( Trail.time, 2, Time.deltaTime * 20 );
			if ( Trail.time >= 1.9f )
			{
				TrailActive = false;
			}
		}
		else
		{
			CurrentTrailColor = Color.Lerp( CurrentTrailColor, Color.black, Time.deltaTime * 5 );
			Trail.material.SetColor( "_TintColor", CurrentTrailColor );
			if ( CurrentTrailColor.g < 0.05f )
			{
				Trail.time = Mathf.Lerp( Trail.time, 0.1f, Time.deltaTime * 10 );
			}
		}
	}

	/// <summary>
	/// Any touching collider counts as ground, including walls and enemies; the first contact
	/// normal sets the board tilt.
	/// </summary>
	public virtual void OnCollisionStay ( Collision collision )
	{
		onGround = true;
		canJump = true;
		inAirCounter = 0;
		contactStay = collision.contacts[ 0 ];
		CalculateNewRotation( contactStay.normal );
	}

	public virtual void CalculateNewRotation ( Vector3 Normal )
	{
		// Tilt is the normal's angle from the player's right axis minus 90. Example: flat ground
		// gives 90 - 90 = 0. A normal 70 degrees from right gives -20, times -direction, so -20
		// when facing -1 and +20 when facing +1.
		newRotation = ( ( 0 - direction ) * ( Vector3.Angle( Normal, this.transform.right ) - 90 ) );
		Vector3 boardAngles = BoardTransform.localEulerAngles;
		boardAngles.z = ( Mathf.LerpAngle( boardAngles.z, newRotation, Time.deltaTime * 5 ) );
		BoardTransform.localEulerAngles = boardAngles;
		BoardRelativeRight = ( -BoardTransform.TransformDirection( Vector3.right ) );
	}

	public virtual IEnumerator OnCollisionEnter ( Collision collision )
	{
		// Any new contact refills the hover steps and picks the next jump pose.
		NewHoverCounter = HoverCounter;
		randomJump = UnityEngine.Random.Range(0, 4);
		// Landing reactions scale with air time: a sound after more than 5 steps, pose and face
		// after more than 20 (not on Enemy-tagged objects), and a splash after more than 60.
		if ( inAirCounter > 5 )
		{
			this.audio.PlayOneShot(LandingSound);
		}
		if ( inAirCounter > 20 && collision.gameObject.tag != "Enemy" )
		{
			Character.animation.Play( "landRight" );
			contactEnter = collision.contacts[ 0 ];
			CalculateNewRotation( contactEnter.normal );
			if ( Time.time > NextLanding )
			{
				CreateLandingFX();
			}
			EyeTexture = ( Texture2D )EyeTextures[ 5 ];
			FaceMaterial.mainTexture = FaceTextures[ 6 ];
			ChangeEyeTexture();
			if ( inAirCounter > 60 )
			{
				LandingSplashEmitter.Emit( 1 );
			}
			inAirCounter = 0;
			yield return new WaitForSeconds( 0.3f );
			ChangeEyeTexture();
			ResetFaceTexture();
		}
	}

	public virtual void OnCollisionExit ()
	{
		// Leaving any collider clears onGround, and OnCollisionStay sets it again on the next step
		// if another contact remains. NextLanding becomes now, so the first landing effect
		// afterwards is not held back.
		SuperJumpSpeedModifier = 0;
		onGround = false;
		NextLanding = Time.time;
	}

	/// <summary>
	/// Restores the first face and body textures; the body material is shared, so it is left
	/// showing the first suit texture.
	/// </summary>
	public virtual void OnApplicationQuit ()
	{
		FaceMaterial.mainTexture = FaceTextures[ 0 ];
		BodyMaterial.mainTexture = BodyTextures[ 0 ];
	}

	/// <summary>
	/// A value of 1 switches to keyboard and axis input; any other value returns to touch input on
	/// phone platforms and leaves iPhone unchanged elsewhere.
	/// </summary>
	public virtual void XperiaPlaySetup ( int KeyBoardOn )
	{
		if ( KeyBoardOn == 1 )
		{
			iPhone = false;
		}
		else if ( ( Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android ) )
		{
			iPhone = true;
		}
	}

	public virtual void Main ()
	{
	}
}
