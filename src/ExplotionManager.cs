using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A pool of explosions; an explosion comes back through ReturnElement when its animation ends.
/// </summary>
public class ExplotionManager : SingletonBehaviour<ExplotionManager>
{
    public ExplosionController explosionPrefab;
    public int count = 5;

    private readonly List<ExplosionController> _free = new List<ExplosionController>();

    void Awake()
    {
        for (int i = 0; i < count; i++)
        {
            ReturnElement(Create());
        }
    }

    private ExplosionController Create()
    {
        GameObject obj = Instantiate(explosionPrefab.gameObject) as GameObject;
        return obj.GetComponent<ExplosionController>();
    }

    /// <summary>
    /// Plays a free explosion at the position; the pool grows when none is free.
    /// </summary>
    public void Explode(Vector3 position)
    {
        ExplosionController explosion;
        if (_free.Count > 0)
        {
            explosion = _free[0];
            _free.RemoveAt(0);
        }
        else
        {
            explosion = Create();
        }
        explosion.transform.position = position;
        explosion.gameObject.SetActive(true);
        explosion.Explode();
    }

    public void ReturnElement(ExplosionController explosion)
    {
        explosion.gameObject.SetActive(false);
        if (!_free.Contains(explosion))
        {
            _free.Add(explosion);
        }
    }
}
