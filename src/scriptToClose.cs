/*
 * Hides its object about 2.49 seconds after each enable; OnEnable resets the timer and sets
 * Time.timeScale to 1 so Time.deltaTime advances the count.
 */
using UnityEngine;

public class scriptToClose : MonoBehaviour
{
    float timeMax = 2.49f;
    float currentTime = 1f;
    void OnEnable()
    {
        Time.timeScale = 1f;
        currentTime = 0f;
        timeMax = 2.49f;
        gameObject.SetActive(true);
    }

    //2.49sec to stop & reduce time
     void Update()
     {
        currentTime += Time.deltaTime;
        if(currentTime >   timeMax)
        {
            closeFunction();
        }

     }

     void closeFunction()
     {
         gameObject.SetActive(false);
     }
}
