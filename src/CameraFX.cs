/*
 * Drives gameplay screen effects. Each frame it tints a damage overlay from the player's damage
 * plus a smoothed turbo glow, using a different palette at sunset. WakeUp activates it, reads the
 * sunset flag and starts the wind particles in calm mode. superWindOn and superWindOff switch the
 * wind between strong and calm and also set the plane shake.
 */
using UnityEngine;

public class CameraFX : SingletonBehaviour<CameraFX>, IWakeUp
{
    public GameObject damageScreen;

    public GameObject wind;

    bool sunset;

    public void WakeUp()
    {
        gameObject.SetActive(true);
        // Sunset is read only here, so the palette changes only after the next WakeUp.
        sunset = WorldManager.instance.sunset;
        superWindOff();
    }

    public void Sleep()
    {
        gameObject.SetActive(false);
    }

    public void superWindOn()
    {

        wind.gameObject.particleSystem.emissionRate = 25;
        wind.gameObject.particleSystem.startSpeed = 80;
        wind.gameObject.particleSystem.startColor = new Color(1f,1f,1f,0.75f);
        GuiManager.instance.planeShake = 0.015f;

    }

    public void superWindOff()
    {
        wind.gameObject.particleSystem.emissionRate = 5;
        wind.gameObject.particleSystem.startSpeed = 50;
        wind.gameObject.particleSystem.startColor = new Color(1f, 1f, 1f, 35f/256f);
       GuiManager.instance.planeShake = 0f;
    }

    float _lerpTurbo;

    void Update()
    {
        // Red grows with the square of damage: damage 0 gives 0.105 and damage 1 gives 0.605.
        float k = Mathf.Pow(PlayerManager.instance.damage, 2) / 2 + 0.105f;

        float turboFactor = PlayerManager.instance.carMovement.getTurboBonusMultiply() > 0f 
                                ? 0.25f
                                : 0f;

        // The turbo glow eases toward 0.25 while a turbo bonus is active and back toward 0
        // otherwise, at a rate of twice deltaTime.
        _lerpTurbo = Mathf.Lerp(_lerpTurbo, turboFactor, Time.deltaTime * 2f);

        if (sunset)
        {
            Color c = new Color(k, 0.25f * k + _lerpTurbo * 1.4f, 0f + _lerpTurbo*1.1f, 1);
            damageScreen.renderer.material.SetColor("_TintColor", c);
        }
        else
        {
            Color c = new Color(k / 4, 0.25f * k + _lerpTurbo * 1.4f + 0.02f, 0.05f + _lerpTurbo*1.1f, 1);
            damageScreen.renderer.material.SetColor("_TintColor", c);
        }

    }
}
