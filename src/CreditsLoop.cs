/*
 * Scrolls a UI element upward at a fixed rate and puts it back at its start height once it passes
 * the end height, so the credits loop without end. The start position is built in Start and
 * applied again on each enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreditsLoop : MonoBehaviour {

    Vector3 initPos;
    public float initYPos = -200f;
    public float endYPos = 1100f;
    float speed = 150f;

    // Use this for initialization
    void Start () {

        initPos = new Vector3(0.0f, initYPos, 0.0f);
        gameObject.GetComponent<RectTransform>().localPosition = initPos;


    }

    void OnEnable()
    {
        gameObject.GetComponent<RectTransform>().localPosition = initPos;
    }
	
	void FixedUpdate () {

	    if(gameObject.GetComponent<RectTransform>().localPosition.y > endYPos)
        {
            gameObject.GetComponent<RectTransform>().localPosition = initPos;
        }


        // Moves 150 units per second in fixed steps: at a fixedDeltaTime of 0.02 each step moves 3
        // units, so the trip from -200 to 1100 takes about 8.7 s.
        gameObject.GetComponent<RectTransform>().Translate(Vector3.up * Time.fixedDeltaTime * speed);

    }
}
