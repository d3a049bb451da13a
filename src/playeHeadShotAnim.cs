/*
 * On each Headshot_Event from EventBroadcaster, vibrates the device and shows a headshot image
 * that fades in, then out, and is hidden after 2.5 seconds; it listens only while enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;

public class playeHeadShotAnim : MonoBehaviour
{
    public GameObject headShotAnimImage;

    void OnEnable()
    {
        EventBroadcaster.Headshot_Event += HandleHeadshot_Event;
    }

    private void OnDisable()
    {
        EventBroadcaster.Headshot_Event -= HandleHeadshot_Event;
    }

    void HandleHeadshot_Event()
    {

        // Stopping first cancels any fade in progress, so back-to-back headshots replay from the
        // start.
        StopAllCoroutines();
        StartCoroutine(StartHeadShotAnimCoroutine());
    }

    IEnumerator StartHeadShotAnimCoroutine()
    {
        Handheld.Vibrate();


        headShotAnimImage.SetActive(true);

        headShotAnimImage.GetComponent<Image>().CrossFadeAlpha(1, 1f, true);
        yield return new WaitForSeconds(1);

        headShotAnimImage.GetComponent<Image>().CrossFadeAlpha(0, 1f, true);
        // Waits 0.5 s beyond the 1 s fade-out before hiding the image.
        yield return new WaitForSeconds(1.5f);
        headShotAnimImage.SetActive(false);
    }
}
