/*
 * Turns the object about its local up axis at 20 degrees per second.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponsRotation : MonoBehaviour
{
    public bool Buy;
    void Start()
    {


    }
    void Update()
    {
        transform.Rotate(-Vector3.up * Time.deltaTime * 20);



    }
}
