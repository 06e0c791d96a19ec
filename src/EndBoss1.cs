/*
 * Runs a boss fight whose health is the x-scale of the Energy object. TriggerCenter starts the
 * intro once, saves the camera's SideScroll borders and narrows them; BossDead restores them.
 * Attacks, platform lift and sound methods are public so they can be called by message, as
 * EndBoss1_PlatformEvents does with SendMessage. Shared flags tie the calls together: LaserActive
 * drives FixedUpdate's laser, PlatformDown decides whether a hit or death plays the platform
 * return animation, Dead stops new attacks, and AttackCounter spaces out platform grabs.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class EndBoss1 : MonoBehaviour {

    public GameObject VulnerableObject;

    public GameObject BossMesh;

    public GameObject EnergyMeter;

    public GameObject Energy;

    public Collider DamageTriggerCenter;

    public GameObject DamageTriggerRight;

    public GameObject DamageTriggerLeft;

    public GameObject IntroDoor;

    public GameObject Laser;

    public GameObject LaserEnd;

    public ParticleEmitter HitSplashRight;

    public ParticleEmitter HitSplashLeft;

    public ParticleEmitter ExplosionRight;

    public ParticleEmitter ExplosionLeft;

    public ParticleEmitter LaserFX;

    public ParticleEmitter DeathFX;

    public GameObject IbeamToBreak;

    public GameObject PlatformObject;

    public ParticleEmitter HitSplashEmitter;

    public Transform[] DeathObject;

    public AudioClip HitSound;

    public AudioClip DamageSound;

    public AudioClip IntroSound;

    public AudioClip ArmSound;

    public AudioClip RaySound;

    public AudioClip LiftSound;

    public AudioClip MissSound;

    public AudioClip BossSoundtrack;

    /// <summary>
    /// Full x-scale of Energy, read in Start; damage steps and the low-health threshold are
    /// fractions of it.
    /// </summary>
    private float healthMeterSize;

    /// <summary>
    /// Counts RandomAttack calls made above low health; on the fifth it resets to zero and the boss
    /// grabs the platform instead of attacking.
    /// </summary>
    private int AttackCounter = 0;

    private GameObject ShakeNode;

    private bool Active = false;

    /// <summary>
    /// While true, FixedUpdate runs LookAndShoot on every fixed step.
    /// </summary>
    private bool LaserActive = false;

    private Transform DebrisObject;

    private bool Dead = false;

    /// <summary>
    /// False from AttachPlatform until PlatformIsDown; while false, TakeDamage and BossDead play
    /// the platform's return animation.
    /// </summary>
    private bool PlatformDown = true;

    /// <summary>
    /// Static and set to true one second after each TakeDamage; nothing in this class sets it back
    /// to false.
    /// </summary>
    public static bool isHit = false;

    private GameObject RunTimeScripts;

    /// <summary>
    /// Camera borders saved at the intro; BossDead writes them back, cast to int.
    /// </summary>
    private float LeftBorderOriginal;

    private float RightBorderOriginal;

    public virtual void Start() {
        // Must run before UpdateEnergyMeter or RandomAttack, which both compare against this full
        // size.
        healthMeterSize = Energy.transform.localScale.x;
        ShakeNode = GameObject.Find("NoiseNode");
        Transform RightArm = transform.Find("EndBoss1_RArm");
        if (GameObject.Find("RunTimeScripts") != null) RunTimeScripts = GameObject.Find("RunTimeScripts");
    }

    public virtual void FixedUpdate() {
        // Laser tracking and damage are skipped while the game runs slower than normal speed.
        if (!(Time.timeScale >= 1)) return;
        if (LaserActive) LookAndShoot();
    }

    public virtual void TriggerCenter() {
        // The Active guard makes the intro play once, and the borders are saved before they are
        // overwritten.
        if (!Active) {
            Active = true;
            animation.Play("EndBoss1_Intro_copy");
            IntroDoor.animation.Play("GateClose1");
            audio.PlayOneShot(IntroSound);
            LevelManager.EndBossLevel = true;
            LeftBorderOriginal = ((SideScroll)Camera.main.GetComponent(typeof(SideScroll))).LeftBorder;
            RightBorderOriginal = ((SideScroll)Camera.main.GetComponent(typeof(SideScroll))).RightBorder;
            ((SideScroll)Camera.main.GetComponent(typeof(SideScroll))).LeftBorder = -197;
            ((SideScroll)Camera.main.GetComponent(typeof(SideScroll))).RightBorder = -281;
        }
    }

    public virtual void UpdateEnergyMeter() {
        // Each hit removes one fifth of the full size: with a full size of 10 the scale drops by
        // 2, so five hits take it from 10 to 0. The clamp keeps it within 0 to the full size.
        var _energyMeter = Energy.transform.localScale.x - healthMeterSize / 10 * 2;
        var _localScale = Energy.transform.localScale;
        _localScale.x = _energyMeter;
        Energy.transform.localScale = _localScale;
        var _newEnergyMeter = Mathf.Clamp(Energy.transform.localScale.x, 0, healthMeterSize);
        var _clampedScale = Energy.transform.localScale;
        _clampedScale.x = _newEnergyMeter;
        Energy.transform.localScale = _clampedScale;
        EnergyMeter.animation.Play("SquashHit_Unit1");
        BossMesh.animation.CrossFade("EndBoss1_Hit_copy", 0.2f);
    }

    public virtual IEnumerator TakeDamage() {
        audio.PlayOneShot(DamageSound);
        UpdateEnergyMeter();
        // Turning the laser off here stops FixedUpdate from damaging the player while the hit
        // plays.
        if (LaserActive) LaserAttackOff();
        if (!PlatformDown) PlatformObject.animation.Play("EndBoss1_Platform2");
        HitSplashEmitter.emit = true;
        // The splash particles emit for one second before isHit is raised.
        yield return new WaitForSeconds(1);
        HitSplashEmitter.emit = false;
        isHit = true;
    }

    public virtual void BossDead() {
        // The laser is switched off first so its looping sound and shake stop before the death
        // effects start.
        if (LaserActive) LaserAttackOff();
        Destroy(EnergyMeter);
        ++LevelManager.EnemiesKilled;
        SendAchievement("1008182");
        PlayerPrefs.SetInt("WorldMap", 2);
        PlayerPrefs.SetInt("EndBossDead", 1);
        int _enemiesDestroyed = PlayerPrefs.GetInt("TotalEnemiesDestroyed");
        ++_enemiesDestroyed;
        PlayerPrefs.SetInt("TotalEnemiesDestroyed", _enemiesDestroyed);
        // RunTimeScripts is set in Start only when that object exists.
        if (RunTimeScripts != null) RunTimeScripts.SendMessage("EnemyAchievements");
        BossMesh.animation.CrossFade("EndBoss1_Death_copy", 0.2f);
        Dead = true;
        if (!PlatformDown) PlatformObject.animation.Play("EndBoss1_Platform2");
        DeathFX.emit = true;
        KillEnemy(VulnerableObject.transform.position);
        audio.PlayOneShot(IntroSound);
        PlayerPrefs.SetInt("Level0-2", 1);
        LevelManager.EndBossLevel = false;
        ((SideScroll)Camera.main.GetComponent(typeof(SideScroll))).LeftBorder = ((int)(LeftBorderOriginal));
        ((SideScroll)Camera.main.GetComponent(typeof(SideScroll))).RightBorder = ((int)(RightBorderOriginal));
    }

    public virtual void SendAchievement(string Achievement) {
        if (Application.platform == RuntimePlatform.IPhonePlayer) OpenFeint.UnlockAchievement(Achievement);
        if (Application.platform == RuntimePlatform.Android) {
            // Android posts an integer ID, so the string is parsed, and int.Parse throws on
            // non-numeric text. The message is sent only if an AndroidOpenFeint object exists.
            var achievementID = int.Parse(Achievement);
            if (GameObject.Find("AndroidOpenFeint") != null) {
                var openFeint = GameObject.Find("AndroidOpenFeint");
                openFeint.SendMessage("PostAchievement", achievementID);
            }
        }
    }

    public virtual void LaserAttack() {
        LaserActive = true;
        LaserFX.emit = true;
        LaserEnd.animation.Play();
        ShakeOn();
        audio.clip = RaySound;
        audio.loop = true;
        audio.Play();
    }

    public virtual void LaserAttackOff() {
        LaserActive = false;
        LaserFX.emit = false;
        // Resets rotation and z-scale so the beam returns to its rest shape.
        Laser.transform.rotation = Quaternion.identity;
        var _localScale = Laser.transform.localScale;
        _localScale.z = 1;
        Laser.transform.localScale = _localScale;
        ShakeOff();
        audio.loop = false;
        audio.Stop();
    }

    public virtual void LookAndShoot() {
        if (!(Laser == null)) {
            // The beam is aimed at LaserEnd and its z-scale set to the distance, so its length
            // tracks the target. For example, 25 units apart gives a z-scale of 25.
            Laser.transform.LookAt(LaserEnd.transform);
            var _currentDistance = Vector3.Distance(Laser.transform.position, LaserEnd.transform.position);
            var _localScale = Laser.transform.localScale;
            _localScale.z = _currentDistance;
            Laser.transform.localScale = _localScale;
        }
        // A player within 10 units of LaserEnd takes 2 damage on every fixed step the laser stays
        // on.
        if (!(Vector3.Distance(LaserEnd.transform.position, LevelManager.playerTransform.position) >= 10)) DamagePlayer(LaserEnd.transform.position, 2);
    }

    public virtual void RandomAttack() {
        if (Dead) return;
        int _randomAttack;
        // Below a quarter of full health the full attack always plays. With a full size of 10 and
        // a current scale of 2, 2 is less than 2.5, so the full attack is chosen and the counter
        // is left unchanged.
        if (!(Energy.transform.localScale.x >= healthMeterSize / 4)) BossMesh.animation.CrossFadeQueued("EndBoss1_FullAttack_copy", 0.5f, QueueMode.PlayNow); else {
            ++AttackCounter;
            if (AttackCounter < 5) {
                // The integer Range excludes its upper bound, giving 0, 1 or 2 with equal odds:
                // left, right or laser.
                _randomAttack = UnityEngine.Random.Range(0, 3);
                if (_randomAttack == 0) BossMesh.animation.CrossFadeQueued("EndBoss1_AttackL_copy", 0.2f, QueueMode.PlayNow); else if (_randomAttack == 1) BossMesh.animation.CrossFadeQueued("EndBoss1_AttackR_copy", 0.2f, QueueMode.PlayNow); else if (_randomAttack == 2) BossMesh.animation.CrossFadeQueued("EndBoss1_LaserAttack_copy", 0.2f, QueueMode.PlayNow); else if (_randomAttack == 3) BossMesh.animation.CrossFadeQueued("EndBoss1_LaserAttack_copy", 0.2f, QueueMode.PlayNow);
            } else {
                AttackCounter = 0;
                AttachPlatform();
            }
        }
    }

    public virtual void AttackFullSequence() {
        if (Dead) return;
        BossMesh.animation.CrossFade("EndBoss1_FullAttack_copy", 0.5f);
    }

    public virtual void StartMusic() {
        Camera.main.audio.clip = BossSoundtrack;
        Camera.main.audio.Play();
    }

    public virtual void AttackRight() {
        audio.PlayOneShot(HitSound);
        ShakeOn();
        HitSplashRight.Emit(1);
        ExplosionRight.Emit(30);
        // Debris spawns at the right explosion, while the range check uses DamageTriggerRight. A
        // player within 40 units takes 3 damage.
        KillEnemy(ExplosionRight.gameObject.transform.position);
        if (!(Vector3.Distance(DamageTriggerRight.gameObject.transform.position, LevelManager.playerTransform.position) >= 40)) DamagePlayer(DamageTriggerRight.transform.position, 3);
    }

    public virtual void AttackLeft() {
        audio.PlayOneShot(HitSound);
        ShakeOn();
        HitSplashLeft.Emit(1);
        ExplosionLeft.Emit(30);
        // On this side, debris spawns at the left hit splash, not the left explosion.
        KillEnemy(HitSplashLeft.gameObject.transform.position);
        if (!(Vector3.Distance(DamageTriggerLeft.gameObject.transform.position, LevelManager.playerTransform.position) >= 40)) DamagePlayer(DamageTriggerLeft.transform.position, 3);
    }

    public virtual void DamagePlayer(Vector3 DamagePosition, float DamageAmount) {
        var _hitDirection = -1;
        // Knockback is -1 when the player is at or right of the damage point and 1 when left of
        // it. For example, damage at x=5 and the player at x=3 gives 1.
        if (!(LevelManager.playerTransform.position.x >= DamagePosition.x)) _hitDirection = 1;
        PlayerControl.HitDirection = ((int)(Mathf.Sign(_hitDirection)));
        // The damage amount is sent as a negative number.
        LevelManager.player.SendMessage("TakeDamage", -DamageAmount);
    }

    public virtual void ShakeOn() {
        ShakeNode.SendMessage("NoiseOn");
    }

    public virtual void ShakeOff() {
        ShakeNode.SendMessage("NoiseOff");
    }

    public virtual void KillEnemy(Vector3 EmitPosition) {
        // Spawns one copy of each DeathObject prefab, so an empty array spawns nothing. Each copy
        // gets an upward speed of 150, horizontal speeds between -150 and 150, and is destroyed
        // after 3 seconds. DebrisObject only holds the last copy.
        for (int i = 0; i < DeathObject.Length; i++) {
            DebrisObject = ((Transform)(Instantiate(DeathObject[i], EmitPosition, Quaternion.identity)));
            float _randomX = UnityEngine.Random.Range(-1f, 1f);
            float _randomZ = UnityEngine.Random.Range(-1f, 1f);
            DebrisObject.rigidbody.velocity = new Vector3(_randomX, 1, _randomZ) * 150;
            DebrisObject.rigidbody.angularVelocity = (new Vector3(_randomX, _randomZ, _randomX) * 150);
            Destroy(DebrisObject.gameObject, 3);
        }
    }

    public virtual void AttachPlatform() {
        PlatformDown = false;
        PlatformObject.animation.Play("EndBoss1_Platform1");
        BossMesh.animation.Play("EndBoss1_Grab_copy");
    }

    public virtual void StartPlatformLift() {
        ShakeOn();
        // The camera's vertical offset is raised to 90 during the lift and set back to 40 when it
        // ends.
        SideScroll.offsetY = 90;
        audio.clip = LiftSound;
        audio.loop = true;
        audio.Play();
    }

    public virtual void EndPlatformLift() {
        ShakeOff();
        SideScroll.offsetY = 40;
        audio.loop = false;
        audio.Stop();
        audio.PlayOneShot(HitSound);
    }

    public virtual void PlayArmSound() {
        audio.PlayOneShot(ArmSound);
    }

    public virtual void BreakIbeam() {
        ShakeOn();
        // The beam's position is read for debris before the beam is destroyed.
        KillEnemy(IbeamToBreak.transform.position);
        Destroy(IbeamToBreak);
        audio.PlayOneShot(HitSound);
    }

    public virtual void DeathLand() {
        ShakeOn();
    }

    public virtual void PlatformIsDown() {
        PlatformDown = true;
    }

    public virtual void Main() {
    }
}
