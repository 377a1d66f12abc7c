/*
 * Any trigger entry moves Player to a fixed point. The tagged player's CharacterController is
 * disabled around the move so that it does not override the new position.
 */
using UnityEngine;

public class Teleport : MonoBehaviour
{
    public GameObject Player;
    private CharacterController Playercc;
    
    void Start()
    {
        Playercc = GameObject.FindWithTag("Player").GetComponent<CharacterController>();
    }

    private void OnTriggerEnter()
    {
        Debug.Log("Teleport");
        Playercc.enabled = false;
        Player.transform.position = new Vector3(-1.01f, 1.438f, -0.99f);
        Playercc.enabled = true;
    }
}
