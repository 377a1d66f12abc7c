/*
 * Mirrors Vida and Stamina onto their sliders each frame, and regains 0.27 Stamina per frame while
 * it is below 100.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerAtributes : MonoBehaviour
{
    public float Stamina = 100f;
    public int Vida;
    public Slider StaminaBar;
    public Slider VidaBar;

    void Start()
    {
        
    }

    void Update()
    {
        VidaBar.value = Vida;
        StaminaBar.value = Stamina;
        if (Stamina < 100f)
        {
            Stamina += 0.27f;
        }                
    }
}
