/*
 * Spawns its visual as a child, then bursts into EletricHit and destroys itself. It does this on
 * touching an object tagged P1_Combat, or after 3 seconds if nothing is hit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Efeito_ElectricBall : MonoBehaviour
{       
    
    public GameObject EletricBoll;
    public GameObject EletricHit;   
    // Start is called before the first frame update
    void Start()
    {        
        StartCoroutine(MovingEletric());

        var obj = Instantiate (EletricBoll, transform.position, transform.rotation);
        // Parenting makes the visual follow the ball and be destroyed along with it.
        obj.transform.parent = this.gameObject.transform;
    }  

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "P1_Combat")
        {
            Instantiate(EletricHit, transform.position, transform.rotation);            
            Destroy (this.gameObject);
        }
    } 

    IEnumerator MovingEletric()
    {
        yield return new WaitForSeconds(3f);
        
        Explode();
    }

    void Explode()
    {
        Instantiate(EletricHit, transform.position, transform.rotation);            
        Destroy (gameObject);
    } 
}
