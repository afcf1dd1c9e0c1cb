/*
 * Holds the scene's sound sources, which are assigned in the Inspector. Other scripts find this
 * component with FindObjectOfType and call Play on one of its fields.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public AudioSource[] ColSound;
    /// <summary>
    /// DeadScript plays one random entry of this array on each death.
    /// </summary>
    public AudioSource[] Fail;
    public AudioSource AirStrike;
    public AudioSource AirStrikeLong;
    public AudioSource AirStrikeShort;
    public AudioSource BallFall;
    public AudioSource BallAirFall;
    public AudioSource CompSound;
    public AudioSource Tap;
    public AudioSource Swipe;
    public AudioSource CompSound1;
    public AudioSource PowerUp;
    public AudioSource Spring;
    public AudioSource ButtonTap;
    public AudioSource Success;
    public AudioSource Stickman;
}
