// Replaces the first-person shooter kit's controller, not the kit itself: only the aim that the game
// calls, which turns the player's view.
using System;
using UnityEngine;

public class FPSController : MonoBehaviour
{
    public float sensitivity = 0.1f;
    public float maxPitch = 80;

    /// <summary>Turns the view by a drag in pixels: right turns right, up looks up.</summary>
    public void Aim(Vector2 direction)
    {
        Vector3 view = transform.eulerAngles;
        view.y += direction.x * sensitivity;
        view.x = Math.Clamp(view.x - direction.y * sensitivity, -maxPitch, maxPitch);
        transform.eulerAngles = view;
    }
}
