/*
 * Drives the gameplay camera. Mode setters only swap the target offset, and each unpaused Update
 * eases a working offset toward that target with a slow sine drift. Update also follows the
 * player's X and Z, clamps the position, aims ahead of the player and relaxes the field of view.
 * WakeUp caches the initial fov that Update returns to and places the camera at its start offset.
 * Shake adds a short alternating jitter through a vector that Update reads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameplayCameraManager : MonoBehaviour, IWakeUp
{

    /// <summary>
    /// Awake stores the most recently awoken instance.
    /// </summary>
    private static GameplayCameraManager _instance;

    public static GameplayCameraManager instance {
        get {
            return _instance;
        }
    }

    public float damping = 1;
    public float cameraCentering = 1.5f;

    public Camera PlayerCamera;

    public float fov = 50;
    public float turboFovChange = 10;

    public float fovZOffset = 2;

    public float fovZOffsetModifed = 0;

    /// <summary>
    /// Smoothed offset: x is the look-at height, y is the camera height, and z is the distance
    /// behind the player.
    /// </summary>
    [HideInInspector]
    public Vector3 currentOffset;

    /// <summary>
    /// Target offset written by the mode setters; Update eases currentOffset toward it.
    /// </summary>
    private Vector3 currentActiveOffset;

    public Vector3 planeOffset;

    public Vector3 chopperOffset;

    public Vector3 startOffset;

    public Vector3 normalOffset;

    public Vector3 pursuitStartOffset;

    public Vector3 pursuitOffset;

    /// <summary>
    /// Second smoothing stage for depth, eased four times faster than the other axes.
    /// </summary>
    private float _smoothZOffset;

    private float _initialFov;

    public bool pause;

    void Awake()
    {
        _instance = this;
    }

    public void Sleep ()
    {
        gameObject.SetActive (false);
    }

    public void WakeUp () 
    {
        gameObject.SetActive (true);

        _initialFov = fov;

        _shake = new Vector2(0f, 0f);

        PlayerCamera = GetComponent<Camera>();

        SetStartCamera ();
    }

    public void SetStartCamera()
    {
        fovZOffsetModifed = 0;
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;

        if(LevelsManager.currentLevel.scenario == Level.ScenarioType.PursuitRun)
        {
            currentOffset = pursuitStartOffset;
        }
        else
        {
            currentOffset = startOffset;
        }

        currentActiveOffset = normalOffset;

        _smoothZOffset = currentOffset.z;

        // Shifts the camera 80 units along -X from its reset spot. The first unpaused Update
        // clamps X back into the range -8.5 to 8.5.
        PlayerCamera.transform.position += Vector3.right * -80 + Vector3.up * currentOffset.y;
        PlayerCamera.transform.LookAt(new Vector3(PlayerCamera.transform.position.x*0.25f + _shake.x, currentOffset.x, 0), Vector3.up);
    }
    public void SetNormalCamera()
    {
        currentActiveOffset = normalOffset;
    }

    public void SetChopperCamera()
    {
        currentActiveOffset = chopperOffset;
    }

    public void SetPursuitStartCamera()
    {
        currentActiveOffset = pursuitStartOffset;
    }

    public void SetPursuitCamera()
    {
        currentActiveOffset = pursuitOffset;
    }

    public void setPlaneCamera()
    {
        currentActiveOffset = planeOffset;
    }

    public void setDroppingCamera()
    {
        currentActiveOffset = normalOffset;
        // Dropping uses the normal offset raised by 0.2.
        currentActiveOffset.y += 0.2f;
    }

    public void setCustomCamera(Vector3 cameraValue)
    {
        currentActiveOffset = cameraValue;
    }

    private Vector2 _shake;

    public void Shake(float strength = 0.1f, int times = 2, float dying = 0.925f)
    {
        StartCoroutine(ShakeCoroutine(strength, times, dying));
    }

    private IEnumerator ShakeCoroutine (float strength, int times, float dying)
    {
        // Normalising the 3D vector fixes its full length at strength, so after dropping Z the 2D
        // shake can be shorter than strength.
        Vector2 shake = Random.insideUnitSphere.normalized * strength;

        for(int i = 0; i < times; i++)
        {

            // Each step adds the shake with alternating sign for 0.02 s and then removes it. With
            // strength 0.1 and dying 0.925, the steps are 0.1 and then 0.0925.
            _shake += Mathf.Pow(-1, i) * shake;

            yield return new WaitForSeconds(0.02f);
            
            _shake -= Mathf.Pow(-1 ,i) * shake;
            
            shake *= dying;
            
            
        }
        
        _shake = Vector2.zero;
    }

    void Update()
    {
        // Pressing P slows game time to a tenth.
        if(Input.GetKeyDown(KeyCode.P)){
            Time.timeScale = 0.1f;
        }

        if(!pause)
        {
            // Height drifts by up to 0.25 on a slow sine, depth by up to 0.2, and X has no drift.
            currentOffset.y = Mathf.Lerp(currentOffset.y, currentActiveOffset.y + Mathf.Sin(Time.time * 0.5f)/4f, Time.deltaTime);
            
            currentOffset.z = Mathf.Lerp(currentOffset.z, currentActiveOffset.z + Mathf.Sin(Time.time * 0.2f)*0.2f, Time.deltaTime);

            currentOffset.x = Mathf.Lerp(currentOffset.x, currentActiveOffset.x, Time.deltaTime);

            // X chases the player's X divided by cameraCentering; for example, a player at 6 with
            // 1.5 gives a target of 4.
            float x = Mathf.Lerp(camera.transform.position.x, SingletonBehaviour<PlayerManager>.instance.player.transform.position.x / cameraCentering, damping * Time.deltaTime);
            float y = Mathf.Lerp(camera.transform.position.y, currentOffset.y + _shake.y, damping * Time.deltaTime);

            _smoothZOffset = Mathf.Lerp(_smoothZOffset, currentOffset.z, 4 * Time.deltaTime);

            // Position is clamped to X from -8.5 to 8.5 and Y from 0.1 to 7, while Z stays
            // _smoothZOffset behind the player.
            camera.transform.position = new Vector3(Mathf.Clamp(x - _shake.x, -8.5f, 8.5f),Mathf.Clamp(y - _shake.y, 0.1f, 7f), SingletonBehaviour<PlayerManager>.instance.player.transform.position.z - _smoothZOffset);

            // Aims at a quarter of the unclamped X, at height currentOffset.x, level with the
            // player. The up vector tilts by the X gap to the player divided by 60, giving a
            // slight roll.
            camera.transform.LookAt(new Vector3(x*0.25f + _shake.x, currentOffset.x + _shake.y, SingletonBehaviour<PlayerManager>.instance.player.transform.position.z),Vector3.up + Vector3.right * (x - SingletonBehaviour<PlayerManager>.instance.player.transform.position.x)/60);


            // Any change to fov fades back to its WakeUp value, and the camera's real fov then
            // eases toward fov.
            fov = Mathf.Lerp(fov, _initialFov, 1 * Time.deltaTime);

            camera.fieldOfView = Mathf.Lerp(camera.fieldOfView ,fov, Time.deltaTime);
        }
    }
}
