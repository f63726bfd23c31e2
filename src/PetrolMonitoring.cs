/*
 * Drains the fuel slider each frame by a rate chosen from the bus speed, and shows a refuel
 * warning at a quarter tank or below. Once the slider reaches zero, check stays true, draining
 * stops, and every later frame calls UIScript.Dia_Failed and freezes time.
 */
using UnityEngine;
using UnityEngine.UI;

public class PetrolMonitoring : MonoBehaviour
{
    public GameObject messageBox;
    public Text petrolText;
    public Slider petrol;
    public float petrolDecreaseRateMin;
    public float petrolDecreaseRateMax;
    public float petrolDecreaseRateZero;
    bool check;

    void Start()
    {
    }
    void Update()
    {
        if (petrol.value <= 0)
        {
            check = true;

        }
        // With a max of 100, the warning shows at 25 or below and hides above it.
        if (petrol.value <= petrol.maxValue / 4)
        {
            messageBox.SetActive(true);
            petrolText.text = "FILL PETROL IN YOUR BUS";
        }
        else
            messageBox.SetActive(false);

        if (check == false)
        {
            PetrolCheck();
        }
        else
        {
            GameObject.FindGameObjectWithTag("UICanvas").GetComponent<UIScript>().Dia_Failed();
            Time.timeScale = 0;
        }

    }
    void PetrolCheck()
    {
        // Speed comes from the static RCCCarControllerV2.mySpeed, and each rate is subtracted once
        // per frame with no Time.deltaTime factor.
        if (RCCCarControllerV2.mySpeed < 5)
        {
            petrol.value -= petrolDecreaseRateZero;
        }
        else if (RCCCarControllerV2.mySpeed > 5 && RCCCarControllerV2.mySpeed < 15)
        {
            petrol.value -= petrolDecreaseRateMin;
        }
        else if (RCCCarControllerV2.mySpeed > 15)
        {
            petrol.value -= petrolDecreaseRateMax;
        }
    }
}
