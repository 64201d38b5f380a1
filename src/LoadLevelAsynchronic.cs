/*
 * Starts loading scene index 2 in the background without activating it, copies the load progress
 * into a shared static field every frame, and activates the scene once progress reaches 0.9.
 */
using UnityEngine;
using System.Collections;

public class LoadLevelAsynchronic : MonoBehaviour
{
    public AsyncOperation loadOp;
    public static float progress = 0;

	private IEnumerator StartSync() {
		Debug.Log("StartSync Couroutine Started");
		loadOp = Application.LoadLevelAsync(2);
        loadOp.allowSceneActivation = false;
        Debug.Log("LoadLevelAsync Initiated");
        yield return loadOp;
	}

    private void Start()
    {
        Time.timeScale = 1;
        Debug.Log("LoadLevelAsynchronic");
        StartCoroutine("StartSync");
    }


    private void Update()
    {
        if (loadOp != null)
        {
            progress = loadOp.progress;
            // Unity holds progress at 0.9 while activation is off, so this check is what lets the
            // scene switch.
            if (loadOp.progress >= 0.9f)
            {
                loadOp.allowSceneActivation = true;
                Debug.Log("progres LoadOp >= 0");
            }
        }
    }
}
