/*
 * Plays layered engine loops whose pitch and volume follow the car's speed, plus wind and skid
 * loops. Start creates one AudioSource per clip on this GameObject and then stops them all, so
 * nothing plays until Play is called. SetCar must supply a car, and while playing, Update stops
 * everything if the car is missing. Each frame, Update derives a pitch from speed, applies it to
 * the three engine layers and passes it to SetVolume.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {
	
	/*
	 * Cached components
	 */
	RaceCar car;

	public AudioClip d;
	public AudioClip e;
	public AudioClip f;
	public AudioClip t1;
	public AudioClip t2;
	public AudioClip t3;

	public AudioClip wind;
	public AudioClip skidLinerSound;
	public AudioClip skidCureSound;
	
	AudioSource dAudio;
	AudioSource eAudio;
	AudioSource fAudio;
	AudioSource windAudio;
	AudioSource skidLinerAudio;
	AudioSource skidCureAudio;
	
	AudioSource t1Audio;
	AudioSource t2Audio;
	AudioSource t3Audio;
	
	/*
	 * PRIVATE INTERNAL Variables
	 */
	
	bool shiftingGear = false;
	int gearShiftsStarted = 0;
	int crashesStarted = 0;
	float speedFadeStartSpeed = 0.0f;
	bool soundsSet = false;
	float inputFactor = 0.0f;


	int gear;
	
	float carMaxSpeed = 55f;
	float gearShiftTime = 0.1f;
	float crashTime = 0.2f;
	
	int oneShotLimit = 8;
	
	float idleFadeStartSpeed  = 3f;
	float idleFadeStopSpeed = 10f;
	float idleFadeSpeedDiff = 7f;
	
	float speedFadeStopSpeed = 8f;
	float speedFadeSpeedDiff = 8f;
	int topGear = 1;
	
	float idlePitch = 0.7f;
	float startPitch = 0.85f;
	float lowPitch =1.17f;
	float medPitch = 1.25f;
	float highPitchFirst = 1.65f;
	float highPitchSecond = 1.76f;
	float highPitchThird = 1.8f;
	float highPitchFourth = 1.86f;
	float shiftPitch =1.44f;

	public float dVolume = 2f;
	public float eVolume = 2f;
	public float fVolume = 2f;
	public float t1Volume = 1f;
	public float t2Volume = 1f;
	public float t3Volume = 1f;

	public float windVolume = 1f;
	
	float prevPitchFactor = 0;
	
	/// <summary>
	/// Only Play and Stop set this flag, and while it is false Update leaves pitch and volume
	/// alone.
	/// </summary>
	private bool enabled;
	
	/// <summary>
	/// Starts the three engine layers, wind and t1, and leaves t2, t3 and the skid sources stopped.
	/// </summary>
	public void Play()
	{
		dAudio.Play ();
		eAudio.Play ();
		fAudio.Play ();
		windAudio.Play();
		t1Audio.Play ();
		enabled = true;
	}

	public void Stop()
	{
		dAudio.Stop ();
		eAudio.Stop ();
		fAudio.Stop ();
		windAudio.Stop ();
		t1Audio.Stop ();
		t2Audio.Stop ();
		t3Audio.Stop ();
		skidLinerAudio.Stop ();
		skidCureAudio.Stop ();
		enabled = false;
	}

	public void SetCar(RaceCar car)
	{
		this.car = car;
	}
	
	void Start () {

		// Scales the inspector volumes once, so with the defaults d goes from 2 to 1 and t1 from 1
		// to 0.4.
		dVolume *= 0.5f;
		eVolume *= 0.4f;
		fVolume *= 0.5f;
		windVolume *= 0.4f;
		t1Volume *= 0.4f;
		t2Volume *= 0.4f;
		t3Volume *= 0.4f;
		dAudio = gameObject.AddComponent<AudioSource>();
		dAudio.loop = true;
		dAudio.clip = d;
		dAudio.volume = dVolume;
		dAudio.playOnAwake = true;
		dAudio.minDistance = 10;

		eAudio = gameObject.AddComponent<AudioSource>();
		eAudio.loop = true;
		eAudio.clip = e;
		eAudio.volume = eVolume;
		eAudio.playOnAwake = true;
		eAudio.minDistance = 10;

		fAudio = gameObject.AddComponent<AudioSource>();
		fAudio.loop = true;
		fAudio.clip = f;
		fAudio.volume = fVolume;
		fAudio.playOnAwake = true;
		fAudio.minDistance = 10;

		windAudio = gameObject.AddComponent<AudioSource>();
		windAudio.loop = true;
		windAudio.clip = wind;
		windAudio.volume = windVolume;
		windAudio.playOnAwake = false;
		windAudio.minDistance = 10;

		t1Audio = gameObject.AddComponent<AudioSource>();
		t1Audio.loop = true;
		t1Audio.clip = t1;

		t1Audio.volume = t1Volume;
		t1Audio.playOnAwake = false;
		t1Audio.minDistance = 10;
		
		t2Audio = gameObject.AddComponent<AudioSource>();
		t2Audio.loop = true;
		t2Audio.clip = t2;
		t2Audio.volume = t2Volume;
		t2Audio.playOnAwake = false;
		t2Audio.minDistance = 10;
		
		t3Audio = gameObject.AddComponent<AudioSource>();
		t3Audio.loop = true;
		t3Audio.clip = t3;
		t3Audio.volume = t3Volume;
		t3Audio.playOnAwake = false;
		t3Audio.minDistance = 10;

		skidLinerAudio = gameObject.AddComponent<AudioSource>();
		skidLinerAudio.loop = true;
		skidLinerAudio.clip = skidLinerSound;
		// The skid sources start silent, and SkidLiner and SkidCure set their volume later.
		skidLinerAudio.volume = 0;
		skidLinerAudio.playOnAwake = false;
		skidLinerAudio.minDistance = 10;

		skidCureAudio = gameObject.AddComponent<AudioSource>();
		skidCureAudio.loop = true;
		skidCureAudio.clip = skidCureSound;
		skidCureAudio.volume = 0;
		skidCureAudio.playOnAwake = false;
		skidCureAudio.minDistance = 10;

		Stop ();
	}

	void Update () {
		if (!enabled)
			return;

		if (car == null)
		{
			Stop ();
			return;
		}

		// Pitch is 0.08 per unit of speed, held between 0.8 and highPitchFirst: speed 15 gives
		// 1.2, speed 25 would give 2.0 and is held at 1.65, and speed 5 is raised to 0.8.
		float pitch = (car.instantSpeed * 0.08f);
		if (pitch > highPitchFirst)
			pitch = highPitchFirst;
		if (pitch < 0.8f)
			pitch = 0.8f;
		SetPitch (pitch);
		SetVolume (pitch);

	}



	/// <summary>
	/// Eases from start to end along a quarter cosine, slow at first and fast near value 1; Sinerp
	/// is the reverse, fast at first and slow at the end.
	/// </summary>
	float Coserp(float start, float end, float value)
	{
		return Mathf.Lerp(start, end, 1.0f - Mathf.Cos(value * Mathf.PI * 0.5f));
	}
	
	float Sinerp(float start, float end, float value)
	{
		return Mathf.Lerp(start, end, Mathf.Sin(value * Mathf.PI * 0.5f));
	}
	

	public void SetPitch(float pitch)
	{
		dAudio.pitch = pitch;
		eAudio.pitch = pitch;
		fAudio.pitch = pitch;
	}

	/// <summary>
	/// Maps pitch onto 0..1 between startPitch 0.85 and highPitchSecond 1.76, with Mathf.Lerp
	/// clamping the result, so pitch 1.2 gives about 0.38. The d layer then rises from 0.23 toward
	/// dVolume. The e and f layers keep 80% and 70% of their pitch-based level and add the rest as
	/// speed climbs to 10. This method reads car.instantSpeed, so it needs a car set, which Update
	/// checks before calling it.
	/// </summary>
	public void SetVolume(float pitch)
	{
		float p = Mathf.Lerp(0,1f,(pitch-startPitch)/(highPitchSecond-startPitch));
		dAudio.volume = Mathf.Lerp (0.23f, dVolume, p);
		float e = Mathf.Lerp (eVolume*0.89f, eVolume, p);
		eAudio.volume = e*0.8f + e*0.2f*Mathf.Clamp01(car.instantSpeed * 0.1f);
		float f = Mathf.Lerp (fVolume*0.8f, fVolume, p);
		fAudio.volume = f*0.7f + f*0.3f*Mathf.Clamp01(car.instantSpeed * 0.1f);
	}





	/// <summary>
	/// Returns early if Start hasn't created the source yet; when playing, the volume is the factor
	/// plus 0.3, capped at 1, so a factor of 0 still gives 0.3.
	/// </summary>
	public void SkidLiner(bool play,float volumeFactor)
	{
		if (!skidLinerAudio)
			return;
		if (play)
		{
			skidLinerAudio.volume = Mathf.Clamp01(volumeFactor+0.3f);
		}
		else
		{
			skidLinerAudio.volume = 0f;
		}
		
	}

	public void SkidCure(bool play,float volumeFactor)
	{
		if (!skidCureAudio)
			return;
		if (play)
		{
			skidCureAudio.volume = Mathf.Clamp01(volumeFactor+0.3f);
		}
		else
		{
			skidCureAudio.volume = 0f;
		}
		
	}
	
}
