/*
 * Runs a random encounter zone. While the player stands in the trigger, Update schedules a roll
 * 3.2 seconds later. The roll may show a fade plane, spawn a common or rare monster plus the
 * combat player, and open the forest arena. Control holds the phase: 1 waits for a roll, 2 means a
 * roll is pending or combat is on, and 3 closes combat through FechaCombate, which returns it to
 * 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class CombatArea : MonoBehaviour
{
    //Comandos
    public int Control = 1;
    public bool PlayerInArena = false;
    private int Encounter = 0;
    //Recebe
    public GameObject MonsterC;
    public GameObject MonsterR;
    public GameObject P1_Combat;
    public GameObject ArenaFloresta;
    public GameObject AlfaPlane;
    public GameObject Life_C;
    public GameObject Life_R;
    //Posições
    public Transform EnemyPosition1;
    public Transform PlayerPosition1;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            PlayerInArena = true;
            GameObject Player = GameObject.FindWithTag("Player");
            // The Atention flag is set on the object found by the Player tag, not on the collider
            // passed in.
            PlayerController PControl = Player.GetComponent<PlayerController>();
            PControl.Atention = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            PlayerInArena = false;
            GameObject Player = GameObject.FindWithTag("Player");
            PlayerController PControl = Player.GetComponent<PlayerController>();
            PControl.Atention = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerInArena == true && Control == 1)    
        {
            Invoke("AbreArena", 3.2f);
            // Moving to 2 in the same frame keeps Update from scheduling another roll on every
            // frame the player stays inside.
            Control = 2;
        }

        if (Control == 3)
        {
            // This runs every frame while Control is 3, so several calls can be queued. The first
            // one sets Control to 1, and the check inside FechaCombate makes the rest do nothing.
            Invoke ("FechaCombate", 2.5f);
        }        
    }

    void AbreArena()
    {
        StartCoroutine(CombatStart());        
    }

    IEnumerator CombatStart()
    {
        // Integer Random.Range excludes its upper bound, so Encounter is 0 to 10. Values 0 to 3
        // give no monster, 4 to 7 a common one and 8 to 10 a rare one; for example, 9 spawns
        // MonsterR.
        Encounter = Random.Range(0,11);
        Debug.Log (Encounter);

        if (Encounter < 4)
        {
            Debug.Log ("Sem encontro!!");
            // Returning to 1 lets Update roll again 3.2 seconds later if the player is still
            // inside; neither branch below matches values under 4.
            Control = 1;
        }

        if (PlayerInArena == true)
        {
            if (Encounter < 11 && Encounter > 7)
            {
                Debug.Log ("Encontrou Monstro Raro!!");
                AlfaPlane.SetActive(true);
                // The wait lets the fade plane show before the enemy and the combat player appear
                // at their marked positions.
                yield return new WaitForSeconds(1.3f);                
                Instantiate (MonsterR, EnemyPosition1.position, EnemyPosition1.rotation);
                Instantiate (P1_Combat, PlayerPosition1.position, PlayerPosition1.rotation);
                Life_R.SetActive(true);
                ArenaFloresta.SetActive(true);            
            }

            else if (Encounter < 8 && Encounter > 3)
            {
                Debug.Log ("Encontrou Monstro Comun!!");
                AlfaPlane.SetActive(true);
                yield return new WaitForSeconds(1.3f);                
                Instantiate (MonsterC, EnemyPosition1.position, EnemyPosition1.rotation);
                Instantiate (P1_Combat, PlayerPosition1.position, PlayerPosition1.rotation);
                Life_C.SetActive(true);
                ArenaFloresta.SetActive(true);            
            }
        }

        else 
        {
            // The player left before the roll fired, so the zone goes back to waiting without
            // spawning anything.
            Control = 1;
        }
    }

    void FechaCombate()
    {        
        if (Control == 3)
        {
            AlfaPlane.SetActive(false);
            ArenaFloresta.SetActive(false);

            // An object tagged P1_Combat must exist here, because its Existo flag is cleared when
            // combat closes.
            GameObject Player = GameObject.FindWithTag("P1_Combat");
            P1_Combat P1Control = Player.GetComponent<P1_Combat>();
            P1Control.Existo = false;

            Control = 1;
        }
    }
}
