/*
 * Slides a panel out while the pointer is over it and back when the pointer leaves; the pointer
 * events only set mode, and Update moves the panel 6 scaled units each frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class StatsManager : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public bool mode = false;

    float x1;
    float x2;
    void Start()
    {
        x1 = transform.position.x;
        // Distances are in 2560-wide units scaled to the screen, and this line uses integer
        // division, so at width 1920 the panel opens 210 pixels.
        x2 = transform.position.x + 280 * Screen.width/2560;
    }

    public void OnPointerEnter(PointerEventData eventData) {
        mode = true;
    }

    public void OnPointerExit(PointerEventData eventData) {
        mode = false;
    }

    
    void Update()
    {
        Dash();
    }

    private void Dash() {
        

        if(mode) {
            if(transform.position.x < x2) {
            Vector3 temp = transform.position;
            temp.x += 6 * (Screen.width/2560f);
            transform.position = temp;}
        }

        else if (!mode) {
            if(transform.position.x > x1) {
                Vector3 temp = transform.position;
                temp.x -= 6 * (Screen.width/2560f);
                transform.position = temp;
                
        }
    }
}
}
