/*
 * DB opens rateUsDb only while the PlayerPrefs key RateUs reads 0, which GetInt also returns for a
 * key that was never saved.
 */
using UnityEngine;

public class ActiveRateUSGamePLay : MonoBehaviour
{
    public GameObject rateUsDb;
    // Use this for initialization
    void Start()
    {

    }

    public void DB()
    {
        if (PlayerPrefs.GetInt("RateUs") == 0)
        {
            rateUsDb.SetActive(true);
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
