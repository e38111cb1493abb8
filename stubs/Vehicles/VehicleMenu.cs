// Stand-in for a vehicle package's spawner: SpawnVehicle(i) puts vehicle i of its list in the
// level at the spawn point and takes the others out.
using UnityEngine;

public class VehicleMenu : MonoBehaviour
{
    public GameObject[] vehicles;
    public Transform spawnPoint;

    public void SpawnVehicle(int index)
    {
        for (int i = 0; i < vehicles.Length; i++) vehicles[i].SetActive(i == index);
        vehicles[index].transform.position = spawnPoint.position;
        vehicles[index].transform.rotation = spawnPoint.rotation;
    }
}
