/*
 * Each frame, moves this object onto Target's current position.
 */
using UnityEngine;

public class TargetPos : MonoBehaviour
{
    public GameObject Target;
    void Start()
    {

    }
    void Update()
    {

        transform.position = Target.transform.position;

    }
}
