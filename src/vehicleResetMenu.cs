using UnityEngine;

public class vehicleResetMenu : MonoBehaviour
{
    private Vector3 startPos;
    public GameObject vehicleSelec;
    // Use this for initialization
    void Awake()
    {
        // Position captured once, before the first enable, so each enable can return the object
        // to where it started.
        startPos = transform.localPosition;

    }
    void OnEnable()
    {
        // Time is restored because this can be enabled from a paused or finished state where
        // timeScale is 0.
        Time.timeScale = 1;
        gameObject.transform.localPosition = startPos;

    }
    // Update is called once per frame
    void Update()
    {
        // Hides itself whenever the vehicle selection object is inactive.
        if (!vehicleSelec.activeInHierarchy)
        {
            gameObject.SetActive(false);
        }
    }

}
