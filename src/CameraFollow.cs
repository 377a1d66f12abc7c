/*
 * Eases this object toward a fixed offset from Alvo on every physics step.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform Alvo;
    public Vector3 DistanciaAlvo;
    public float SmoothSpeed = 10;

    private void FixedUpdate()
    {
        Vector3 DesiredPosition = Alvo.position + DistanciaAlvo;
        // With SmoothSpeed 10 and a 0.02 s fixed step, t is 0.2, closing a fifth of the gap each
        // step.
        Vector3 SmoothedPosition = Vector3.Lerp(transform.position, DesiredPosition, SmoothSpeed * Time.deltaTime);
        transform.position = SmoothedPosition;
    }
}
