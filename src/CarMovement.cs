/*
 * Holds the player car in a row of lanes with two lateral springs, pushes it forward and runs the
 * turbo. The track setter moves the front anchor's target lane at once and the rear one after a
 * speed-based delay. FixedUpdate pulls each anchor toward its lane, using stiffness and damping
 * that Update derives from speed and Start from the player's agility. StartTurbo, EndTurbo and the
 * Turbo coroutine share _turbo, turboLocked and the camera's field of view.
 */
using System.Collections;
using UnityEngine;

public class CarMovement : MonoBehaviour
{
    public float massCenterOffset = 1f;
    public float verticalMassCenterOffset = 0f;
    public float frontSpringFactor = 1f;
    public float rearSpringFactor = 0.9f;
    public float speed = 15f;
    public float[] turboValues;
    private float _frontSensitivity;
    private float _rearSensitivity;
    private float _frontDamping;
    private float _rearDamping;
    public float factor;
    public float frontDamping = 1f;
    public float rearDamping = 0.9f;
    public float turboDuration = 0.5f;
    public float turboBurning = 2f;
    public float turboStrength = 2.25f;
    public float frontSmooth = 100f;
    public float rearSmooth = 90f;
    public float flightStabilization = 1f;
    /// <summary>
    /// Target lanes of the front and rear anchors; lane n centres at x = -3.75 + 2.5*n.
    /// </summary>
    private int _track1 = 2;
    private int _track2 = 2;
    private float _turbo = 1f;
    private Vector3 _prevAnchor1Pos;
    private Vector3 _prevAnchor2Pos;

    public bool death = false;
    
    private float _lastTurbo;
    private float _turboCooldown;

    /// <summary>
    /// Reads the front target. Writing restarts ChangeTrack, so a newer request replaces a pending
    /// rear update.
    /// </summary>
    public int track
    {
        get { return _track1; }
        set
        {
            StopCoroutine("ChangeTrack");

            StartCoroutine("ChangeTrack", value);
        }
    }

    public void setDeath(){
    	this.death = true;
    }

    public void setLive(){
    	this.death = false;
    }
    public float turbo
    {
        get { return _turbo; }
    }

    public float pushBlockTime;
    private bool _steerBlock;
    public EF extraforce;
    private EF bujanieforce;
    public bool turboLocked;
    public bool steerBlock { get { return _steerBlock; } set { _steerBlock = value; } }

    public int currentTrack
    {
        get { return XToTrack(transform.position.x); }
    }

    private void Start()
    {
        this._turbo = 1f;
		// Agility 4 gives (2+4)/12 = 0.5, so front 0.8 and rear 0.6; the front spring stays
		// stiffer for any agility below 16.
		this.frontSpringFactor = 0.6f + 0.4f*(2 + PlayerManager.instance._parametrs.agility)/12f;
		this.rearSpringFactor = 0.3f + 0.6f*(2 + PlayerManager.instance._parametrs.agility)/12f;
        _prevAnchor1Pos = GetComponent<Rigidbody>().worldCenterOfMass + transform.forward * massCenterOffset;
        _prevAnchor2Pos = GetComponent<Rigidbody>().worldCenterOfMass - transform.forward * massCenterOffset;

        bujanieforce.force = Vector3.up;
        bujanieforce.currentTime = 0;
        turboValues = new float[3];
        turboValues[0] = turboDuration;
        turboValues[1] = turboBurning;
        turboValues[2] = turboStrength;
    }

    public float currentSpeed()
    {
        return speed*_turbo;
    }

    public float getScoreMultiply()
    {
        return speed;
    }

    public float getTurboBonusMultiply()
    {
        return _turbo - 1;
    }

    private IEnumerator ChangeTrack(int n)
    {
        if (!_steerBlock)
        {
            // The rear lags less at speed: massCenterOffset 1 at a z-velocity of 20 gives 1/30 s.
            // Lanes outside -1..4 are ignored, and so is any request while steering is blocked.
            float time = Mathf.Abs(massCenterOffset/(GetComponent<Rigidbody>().velocity.z*0.5f + 20f));
            if (n <= 4 && n >= -1)
            {
                _track1 = n;

                yield return new WaitForSeconds(time);

                _track2 = n;
            }
        }
    }

    public void SetBothTracksSimultaneously(int n)
    {
            _track1 = n;
            _track2 = n;
    }

    public void BlockSteeringFor(float time)
    {
        // A call during an active block does nothing, so blocks never stack or extend.
        if (!_steerBlock)
        {
            StartCoroutine("BlockSteeringForCoroutine", time);
        }
    }

    private IEnumerator BlockSteeringForCoroutine(float time)
    {
        _steerBlock = true;
        yield return new WaitForSeconds(time);
        _steerBlock = false;
    }

    private IEnumerator Turbo()
    {
        turboLocked = true;
        // Starts only if the time since the last start exceeds the cooldown, no turbo is running
        // and steering is free. Otherwise it waits one physics step and unlocks.
        if (_turboCooldown < Time.time - _lastTurbo && _turbo == 1f && !_steerBlock)
        {
            _lastTurbo = Time.time;
            _turboCooldown = turboDuration;
            _turbo = turboStrength;
            // Field of view goes up by 3 steps here and down by 2 when the nitro runs out.
            // EndTurbo takes away 1 step. GameplayCameraManager.Update eases fov back to its start
            // value, so no step stays behind.
            GameplayCameraManager.instance.fov += 3*GameplayCameraManager.instance.turboFovChange;
            GameplayCameraManager.instance.fovZOffsetModifed -= GameplayCameraManager.instance.fovZOffset;
            // Calls Nitro.burn(0.1f) every 0.1 s until the tank reads empty, unless EndTurbo stops
            // the coroutine first.
            while (!PlayerManager.instance.Nitro.isEmpty)
            {
                yield return new WaitForSeconds(0.1f);
                PlayerManager.instance.Nitro.burn(0.1f);
            }
            if(GetComponent<Parametrs>()){
				GetComponent<Parametrs>().nitroGFX.SetActive(false);
			}
            GameplayCameraManager.instance.fov -=  2*GameplayCameraManager.instance.turboFovChange;
            GameplayCameraManager.instance.fovZOffsetModifed += GameplayCameraManager.instance.fovZOffset;
            _turbo = 1f;
        }
        else
        {
            yield return new WaitForFixedUpdate();
        }
        turboLocked = false;
    }

    public void StartTurbo()
    {
        if (PlayerManager.instance.Nitro.isEmpty || turboLocked)
            return;
        if(GetComponent<Parametrs>()){
				GetComponent<Parametrs>().nitroGFX.SetActive(true);
			}
        StartCoroutine("Turbo");
    }

    public void EndTurbo()
    {
        if (_turbo != 1f)
        {
            StopCoroutine("Turbo");
            turboLocked = false;
            GameplayCameraManager.instance.fov -=  GameplayCameraManager.instance.turboFovChange;
            GameplayCameraManager.instance.fovZOffsetModifed +=  GameplayCameraManager.instance.fovZOffset;
            _turbo = 1f;
            // The cooldown becomes the time turbo ran. Started at 10 s and ended at 12 s gives 2,
            // so Turbo's check passes any time after 12 s.
            _turboCooldown = Time.time - _lastTurbo;
             if(GetComponent<Parametrs>()){
				GetComponent<Parametrs>().nitroGFX.SetActive(false);
			}
        }
        else{
           if(GetComponent<Parametrs>()){
				GetComponent<Parametrs>().nitroGFX.SetActive(false);
			}
			return;
        }
    }

    public Vector3 pushForce()
    {
        // Acceleration of 5 per unit of speed shortfall: a target of 15*2.25 = 33.75 at speed 30
        // gives 18.75 forward, and above the target it brakes. After setDeath it is zero.
        if(!death)
        return (currentSpeed() - GetComponent<Rigidbody>().velocity.magnitude)*Vector3.forward*5f;
		else
		return (currentSpeed() + GetComponent<Rigidbody>().velocity.magnitude)*Vector3.forward*0f;
    }

    private void FixedUpdate()
    {
        if (extraforce.currentTime > 0)
        {
            extraforce.currentTime -= Time.smoothDeltaTime;
            // The impulse fades linearly with the fraction of forceTime left.
            GetComponent<Rigidbody>().AddForce(extraforce.force*(extraforce.currentTime/extraforce.forceTime), ForceMode.Impulse);
        }
        ApplySpringForces();
        // Skipped while pushBlockTime runs, as it does after a rear hit.
        if (pushBlockTime < 0.01f)
        {
            GetComponent<Rigidbody>().AddForce(pushForce(), ForceMode.Acceleration);
        }
        else
        {
            pushBlockTime -= Time.fixedDeltaTime;
        }
        Vector3 groundVector = Vector3.Cross(transform.up, Vector3.up);

        // Uprighting torque about the tilt axis scales with tan of the tilt; at 45 degrees it is
        // flightStabilization*mass.
        GetComponent<Rigidbody>().AddTorque(
            groundVector.normalized *
            Mathf.Tan(Vector3.Angle(transform.up, Vector3.up)*Mathf.PI/180)*flightStabilization*GetComponent<Rigidbody>().mass);
        // Pulls down in proportion to height: y 0.5 gives 520, and at or below y -0.02 it adds
        // nothing.
        GetComponent<Rigidbody>().AddForce(-Vector3.up*Mathf.Max(transform.position.y + 0.02f, 0)*1000f);
    }

    private void ApplySpringForces()
    {
        Vector3 position1 = GetComponent<Rigidbody>().worldCenterOfMass + transform.forward*massCenterOffset + transform.up*verticalMassCenterOffset;
        Vector3 position2 = GetComponent<Rigidbody>().worldCenterOfMass - transform.forward*massCenterOffset + transform.up*verticalMassCenterOffset;

        // Anchor x velocities come from a finite difference against the previous step's positions.
        float anchor1XVelocity = (position1.x - _prevAnchor1Pos.x)/Time.fixedDeltaTime;
        _prevAnchor1Pos = position1;
        float anchor2XVelocity = (position2.x - _prevAnchor2Pos.x)/Time.fixedDeltaTime;
        _prevAnchor2Pos = position2;

        // Mathf.Lerp clamps its fraction to 1. frontSmooth 100 at a 0.02 s step gives 2, so the
        // target is the lane centre itself, and the force is (lane x - anchor x)*sensitivity minus
        // damping times anchor velocity.
        float newAnchor1X = Mathf.Lerp(position1.x, -3.75f + 2.5f*_track1, frontSmooth*Time.fixedDeltaTime);
        float newAnchor2X = Mathf.Lerp(position2.x, -3.75f + 2.5f*_track2, rearSmooth*Time.fixedDeltaTime);

        // Sensitivities and dampings start at 0 and are set in Update, so these forces are zero
        // until Update first runs.
        GetComponent<Rigidbody>()
            .AddForceAtPosition(
                 Vector3.right*((newAnchor1X - position1.x)*_frontSensitivity - _frontDamping*anchor1XVelocity),
                position1, ForceMode.Acceleration);
        GetComponent<Rigidbody>()
            .AddForceAtPosition(
                 Vector3.right*((newAnchor2X - position2.x)*_rearSensitivity - _rearDamping*anchor2XVelocity),
                position2, ForceMode.Acceleration);

    }

    public static int XToTrack(float x)
    {
        // Rounds to the nearest lane, with halfway values going to even: x 1.25 gives 2, and x
        // 2.5, at 2.5 lanes, also gives 2.
        return Mathf.RoundToInt((x + 3.75f)/2.5f);
    }

    public static float TrackToX(int i)
    {
        return i*2.5f - 3.75f;
    }

    public void ResetTurboSettings()
    {
        turboDuration = turboValues[0];
        turboBurning = turboValues[1];
        turboStrength = turboValues[2];
    }

    private void Update()
    {
        // Speed 15 gives (3.87*5 - 10)*1.5 + 25 ≈ 39. Damping grows as factor^0.6, slower than
        // stiffness.
        factor = (Mathf.Pow(speed, 0.5f)*5f - 10f)*1.5f + 25f;
        _frontSensitivity = factor*frontSpringFactor;
        _rearSensitivity = factor*rearSpringFactor;
        _frontDamping = frontSpringFactor*frontDamping*Mathf.Pow(factor, 0.6f);
        _rearDamping = rearSpringFactor*rearDamping*Mathf.Pow(factor, 0.6f);
    }

    /// <summary>
    /// Timed force read by FixedUpdate: currentTime counts down and scales force against forceTime.
    /// </summary>
    public struct EF
    {
        public float forceTime;
        public float currentTime;
        public Vector3 force;
    };
}
