/*
 * Drives one step of the start countdown from animation events: each logo plays its sound,
 * activates and restarts the next logo's animation, and hides itself. The final logo reports
 * completion to StartCountControll, which re-enables neko collisions.
 */
using UnityEngine;

public class CountLogo : MonoBehaviour {
    
    private enum LOGO_STATE { 
        COUNT_3, COUNT_2, COUNT_1 ,COUNT_START
    }

    [SerializeField]
    private LOGO_STATE state;

    [SerializeField]
    private GameObject nextLogo;
    [SerializeField]
    private GameObject controll;

    public void CountDown()
    {
        // The last logo in the chain has no successor, so nothing further is started.
        if (nextLogo == null)
        {
            return;
        }
        Animator nextLogoAnim = nextLogo.GetComponent<Animator>();
        nextLogoAnim.gameObject.SetActive(true);
        nextLogoAnim.PlayInFixedTime(0);


    }

    public void FinishAnima()
    {
        GetComponent<Animator>().gameObject.SetActive(false);
    }

    public void PlayCountSE()
    {
        AudioManager.instance.PlaySE("07_countdown", false);
    }

    public void PlayStartSE() {
        AudioManager.instance.PlaySE("06_countdown_gamestart", false);
    }

    public void Finish()
    {
        controll.GetComponent<StartCountControll>().FinishCount();

        GetComponent<Animator>().gameObject.SetActive(false);
    }

}
