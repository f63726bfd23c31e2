/*
 * Refuels the bus while anything stays inside this trigger. It adds petrolMaxValue to the slider
 * on each physics step until the slider is full, then shows a filled message for four seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class PetrolRefill : MonoBehaviour
{
    public Slider petrol;
    public int petrolMaxValue;
    public GameObject messageBox;
    public Text petrolText;
    void Start()
    {

    }

    void Update()
    {

    }

    private void OnTriggerStay(Collider other)
    {
        if (petrol.value < petrol.maxValue)
        {
            // The UI Slider clamps the sum to maxValue, so a later step reaches the equality
            // branch.
            petrol.value = petrol.value + petrolMaxValue;
        }
        else if (petrol.value == petrol.maxValue)
        {
            messageBox.SetActive(true);
            petrolText.text = "PETROL FILLED";
            Invoke("Method", 4);
        }

    }
    void Method()
    {
        messageBox.SetActive(false);
    }

}
