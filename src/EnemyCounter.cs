using UnityEngine;

/// <summary>
/// The level's enemy count that the HUD reads: every GameObject tagged "Enemy" counts until it is
/// shot. FPSInputController.score is the number shot so far, and enemies at 0 completes the level.
/// </summary>
public class EnemyCounter : MonoBehaviour {

    public static int Totalenemies;
    public static int enemies;

    void Start () {
        Totalenemies = GameObject.FindGameObjectsWithTag("Enemy").Length;
        enemies = Totalenemies;
    }

    void Update () {
        enemies = GameObject.FindGameObjectsWithTag("Enemy").Length;
        FPSInputController.score = Totalenemies - enemies;
    }
}
