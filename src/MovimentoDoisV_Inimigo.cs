/*
 * Moves the object toward one of three targets at 2 units per second, chosen by the enemy's slot
 * when the object starts. Slot 1 heads for En_Pos[3], slot 2 for Pl_Pos[3] and slot 3 for
 * Pl_Pos[2].
 */
using UnityEngine;

public class MovimentoDoisV_Inimigo : MonoBehaviour
{
    public GameObject Target1;
    public GameObject Target2;
    public GameObject Target3;
    public int pos;
    // Start is called before the first frame update
    void Start()
    {
        Target1 = GameObject.FindWithTag("En_Pos[3]");
        Target2 = GameObject.FindWithTag("Pl_Pos[3]");
        Target3 = GameObject.FindWithTag("Pl_Pos[2]");
        GameObject Enemy = GameObject.FindWithTag("EnemyR");
        MonAI_RandomEletricBall EnemyControl = Enemy.GetComponent<MonAI_RandomEletricBall>();
        // pos is copied once, so later enemy moves don't change the target. Any value outside 1 to
        // 3 leaves the object in place.
        pos = EnemyControl.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (pos == 1)
        {
            transform.position = Vector3.MoveTowards(transform.position, Target1.transform.position, 2 * Time.deltaTime);
        }

        if (pos == 2)
        {
            transform.position = Vector3.MoveTowards(transform.position, Target2.transform.position, 2 * Time.deltaTime);
        }

        if (pos == 3)
        {
            transform.position = Vector3.MoveTowards(transform.position, Target3.transform.position, 2 * Time.deltaTime);
        }
    }
}
