using System.Collections;
using UnityEngine;

/// <summary>
/// Projectile that flies an arc toward one of the three player lanes, picking the lane from the
/// tagged monster's position when it spawns.
/// </summary>
public class MovimentoEmArco_Inimigo: MonoBehaviour
{
    public GameObject Target1;       
    public GameObject Target2;
    public GameObject Target3;
    private Transform Bombinha;

    private void Awake()
    {
        Bombinha = transform;
    }

    void Start()
    {
        // Lanes are looked up by tag on spawn, so each "Pl_Pos[n]" tag must exist in the scene or
        // the matching coroutine fails when it reads the target.
        Target1 = GameObject.FindWithTag("Pl_Pos[1]");
        Target2 = GameObject.FindWithTag("Pl_Pos[2]");
        Target3 = GameObject.FindWithTag("Pl_Pos[3]");
        MonAI_Random Mn = GameObject.FindWithTag("EnemyC").GetComponent<MonAI_Random>();
        // Lane 1 aims at Target3 and lane 3 at Target1, so the lane numbers map in reverse; any
        // position outside 1 to 3 starts no flight and the object stays still.
        if (Mn.position == 1)
        {
            StartCoroutine(SimulateProjectile1());
        }
        if (Mn.position == 2)
        {
            StartCoroutine(SimulateProjectile2());
        }
        if (Mn.position == 3)
        {
            StartCoroutine(SimulateProjectile3());    
        }
    }

    /// <summary>
    /// Angle in degrees; gravity is this script's own value and is separate from Physics.gravity.
    /// </summary>
    public float firingAngle = 55.0f;
    public float gravity = 17.0f;

    IEnumerator SimulateProjectile1()
    {
        // Move projectile to the position of throwing object + add some offSet if needed.
        transform.position = Bombinha.position + Vector3.zero;

        // Calculate distance to target
        float target_Distance = Vector3.Distance(transform.position, Target3.transform.position);

        // Calculate the velocity needed to throw the object to the target at specified angle.
        float projectile_Velocity = target_Distance / (Mathf.Sin(2 * firingAngle * Mathf.Deg2Rad) / gravity);

        // Extract the X  Y componenent of the velocity
        float Vx = Mathf.Sqrt(projectile_Velocity) * Mathf.Cos(firingAngle * Mathf.Deg2Rad);
        // With the numbers above, sqrt(181) is about 13.4, which gives Vx about 7.7 and Vy about
        // 11.
        float Vy = Mathf.Sqrt(projectile_Velocity) * Mathf.Sin(firingAngle * Mathf.Deg2Rad);

        // Calculate flight time.
        float flightDuration = target_Distance / Vx;
        float elapse_time = 0;

        while (elapse_time < flightDuration)
        {
            // Translate works in local space, so the arc runs along the object's own forward axis
            // and is aimed by its spawn rotation, not by the target direction.
            transform.Translate(0, (Vy - (gravity * elapse_time)) * Time.deltaTime, Vx * Time.deltaTime);

            elapse_time += Time.deltaTime;

            yield return null;
        }
    }
    IEnumerator SimulateProjectile2()
    {
        // Move projectile to the position of throwing object + add some offSet if needed.
        transform.position = Bombinha.position + Vector3.zero;

        // Calculate distance to target
        float target_Distance = Vector3.Distance(transform.position, Target2.transform.position);

        // Calculate the velocity needed to throw the object to the target at specified angle.
        float projectile_Velocity = target_Distance / (Mathf.Sin(2 * firingAngle * Mathf.Deg2Rad) / gravity);

        // Extract the X  Y componenent of the velocity
        float Vx = Mathf.Sqrt(projectile_Velocity) * Mathf.Cos(firingAngle * Mathf.Deg2Rad);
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
        // Move projectile to the position of throwing object + add some offSet if needed.
        transform.position = Bombinha.position + Vector3.zero;

        // Calculate distance to target
        float target_Distance = Vector3.Distance(transform.position, Target1.transform.position);

        // Calculate the velocity needed to throw the object to the target at specified angle.
        float projectile_Velocity = target_Distance / (Mathf.Sin(2 * firingAngle * Mathf.Deg2Rad) / gravity);

        // Extract the X  Y componenent of the velocity
        float Vx = Mathf.Sqrt(projectile_Velocity) * Mathf.Cos(firingAngle * Mathf.Deg2Rad);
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
