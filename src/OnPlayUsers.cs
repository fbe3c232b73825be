/*
 * Shows how a seat is filled when the scene starts. For each color flag set on this object, Start
 * reads that color's UserSelection state and activates the matching one of User, Cpu or None.
 * Objects are only ever activated, never deactivated, so all three must start inactive for only
 * one to show. If more than one color flag is set, each color activates its own match.
 */
using UnityEngine;

public class OnPlayUsers : MonoBehaviour
{

    public GameObject User;
    public GameObject Cpu;
    public GameObject None;
    public bool Isgreen;
    public bool Isblue;
    public bool IsRed;
    public bool IsYellow;


    // Use this for initialization
    void Start()
    {
        // The three checks are separate ifs, but a state equals at most one of the three enum
        // values, so each color activates at most one object.
        if (IsRed == true)
        {
            if (UserSelection.RedPlayerState == UserSelection.PlayerState.Cpu)
            {
                Cpu.SetActive(true);
            }
            if (UserSelection.RedPlayerState == UserSelection.PlayerState.None)
            {
                None.SetActive(true);
            }
            if (UserSelection.RedPlayerState == UserSelection.PlayerState.User)
            {
                User.SetActive(true);
            }

        }
        // The same state-to-object mapping follows for green, yellow and blue.
        if (Isgreen == true)
        {
            if (UserSelection.GreenPlayerState == UserSelection.PlayerState.Cpu)
            {
                Cpu.SetActive(true);
            }
            if (UserSelection.GreenPlayerState == UserSelection.PlayerState.None)
            {
                None.SetActive(true);
            }
            if (UserSelection.GreenPlayerState == UserSelection.PlayerState.User)
            {
                User.SetActive(true);
            }
        }
        if (IsYellow == true)
        {
            if (UserSelection.YellowPlayerState == UserSelection.PlayerState.Cpu)
            {
                Cpu.SetActive(true);
            }
            if (UserSelection.YellowPlayerState == UserSelection.PlayerState.None)
            {
                None.SetActive(true);
            }
            if (UserSelection.YellowPlayerState == UserSelection.PlayerState.User)
            {
                User.SetActive(true);
            }

        }
        if (Isblue == true)
        {
            if (UserSelection.BluePlayerState == UserSelection.PlayerState.Cpu)
            {
                Cpu.SetActive(true);
            }
            if (UserSelection.BluePlayerState == UserSelection.PlayerState.None)
            {
                None.SetActive(true);
            }
            if (UserSelection.BluePlayerState == UserSelection.PlayerState.User)
            {
                User.SetActive(true);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }


}
