/*
 * Spawns a fire prefab on start and attaches it to the spawn point, switching its particle objects
 * off during the move and back on afterwards.
 */
using UnityEngine;

public class TorchFireScript : MonoBehaviour
{
    public GameObject TorchFire;
    public Transform FireSpawnPoint;
    GameObject Fire;
    private void Start()
    {
        Fire = Instantiate(TorchFire, FireSpawnPoint.position, Quaternion.identity);
        ParticleSystem[] psChildren = Fire.GetComponentsInChildren<ParticleSystem>(true);
        foreach (ParticleSystem ps in psChildren)
        {
            ps.gameObject.SetActive(false);
        }
        
        Fire.transform.SetParent(FireSpawnPoint);
        Fire.transform.localPosition = new Vector3(0, 0, 0);
        // Every particle object ends up active, even ones inactive in the prefab, because both
        // searches include inactive children.
        ParticleSystem[] psNew = Fire.GetComponentsInChildren<ParticleSystem>(true);
        foreach (ParticleSystem ps in psNew)
        {
            ps.gameObject.SetActive(true);
        }
    }
   
}
