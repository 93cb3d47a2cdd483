/*
 * Holds the images and text fields that TougiConfirmInfo fills for one ranked team.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TougiTeamInfo : MonoBehaviour
{
    public RawImage[] membersImg;
    public TextMeshProUGUI order;
    public TextMeshProUGUI highScore;
    public TextMeshProUGUI battleValue;
}
