/*
 * Animates an explosion over ExplosionTime seconds by growing this object and a flat shock-wave
 * ring, raising the shader's red and green channel factors and fading the ring's tint. When the
 * animation ends, the object hands itself back to the explosion pool. Explode restarts the
 * coroutine, and ticking Debug_Explode fires it once from Update.
 */
using UnityEngine;
using System.Collections;

public class ExplosionController : MonoBehaviour
{
    private Material _material;
    private Material _shockWaveMaterial;

    public GameObject ShockWave;

    public float ExplosionTime = 2.0f;
    public float ExplosionScale = 2.0f;

    public float MaxChanelFactor = 3.0f;

    public bool Debug_Explode = false;

    void Awake()
    {
        _material = renderer.material;
        _shockWaveMaterial = ShockWave.renderer.material;
    }

    void Update()
    {
        if (Debug_Explode)
        {
            Explode();
            Debug_Explode = false;
        }
    }

    public void Explode()
    {
        // Stopping first means a second call restarts the animation instead of running two copies
        // at once.
        StopCoroutine("Explosion");
        StartCoroutine("Explosion");
    }

    IEnumerator Explosion()
    {
        float timer = ExplosionTime;

        float r = 0.0f;
        float g = 0.0f;
        float b = 0.0f;

        float scale = 0.0f;

        while(timer > 0.0f)
        {
            timer -= Time.deltaTime;

            float ratio = 1.0f - (timer / ExplosionTime);

            r = Mathf.Lerp(0.1f, MaxChanelFactor, ratio);
            g = Mathf.Lerp(0.1f, MaxChanelFactor, ratio);

            scale = Mathf.Lerp(0.25f, ExplosionScale, ratio);

            transform.localScale = new Vector3(scale, scale, scale);
            ShockWave.transform.localScale = new Vector3(scale, 0.04f, scale);
            // Alpha is the remaining time over 20, so with the default 2 seconds it falls from
            // about 0.1 to 0.
            _shockWaveMaterial.SetColor("_TintColor", new Color(1.0f, 0.2f, 0.0f, timer / 20.0f));

            _material.SetVector("_ChannelFactor", new Vector4(r, g, b, 0.0f));

            yield return 0;
        }

        SingletonBehaviour<ExplotionManager>.instance.ReturnElement(this);
    }
}
