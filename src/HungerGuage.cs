/*
 * Each frame, places the gauge over the player's screen position and sets its fill from the
 * player's hunger level, along with its colour when a gradient is set; it does nothing until
 * AttachMe is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class HungerGuage : MonoBehaviour {

    Me me;
    public Gradient gradient;
    public Image gauge;
	
    public void AttachMe(Me me)
    {
        this.me = me;
    }

	// Update is called once per frame
	void Update () {

        if (me == null)
        {
            return;
        }

	    float value = me.GetHungerLevel();

        transform.position = Camera.main.WorldToScreenPoint(me.transform.position);
        gauge.fillAmount = value;

        if (gradient != null)
        {
            gauge.color = gradient.Evaluate(value);
        }
    }
}
