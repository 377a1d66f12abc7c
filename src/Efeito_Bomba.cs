/*
 * Spawns the Explosao effect at this spot 1.05 seconds after the object starts, then destroys the
 * object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Efeito_Bomba : MonoBehaviour
{   
    public GameObject Explosao;
    bool Explodiu;

    void Start()
    {                
        StartCoroutine(Explosion());
    }
    
    IEnumerator Explosion()
    {
        yield return new WaitForSeconds(1.05f);
         
        // Explodiu guards against the explosion running twice.
        if (Explodiu == false)
        {        
            Explode();
            Explodiu = true;
        }
    }

    void Explode()
    {        
        Instantiate(Explosao, transform.position, transform.rotation);
            
        Destroy(gameObject);
    }   
}
