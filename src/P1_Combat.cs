/*
 * Drives the player's arena avatar: left and right snap it between three tagged slots, Space
 * throws a bomb, and hits from enemy projectiles drain life. Stamina and Vida live on the
 * PlayerAtributes component of the object tagged Player, so each action reads and writes them
 * there. With no stamina, moves and throws only flash the avatar red and play a sound. Animation
 * gates throwing: Space sets it to 2, and JogarBomba returns it to 1 after 0.6 s.
 */
using System.Collections;
using UnityEngine;
public class P1_Combat : MonoBehaviour
{
    /// <summary>
    /// 1 allows a throw; any other value blocks Space until JogarBomba's delay ends.
    /// </summary>
    private int Animation = 1;
    public GameObject Bomba;
    public GameObject DeathInstance;
    public bool Existo = true;
    /// <summary>
    /// The current slot, kept between 1 and 3 and matched to pos1 to pos3 every frame.
    /// </summary>
    public int  position = 1;
    private Color OriginalColor;
    private AudioSource LowStamina;
    public GameObject DashParticle;

    public GameObject pos1;
    public GameObject pos2;
    public GameObject pos3;

    private void Start()
    {
        pos1 = GameObject.FindWithTag("Pl_Pos[1]");
        pos2 = GameObject.FindWithTag("Pl_Pos[2]");
        pos3 = GameObject.FindWithTag("Pl_Pos[3]");
        
        LowStamina = GetComponent<AudioSource>();
        // Stored so PlayerFeedback can restore the colour after its red flash.
        OriginalColor = GetComponent<Renderer>().material.color;
    }

    private void Update()
    {
        MovimentInArena();
        
        // Clearing Existo removes the avatar on the next Update.
        if (Existo == false)
        {
            Destroy(gameObject);
        }

        if (Input.GetKeyDown("space") && Animation == 1)
        {
            Animation = 2;
            StartCoroutine(JogarBomba());
        }
    }

    void MovimentInArena()
    {
        // Moving costs no stamina here, but it needs some stamina above zero.
        if (GameObject.FindWithTag("Player").GetComponent<PlayerAtributes>().Stamina > 0)
        {
            if (Input.GetKeyDown("right"))
            {
                Instantiate(DashParticle, new Vector3(transform.position.x, transform.position.y -0.4f, transform.position.z), transform.rotation);
                position = position + 1;

                if (position > 3)
                {
                    position = 3;
                }
            }

            if (Input.GetKeyDown("left"))
            {
                Instantiate(DashParticle, new Vector3(transform.position.x, transform.position.y -0.4f, transform.position.z), transform.rotation);
                position = position -1;

                if (position < 1)
                {
                    position = 1;
                }
            }

            // The avatar is set to its slot's position every frame, so it follows the slot markers
            // if they move.
            if (position == 1)
            {
                transform.position = pos1.transform.position;
            }

            if (position == 2)
            {
                transform.position = pos2.transform.position;
            }

            if (position == 3)
            {
                transform.position = pos3.transform.position;
            }
        }

        else
        {
            if (Input.GetKeyDown("right"))
            {
                StartCoroutine(PlayerFeedback());
            }
            if (Input.GetKeyDown("left"))
            {
                StartCoroutine(PlayerFeedback());
            }
        }
    }

    IEnumerator JogarBomba()
    {
        if (GameObject.FindWithTag("Player").GetComponent<PlayerAtributes>().Stamina >0)
        {
            // Any stamina above zero allows a throw, so throwing at 10 leaves -30. Regeneration
            // must then climb back above zero before the next throw.
            GameObject.FindWithTag("Player").GetComponent<PlayerAtributes>().Stamina += -40f;
            Instantiate(Bomba, transform.position, transform.rotation);
        }

        else
        {
            StartCoroutine(PlayerFeedback());
        }        

        yield return new WaitForSeconds(0.6f);
        // Animation was 2 here, so this returns it to 1 and reopens throwing.
        Animation = Animation - 1;
    }

    private void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.name == "BombinhaEn_AT(Clone)")
        {
            GameObject.FindWithTag("Player").GetComponent<PlayerAtributes>().Vida -= 40;

            // The check is strictly below zero: Vida 40 minus 40 leaves 0, so the avatar survives
            // that hit.
            if (GameObject.FindWithTag("Player").GetComponent<PlayerAtributes>().Vida < 0)
            {
                Instantiate(DeathInstance, transform.position, Quaternion.Euler(90, 0, 0));
                Destroy(gameObject);
            }
        }

        if (col.gameObject.name == "EletricBall_EnAT(Clone)")
        {
            GameObject.FindWithTag("Player").GetComponent<PlayerAtributes>().Vida -= 60;

            if (GameObject.FindWithTag("Player").GetComponent<PlayerAtributes>().Vida < 0)
            {
                Instantiate(DeathInstance, transform.position, Quaternion.Euler(90, 0, 0));
                Destroy(gameObject);
            }
        }
    }

    IEnumerator PlayerFeedback()
    {
        GetComponent<Renderer>().material.color = Color.red;
        LowStamina.Play();
        yield return new WaitForSeconds(0.5f);
        GetComponent<Renderer>().material.color = OriginalColor;
    }
}
