using UnityEngine;


// spawn point collectable

public class SpawnPoint : MonoBehaviour
{

}
