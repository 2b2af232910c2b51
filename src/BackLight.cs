/*
 * Fades a sprite's alpha toward 1 while there is vertical input and the horizontal input points to
 * this lamp's side, given by isRight, and toward 0 otherwise. The lerp factor is 5 * deltaTime, so
 * at 50 fps alpha closes 10% of the remaining gap each frame.
 */
using UnityEngine;

using DG.Tweening;








using UnityEngine.Events;

using UnityStandardAssets.CrossPlatformInput;



public class BackLight :  MonoBehaviour  


{

    SpriteRenderer sprender;
    public bool isRight;
    void Start()
    {
        sprender = GetComponent<SpriteRenderer>();
    }
    void Update()
    {
        if (CrossPlatformInputManager.GetAxis("Vertical") != 0)
        {
            if (isRight)
            {
                if (CrossPlatformInputManager.GetAxis("Horizontal") > 0)
                {
                    sprender.color = new Color(sprender.color.r, sprender.color.g, sprender.color.b, Mathf.Lerp(sprender.color.a, 1, 5 * Time.deltaTime));
           
            // Returning here skips the fade-out below, which otherwise runs in every other case.
            return;

                }
            }else
            {
                if (CrossPlatformInputManager.GetAxis("Horizontal") < 0)
                {
                    sprender.color = new Color(sprender.color.r, sprender.color.g, sprender.color.b, Mathf.Lerp(sprender.color.a, 1, 5 * Time.deltaTime));
           
            return;
                }
            }
        }
        sprender.color = new Color(sprender.color.r, sprender.color.g, sprender.color.b, Mathf.Lerp(sprender.color.a, 0,  5*Time.deltaTime));
    }
}
