/*
 * Moves one menu camera between a list of MenuCamera anchors. Selecting an anchor sets a target
 * position and rotation. Each play-mode frame eases the camera toward that target with a fading
 * bob, and eases the field of view toward the anchor camera's. Awake puts MainMenu at index 0 and
 * numbers the anchors by list order, and selection by id relies on that numbering. In edit mode,
 * Update refills the list from every MenuCamera in the scene.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
[ExecuteInEditMode]
public class MainMenuCameraManager : SingletonBehaviour<MainMenuCameraManager>
{
    public MenuCamera MainMenu;

    private Quaternion currentRotation;

    private Quaternion currentActiveRotation;

    public Camera RealCamera;

    public float floatingLerp;

    [SerializeField]
    [HideInInspector]
    public List<MenuCamera> cameras = new List<MenuCamera>();

    public int current_MenuCamera_id;

    public Transform camera;

    public Vector3 currentActiveOffset = Vector3.one;

    public Vector3 currentOffset = Vector3.one;

    private void Awake()
    {
        int counter = 0;

        // A swap rather than an insert keeps the list length, so the ids stay 0 to Count-1 with
        // MainMenu as 0.
        if(cameras[0] != MainMenu)
        {
            int i = cameras.IndexOf(MainMenu);
            MenuCamera temp = cameras[0];
            cameras[i] = temp;
            cameras[0] = MainMenu;
        }

        // Every anchor is activated and given its list index as id; Start later hides all but the
        // current one.
        foreach (MenuCamera mc in cameras)
        {
            mc.gameObject.SetActive(true);
            mc.id = counter++;
        }
    }

    public MenuCamera this[int index]
    {

        get
        {
            return cameras[index];
        }

    }

    public MenuCamera CurrentMenuCamera
    {
        get
        {
            return this[current_MenuCamera_id];
        }
    }

    public void quickMenuCamera(int index)
    {
        floatingLerp = 0;
        // Hides the old anchor and shows the new one, with the index assigned inline between the
        // two calls.
        this[current_MenuCamera_id].GetComponent<MenuCamera>().FastShowAndHide(false);
        this[current_MenuCamera_id = index].GetComponent<MenuCamera>().FastShowAndHide(true);

        // Jumps straight to the anchor with no easing and no bob, unlike setCurrentCamera.
        currentOffset = currentActiveOffset = this[index].transform.position;
        currentActiveRotation = this[index].transform.rotation;
        currentRotation = currentActiveRotation;

        transform.rotation = currentRotation;
        transform.position = currentOffset;

        _Menu_LeveL_EventDispatcher.instance.ShowCamera();
    }

    void UpdateCameraTransform()
    {
        // Bob weight decays at rate 4.5, so after one second it is about 1% of its start.
        floatingLerp = Mathf.Lerp(floatingLerp, 0, 4.5f * Time.deltaTime);

        // The bob swings up to 1.5 units vertically and 3.5 along the camera's forward, both on
        // the same sine of time.
        Vector3 floatingOffsetWorldLocal = Vector3.up * Mathf.Sin(Time.time) * 1.5f;

        floatingOffsetWorldLocal += transform.forward * Mathf.Sin(Time.time) * 3.5f;

        // Slerp treats the positions as vectors from the origin, blending angle and length rather
        // than moving in a straight line.
        currentOffset = Vector3.Slerp(currentOffset, currentActiveOffset + floatingOffsetWorldLocal * floatingLerp, 5 * Time.deltaTime);

        RealCamera.fieldOfView = Mathf.Lerp (RealCamera.fieldOfView ,this.CurrentMenuCamera.GetComponent<Camera>().fieldOfView, 5f * Time.deltaTime);

        transform.position = currentOffset;
        // Rotation eases at rate 3; currentRotation is not read here.
        transform.rotation = Quaternion.Lerp(transform.rotation, currentActiveRotation, 3 * Time.deltaTime);
    }

    void StartOffsetInicialize()
    {
        currentOffset = camera.position;
        currentRotation = camera.rotation;
    }

    public void setCurrentCamera()
    {
        // Starting the bob at full weight makes the camera float as it moves, and the float fades
        // out afterwards.
        floatingLerp = 1f;
        currentActiveOffset = CurrentMenuCamera.transform.position;
        currentActiveRotation = CurrentMenuCamera.transform.rotation;

        _Menu_LeveL_EventDispatcher.instance.ShowCamera();
    }

    public void Set_Current_MenuCamera_Id(int _index)
    {
        // Hides the anchor before the id changes, so the old anchor is the one hidden.
        CurrentMenuCamera.FastShowAndHide(false);
        current_MenuCamera_id = _index;
        CurrentMenuCamera.FastShowAndHide(true);
        setCurrentCamera();
    }

    // Use this for initialization
    void Start()
    {
        RealCamera = GetComponent<Camera>();
        if (Application.isPlaying)
        {
            // Only in play mode: captures the start pose from camera and hides every anchor except
            // the current one.
            StartOffsetInicialize();

            foreach(MenuCamera mc in cameras)
            {
                if(mc.id != current_MenuCamera_id)
                    mc.FastShowAndHide(false);
            }
        }
            
    }

    void Update()
    {
        if (Application.isPlaying)
            UpdateCameraTransform();
        else
        {
            // The list order here follows FindObjectsOfType; Awake later moves MainMenu to the
            // front.
            MenuCamera[] cameras = UnityEngine.Object.FindObjectsOfType<MenuCamera>();
            this.cameras.Clear();
            foreach (MenuCamera mc in cameras)
            {
                this.cameras.Add(mc);
            }

        }
    }
}
