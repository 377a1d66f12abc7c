using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Flies this object in an arc toward a lane marker chosen by the combat player's lane. Lane 1 aims
/// at En_Pos[3], 2 at En_Pos[2], and 3 at En_Pos[1].
/// </summary>
public class Movimento_Arco : MonoBehaviour
{
    public GameObject Target1;
    public GameObject Target2;
    public GameObject Target3;
    public float firingAngle = 55.0f;
    /// <summary>
    /// A positive downward pull used only by this arc, independent of Physics.gravity.
    /// </summary>
    public float gravity = 17.0f;       // Unity default value for gravity = -9.8.

    Transform Bombinha;    

    // Start is called before the first frame update
    void Start()
    {
        Target1 = GameObject.FindWithTag("En_Pos[1]");
        Target2 = GameObject.FindWithTag("En_Pos[2]");
        Target3 = GameObject.FindWithTag("En_Pos[3]");
        // Needs a P1_Combat-tagged object at spawn. A position outside 1 to 3 starts no flight.
        P1_Combat P1Control = GameObject.FindWithTag("P1_Combat").GetComponent<P1_Combat>();

        if (P1Control.position == 1)
        {        
            StartCoroutine(SimulateProjectile1());
        }

        if (P1Control.position == 2)
        {
            StartCoroutine(SimulateProjectile2());
        }

        if (P1Control.position == 3)
        {
            StartCoroutine(SimulateProjectile3());
        }
    }

    void Awake()
    {
        // Awake runs before Start, so Bombinha is set before any flight starts.
        Bombinha = transform;        
    }

    IEnumerator SimulateProjectile1()
    {
        // Move projectile to the position of throwing object + add some offset if needed.
        transform.position = Bombinha.position + Vector3.zero;
            
        // Calculate distance to target
        float target_Distance = Vector3.Distance(transform.position, Target3.transform.position);

        // Calculate the velocity needed to throw the object to the target at specified angle.
        float projectile_Velocity = target_Distance / (Mathf.Sin(2 * firingAngle * Mathf.Deg2Rad) / gravity);

        // Extract the X  Y componenent of the velocity
        float Vx = Mathf.Sqrt(projectile_Velocity) * Mathf.Cos(firingAngle * Mathf.Deg2Rad);
        // Range = v²·sin(2θ)/g, so projectile_Velocity holds v², hence the square root. Take
        // distance 10, 55° and g 17: v² is about 180.9, v about 13.45, Vx 7.71, Vy 11.02, and the
        // flight about 1.30 s.
        float Vy = Mathf.Sqrt(projectile_Velocity) * Mathf.Sin(firingAngle * Mathf.Deg2Rad);

        // Calculate flight time.
        float flightDuration = target_Distance / Vx;

        float elapse_time = 0;

        // The range formula assumes landing at launch height, with distance measured straight in
        // 3D. The flight ends at the computed time and is not snapped to the target.
        while (elapse_time < flightDuration)
        {     
            // Local space: Z is forward and Y is up, so the object's rotation decides the ground
            // direction. Vertical speed drops by gravity times the elapsed time.
            transform.Translate(0, (Vy - (gravity * elapse_time)) * Time.deltaTime, Vx * Time.deltaTime);
            
            elapse_time += Time.deltaTime;

            yield return null;
        }
    }

    IEnumerator SimulateProjectile2()
    {
        // Move projectile to the position of throwing object + add some offset if needed.
        transform.position = Bombinha.position + Vector3.zero;
            
        // Calculate distance to target
        float target_Distance = Vector3.Distance(transform.position, Target2.transform.position);

        // Calculate the velocity needed to throw the object to the target at specified angle.
        float projectile_Velocity = target_Distance / (Mathf.Sin(2 * firingAngle * Mathf.Deg2Rad) / gravity);

        // Extract the X  Y componenent of the velocity
        float Vx = Mathf.Sqrt(projectile_Velocity) * Mathf.Cos(firingAngle * Mathf.Deg2Rad);
        // Same arc as SimulateProjectile1, aimed at Target2.
        float Vy = Mathf.Sqrt(projectile_Velocity) * Mathf.Sin(firingAngle * Mathf.Deg2Rad);

        // Calculate flight time.
        float flightDuration = target_Distance / Vx;

        float elapse_time = 0;

        while (elapse_time < flightDuration)
        {     
            transform.Translate(0, (Vy - (gravity * elapse_time)) * Time.deltaTime, Vx * Time.deltaTime);
            
            elapse_time += Time.deltaTime;

            yield return null;
        }
    }

    IEnumerator SimulateProjectile3()
    {
        // Move projectile to the position of throwing object + add some offset if needed.
        transform.position = Bombinha.position + Vector3.zero;
            
        // Calculate distance to target
        float target_Distance = Vector3.Distance(transform.position, Target1.transform.position);

        // Calculate the velocity needed to throw the object to the target at specified angle.
        float projectile_Velocity = target_Distance / (Mathf.Sin(2 * firingAngle * Mathf.Deg2Rad) / gravity);

        // Extract the X  Y componenent of the velocity
        float Vx = Mathf.Sqrt(projectile_Velocity) * Mathf.Cos(firingAngle * Mathf.Deg2Rad);
        // Same arc as SimulateProjectile1, aimed at Target1.
        float Vy = Mathf.Sqrt(projectile_Velocity) * Mathf.Sin(firingAngle * Mathf.Deg2Rad);

        // Calculate flight time.
        float flightDuration = target_Distance / Vx;

        float elapse_time = 0;

        while (elapse_time < flightDuration)
        {     
            transform.Translate(0, (Vy - (gravity * elapse_time)) * Time.deltaTime, Vx * Time.deltaTime);
            
            elapse_time += Time.deltaTime;

            yield return null;
        }
    }
}
