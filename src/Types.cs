/*
 * Shared enums for bullets, device targets, pick-ups and power-ups. The TextureType names match
 * shader texture property names.
 */
using System;

[Serializable]
public enum BulletType
{
	Single = 0,
	Double = 1,
	Triple = 2,
	Cannon = 3,
	Animated = 4
}

[Serializable]
public enum DeviceType
{
	IPhonePlayer = 0,
	Android = 1,
	WebPlayer = 2
}

[Serializable]
public enum PickUpType
{
	Invinsibility = 0,
	Rocket = 1,
	SingleBolt = 2,
	MegaBolt = 3,
	Hover = 4,
	Energy = 5,
	Gear = 6,
	EnergyBall = 7
}

[Serializable]
public enum PowerUpType
{
	MultiBolt = 0,
	MegaBolt = 1,
	Energy = 2
}

[Serializable]
public enum TextureType
{
	_MainTex = 0,
	_BumpMap = 1,
	_LightMap = 2,
	_Cube = 3,
	_ParticleTexture = 4
}
