// Stand-in for the player of the FPS kit that the game is built on, which is not in this repository:
// only its hit points, its enemy count and the damage it takes.
using System;
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public float hitPoints = 100;
    public int TotalEnemies;

    // At 0 hit points the player is dead, and they stay at 0.
    public void ApplyDamage(float damage, Transform attacker, bool isMeleeDamage)
    {
        hitPoints = Math.Max(0, hitPoints - damage);
    }
}
