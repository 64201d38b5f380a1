using UnityEngine;

public class MoveWithPlayer : MonoBehaviour
{
    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        // Jumps forward 350 units once the player is within 700, so the object keeps staying
        // ahead.
        if (PlayerManager.instance.player.transform.position.z + 700 > transform.position.z)
        {
            transform.position += Vector3.forward*350f;
        }
    }
}
