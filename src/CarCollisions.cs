/*
 * Turns the player car's collisions into damage, lane shifts, knockback and sparks, writing to
 * shared state on PlayerManager.instance and its carMovement. A "PoliceCar" hit is split by
 * contact normal into a rear or side hit, then the touched collider's own tag picks a handler for
 * "przod", "bok", "tyl" or "Chest". Each hit kind keeps its own timestamp, so a repeat within
 * _minTime changes nothing, while sparks still spawn for every contact.
 */
using UnityEngine;

public class CarCollisions : MonoBehaviour
{
    private float _lastFrontCollision;

    private float _lastRearCollision;

    private float _lastSideCollision;

    /// <summary>
    /// Debounce window in seconds for each hit kind, also used as the steering block after side
    /// hits.
    /// </summary>
    private float _minTime = 0.15f;
	public float SideTruckHitDamage = 0.1f;
	public float RearTruckHitDamage = 0.1f;
	public float chestDamage = 0.08f;
    
    // Use this for initialization
    private void Start()
    {
        if (GetComponent<Parametrs>() != null && !LevelsManager.IsInMainMenu)
        {
            SetupChestDamage();
        }
        // Overwrites the inspector values: a ResourcesManager multiplier of 2 gives 0.2 damage per
        // hit.
        SideTruckHitDamage = 0.1f * ResourcesManager.TruckSideDMG;
        RearTruckHitDamage = 0.1f * ResourcesManager.TruckRearDMG;
    }
    public void SetupChestDamage(){
    	// Reads damageResistance from PlayerManager.instance._parametrs: a DamageChestDMG of 0.08
    	// with resistance 2 gives 0.04, and resistance 0 gives infinity because the division is in
    	// float.
    	chestDamage = ResourcesManager.DamageChestDMG * (1f / PlayerManager.instance._parametrs.damageResistance);
    }
    
    private void OnCollisionEnter(Collision c)
    {
        if (c.gameObject.CompareTag("PoliceCar"))
        {
            //tył
            if (c.contacts[0].normal.x > -0.8 && c.contacts[0].normal.x < 0.8 )
            {

                // Normals with an x part under 0.8 in size point mostly along z or y, so this
                // branch counts them as hits from behind.
                if (Time.time > _lastRearCollision + _minTime)
                {
                    // Turbo quadruples rear damage, and the knockback below runs only while total
                    // damage stays under 1.
                    PlayerManager.instance.damage += RearTruckHitDamage*(PlayerManager.instance.carMovement.turbo>1 ? 4 : 1);
		    if (PlayerManager.instance.damage<1)
                    {
                        // Pauses FixedUpdate's forward push for 0.25 s so it can't cancel the
                        // impulse. Example: Speed 20, no turbo, lane 2 gives 0.2*20*2 = 8
                        // backward, and other lanes give 10.
                        PlayerManager.instance.carMovement.pushBlockTime = 0.25f;
                        GetComponent<Rigidbody>().AddForceAtPosition(
                            0.2f*Vector3.back*PlayerManager.instance.Speed*(PlayerManager.instance.carMovement.turbo>1? 3.5f : 2f)*(PlayerManager.instance.carMovement.track == 2 ? 1f : 1.25f),
                            GetComponent<Rigidbody>().worldCenterOfMass + Vector3.down*0.5f, ForceMode.Impulse);
                    }
                    PlayerManager.instance.carMovement.EndTurbo();
                    _lastRearCollision = Time.time;
                }
                foreach (ContactPoint point in c.contacts)
                {
                    ParticleManager.instance.CarHitSparkle(point.point, point.normal);
                }
            }
            else
            {
                if (Time.time > _lastSideCollision + _minTime &&
                    Time.time > _lastFrontCollision + _minTime)
                {
                    // Moves the car one lane away from the police car, then blocks steering so
                    // input can't undo the shift at once.
                    if (transform.position.x > c.gameObject.transform.position.x)
                        PlayerManager.instance.carMovement.track++;
                    else
                        PlayerManager.instance.carMovement.track--;
					PlayerManager.instance.carMovement.BlockSteeringFor(_minTime);
					PlayerManager.instance.damage += SideTruckHitDamage;

                    _lastSideCollision = Time.time;
                }
                foreach (ContactPoint point in c.contacts)
                {
                    ParticleManager.instance.CarHitSparkle(point.point, point.normal);
                }
            }
        }
        // Runs whatever the police check found, keyed on the touched collider's tag, so one
        // collision can run both.
        switch (c.collider.tag)
        {
            case "przod":
                if (Time.time > _lastFrontCollision + _minTime)
                {
                    // 666 sends damage far past the 1 that the rear knockback uses as its limit.
                    // The impulse is applied below and to the right of the centre of mass, so it
                    // also spins the car.
                    PlayerManager.instance.damage += 666;
                    GetComponent<Rigidbody>().AddForceAtPosition(Vector3.back*PlayerManager.instance.Speed*3.33f,
                        GetComponent<Rigidbody>().worldCenterOfMass + Vector3.down*1.5f + Vector3.right,
                        ForceMode.Impulse);
                    _lastFrontCollision = Time.time;
                }
                break;
            case "bok":
                if (Time.time > _lastSideCollision + _minTime &&
                    Time.time > _lastFrontCollision + _minTime)
                {
                    // The nearest lane, so x between -5 and -3.75 also maps to lane 0.
                    int assumedTruckTrack = CarMovement.XToTrack(c.gameObject.transform.position.x);
                    // The new lane is set from the truck's lane: a truck at x -1.25 is in lane 1,
                    // so a car to its right goes to lane 2.
                    if (transform.position.x > c.gameObject.transform.position.x)
                    {
                        PlayerManager.instance.carMovement.track = assumedTruckTrack + 1;
                        PlayerManager.instance.carMovement.BlockSteeringFor(_minTime);
                    }
                    else
                    {
                        PlayerManager.instance.carMovement.track = assumedTruckTrack - 1;
                        PlayerManager.instance.carMovement.BlockSteeringFor(_minTime);
                    }
                    // Damage only when the truck is in lanes 0 to 3; otherwise only the camera
                    // shakes.
                    if (assumedTruckTrack >= 0 && assumedTruckTrack < 4)
                        PlayerManager.instance.damage += SideTruckHitDamage;
                    else
                        GameplayCameraManager.instance.Shake(0.05f, 2, 0.925f);

                    _lastSideCollision = Time.time;
                }
                foreach (ContactPoint point in c.contacts)
                {
                    ParticleManager.instance.CarHitSparkle(point.point, point.normal);
                }
           
                break;
            case "tyl":
                if (Time.time > _lastRearCollision + _minTime)
                {
                    PlayerManager.instance.damage += RearTruckHitDamage*(PlayerManager.instance.carMovement.turbo>1 ? 4 : 1);
		    if (PlayerManager.instance.damage<1)
                    {
                        PlayerManager.instance.carMovement.pushBlockTime = 0.25f;
                        GetComponent<Rigidbody>().AddForceAtPosition(
                            0.2f*Vector3.back*PlayerManager.instance.Speed*(PlayerManager.instance.carMovement.turbo>1? 3.5f : 2f)*(PlayerManager.instance.carMovement.track == 2 ? 1f : 1.25f),
                            GetComponent<Rigidbody>().worldCenterOfMass + Vector3.down*0.5f, ForceMode.Impulse);
                    }
                    PlayerManager.instance.carMovement.EndTurbo();
                    _lastRearCollision = Time.time;
                    
                }
                foreach (ContactPoint point in c.contacts)
                {
                    ParticleManager.instance.CarHitSparkle(point.point, point.normal);
                }
                break;
            // One spark at the first contact point, with no timer and no damage here.
            case "Chest":
                ParticleManager.instance.CarHitSparkle(c.contacts[0].point, c.contacts[0].normal);
                break;
           
        }
    }
}
