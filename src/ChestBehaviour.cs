using UnityEngine;

/// <summary>
/// A chest on the road: hung from a crane node, stood at a drum node or dropped by a truck. It
/// costs the car damage when hit, or pays cash when it is a gold one, then explodes and goes back
/// to its pool. A chest left far behind the car goes back to its pool too.
/// </summary>
public class ChestBehaviour : MonoBehaviour
{
    /// <summary>
    /// While true, chests hanging from cranes drop onto the road.
    /// </summary>
    public static bool crane = false;

    public ChestType type = ChestType.damage_crane;
    public int cash = 100;
    public float roadHeight = 0f;
    public float fallAcceleration = 20f;
    public float behindDistance = 30f;

    [HideInInspector]
    public bool listOwner = false;

    [HideInInspector]
    public ChestsContainer container;

    private bool _hanging;
    private bool _falling;
    private float _fallSpeed;

    void Awake()
    {
        gameObject.layer = LayerMask.NameToLayer("PowerUp");
    }

    public void SetUpCrain(Transform node)
    {
        Place(node.position, node.rotation);
        _hanging = true;
    }

    public void SetUpDrum(Transform node)
    {
        Place(node.position, node.rotation);
    }

    /// <summary>
    /// Lets the chest fall from the given point onto the road.
    /// </summary>
    public void Drop(Vector3 position)
    {
        Place(position, Quaternion.identity);
        _falling = true;
    }

    private void Place(Vector3 position, Quaternion rotation)
    {
        _hanging = false;
        _falling = false;
        _fallSpeed = 0f;
        transform.position = position;
        transform.rotation = rotation;
        gameObject.SetActive(true);
    }

    void Update()
    {
        if (_hanging && crane)
        {
            _hanging = false;
            _falling = true;
        }
        if (_falling)
        {
            _fallSpeed += fallAcceleration * Time.deltaTime;
            Vector3 position = transform.position;
            position.y = Mathf.Max(roadHeight, position.y - _fallSpeed * Time.deltaTime);
            _falling = position.y > roadHeight;
            transform.position = position;
        }

        PlayerManager player = PlayerManager.instance;
        if (player != null && player.player != null &&
            transform.position.z < player.player.transform.position.z - behindDistance)
        {
            Release();
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        for (Transform t = collision.gameObject.transform; t != null; t = t.parent)
        {
            CarCollisions car = t.GetComponent<CarCollisions>();
            if (car != null)
            {
                if (type == ChestType.gold)
                {
                    GameSettings.Cash += cash;
                }
                else
                {
                    PlayerManager.instance.damage += car.chestDamage;
                }
                DischargeChest();
                return;
            }
        }
    }

    /// <summary>
    /// Explodes the chest and puts it back in its pool.
    /// </summary>
    public void DischargeChest()
    {
        if (!gameObject.activeSelf)
        {
            return;
        }
        SingletonBehaviour<ExplotionManager>.instance.Explode(transform.position);
        Release();
    }

    private void Release()
    {
        _hanging = false;
        _falling = false;
        if (listOwner && container != null)
        {
            container.Discharge(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
