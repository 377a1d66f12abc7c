/*
 * Keeps this monster's health on a slider found by name and lowers it by 40 on each hit from a
 * "Bombinha_AT(Clone)" object. Once the slider is empty, the monster spawns a death effect, sets
 * EnemySpawn's CombatArea Control to 3, hides its health UI and removes itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class MonsterCAtributes : MonoBehaviour
{
    public Slider MC_Vida;
    public GameObject UI_MosterC;
    public GameObject DeathInstance;

    void Start()
    {
        MC_Vida = GameObject.Find("MC_Vida").GetComponent<Slider>();
        MC_Vida.value = 100;

        UI_MosterC = GameObject.Find("Monster_C_Life");
    }

    private void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.name == "Bombinha_AT(Clone)")
        {
            MC_Vida.value -= 40f;

            // From 100, the third hit of 40 brings the value to zero or below.
            if (MC_Vida.value <= 0)
            {
                Instantiate(DeathInstance, transform.position, Quaternion.Euler(90, 0, 0));
                GameObject.Find("EnemySpawn").GetComponent<CombatArea>().Control = 3;
                UI_MosterC.SetActive(false);
                Destroy(gameObject);
            }   
        }
    }
}
