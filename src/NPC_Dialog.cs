/*
 * Shows this NPC's Dialog text while the player stands inside its trigger. Space opens or closes
 * the dialog box and freezes or resumes game time, and entering or leaving the trigger sets or
 * clears the player controller's Atention flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class NPC_Dialog : MonoBehaviour
{
    public GameObject DialogBox;
    public Text DialogText;
    public string Dialog;
    public bool PlayerInRange;

    void Start()
    {
        
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            if (PlayerInRange == true)
            {
                // The box's own active state decides the toggle, so Space presses alternate
                // between open and close. Setting timeScale to 0 does not stop Update, so the box
                // can still be closed while time is frozen.
                if(DialogBox.activeInHierarchy)
                {
                    DialogBox.SetActive(false);
                    Time.timeScale = 1;
                }
                else
                {
                    DialogBox.SetActive(true);
                    DialogText.text = Dialog;
                    Time.timeScale = 0;
                }
            }            
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            GameObject.FindWithTag("Player").GetComponent<PlayerController>().Atention = true;
            PlayerInRange = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            GameObject.FindWithTag("Player").GetComponent<PlayerController>().Atention = false;
            PlayerInRange = false;
        }        
    }
}
