/*
 * Moves an enemy between three slots tagged En_Pos[1] to En_Pos[3] and fires Ataque01 at random,
 * one pending action at a time. A Comportamento of 0 makes Update roll again. Each delayed
 * MoveFrente, MoveTras or Bomba call resets it to 0 when it runs.
 */
using UnityEngine;

public class MonAI_RandomEletricBall : MonoBehaviour
{
    public GameObject Ataque01;
    private int Comportamento = 0; //0 - NA; 1 - FRENTE; 2 - TRAS; 3 - Bomba 01.
    /// <summary>
    /// This is the current slot, 1 to 3. MovimentoDoisV_Inimigo reads it once, from the object
    /// tagged EnemyR, to pick its target.
    /// </summary>
    public int position = 1;    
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
        // Range(0,5) yields 0 to 4, so attacks (3 and 4) take two of five outcomes; for example, a
        // 4 rolled at slot 2 fires after 1.3 seconds.
        Comportamento = Random.Range(0,5);

        if (Comportamento == 1)
        {            
            if (position != 3)
            {
                Invoke ("MoveFrente", 0.5f);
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
                Invoke ("MoveTras", 0.5f);
            }

            else if (position == 1)
            {
                Comportamento = 0;
            }            
        }

        if (Comportamento > 2)
        {       
            // No attack is made from the first slot; the roll is cleared and repeated next frame.
            if (position == 1)
            {
                Comportamento = 0;
            }

            else if (position != 1)
            {
                Invoke("Bomba", 1.3f);
            }
        }              
   }

    void MoveFrente()
    {        
        position++;

        if (position > 3) 
        {
            position = 3;           
        }

        Comportamento = 0;
    }

    void MoveTras()
    {        
        position--;

        if (position < 1) 
        {
            position = 1;            
        }

        Comportamento = 0;
    }

    void SetPosition()
    {
        if (position == 1)
            {
                // Only x and z follow the slot; y keeps the enemy's current height.
                transform.position = new Vector3(Epos1.transform.position.x, transform.position.y, Epos1.transform.position.z);
            }

            if (position == 2)
            {            
                transform.position = new Vector3(Epos2.transform.position.x, transform.position.y, Epos2.transform.position.z);
            }

            if (position == 3)
            { 
                transform.position = new Vector3(Epos3.transform.position.x, transform.position.y, Epos3.transform.position.z);
            }        
    }

    void Bomba()
    {           
        Instantiate(Ataque01, transform.position, transform.rotation);

        Comportamento = 0;    
    }
}
