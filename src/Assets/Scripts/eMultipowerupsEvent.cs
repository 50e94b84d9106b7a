/*
 * Mystery box of the multi-powerup event. Enabling it shows the closed box and hides the count. A
 * click while remaingPowerupCount is zero draws a count, shows it on the open box and, one second
 * later, hands over to the select dialog.
 */
using System.Collections;
using UnityEngine;

public class eMultipowerupsEvent : MonoBehaviour
{
    public GameObject Open_Box;
    public GameObject Close_Box;
    public UILabel CountLabel;
    void OnEnable()
    {
        NGUITools.SetActive(Close_Box, true);
        NGUITools.SetActive(Open_Box, false);
        NGUITools.SetActive(CountLabel.gameObject, false);
    }
    public void OnClick()
    {
        if (cMultiPowerUpsEvent.Instance.remaingPowerupCount == 0)
        {
            // The integer Random.Range excludes 5, so the count is 2, 3 or 4.
            int rand = UnityEngine.Random.Range(2, 5);
            cMultiPowerUpsEvent.Instance.remaingPowerupCount = rand;
            NGUITools.SetActive(CountLabel.gameObject, true);
            CountLabel.text = rand.ToString();
            NGUITools.SetActive(Open_Box, true);
            NGUITools.SetActive(Close_Box, false);
            // The delay leaves the opened box and the count on screen before the dialog switches.
            StartCoroutine(CloseDialog());
           
        }
    }

    public IEnumerator CloseDialog()
    {
        yield return new WaitForSeconds(1.0f);
        cMultiPowerUpsEvent.Instance.CloseMultiPowerUpsDialog();
    }
}
