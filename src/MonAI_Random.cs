/*
 * Drives an enemy that hops between three slots found by the tags En_Pos[1] to En_Pos[3] and drops
 * bombs at random. Comportamento is the pending action. While it is 0, each Update rolls a new
 * one; while a delayed move or bomb is queued, it stays non-zero, so only one action is pending at
 * a time. Each queued action resets it to 0 when it runs.
 */
using UnityEngine;

public class MonAI_Random : MonoBehaviour
{
    public GameObject Ataque01;
    private int Comportamento = 0; //0 - NA; 1 - FRENTE; 2 - TRAS; 3 - Bomba 01.
    public int position = 1;
    public GameObject DashParticle;
    public GameObject Epos1;
    public GameObject Epos2;
    public GameObject Epos3;
    
    void Start()
    {
        Epos1 = GameObject.FindWithTag("En_Pos[1]");
        Epos2 = GameObject.FindWithTag("En_Pos[2]");
        Epos3 = GameObject.FindWithTag("En_Pos[3]");
    }

    void Update()
    {
        SetPosition();

        if (Comportamento == 0)
        {
            RandomMoviment();
        }
    }

    void RandomMoviment()
    {
        // Range(0,4) yields 0 to 3. Rolling 0, or a move blocked at an end slot, leaves
        // Comportamento at 0, so the next frame rolls again.
        Comportamento = Random.Range(0,4);

        if (Comportamento == 1)
        {            
            if (position != 3)
            {
                Invoke ("MoveFrente", 0.9f);
            }

            else if (position == 3)
            {
                Comportamento = 0;
            }                                 
        }

        if (Comportamento == 2)
        {                      
            if (position != 1)
            {
                Invoke ("MoveTras", 0.9f);
            }

            else if (position == 1)
            {
                Comportamento = 0;
            }            
        }

        if (Comportamento == 3)
        {       
            Invoke("Bomba", 1.5f);
        }              
   }

    void MoveFrente()
    {
        // The dash effect appears 0.4 units below the enemy, at the slot it is leaving.
        Instantiate(DashParticle, new Vector3(transform.position.x, transform.position.y - 0.4f, transform.position.z), transform.rotation);            
        position++;

        // The clamp keeps position within 1 to 3, the only values SetPosition maps to a slot.
        if (position > 3) 
        {
            position = 3;           
        }

        Comportamento = 0;
    }

    void MoveTras()
    {
        Instantiate(DashParticle, new Vector3(transform.position.x, transform.position.y - 0.4f, transform.position.z), transform.rotation);               
        position--;

        if (position < 1) 
        {
            position = 1;            
        }

        Comportamento = 0;
    }

    void SetPosition()
    {
        // Snaps the enemy to its slot every frame, overriding any other movement.
        if (position == 1)
            {
                transform.position = Epos1.transform.position;
            }

            if (position == 2)
            {            
                transform.position = Epos2.transform.position;
            }

            if (position == 3)
            { 
                transform.position = Epos3.transform.position;
            }        
    }

    void Bomba()
    {            
        Instantiate(Ataque01, transform.position, transform.rotation);

        Comportamento = 0;    
    }  
}
