/*
 * Turns four colored circle particle effects on or off together by activating or deactivating
 * their GameObjects.
 */
using UnityEngine;

public class VFXManager : MonoBehaviour
{
    [SerializeField] ParticleSystem redCircle, blueCircle, greenCircle, purpleCircle;
    
    public void VFXCircleON()
    {
        // This toggles the whole GameObject, so its children and other components change state
        // too.
        redCircle.gameObject.SetActive(true);
        blueCircle.gameObject.SetActive(true);
        greenCircle.gameObject.SetActive(true);
        purpleCircle.gameObject.SetActive(true);
    }

    public void VFXCircleOff()
    {
        redCircle.gameObject.SetActive(false);
        blueCircle.gameObject.SetActive(false);
        greenCircle.gameObject.SetActive(false);
        purpleCircle.gameObject.SetActive(false);
    }
}
