// Replaces the first-person shooter kit's gun, not the kit itself: a zoom that narrows the field of
// view, and a shot that takes the nearest enemy inside the crosshair.
using System;
using System.Linq;
using UnityEngine;

public class GunHanddle : MonoBehaviour
{
    public float normalFieldOfView = 60, zoomFieldOfView = 30, minFieldOfView = 10, zoomStep = 5;
    public float fieldOfView = 60;
    // The crosshair's radius in degrees is this part of the field of view.
    public float spread = 0.05f;
    bool zoomed;

    public void Zoom()
    {
        zoomed = !zoomed;
        fieldOfView = zoomed ? zoomFieldOfView : normalFieldOfView;
    }

    /// <summary>While zoomed, each step narrows the view (a negative step widens it) within bounds.</summary>
    public void ZoomAdjust(int step)
    {
        if (zoomed)
            fieldOfView = Math.Clamp(fieldOfView - step * zoomStep, minFieldOfView, zoomFieldOfView);
    }

    public void Shoot()
    {
        GameObject target = GameObject.FindGameObjectsWithTag("Enemy")
            .Where(enemy => AngleFromView(enemy.transform.position - transform.position) <= fieldOfView * spread)
            .OrderBy(enemy => Distance(enemy.transform.position - transform.position))
            .FirstOrDefault();
        if (target != null)
            Destroy(target);
    }

    /// <summary>Degrees between the view (eulerAngles: x pitch down, y yaw) and a direction.</summary>
    double AngleFromView(Vector3 direction)
    {
        double yaw = Math.Atan2(direction.x, direction.z) * 180 / Math.PI;
        double pitch = -Math.Atan2(direction.y, Math.Sqrt(direction.x * direction.x + direction.z * direction.z)) * 180 / Math.PI;
        double yawOff = ((yaw - transform.eulerAngles.y) % 360 + 540) % 360 - 180;
        double pitchOff = pitch - transform.eulerAngles.x;
        return Math.Sqrt(yawOff * yawOff + pitchOff * pitchOff);
    }

    static double Distance(Vector3 direction)
    {
        return Math.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
    }
}
