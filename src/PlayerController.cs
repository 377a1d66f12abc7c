/*
 * Moves the player through a CharacterController from the Vertical and Horizontal axes unless
 * AlfaPlane is active, and shows the Interactive object while Atention is set.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float Speed = 1;
    public GameObject Interactive;
    public bool Atention;
    public GameObject AlfaPlane;
    
    public CharacterController controler;
    public float Gravidade;
    private Vector3 MoveDireção;
    
    void Start()
    {
        controler = GetComponent<CharacterController>();
    }

    void Update()
    {
        Movimento();
        Interactive.SetActive(Atention);
    }

    void Movimento()
    {
        if(AlfaPlane.activeSelf == false)
        {
            // Vertical input drives negative world x and Horizontal drives world z, so movement
            // ignores the player's own facing.
            MoveDireção = new Vector3(-Input.GetAxis("Vertical") * Speed, 0, Input.GetAxis("Horizontal") * Speed);
            // Gravity is rebuilt each frame rather than accumulated, so the fall speed stays at
            // Physics.gravity.y times Gravidade.
            MoveDireção.y += Physics.gravity.y * Gravidade;
            controler.Move(MoveDireção * Time.deltaTime);
        }                                
    }
}
