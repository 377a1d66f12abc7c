/*
 * Holds this monster's health on the MR_Vida slider, starting at 60, and takes 40 per collision
 * with a "Bombinha_AT(Clone)" object. When the slider empties, the monster leaves a death effect,
 * sets EnemySpawn's CombatArea Control to 3, hides Monster_R_Life and is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class MonsterRAtributes : MonoBehaviour
{
    public Slider MR_Vida;
    public GameObject UI_MosterR;
    public GameObject DeathInstance;

    void Start()
    {
        MR_Vida = GameObject.Find("MR_Vida").GetComponent<Slider>();
        MR_Vida.value = 60f;
        UI_MosterR = GameObject.Find("Monster_R_Life");
    }

    private void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.name == "Bombinha_AT(Clone)")
        {
            MR_Vida.value -= 40f;

            // 60 drops to 20, so the second hit reaches zero or below.
            if (MR_Vida.value <= 0)
            {
                Instantiate(DeathInstance, transform.position, Quaternion.Euler(90, 0, 0));
                GameObject.Find("EnemySpawn").GetComponent<CombatArea>().Control = 3;
                UI_MosterR.SetActive(false);
                Destroy(gameObject);
            }
        }
    }
}
