/*
 * Plays a horn sound while a UI element is held. The pointer down and up handlers only flip
 * state_pressed. Update then starts the AudioSource and raises its volume at 3 units per second
 * while the flag is set, and lowers it at the same rate after release.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class horn_control : MonoBehaviour, IPointerDownHandler, IPointerUpHandler 
{

    public AudioSource audioSrs;

    private bool state_pressed;

    private void Update()
    {
        if (state_pressed)
        {
            if(!audioSrs.isPlaying)
            {
                audioSrs.Play();
            }

            if(audioSrs.volume < 1)
            {
                // At 3 per second, going from silence to full volume takes about a third of a
                // second.
                audioSrs.volume += (3* Time.deltaTime);
            }
        }

        else if (!state_pressed)
        {
            if(audioSrs.volume >= 0)
            {
                audioSrs.volume -= (3* Time.deltaTime);
            }

            else
            {
                audioSrs.Stop();
            }
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        state_pressed = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        state_pressed = false;

    }
}
