/*
 * Holds a Target reference; Start and Update run no code.
 */
using UnityEngine;

public class ZombieAttack : MonoBehaviour
{
    public GameObject Target;
    void Start()
    {

    }
    void Update()
    {

    }
}
