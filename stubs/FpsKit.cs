// Stand-in for the first-person shooter kit that the hunt scene uses: the gun, its handler and the player's motor.
using UnityEngine;
public class Gun : MonoBehaviour
{
    public int Clip;
}

public class GunHanddle : MonoBehaviour
{
    bool zoomed;

    // Spends a round of the active gun and casts a ray along the handler's forward: a hit body is killed.
    public void Shoot()
    {
        Gun gun = FindObjectOfType<Gun>();
        if (gun.Clip <= 0) return;
        gun.Clip--;
        if (Physics.Raycast(transform.position, transform.forward, out RaycastHit hit) && hit.collider.GetComponent<Rigidbody>() != null)
            Destroy(hit.collider.gameObject);
    }

    public void ZoomToggle()
    {
        zoomed = !zoomed;
        Debug.Log(zoomed ? "scope: zoomed in" : "scope: zoomed out");
    }
}

// The player's motor: the scripts only switch it on and off.
public class FPSController : MonoBehaviour { }
