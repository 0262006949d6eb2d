/*
 * Empty component: Start, Update and SelectedLevelColor run no code.
 */
using UnityEngine;

public class SelectedLevel : MonoBehaviour
{
    void Start()
    {

    }
    void Update()
    {
    }

    public void SelectedLevelColor()
    {


    }
}
