/*
 * Spawns a crash-spark object facing along each contact normal and parents it to the player so it
 * moves with the car. The object is destroyed after 1 s, and Awake stores the singleton.
 */
using System.Collections;
using UnityEngine;

public class ParticleManager : MonoBehaviour
{
    #region Member variables

    public GameObject crashSparks;
	private static ParticleManager _instance;
    #endregion
    #region Properties

    public static ParticleManager instance
    {
        get { return _instance; }
    }
	
	private void Awake()
	{
		_instance = this;
	}

    #endregion
   
    public void CarHitSparkle(Vector3 position, Vector3 normal)
    {
        // Each call runs its own coroutine, so overlapping hits keep their own sparks.
        StartCoroutine(SparkleCoroutine(position, normal));
    }

    private IEnumerator SparkleCoroutine(Vector3 position, Vector3 normal)
    {
        GameObject sparks = Instantiate(crashSparks, position, Quaternion.LookRotation(normal)) as GameObject;
        sparks.transform.parent = PlayerManager.instance.player.transform;	
        yield return new WaitForSeconds(1.0f);
        Destroy(sparks);
    }

    // Use this for initialization
    void Start()
    {
    }
}
